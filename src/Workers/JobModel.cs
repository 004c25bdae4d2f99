using MediatR;

namespace DRADANOR.LibDomain.Workers
{
    /// <summary>
    /// What a queued job is to do: a MediatR request that the default JobProcessor sends, as
    /// CommandExecModel does with its commands.
    /// </summary>
    public class JobModel
    {
        public IBaseRequest Request { get; set; }
    }
}
