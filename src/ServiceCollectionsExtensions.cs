/*
 * Registers the library's services in a dependency-injection container in four groups. The groups
 * are core installs plus a memory cache, cron services that are skipped unless the server helper
 * reports active, job services with a hosted worker, and job-processing services built around one
 * bounded channel. Each of the three later methods takes an optional callback. When it is omitted,
 * the default callback registers the job processor or cron context. A supplied callback replaces
 * that default entirely, so it must register its own implementation.
 */
using DRADANOR.LibDomain.Consumers;
using DRADANOR.LibDomain.Contexts;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Interfaces;
using DRADANOR.LibDomain.Notifications;
using DRADANOR.LibDomain.Repositories;
using DRADANOR.LibDomain.Servers;
using DRADANOR.LibDomain.Workers;
using MediatR;
using MediatR.Pipeline;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Threading.Channels;

namespace DRADANOR.LibDomain
{
    public static class ServiceCollectionsExtensions
    {
        public static void AddLibDomain(this IServiceCollection service)
        {
            service.AddInstall<IDomainNotifications, DomainNotifications>();
            service.AddInstall<IAccessorRepository, AccessorRepository>();

            service.AddInstall<IDbToken, DbToken>();
            service.AddInstall<IDbRefresh, DbRefresh>();

            service.AddInstall<IConsumerMediator, ConsumerMediator>();
            service.AddInstall<IConsumerReq, ConsumerReq>();
            service.AddInstall<IConsumerResp, ConsumerResp>();
            service.AddInstall<IConsumerToken, ConsumerToken>();

            service.AddMemoryCache();
        }
        public static void AddLibDomainWrk(this IServiceCollection service, Action<IServiceCollection> onService = null) {

            // When the server helper is not active, neither the cron services nor the hosted
            // request service are registered.
            if (!ServerHelperExtensions.ServerHelper.IsActive) return;

            // The default lambda ignores its parameter and uses the captured collection, which is
            // the same one passed to Invoke below.
            onService ??= new Action<IServiceCollection>(s => {
                service.AddSingleton<ICronContext, CronContext>();
            });
            onService?.Invoke(service);
            service.AddSingleton<ICronRunner, CronRunner>();
            service.AddHostedService<RequestService>();
        }

        public static void AddLibDomainJob(this IServiceCollection service, Action<IServiceCollection> onService = null) {
            onService ??= new Action<IServiceCollection>(s => {
                service.AddSingleton<IJobProcessor, JobProcessor>();
            });
            onService?.Invoke(service);
            service.AddSingleton<IJobRepository, JobRepository>();
            service.AddSingleton<IJobService, JobService>();
            service.AddHostedService<JobWorker>();
        }

        /// <summary>
        /// Unlike the two methods above, the callback runs after the channel registrations.
        /// </summary>
        public static void AddLibDomainJobPrc(this IServiceCollection service, Action<IServiceCollection> onService = null)
        {
            onService ??= new Action<IServiceCollection>(s => {
                service.AddSingleton<IJobProcessor, JobProcessor>();
            });
            // Capacity 500 with Wait mode makes writers wait for space instead of dropping jobs
            // once 500 are queued.
            service.AddSingleton(Channel.CreateBounded<ProcessingJob>(new BoundedChannelOptions(capacity: 500) { FullMode = BoundedChannelFullMode.Wait }));
            // The writer and reader both come from the single registered channel, so producers and
            // consumers share one queue.
            service.AddSingleton(sp => sp.GetRequiredService<Channel<ProcessingJob>>().Writer);
            service.AddSingleton(sp => sp.GetRequiredService<Channel<ProcessingJob>>().Reader);
            onService?.Invoke(service);
        }
    }
}
