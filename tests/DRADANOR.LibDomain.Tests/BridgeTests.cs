using DRADANOR.LibDomain.Consumers;
using DRADANOR.LibDomain.Consumers.Bridge;
using DRADANOR.LibDomain.Models;
using DRADANOR.LibDomain.Stubs;
using DRADANOR.LibDomain.Utils;
using Xunit;

namespace DRADANOR.LibDomain.Tests;

/// <summary>
/// The bridge stand-in (stubs/BridgeStub) on the bridge:site port with the bridge:apikey key, and
/// a local server that the exec, pont and repo calls reach.
/// </summary>
public sealed class BridgeFixture : IDisposable
{
    /// <summary>
    /// Replies are chosen by path plus query: /items returns a fixed object and /none a body
    /// holding only dsErro. /orders answers 201 with the body echoed, and any other path echoes the
    /// body with 200.
    /// </summary>
    public LocalHttpServer Target { get; } = new(r => r.PathQuery switch
    {
        "/items" => (200, "{\"a\":1}"),
        "/none" => (200, "{\"dsErro\":\"Nenhum registro encontrado!\"}"),
        "/orders" => (201, r.Body),
        _ => (200, r.Body),
    });
    public BridgeStubServer Bridge { get; }

    public BridgeFixture()
    {
        // Only the port of bridge:site is kept; the host is always 127.0.0.1.
        var port = new Uri(ConfigUtil.GetConfigValueDef(BridgeType.site)).Port;
        // Target.Url becomes the repo base, so repo calls land on Target and appear in
        // Target.Requests (checked in B3).
        Bridge = BridgeStubServer.Start($"http://127.0.0.1:{port}/", ApiKeyUtil.ApiKey[0], Target.Url);
    }

    public void Dispose()
    {
        Bridge.Dispose();
        Target.Dispose();
    }
}

public class BridgeTests : IClassFixture<BridgeFixture>
{
    private readonly BridgeFixture _fx;

    public BridgeTests(BridgeFixture fx) => _fx = fx;

    [Fact]
    public void B1_Exec()
    {
        var items = new { }.GetBridgeExec(ContType.Json, RestType.Get, _fx.Target.Url, "items");
        Assert.Equal(1, items.GetResponseBridge<Dictionary<string, int>>()["a"]);
        var none = new { }.GetBridgeExec(ContType.Json, RestType.Get, _fx.Target.Url, "none");
        // /none answers 200 with only a dsErro entry; that reply is expected to read back as an
        // empty dictionary, not as a failure.
        Assert.Empty(none.GetResponseBridge<Dictionary<string, int>>());
    }

    [Fact]
    public void B2_Pont()
    {
        var root = new { a = 1 }.GetBridgePont(ContType.Json, RestType.Post, _fx.Target.Url, "echo");
        Assert.Equal("json", root.contentType);
        // "echo" falls to Target's default branch, which returns the body as sent; the next line
        // checks that Patch is echoed the same way.
        Assert.Equal("{\"a\":1}", root.GetResponseBridge());
        Assert.Equal("{\"a\":1}", new { a = 1 }.GetBridgePont(ContType.Json, RestType.Patch, _fx.Target.Url, "echo").GetResponseBridge());
    }

    [Fact]
    public void B3_Repo()
    {
        var resp = new { }.GetBridgeRepo(RestType.Post, "orders", "{\"id\":1}", "json").GetResponseBridge();
        Assert.Equal(("201", "{\"id\":1}"), (resp.statusCode, resp.responseText));
        Assert.Contains(_fx.Target.Requests, r => r.Method == "POST" && r.PathQuery == "/orders");
    }

    [Fact]
    public void B4_Data()
    {
        var json = new { a = 1 }.GetBridgeData("append", "sheet1").GetResponseBridge();
        Assert.Equal("[{\"a\":1}]", json);
        Assert.Contains(_fx.Bridge.Data, d => d.method == "append" && d.sheetId == "sheet1");
    }

    [Fact]
    public void B5_Whats()
    {
        var resp = new { }.GetBridgeWhats(to: "5511987654321", msg: "hi").GetResponseBridge<WhatsBridgeModel.Resp>();
        Assert.Equal("ok", resp.sts);
        Assert.Contains(_fx.Bridge.Whats, w => w.data.to == "5511987654321" && w.data.msg == "hi");
    }

    [Fact]
    public void B6_SendBridge()
    {
        // Addresses are written as addr=Name entries separated by ';'. An entry without '=' is
        // expected to take the text before '@' as its name, and an HTML body sets IsHtml.
        NotificationEmailModel.Root.New("s", "<b>hi</b>", "me@x.com=Me", "a@x.com=Ana;b@y.com").SendBridge();
        var sent = _fx.Bridge.Send.Last();
        Assert.Equal(new[] { ("a@x.com", "Ana"), ("b@y.com", "b") }, sent.TO.Select(m => (m.Addr, m.Name)));
        Assert.Equal(("me@x.com", "Me", true), (sent.From.Addr, sent.From.Name, sent.Body.IsHtml));
        // Without recipients, SendBridge is expected to throw.
        var ex = Assert.ThrowsAny<Exception>(() => NotificationEmailModel.Root.New("s", "x").SendBridge());
        Assert.Contains("recipient not informed", ex.Message);
    }
}
