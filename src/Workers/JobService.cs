using System;
using System.Collections.Generic;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace DRADANOR.LibDomain.Workers
{
    public class JobService : IJobService
    {
        private readonly IJobRepository _repository;

        private readonly ChannelWriter<ProcessingJob> _writer;

        public JobService(IJobRepository repository, ChannelWriter<ProcessingJob> writer)
        {
            _repository = repository;
            _writer = writer;
        }

        /// <summary>
        /// The record is stored before the job reaches the channel, so the worker always finds it.
        /// When the channel is full this waits for room.
        /// </summary>
        public async Task<JobRecord> Enqueue(JobModel model)
        {
            var job = new JobRecord(Guid.NewGuid(), JobStatus.Queued);

            _repository.Register(job);

            await _writer.WriteAsync(new ProcessingJob(job.Id, model));

            return job;
        }

        public JobRecord GetStatus(Guid id)
        {
            return _repository.Get(id);
        }

        public IReadOnlyList<JobRecord> GetAll()
        {
            return _repository.GetAll();
        }
    }
}
