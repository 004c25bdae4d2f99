using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;

namespace DRADANOR.LibDomain.Workers
{
    /// <summary>
    /// The cron loop: once a minute runs the due processes and saves the list; the list is read
    /// again only when the context's hash shows it changed.
    /// </summary>
    public class RequestService : BackgroundService
    {
        private static readonly TimeSpan _delay = TimeSpan.FromMinutes(1);

        private readonly ICronContext _context;

        private readonly ICronRunner _runner;

        public RequestService(ICronContext context, ICronRunner runner)
        {
            _context = context;
            _runner = runner;
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            string hash = null;
            ICronProcess[] processes = null;

            while (!stoppingToken.IsCancellationRequested)
            {
                var loader = await _context.LoaderHash();

                if (processes == null || loader?.Hash != hash)
                    processes = await _context.LoaderList();

                await _runner.RunPendingAsync(processes);

                await _context.SaveList(processes);

                // Taken after the save, so this service's own write is not read back as a change.
                hash = (await _context.LoaderHash())?.Hash;

                await Task.Delay(_delay, stoppingToken);
            }
        }
    }
}
