/*
 * Sends many requests through MediatR at once and pairs each request with its response.
 */
using MediatR;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace DRADANOR.LibDomain.Consumers
{
	public class ConsumerBatchModel<TResponse>
	{
		public IRequest<TResponse> Command { get; set; }

		public TResponse Response { get; set; }
	}

	public static class ConsumerBatch
	{
		public static async Task<ConsumerBatchModel<TResponse>[]> SendBatch<TResponse>(this IMediator mediator, IEnumerable<TResponse> commands)
			where TResponse : IRequest<TResponse>
		{
			// Select is lazy, so the sends start only when Task.WhenAll enumerates them. Results
			// come back in input order, and the whole batch faults if any single send faults.
			var tasks = commands.Select(command => mediator.SendResp(command));

			return await Task.WhenAll(tasks);
		}

		private static async Task<ConsumerBatchModel<TResponse>> SendResp<TResponse>(this IMediator mediator, TResponse command)
			where TResponse : IRequest<TResponse>
		{
			var response = await mediator.Send(command);

			return new ConsumerBatchModel<TResponse>()
			{
				Command = command,

				Response = response
			};
		}
	}
}
