/*
 * Exercises service registration helpers, a queued job service that sends MediatR requests, and a
 * cron worker driven by a JSON file. W3 starts a real host, enqueues two Ping jobs and polls until
 * none is ordered before Completed, then reads each final status and error. W4 writes one cron
 * definition to disk, starts a host with AddLibDomainWrk and polls the saved list until the
 * process reports success, deleting the file afterwards. The static ServerHelper.Type is shared
 * state: W4 sets it to Config to show registration is skipped, then back to Process.
 */
using System.Threading.Channels;
using DRADANOR.LibDomain;
using DRADANOR.LibDomain.Consumers;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Interfaces;
using DRADANOR.LibDomain.Servers;
using DRADANOR.LibDomain.Workers;
using MediatR;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Xunit;

public class WorkerTests
{
    public interface ISvc { }
    public class Svc : ISvc { }
    public class Other { }
    /// <summary>
    /// Empty subclass used only to check that a custom ICronContext registration is kept.
    /// </summary>
    public class MyCtx : CronContext { }

    public record Ping(string Text) : IRequest;

    /// <summary>
    /// Throws for the text boom, so a job can be driven into the Failed state with that text as its
    /// error.
    /// </summary>
    public class PingHandler : IRequestHandler<Ping>
    {
        public Task<Unit> Handle(Ping request, CancellationToken ct) =>
            request.Text == "boom" ? throw new InvalidOperationException("boom") : Unit.Task;
    }

    [Fact]
    public void W1_AddLibDomainRegistersCoreServicesOnce()
    {
        var services = new ServiceCollection();
        services.AddLibDomain();
        // The second call must not duplicate anything: Single throws if a service type appears
        // twice.
        services.AddLibDomain();
        var types = new[] { typeof(IDomainNotifications), typeof(IAccessorRepository), typeof(IDbToken), typeof(IDbRefresh),
            typeof(IConsumerMediator), typeof(IConsumerReq), typeof(IConsumerResp), typeof(IConsumerToken) };
        foreach (var type in types)
            Assert.Equal(ServiceLifetime.Singleton, services.Single(d => d.ServiceType == type).Lifetime);
        Assert.Contains(services, d => d.ServiceType == typeof(IMemoryCache));
    }

    [Fact]
    public void W2_AddInstallReplacesWithChosenLifetime()
    {
        var services = new ServiceCollection();
        services.AddInstall<ISvc, Svc>(LifeStyleType.Transient);
        // The second AddInstall replaces the first registration instead of adding another, so the
        // last lifetime wins.
        services.AddInstall<ISvc, Svc>(LifeStyleType.Singleton);
        Assert.Equal(ServiceLifetime.Singleton, services.Single(d => d.ServiceType == typeof(ISvc)).Lifetime);
        // The non-generic overload checks that the implementation implements the service type, and
        // the message uses short type names.
        var ex = Assert.Throws<LifeStyleException>(() => services.AddInstall(typeof(ISvc), typeof(Other)));
        Assert.Equal("Type Other not implement type ISvc", ex.Message);
        // GetConfiguration turns PerScoped into a MediatR setting that registers IMediator as
        // scoped.
        services.AddMediatR(LifeStyleExtensions.GetConfiguration(LifeStyleType.PerScoped), typeof(WorkerTests));
        Assert.Equal(ServiceLifetime.Scoped, services.Single(d => d.ServiceType == typeof(IMediator)).Lifetime);
    }

    [Fact]
    public async Task W3_QueuedJobCompletesOrFails()
    {
        var builder = Host.CreateApplicationBuilder();
        builder.Services.AddMediatR(typeof(WorkerTests));
        builder.Services.AddLibDomainJobPrc();
        builder.Services.AddLibDomainJob();
        using var host = builder.Build();
        await host.StartAsync();
        var jobs = host.Services.GetRequiredService<IJobService>();
        // Enqueue hands the job back with status Queued; the hosted worker processes it later.
        var ok = await jobs.Enqueue(new JobModel { Request = new Ping("ok") });
        var bad = await jobs.Enqueue(new JobModel { Request = new Ping("boom") });
        Assert.Equal(JobStatus.Queued, ok.Status);
        // Polls up to 100 times at 50 ms, about five seconds, while any job's status is below
        // Completed in the enum order.
        for (var i = 0; i < 100 && jobs.GetAll().Any(j => j.Status < JobStatus.Completed); i++) await Task.Delay(50);
        await host.StopAsync();
        Assert.Equal(JobStatus.Completed, jobs.GetStatus(ok.Id).Status);
        Assert.Equal((JobStatus.Failed, "boom"), (jobs.GetStatus(bad.Id).Status, jobs.GetStatus(bad.Id).Error));

        var channel = new ServiceCollection();
        channel.AddLibDomainJobPrc();
        var writer = channel.BuildServiceProvider().GetRequiredService<ChannelWriter<ProcessingJob>>();
        // The channel from AddLibDomainJobPrc is bounded: with no reader draining it, 500 writes
        // succeed and the 501st TryWrite fails.
        Assert.All(Enumerable.Range(0, 500), n => Assert.True(writer.TryWrite(new ProcessingJob(Guid.NewGuid(), null))));
        Assert.False(writer.TryWrite(new ProcessingJob(Guid.NewGuid(), null)));
    }

    [Fact]
    public async Task W4_DueCronProcessRunsOnActiveServer()
    {
        // With the server type set to Config, AddLibDomainWrk registers nothing. The type is
        // restored to Process before the assert, so later code sees the usual value.
        ServerHelperExtensions.ServerHelper.Type = ServerType.Config;
        var idle = new ServiceCollection();
        idle.AddLibDomainWrk();
        ServerHelperExtensions.ServerHelper.Type = ServerType.Process;
        Assert.Empty(idle);
        var custom = new ServiceCollection();
        // The configure callback supplies its own ICronContext, and that stays the only
        // registration for it.
        custom.AddLibDomainWrk(s => s.AddSingleton<ICronContext, MyCtx>());
        Assert.Equal(typeof(MyCtx), custom.Single(d => d.ServiceType == typeof(ICronContext)).ImplementationType);

        var file = CronContext.FileName.GetFileJson();
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        // One active process with a one-hour time, so after a run Next must equal Last plus one
        // hour.
        File.WriteAllText(file, "[{\"Code\":\"c1\",\"Value\":\"echo hi\",\"Status\":\"Active\",\"Time\":\"1h\"}]");
        try
        {
            var builder = Host.CreateApplicationBuilder();
            builder.Services.AddLibDomainWrk();
            using var host = builder.Build();
            await host.StartAsync();
            ICronProcess saved = null;
            // A fresh CronContext reloads the file on each pass and sees what the worker saved.
            // The loop stops on success or after 100 tries of 100 ms.
            for (var i = 0; i < 100 && saved?.Status != CronStatusType.Success; i++)
            {
                await Task.Delay(100);
                saved = (await new CronContext().LoaderList()).SingleOrDefault();
            }
            await host.StopAsync();
            Assert.Equal(CronStatusType.Success, saved.Status);
            // The saved message wraps the command's output between the starting and finish
            // markers.
            Assert.Equal("starting / hi / finish", saved.Message);
            Assert.Equal(saved.Last.AddHours(1), saved.Next);
        }
        finally
        {
            // Removes the file even when an assert fails, so a leftover definition cannot affect
            // later runs.
            File.Delete(file);
        }
    }
}
