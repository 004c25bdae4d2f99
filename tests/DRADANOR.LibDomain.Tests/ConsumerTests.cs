/*
 * Tests the HTTP consumer layer against in-process LocalHttpServer instances. It checks how a
 * ConsumerReq becomes a method, URI, timeout and content, and how a consumer's client sends it and
 * reads typed replies. It also covers token renewal, retry after 429 and giving up on 503 under
 * each ConsFlag, plus the MediatR helpers for status-carrying results, batches and queued
 * commands. Paging, round-robin site choice, the per-site token cache, HttpClient creation and the
 * GraphQL consumer and command are covered too. Each server maps path and query to a status and
 * body, and server.Requests records what arrived, so tests check both the reply and what was sent.
 */
using System.Net;
using System.Net.Http;
using DRADANOR.LibDomain.Attributes;
using DRADANOR.LibDomain.Consumers;
using DRADANOR.LibDomain.Consumers.Bridge;
using DRADANOR.LibDomain.Consumers.Request;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Models;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace DRADANOR.LibDomain.Tests;

public class ConsumerTests
{
    public class Item { public int id { get; set; } public string name { get; set; } }

    /// <summary>
    /// The Node attribute supplies node, verb and site, so SetRequest(new ItemQuery()) needs no
    /// SetSite or SetNode.
    /// </summary>
    [Node("v1/items", RestType.Get, Site = "http://127.0.0.1:8080/api/")]
    public class ItemQuery
    {
        /// <summary>
        /// Sub parameters become path segments and Par parameters become query entries; with Id 7
        /// and Q "a b" the URI ends in /7?q=a%20b.
        /// </summary>
        [ParamHttp("id", ParamHttpType.Sub)] public int Id { get; set; } = 7;
        [ParamHttp("q", ParamHttpType.Par, 1)] public string Q { get; set; } = "a b";
    }

    /// <summary>
    /// GetSiteBalance replaces a "{load}" site with the balancer's next server (C7), while a
    /// literal site is kept as it is.
    /// </summary>
    [Node("v1/x", RestType.Get, Site = "{load}")] public class LoadDto { }
    [Node("v1/x", RestType.Get, Site = "http://x/")] public class PlainDto { }

    /// <summary>Token from a counter (T1, T2, ...) through the token cache, sent as "Token".</summary>
    public class CountTokenConsumer : AbstractApiConsumer
    {
        /// <summary>
        /// Counts GetAuth calls, so tests can tell how many tokens were made.
        /// </summary>
        public int Made;
        /// <summary>
        /// Each call makes a fresh token T1, T2 and so on, so a server that accepts only T2 passes
        /// after exactly one renewal.
        /// </summary>
        protected override string GetAuth(string site) => "T" + (++Made);
        /// <summary>
        /// The header value goes through GetAuthClient and so through the per-site token cache; C8
        /// shows Genere reusing a cached token and Renove making a new one.
        /// </summary>
        protected override void SetAuthClient(HttpClient client, AuthType authType) =>
            client.SetHeader("Token", GetAuthClient(Client.Consumer.Site, authType));
    }

    /// <summary>
    /// Handlers are found by scanning this test assembly, which registers GetUserHandler,
    /// EchoHandler and CountHandler.
    /// </summary>
    private static IMediator GetMediator() =>
        new ServiceCollection().AddMediatR(typeof(ConsumerTests).Assembly).BuildServiceProvider().GetRequiredService<IMediator>();

    [Fact]
    public async Task C1_DescribeCall()
    {
        var req = ConsumerReq.New().SetSite("http://127.0.0.1:8080/api/").SetNode("v1/items");
        Assert.Equal("http://127.0.0.1:8080/api/v1/items", req.GetRequestUri().ToString());
        // The default timeout is one hour; NoWait cuts it to one minute.
        Assert.Equal(TimeSpan.FromHours(1), req.GetTimeOut());
        Assert.Equal(TimeSpan.FromMinutes(1), req.SetConsFlag(ConsFlag.NoWait).GetTimeOut());
        req.AddParamStr("id", 5);
        // Name and value are stored as separate segments, "/id" then "5", and are appended to the
        // URI.
        Assert.Equal(new[] { "/id", "5" }, (string[])req.Param);
        Assert.Equal("http://127.0.0.1:8080/api/v1/items/id/5", req.GetRequestUri().ToString());

        var dto = ConsumerReq.New().SetRequest(new ItemQuery());
        Assert.Equal(HttpMethod.Get, dto.GetMethod());
        Assert.Equal("http://127.0.0.1:8080/api/v1/items/7?q=a%20b", dto.GetRequestUri().AbsoluteUri);
        var post = ConsumerReq.New().SetRest(RestType.Post).SetData(new Item { id = 1 });
        // Null members are kept in the serialized body, so name appears as null.
        Assert.Equal("{\"id\":1,\"name\":null}", await post.GetContent().ReadAsStringAsync());
        Assert.Equal("application/json", post.GetContent().Headers.ContentType.MediaType);
    }

    [Fact]
    public async Task C2_SendAndReadReply()
    {
        using var server = new LocalHttpServer(r => r.PathQuery switch
        {
            "/items/1" => (200, "{\"id\":1}"),
            "/items" => (201, r.Body),
            "/bad" => (400, "{}"),
            _ => (404, ""),
        });
        var get = ConsumerReq.New().SetSite(server.Url).SetNode("items/1").SetAuth("tk1");
        var client = get.GetApiConsumer().Client;
        // Repeated calls hand back the same client rather than building a new one.
        Assert.Same(client, get.GetApiConsumer().Client);

        var resp = await client.SendAsync();
        Assert.Equal(1, resp.GetResponseModel<Item>().id);
        // The value given to SetAuth arrives as the token header that LocalHttpServer reads.
        Assert.Equal("tk1", server.Requests.First().Token);
        // Status text and body are joined with "</>".
        Assert.Equal("OK</>{\"id\":1}", resp.GetResultStr());

        var post = ConsumerReq.New().SetSite(server.Url).SetNode("items").SetRest(RestType.Post).SetData(new Item { id = 2, name = "b" });
        // SetConsumer swaps the request on the existing client, and that client is reused for the
        // POST and the later calls.
        Assert.Equal("b", (await client.SetConsumer(post).SendAsync()).GetConsumerModel<Item>().Result.name);

        var missing = await client.SetConsumer(ConsumerReq.New().SetSite(server.Url).SetNode("missing")).SendAsync();
        // A 404 gives a null model, yet IsValidResult still accepts it.
        Assert.Null(missing.GetResponseModel<Item>());
        Assert.True(missing.IsValidResult());
        var bad = await client.SetConsumer(ConsumerReq.New().SetSite(server.Url).SetNode("bad")).SendAsync();
        // A 400 makes IsValidResultEx throw ConsumerModelException.
        Assert.Throws<ConsumerModelException>(() => bad.IsValidResultEx());
    }

    /// <summary>
    /// Expected cases: renew gets 401 until token T2, so 2 calls and 2 tokens. busy gets 429 once
    /// and then 200, so 2 calls. down with NoRepeat stops after 1 call, and down with NotInf makes
    /// 4 calls before both return 503.
    /// </summary>
    [Theory]
    [InlineData("renew", ConsFlag.RenoveAuth, 2, HttpStatusCode.OK)]
    [InlineData("busy", ConsFlag.NotInf, 2, HttpStatusCode.OK)]
    [InlineData("down", ConsFlag.NoRepeat, 1, HttpStatusCode.ServiceUnavailable)] // IsService: NoRepeat flag
    [InlineData("down", ConsFlag.NotInf, 4, HttpStatusCode.ServiceUnavailable)]
    public async Task C2_RenewRetryAndServicePaths(string node, ConsFlag flag, int calls, HttpStatusCode status)
    {
        // The handler captures count, so only the first busy request gets 429.
        var count = 0;
        using var server = new LocalHttpServer(r => r.PathQuery switch
        {
            "/renew" => r.Token == "T2" ? (200, "{}") : (401, ""),
            "/busy" => ++count == 1 ? (429, "") : (200, "{}"),
            _ => (503, ""),
        });
        var req = ConsumerReq.New().SetSite(server.Url).SetNode(node).SetConsFlag(flag).SetTimeTooMany(TimeSpan.FromMilliseconds(10));
        var consumer = new CountTokenConsumer();
        consumer.SetConsumer(req);

        var resp = await consumer.Client.SendAsync();

        Assert.Equal(status, resp.StatusCode);
        Assert.Equal(calls, server.Requests.Count);
        // Only the renew case makes a second token; the 429 and 503 repeats reuse the first.
        Assert.Equal(node == "renew" ? 2 : 1, consumer.Made);
    }

    public class UserDto { public string name { get; set; } }
    public class GetUser : IRequest<UserDto> { public HttpStatusCode Status { get; set; } }
    public class GetUserHandler : IRequestHandler<GetUser, UserDto>
    {
        public Task<UserDto> Handle(GetUser request, CancellationToken cancellationToken) =>
            Task.FromResult(ConsumerResp.New(request.Status, "{\"name\":\"Ana\"}").GetResponseModel<UserDto>());
    }

    [Fact]
    public void C3_MediatorSendWithStatus()
    {
        var mediator = GetMediator();
        // The result also exposes its status through IConsumerResp.
        var ok = mediator.SendResultItem(new GetUser { Status = HttpStatusCode.OK });
        Assert.Equal(HttpStatusCode.OK, ((IConsumerResp)ok).StatusCode);
        Assert.Equal("Ana", ok.Result.name);
        var notFound = mediator.SendResultItem(new GetUser { Status = HttpStatusCode.NotFound });
        Assert.Equal(HttpStatusCode.NotFound, ((IConsumerResp)notFound).StatusCode);
        Assert.Null(notFound.Result);
    }

    public class Echo : IRequest<Echo> { public int N { get; set; } }
    public class EchoHandler : IRequestHandler<Echo, Echo>
    {
        public async Task<Echo> Handle(Echo request, CancellationToken cancellationToken)
        {
            await Task.Delay(30 - request.N * 10, cancellationToken);
            return new Echo { N = request.N * 10 };
        }
    }

    [Fact]
    public async Task C4_SendBatch()
    {
        var results = await GetMediator().SendBatch(new[] { 1, 2, 3 }.Select(n => new Echo { N = n }));
        Assert.Equal(new[] { 10, 20, 30 }, results.Select(r => r.Response.N));
    }

    /// <summary>
    /// Done is static and shared by every handler call, and handlers lock it while adding.
    /// </summary>
    public class Count : IRequest { public int N { get; set; } public static List<int> Done = new(); }
    public class CountHandler : IRequestHandler<Count>
    {
        public Task<Unit> Handle(Count request, CancellationToken cancellationToken)
        {
            // A negative N throws, so the test can check that the error goes to OnMessage while
            // the other commands still run.
            if (request.N < 0) throw new InvalidOperationException("boom");
            lock (Count.Done) Count.Done.Add(request.N);
            return Unit.Task;
        }
    }

    [Fact]
    public void C5_QueuedCommandsInBatches()
    {
        var errors = new List<string>();
        var model = new CommandExecModel { Mediator = GetMediator() }.WithOnMessage(ex => errors.Add(ex.GetBaseException().Message));
        model.Commands.AddCommand(new Count { N = 1 });
        model.Commands.AddCommand(new Count { N = -1 });
        model.Commands.AddCommand(new Count { N = 3 });
        // Four commands are added but only three are kept; the one with the default N is expected
        // to be left out.
        model.Commands.AddCommand(new Count());
        Assert.Equal(3, model.Commands.Count);

        // ExecCommands returns true here: N -1 is reported through OnMessage with base message
        // "boom", 1 and 3 run, and Buffer is expected to be 50.
        Assert.True(model.ExecCommands());
        Assert.Equal(new[] { 1, 3 }, Count.Done);
        Assert.Equal(new[] { "boom" }, errors);
        Assert.Equal(50, model.Buffer);

        model.Commands.AddCommand(new Count { N = 4 });
        model.Commands.AddCommand(new Count { N = 5 });
        // A second ExecCommands call is expected to return false and leave both new commands
        // queued.
        Assert.False(model.ExecCommands());
        Assert.Equal(2, model.Commands.Count);
    }

    [ConsPage(ConsPageType.Inv)] public class InvPage { }

    [Fact]
    public void C6_PagingState()
    {
        // Records the current page, then advances and recomputes HasNext, repeating until there is
        // no next page.
        static List<int> Walk(ConsumerPage page)
        {
            var pages = new List<int>();
            do { pages.Add(page.PageCurr); page.SetPageCurr(); page.SetHasNext(); } while (page.HasNext);
            return pages;
        }
        // Man counts up from 1 to 3, Inv counts down from the total to 1, and Add leaves the
        // current page unchanged.
        Assert.Equal(new[] { 1, 2, 3 }, Walk(ConsumerPage.New().WithPageType(ConsPageType.Man).WithPageCurr(1).WithPageTotal(3)));
        Assert.Equal(new[] { 3, 2, 1 }, Walk(ConsumerPage.New().WithPageType(ConsPageType.Inv).WithPageCurr(3).WithPageTotal(3)));
        var add = ConsumerPage.New().WithPageType(ConsPageType.Add).WithPageCurr(2);
        add.SetPageCurr();
        Assert.Equal(2, add.PageCurr);
        // The page count comes from the item total at a page size of 100: 250 items give 3 pages.
        var resp = ConsumerPageResp.New().WithItemTotal(250).AjusteTotal();
        Assert.Equal((3, 100), (resp.PageTotal, resp.PageSize));
        Assert.Equal(ConsPageType.Inv, new InvPage().GetConsPageType());
        // A type without ConsPage defaults to Man.
        Assert.Equal(ConsPageType.Man, new object().GetConsPageType());
    }

    [Fact]
    public void C7_RoundRobin()
    {
        var lb = new LoadBalancer("a", "b", "c");
        // Servers are handed out in order and wrap around, so the fourth call returns "a" again.
        Assert.Equal(new[] { "a", "b", "c", "a" }, Enumerable.Range(0, 4).Select(_ => lb.GetNextServer()));
        var load = new LoadBalancer("s1", "s2");
        // Each call on a "{load}" site advances the balancer; a fixed site leaves it untouched.
        Assert.Equal("s1", new LoadDto().GetSiteBalance(load));
        Assert.Equal("s2", new LoadDto().GetSiteBalance(load));
        Assert.Equal("http://x/", new PlainDto().GetSiteBalance(load));
    }

    [Fact]
    public void C8_TokenCachePerSite()
    {
        var token = new ConsumerToken();
        var made = 0;
        Func<string> factory = () => "T" + (++made);
        var tokens = new[] { AuthType.Genere, AuthType.Genere, AuthType.Renove, AuthType.Genere }
            .Select(auth => token.GetToken("http://s/", factory, auth)).ToArray();
        // Genere reuses the cached token, while Renove calls the factory and replaces the cached
        // value that later Genere calls return; four calls therefore make only two tokens.
        Assert.Equal(new[] { "T1", "T1", "T2", "T2" }, tokens);
        Assert.Equal(2, made);
    }

    [Fact]
    public void C9_HttpClientFactory()
    {
        Assert.Equal(TimeSpan.FromSeconds(5), FactoryHttpClient.GetHttpClient(timeout: TimeSpan.FromSeconds(5)).Timeout);
        // GetHttpClient builds a new client on each call, while GetHttpClientSite returns the same
        // client for the same site string.
        Assert.NotSame(FactoryHttpClient.GetHttpClient(), FactoryHttpClient.GetHttpClient());
        Assert.Same("http://127.0.0.1:1/".GetHttpClientSite(), "http://127.0.0.1:1/".GetHttpClientSite());
    }

    [Fact]
    public void C10_ExecRequestGivenAsData()
    {
        using var server = new LocalHttpServer(r => (200, r.Body));
        var root = new PontBridgeModel.Root
        {
            method = "POST", requestUri = server.Url + "echo", contentType = "json", body = "{\"a\":1}",
            headers = ValueModelStr.New().WithValue("Token", "tk1"),
        };
        // Builds a request message from method, URI, content type, body and headers; ExecRequest
        // sends it and returns the status and content through out parameters.
        root.GetRequestMessage().ExecRequest(out var status, out var content, out _);
        Assert.Equal((HttpStatusCode.OK, "{\"a\":1}"), (status, content));
        Assert.Equal(("POST", "tk1"), (server.Requests.Single().Method, server.Requests.Single().Token));
        root.method = null;
        // Building the message without a method throws with this text.
        Assert.Equal("method not informed", Assert.Throws<Exception>(() => root.GetRequestMessage()).Message);
    }

    public class UserResp { public UserDto user { get; set; } }
    public class UserVars { public int Id { get; set; } }

    [Fact]
    public async Task G1_GraphQLQueryAndErrors()
    {
        using var server = new LocalHttpServer(r => r.PathQuery switch
        {
            "/ok" => (200, "{\"data\":{\"user\":{\"name\":\"Ana\"}}}"),
            "/err" => (200, "{\"errors\":[{\"message\":\"bad id\",\"path\":[\"users\",0]}]}"),
            _ => (500, "down"),
        });
        var ok = await new GraphQLConsumer(server.Url + "ok").QueryAsync<UserResp>("q", "U", new { id = 7 });
        Assert.Equal("Ana", ok.Data.user.name);
        Assert.False(ok.HasErrors);
        Assert.Equal("{\"query\":\"q\",\"operationName\":\"U\",\"variables\":{\"id\":7}}", server.Requests.Single().Body);
        var err = await new GraphQLConsumer(server.Url + "err").MutateAsync<UserResp>("m");
        // A 200 reply holding an errors array is not thrown but lands in Errors; a 500 reply
        // throws GraphQLException.
        Assert.Equal("bad id", Assert.Single(err.Errors).Message);
        await Assert.ThrowsAsync<GraphQLException>(() => new GraphQLConsumer(server.Url + "x").QueryAsync<UserResp>("q"));
    }

    [Fact]
    public void G2_GraphQLCommand()
    {
        using var server = new LocalHttpServer(r => (200, "{\"data\":{\"user\":{\"name\":\"Bia\"}}}"));
        // The command creates Variables, so it can be set before ExecCommand; with no operation
        // name set, the posted body omits operationName.
        var command = new CommandGraphQL<UserVars, UserResp>().WithQuery("q");
        command.Variables.Id = 9;
        var data = command.ExecCommand(endpoint: server.Url);
        Assert.Equal("{\"query\":\"q\",\"variables\":{\"id\":9}}", server.Requests.Single().Body);
        Assert.Equal("Bia", data.user.name);
    }
}
