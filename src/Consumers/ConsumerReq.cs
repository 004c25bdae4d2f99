/*
 * Describes one outgoing request: the target environment, site and node, the auth, the body and
 * parameters, the REST, content and consumer types, flags, optional timeouts, the HTTP client
 * kind, and a status callback.
 */
using DRADANOR.LibDomain.Extensions;
using System;

namespace DRADANOR.LibDomain.Consumers
{
	public class ConsumerReq : IConsumerReq
	{

		public string Environ { get; set; }

		public string Site { get; set; }

		public string Node { get; set; }

		public string Auth { get; set; }

		public object Data { get; set; } 

		public object Param { get; set; }

		public RestType Rest { get; set; }

		public ContType ContType { get; set; }

		public ConsType ConsType { get; set; }

		public RestParam RestParam { get; set; }

		public ConsFlag ConsFlag { get; set; }

		public TimeSpan? TimeOut { get; set; }

		public TimeSpan? TimeTooMany { get; set; }

		/// <summary>
		/// Each new instance starts with the shared StatusCodeExtensions handler until a caller
		/// assigns another.
		/// </summary>
		public OnSetStatus OnSetStatus { get; set; } = StatusCodeExtensions.OnSetStatus;

		public HttpClientType ClientType { get; set; }

		public static ConsumerReq New() => new ConsumerReq();
	}
}
