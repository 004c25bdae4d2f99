// STAND-IN, NOT THE BRIDGE SERVICE. The real bridge service cannot be had here, so this small
// HTTP server on 127.0.0.1 answers the six calls of src/Consumers/Bridge (POST
// api/bridge/v1/exec, pont, repo, data, whats, send) with the Resp shapes of the *BridgeModel
// classes. exec, pont and repo perform the HTTP request they describe and answer its status and
// content; data, whats and send only keep what they received: data and whats answer success,
// send answers Send, or Fail when no recipient is given. No mail, message or sheet leaves the
// machine.

using DRADANOR.LibDomain.Consumers;
using DRADANOR.LibDomain.Consumers.Bridge;
using DRADANOR.LibDomain.Consumers.Request;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace DRADANOR.LibDomain.Stubs
{
    public sealed class BridgeStubServer : IDisposable
    {
        private readonly WebApplication _app;

        /// <summary>
        /// The key a call must carry in its Token header (the bridge client sends its apikey
        /// there); none checked when empty.
        /// </summary>
        public string ApiKey { get; }

        /// <summary>
        /// Base address the repo calls' node is resolved against.
        /// </summary>
        public string RepoSite { get; }

        public string Url { get; }

        public ConcurrentQueue<DataBridgeModel.Root> Data { get; } = new();
        public ConcurrentQueue<WhatsBridgeModel.Root> Whats { get; } = new();
        public ConcurrentQueue<SendBridgeModel.Root> Send { get; } = new();

        private BridgeStubServer(string url, string apiKey, string repoSite)
        {
            Url = url;
            ApiKey = apiKey;
            RepoSite = repoSite;
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = Array.Empty<string>() });
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls(url);
            _app = builder.Build();
            _app.MapPost("api/bridge/v1/{call}", Answer);
        }

        /// <summary>
        /// Starts the stand-in on url (an http://127.0.0.1:port/ address) and returns it running;
        /// Dispose stops it.
        /// </summary>
        public static BridgeStubServer Start(string url, string apiKey = null, string repoSite = null)
        {
            var server = new BridgeStubServer(url, apiKey, repoSite);
            server._app.StartAsync().GetAwaiter().GetResult();
            return server;
        }

        /// <summary>
        /// Blocks until the host is asked to stop (Ctrl+C, SIGTERM).
        /// </summary>
        public void WaitForShutdown() => _app.WaitForShutdown();

        public void Dispose()
        {
            _app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)_app).Dispose();
        }

        private async Task<IResult> Answer(string call, HttpRequest request)
        {
            if (ApiKey.NotEmpty() && request.Headers["Token"].ToString() != ApiKey)
                return Results.Unauthorized();
            string body;
            using (var reader = new StreamReader(request.Body))
                body = await reader.ReadToEndAsync();
            object resp;
            try
            {
                resp = call switch
                {
                    "exec" => Exec(body.GetObjectFromJson<ExecBridgeModel.Root>()),
                    "pont" => Pont(body.GetObjectFromJson<PontBridgeModel.Root>()),
                    "repo" => Repo(body.GetObjectFromJson<RepoBridgeModel.Root>()),
                    "data" => Keep(body.GetObjectFromJson<DataBridgeModel.Root>()),
                    "whats" => Keep(body.GetObjectFromJson<WhatsBridgeModel.Root>()),
                    "send" => Keep(body.GetObjectFromJson<SendBridgeModel.Root>()),
                    _ => null
                };
            }
            catch (Exception ex)
            {
                return Results.BadRequest(ex.GetBaseException().Message);
            }
            return resp == null ? Results.NotFound() : Results.Content(resp.GetJson(), "application/json");
        }

        private static ExecBridgeModel.Resp Exec(ExecBridgeModel.Root root)
        {
            var contType = root.dataType.ToContType();
            var data = contType == ContType.Form ? (object)root.pars : root.data;
            return Call(root.rest, root.site, root.node, root.authPars, data, contType);
        }

        private RepoBridgeModel.Resp Repo(RepoBridgeModel.Root root)
        {
            if (RepoSite.IsEmpty()) throw new Exception("repo site not set");
            var resp = Call(root.rest, RepoSite, root.node, root.authPars, root.data, root.dataType.ToContType());
            return new RepoBridgeModel.Resp { statusCode = resp.statusCode, responseText = resp.responseText };
        }

        /// <summary>
        /// Sends through the library's own GetResponseClient; the "auth" pair goes as the Token
        /// header.
        /// </summary>
        private static ExecBridgeModel.Resp Call(string rest, string site, string node, ValueModelStr authPars, object data, ContType contType)
        {
            var result = data.GetResponseClient(rest.ToRestType(), site, node ?? string.Empty, authPars, contType);
            return new ExecBridgeModel.Resp { statusCode = ((int)result.GetStatusCode()).ToString(), responseText = result.GetResponseText() };
        }

        private static PontBridgeModel.Resp Pont(PontBridgeModel.Root root)
        {
            root.GetRequestMessage().ExecRequest(out HttpStatusCode statusCode, out string content, out string contentType);
            return new PontBridgeModel.Resp { statusCode = statusCode, content = content, contentType = contentType };
        }

        private DataBridgeModel.Resp Keep(DataBridgeModel.Root root)
        {
            Data.Enqueue(root);
            return new DataBridgeModel.Resp { items = root.items, procDate = DateTime.Now };
        }

        private WhatsBridgeModel.Resp Keep(WhatsBridgeModel.Root root)
        {
            Whats.Enqueue(root);
            return new WhatsBridgeModel.Resp { sts = "ok" };
        }

        /// <summary>
        /// Kept, not mailed; a mail with no recipient is answered Fail, as a mail service would.
        /// </summary>
        private SendBridgeModel.Resp Keep(SendBridgeModel.Root root)
        {
            Send.Enqueue(root);
            var noRecipient = (root.TO?.Length ?? 0) + (root.CC?.Length ?? 0) + (root.CCO?.Length ?? 0) == 0;
            return noRecipient
                ? new SendBridgeModel.Resp { Type = NotificationType.Fail, Message = "recipient not informed" }
                : new SendBridgeModel.Resp { Type = NotificationType.Send };
        }
    }

    internal static class BridgeStubExtensions
    {
        /// <summary>
        /// The bridge dataType ("json", "text", "xml", "form"; BrigdeContExtensions.GetDataType)
        /// as ContType; JSON when absent.
        /// </summary>
        public static ContType ToContType(this string dataType) =>
            Enum.TryParse(dataType, true, out ContType type) ? type : ContType.Json;
    }
}
