/*
 * Drains the job channel, moving each record from Processing to Completed, or to Failed with the
 * exception's message.
 */
using System;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;

namespace DRADANOR.LibDomain.Workers
{
    /// <summary>
    /// Takes the jobs from the channel one at a time and records their progress.
    /// </summary>
    public class JobWorker : BackgroundService
    {
        private readonly ChannelReader<ProcessingJob> _reader;

        private readonly IJobProcessor _processor;

        private readonly IJobRepository _repository;

        public JobWorker(ChannelReader<ProcessingJob> reader, IJobProcessor processor, IJobRepository repository)
        {
            _reader = reader;
            _processor = processor;
            _repository = repository;
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            // Waits for jobs and ends when the writer completes the channel; a cancelled
            // stoppingToken ends it by throwing out of ExecuteAsync.
            await foreach (var job in _reader.ReadAllAsync(stoppingToken))
            {
                _repository.UpdateStatus(job.Id, JobStatus.Processing);

                // Catching every exception keeps the loop alive for the next job; a cancellation
                // inside ProcessAsync also lands here and marks the job Failed.
                try
                {
                    await _processor.ProcessAsync(job, stoppingToken);

                    _repository.UpdateStatus(job.Id, JobStatus.Completed);
                }
                catch (Exception ex)
                {
                    _repository.UpdateStatus(job.Id, JobStatus.Failed, ex.Message);
                }
            }
        }
    }
}
