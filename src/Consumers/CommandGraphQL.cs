/*
 * A GraphQL request with typed variables that is also a MediatR request yielding TResponse.
 */
using MediatR;

namespace DRADANOR.LibDomain.Consumers
{
    public class CommandGraphQL<TVariable, TResponse> :
        AbstractGraphQL<TVariable>,
        IRequest<TResponse>
        where TVariable : class
        where TResponse : class
    {
        public CommandGraphQL() : base()
        {
        }
    }
}
