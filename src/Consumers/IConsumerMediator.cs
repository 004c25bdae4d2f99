/*
 * Sends MediatR requests, either typed or as a plain object, and exposes a consumer response
 * through ConsumerResult.
 */
using DRADANOR.LibDomain.Exts;
using MediatR;
using System.Threading.Tasks;

namespace DRADANOR.LibDomain.Consumers
{
	public interface IConsumerMediator
	{
		IConsumerResp ConsumerResult { get; }

		Task<TResponse> Send<TResponse>(IRequest<TResponse> request);
		Task<object> Send(object request);
	}
}
