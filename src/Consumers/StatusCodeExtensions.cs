namespace DRADANOR.LibDomain.Consumers
{
    public static class StatusCodeExtensions
    {
        /// <summary>
        /// Default status handler of a request: logs the reply and tells whether its status is
        /// valid; a request that ignores status (NoStatus or [IgnoreStatus]) always counts as valid.
        /// </summary>
        public static bool OnSetStatus(IConsumerResp model, IConsumerReq consumer)
        {
            model.GetLoggerResult();
            return consumer.GetIsIgnoreStatus() || model.IsValidResult();
        }
    }
}
