using System;

namespace DRADANOR.LibDomain.Workers
{
    /// <summary>
    /// Element of the job channel: the id of the stored JobRecord and the work to do.
    /// </summary>
    public record ProcessingJob(Guid Id, JobModel Model);
}
