/*
 * Wraps IMediator so that each send also captures the consumer response stored for the result's
 * type. Send blocks on the inner mediator, looks up the IConsumerResp registered in the static
 * response dictionary, and returns an already completed task. The extension methods build a fresh
 * wrapper per call and copy status, text and detail from the captured response into a new response
 * that carries the result.
 */
using MediatR;
using DRADANOR.LibDomain.Extensions;
using System.Threading.Tasks;


namespace DRADANOR.LibDomain.Consumers
{
    public class ConsumerMediator : IConsumerMediator
    {
        private readonly IMediator _mediator;

        public IConsumerResp ConsumerResult { get; private set; }

        public ConsumerMediator(IMediator mediator)
        {
            _mediator = mediator;
        }

        public Task<TResponse> Send<TResponse>(IRequest<TResponse> request)
        {
            // Result blocks the caller, and handler exceptions surface wrapped in an
            // AggregateException.
            var result = _mediator.Send(request).Result;

            // Because the argument type matches TResponse exactly, this resolves to the dictionary
            // lookup rather than the deserializing overload. It finds an entry only if one was
            // registered for that type name earlier.
            ConsumerResult = result.GetResponseModel<TResponse>();

            return Task.FromResult(result);
        }

        public Task<object> Send(object request)
        {
            var result = _mediator.Send(request).Result;

            // With no type argument, the key is the result's runtime type, or System.Object when
            // the result is null.
            ConsumerResult = result.GetResponseModel();

            return Task.FromResult(result);
        }
    }

    public static class ConsumerMediatorExtensions
    {
        /// <summary>
        /// A new ConsumerMediator per call keeps ConsumerResult tied to this request; if no
        /// response was stored for the type, consumerResult is null and this throws.
        /// </summary>
        public static IConsumerResp<TResult> SendResultItem<TResult>(this IMediator mediator, IRequest<TResult> request)
        {
            var med = new ConsumerMediator(mediator);

            var result = med.Send(request).Result;

            var consumerResult = med.ConsumerResult;

            return ConsumerResp<TResult>.NewItem(consumerResult.StatusCode, consumerResult.ResponseText, consumerResult.ResponseDetail, result);
        }

        public static IConsumerResp SendResultObj(this IMediator mediator, object request)
        {
            var med = new ConsumerMediator(mediator);

            var result = med.Send(request).Result;

            var consumerResult = med.ConsumerResult;

            // A missing stored response leaves consumerResult null here as well, so the property
            // reads throw.
            return ConsumerResp.New(consumerResult.StatusCode, consumerResult.ResponseText, consumerResult.ResponseDetail, result);
        }
    }
}
