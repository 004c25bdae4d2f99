/*
 * Caches tokens per site in a private in-memory cache. Each instance has its own cache, including
 * every instance returned by GetConsumerToken.
 */
using DRADANOR.LibDomain.Extensions;
using Microsoft.Extensions.Caching.Memory;
using System;

namespace DRADANOR.LibDomain.Consumers
{
	public class ConsumerToken : IConsumerToken
	{
		private readonly IMemoryCache _cache;

		private int _expiresIn = 5;

		public ConsumerToken()
		{
			_cache = new MemoryCache(new MemoryCacheOptions());
		}


		public void SetExpiresIn(int expiresIn) => _expiresIn = expiresIn;

		public string GetToken(string site, Func<string> func, AuthType authType = AuthType.Genere)
		{
			// The hit flag is ignored, and a missing entry simply leaves token null.
			_cache.TryGetValue(site, out string token);

			// A cached token is reused unless the authType passes IsRenove, in which case func
			// runs again and replaces it.
			if (token == null || authType.IsRenove())
			{
				token = func.Invoke();

				// The lifetime is read at store time, so SetExpiresIn affects only later entries,
				// with 5 minutes by default. A null returned by func is cached, and the next call
				// invokes func again.
				_cache.Set(site, token, TimeSpan.FromMinutes(_expiresIn));
			}

			return token;
		}
	}

	public static class ConsumerTokenExtensions
	{
		public static IConsumerToken GetConsumerToken(this object obj) => new ConsumerToken();

		public static TConsumer WithExpiresIn<TConsumer>(this TConsumer consumer, int expiresIn)
			where TConsumer : IConsumerToken
		{
			consumer.SetExpiresIn(expiresIn);

			return consumer;
		}

	}
}
