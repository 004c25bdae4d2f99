using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Microsoft.Extensions.DependencyInjection;

namespace DRADANOR.LibDomain.Workers
{
    /// <summary>
    /// Sends the job's request through MediatR (the app registers it with AddMediatR). Each job
    /// gets its own scope, so scoped handlers and their services work from the singleton worker.
    /// </summary>
    public class JobProcessor : IJobProcessor
    {
        private readonly IServiceScopeFactory _scopeFactory;

        public JobProcessor(IServiceScopeFactory scopeFactory)
        {
            _scopeFactory = scopeFactory;
        }

        public async Task ProcessAsync(ProcessingJob job, CancellationToken ct)
        {
            using (var scope = _scopeFactory.CreateScope())
            {
                var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();

                await mediator.Send(job.Model.Request, ct);
            }
        }
    }
}
