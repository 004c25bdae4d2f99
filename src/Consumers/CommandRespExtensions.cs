/*
 * Turns a raw response into TResult. A plain string is parsed as is. An IConsumerResp is first
 * registered in the response dictionary and supplies its text only when its status passes
 * IsExecute. Null text yields default.
 */
using DRADANOR.LibDomain.Extensions;
using System;

namespace DRADANOR.LibDomain.Consumers
{
	public static class CommandRespExtensions
	{
		public static TResult GetResponseModel<TResult>(this object response, ConsType consType = ConsType.Def,
														TResult resultPar = default,
														bool convertJson = false,
														bool ajustJson = false)
		{
			string responseStr = null;

			if (response is IConsumerResp result)
			{
				// When resultPar is null, the key is typeof(TResult).FullName, which is the entry
				// ConsumerMediator later looks up for that result type.
				result.SetResponseModel(resultPar);

				responseStr = result.StatusCode.IsExecute() ? result.ResponseText : null;
			}

			if (response is string str)
			{
				responseStr = str;
			}

			if (responseStr == null)
			{
				return default;
			}

			// XML parsing is used only when consType passes IsXml. Otherwise JSON parsing applies,
			// honoring both JSON flags.
			Func<TResult> func = consType.IsXml() ? () => responseStr.GetObjectFromXml<TResult>()
												  : () => responseStr.GetObjectFromJson<TResult>(convertJson, ajustJson);

			return func.Invoke();
		}
	}
}
