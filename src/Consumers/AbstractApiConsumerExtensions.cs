namespace DRADANOR.LibDomain.Consumers;

using System.Collections.Generic;

using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Models;

public static class AbstractApiConsumerExtensions
{
    /// <summary>
    /// Static and shared by all callers, with one consumer per site for the life of the process;
    /// locked, so concurrent callers for one site get the same consumer.
    /// </summary>
    private static Dictionary<string, AbstractApiConsumer> _apiConsumers = new();

    public static AbstractApiConsumer GetApiConsumer(this IConsumerReq consumer)
    {
        lock (_apiConsumers)
        {
            var apiConsumer = _apiConsumers.GetValue(consumer.Site);
            if (apiConsumer == null)
            {
                // Stores a clone of the request, so later changes to the caller's object are not seen;
                // later calls for the same site reuse the first setup.
                apiConsumer = AbstractApiConsumer.New(consumer.GetClone(false));
                _apiConsumers[consumer.Site] = apiConsumer;
            }
            return apiConsumer;
        }
    }
}
