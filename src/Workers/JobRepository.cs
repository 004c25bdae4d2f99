/*
 * Keeps the latest JobRecord of each job by id behind a single lock, so the enqueuing side and the
 * worker never touch the dictionary at once. A status change stores a copy made with "with", so a
 * record already returned keeps its old status.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRADANOR.LibDomain.Workers
{
    /// <summary>
    /// In-memory store of the job records, shared by JobService and JobWorker.
    /// </summary>
    public class JobRepository : IJobRepository
    {
        private readonly object _lock = new object();

        private readonly Dictionary<Guid, JobRecord> _jobs = new Dictionary<Guid, JobRecord>();

        public void Register(JobRecord job)
        {
            lock (_lock)
            {
                // Assignment through the indexer, so a repeated id replaces the record instead of
                // throwing.
                _jobs[job.Id] = job;
            }
        }

        /// <summary>
        /// An unknown id is ignored.
        /// </summary>
        public void UpdateStatus(Guid id, JobStatus status, string error = null)
        {
            lock (_lock)
            {
                if (_jobs.TryGetValue(id, out var job))
                    _jobs[id] = job with { Status = status, Error = error };
            }
        }

        public JobRecord Get(Guid id)
        {
            lock (_lock)
            {
                return _jobs.TryGetValue(id, out var job) ? job : null;
            }
        }

        public IReadOnlyList<JobRecord> GetAll()
        {
            lock (_lock)
            {
                return _jobs.Values.ToList();
            }
        }
    }
}
