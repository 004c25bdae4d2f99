/*
 * Response model holding a status, text, detail, an object payload and optional request details.
 * ConsumerResp<TResult> exposes the same payload as a typed Result over the single ResponseObj
 * field.
 */
using System.Net;


namespace DRADANOR.LibDomain.Consumers
{
	public class ConsumerResp : IConsumerResp
	{
		public HttpStatusCode StatusCode { get; set; }

		public string ResponseText { get; set; }

		public string ResponseDetail { get; set; }

		public object ResponseObj { get; set; }

		public string Method { get; set; }

		public string RequestUri { get; set; }

		public string Content { get; set; }

		public string Environ { get; set; }

		/// <summary>
		/// Every argument is optional, so New() yields a status of 0 with all text fields null.
		/// </summary>
		public static ConsumerResp New(HttpStatusCode statusCode = default, string responseText = null, string responseDetail = null, object responseObj = null, string method = null, string requestUri = null, string content = null, string environ = null)
		{
			return new ConsumerResp()
			{
				StatusCode = statusCode,

				ResponseText = responseText,

				ResponseDetail = responseDetail,

				ResponseObj = responseObj,
				
				Method = method,

				RequestUri = requestUri,

				Content = content,

				Environ = environ
			};
		}

		public override string ToString()
		{
			// Status, text and detail are always printed, while method, URI, content and
			// environment appear only when they are not null.
			return $"StatusCode {StatusCode}" +
				   $" / ResponseText {ResponseText}" +
				   $" / ResponseDetail {ResponseDetail}" +
				   (Method != null ? $" / Method {Method}" : "") +
				   (RequestUri != null ? $" / RequestUri {RequestUri}" : "") +
				   (Content != null ? $" / Content {Content}" : "") +
				   (Environ != null ? $" / Environ {Environ}" : "");
		}
	}

	public class ConsumerResp<TResult> : ConsumerResp, IConsumerResp<TResult>
	{
		public TResult Result
		{
			// The cast throws InvalidCastException when ResponseObj holds another type. A null
			// value gives null for reference types but throws NullReferenceException for
			// non-nullable value types.
			get => (TResult)ResponseObj;

			set => ResponseObj = value;
		}

		/// <summary>
		/// responseObj is typed as object, so a mismatched payload is detected only when Result is
		/// read. Method, URI, content and environment stay null.
		/// </summary>
		public static ConsumerResp<TResult> NewItem(HttpStatusCode statusCode = default, string responseText = null, string responseDetail = null, object responseObj = null)
		{
			return new ConsumerResp<TResult>
			{
				StatusCode = statusCode,

				ResponseText = responseText,

				ResponseDetail = responseDetail,

				ResponseObj = responseObj,
			};
		}
	}
}
