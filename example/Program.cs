/*
 * Builds a host with the MediatR handlers of this assembly and the library's services, starts it,
 * enqueues one job carrying a Greet request, and polls that job's status. Once the job leaves
 * Queued and Processing, or the polling gives up, it prints the job's status and error. It then
 * prints the result of two library extensions on fixed inputs and stops the host.
 */
using DRADANOR.LibDomain;
using DRADANOR.LibDomain.Processors;
using DRADANOR.LibDomain.Validations;
using DRADANOR.LibDomain.Workers;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DRADANOR.LibDomain.Example
{
    /// <summary>
    /// The work a job carries: a MediatR request, handled by the app's own handler.
    /// </summary>
    public class Greet : IRequest<string>
    {
        public string Name { get; set; }
    }

    public class GreetHandler : IRequestHandler<Greet, string>
    {
        /// <summary>
        /// Writes the greeting and returns the same name as the reply, completing at once.
        /// </summary>
        public Task<string> Handle(Greet request, CancellationToken cancellationToken)
        {
            Console.WriteLine($"Hello, {request.Name}");
            return Task.FromResult(request.Name);
        }
    }

    public static class Program
    {
        public static async Task Main(string[] args)
        {
            var builder = Host.CreateApplicationBuilder(args);
            builder.Services.AddHttpContextAccessor();
            // MediatR registers every handler it finds in GreetHandler's assembly.
            builder.Services.AddMediatR(typeof(GreetHandler));
            builder.Services.AddLibDomain();
            builder.Services.AddLibDomainJobPrc();
            builder.Services.AddLibDomainJob();

            using var host = builder.Build();
            await host.StartAsync();

            var jobs = host.Services.GetRequiredService<IJobService>();
            var job = await jobs.Enqueue(new JobModel { Request = new Greet { Name = "world" } });

            var record = jobs.GetStatus(job.Id);
            // Polls at most 100 times, 50 ms apart, so about 5 seconds, then prints whatever
            // status was read last, even if the job is still queued.
            for (var i = 0; i < 100 && record.Status is JobStatus.Queued or JobStatus.Processing; i++)
            {
                await Task.Delay(50);
                record = jobs.GetStatus(job.Id);
            }
            Console.WriteLine($"Job {record.Id}: {record.Status} {record.Error}");

            Console.WriteLine($"\"529.982.247-25\".IsCpf() = {"529.982.247-25".IsCpf()}");
            // Prints each start and end pair between 15 Jan 2024 and 10 Mar 2024, with the end's
            // time shown too.
            foreach (var (start, end) in new DateTime(2024, 1, 15).GetMonthlyRanges(new DateTime(2024, 3, 10)))
                Console.WriteLine($"{start:yyyy-MM-dd} .. {end:yyyy-MM-dd HH:mm:ss}");

            await host.StopAsync();
        }
    }
}
