using System;

namespace DRADANOR.LibDomain.Workers
{
    /// <summary>
    /// Stored state of a job; immutable, so a record handed out never changes under the caller.
    /// </summary>
    public record JobRecord(Guid Id, JobStatus Status, string Error = null);
}
