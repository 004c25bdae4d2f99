/*
 * Describes one consumer call: the environment, site and node, auth, body and parameters, format
 * and flags, and an OnSetStatus callback. TimeOut and TimeTooMany are nullable, so null leaves
 * them unset.
 */
using System;

namespace DRADANOR.LibDomain.Consumers
{
	public interface IConsumerReq
	{
		string Environ { get; set; }
		string Site { get; set; }
		string Node { get; set; }
		string Auth { get; set; }
		object Data { get; set; }
		object Param { get; set; }
		RestType Rest { get; set; }
		ContType ContType { get; set; }
		ConsType ConsType { get; set; }
		ConsFlag ConsFlag { get; set; }
		RestParam RestParam { get; set; }

		TimeSpan? TimeOut { get; set; }
		TimeSpan? TimeTooMany { get; set; }

		OnSetStatus OnSetStatus { get; set; }
		HttpClientType ClientType { get; set; }
	}
}
