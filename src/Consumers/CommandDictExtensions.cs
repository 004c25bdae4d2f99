/*
 * Keeps one IConsumerResp per result type in a static dictionary shared by all callers. The key is
 * the full name of the result's type. SetResponseModel stores an entry, GetResponseModel reads it
 * and RemResponseModel removes it.
 */
using System.Collections.Generic;
using DRADANOR.LibDomain.Extensions;


namespace DRADANOR.LibDomain.Consumers
{
	public static class CommandDictExtensions
	{
		private static Dictionary<string, IConsumerResp> _responseDict = new();

		private static string GetResponseName<TResult>(this TResult result)
		{
			// The runtime type wins over TResult. For example, a string passed as object gives
			// "System.String", and a null result falls back to the declared type, so a null object
			// gives "System.Object".
			return result?.GetType().FullName ?? typeof(TResult).FullName;
		}

		public static IConsumerResp GetResponseModel<TResult>(this TResult result)
		{
			var name = result.GetResponseName();

			return _responseDict.GetValue(name);
		}

		public static void SetResponseModel<TResult>(this IConsumerResp consumerResult, TResult result = default)
		{
			var name = result.GetResponseName();

			_responseDict.SetValue(name, consumerResult);
		}

		public static void RemResponseModel<TResult>(this TResult result)
		{
			var name = result.GetResponseName();

			_responseDict.RemValue(name);
		}
	}
}
