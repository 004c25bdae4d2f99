/*
 * Picks servers in round-robin order.
 */
using System;

namespace DRADANOR.LibDomain.Consumers
{
	public class LoadBalancer
	{
		private readonly string[] _servers;

		private int _currentIndex;

		public LoadBalancer(params string[] servers)
		{
			if (servers == null || servers.Length == 0) throw new ArgumentException("List of servers not informed");

			_servers = servers;

			_currentIndex = 0;
		}

		public string GetNextServer()
		{
			// The index wraps back to the start. With three servers it cycles 0, 1, 2, 0, and so
			// on.
			var server = _servers[_currentIndex];

			_currentIndex = (_currentIndex + 1) % _servers.Length;
		
			return server;
		}
	}


	public static class ConsumerLoadExtensions
	{
		public static string GetSiteBalance(this object request,
											LoadBalancer loadBalancer = null,
											LoadBalancer prodBalancer = null,
											LoadBalancer testBalancer = null)
		{
			// Only the placeholder sites {load}, {prod} and {test} are swapped for the next server
			// of the matching balancer. A null balancer gives null, and any other site is returned
			// unchanged.
			string site = SiteExtensions.GetSite(request);

			return site switch
			{
				"{load}" => loadBalancer?.GetNextServer(),
				"{prod}" => prodBalancer?.GetNextServer(),
				"{test}" => testBalancer?.GetNextServer(),
				_ => site
			};
		}
	}
}
