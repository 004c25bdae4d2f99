using DRADANOR.LibDomain.Exts;
using System.Net;

namespace DRADANOR.LibDomain.Consumers
{
	public interface IConsumerResp
	{
		HttpStatusCode StatusCode { get; set; }

		string ResponseDetail { get; set; }
		string ResponseText { get; set; }
		object ResponseObj { get; set; }

		string Method { get; set; }
		string RequestUri { get; set; }
		string Content { get; set; }
		string Environ { get; set; }
	}

	public interface IConsumerResp<TResult>
	{
		TResult Result { get; set; }
	}
}
