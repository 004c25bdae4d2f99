/*
 * Runs a minimal ASP.NET Core app on the loopback address for tests that drive HTTP consumers. The
 * constructor starts it synchronously, and every request on any path is read into a LocalRequest,
 * queued, and passed to the handler, whose answer becomes a JSON response. Dispose stops the app
 * and then disposes it.
 */
using System.Collections.Concurrent;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace DRADANOR.LibDomain.Tests;

/// <summary>One request as the local server received it.</summary>
public record LocalRequest(string Method, string PathQuery, string Body, string Token);

/// <summary>
/// Kestrel on http://127.0.0.1:&lt;free port&gt;/ for the consumer tests: every request is kept
/// and answered by the handler with (status, JSON text).
/// </summary>
public sealed class LocalHttpServer : IDisposable
{
    private readonly WebApplication _app;

    public string Url { get; }
    /// <summary>
    /// A concurrent queue, because requests are enqueued on server threads while the test reads
    /// them.
    /// </summary>
    public ConcurrentQueue<LocalRequest> Requests { get; } = new();

    public LocalHttpServer(Func<LocalRequest, (int status, string body)> handler)
    {
        // Empty Args keep the builder from reading the test process's own arguments.
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = Array.Empty<string>() });
        builder.Logging.ClearProviders();
        // Port 0 lets the operating system choose a free port, so servers running in parallel do
        // not collide.
        builder.WebHost.UseUrls("http://127.0.0.1:0");
        _app = builder.Build();
        _app.Run(async context =>
        {
            var body = await new StreamReader(context.Request.Body).ReadToEndAsync();
            // The Token header becomes an empty string when the request has none.
            var req = new LocalRequest(context.Request.Method, context.Request.Path + context.Request.QueryString, body, context.Request.Headers["Token"].ToString());
            Requests.Enqueue(req);
            var (status, text) = handler(req);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            // A null text from the handler is written as an empty body.
            await context.Response.WriteAsync(text ?? string.Empty);
        });
        _app.StartAsync().GetAwaiter().GetResult();
        // The bound port is known only after StartAsync; the trailing slash is normalized so that
        // callers can append relative paths.
        Url = _app.Urls.First().TrimEnd('/') + "/";
    }

    public void Dispose()
    {
        _app.StopAsync().GetAwaiter().GetResult();
        ((IDisposable)_app).Dispose();
    }
}
