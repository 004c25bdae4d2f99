/*
 * Binds one consumer request to a lazily built HTTP client and a token holder, with virtual hooks
 * for subclasses. New stores the consumer, and the first read of Client builds an
 * AbstractHttpClient from it and registers SetAuthClient and SetConsClient as its callbacks.
 * GetToken asks ConsumerToken for a token per site and auth type, passing GetAuth as a callback.
 */
namespace DRADANOR.LibDomain.Consumers;

using System.Net.Http;

using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Models;

public class AbstractApiConsumer : BaseApiConsumer
{
    private IConsumerToken? _consumerToken;
    private AbstractHttpClient? _client;

    protected IConsumerReq _consumer { get; private set; } = null!;

    public IConsumerToken ConsumerToken => _consumerToken ??= new ConsumerToken();
    /// <summary>
    /// Built from _consumer on first read and then cached, so SetConsumer must come first, and
    /// later calls to it do not change this client.
    /// </summary>
    public AbstractHttpClient Client => _client ??= GetClient(_consumer);

    public static AbstractApiConsumer New(IConsumerReq consumer)
    {
        var result = new AbstractApiConsumer();
        result.SetConsumer(consumer);
        return result;
    }

    public virtual void SetConsumer(IConsumerReq consumer)
    {
        _consumer = consumer;
    }

    private AbstractHttpClient GetClient(IConsumerReq consumer)
    {
        var result = AbstractHttpClient.New().SetConsumer(consumer);
        result.OnAuthClient = (client, authType) => SetAuthClient(client, authType);
        result.OnConsClient = (consumer, authType) => SetConsClient(consumer, authType);
        return result;
    }

    public virtual void SetConsumerToken(IConsumerToken consumerToken)
    {
        _consumerToken = consumerToken;
    }

    protected virtual string? GetAuth(string site) => default;
    protected virtual string? GetToken(string site, AuthType authType)
    {
        return ConsumerToken.GetToken(site, () => GetAuth(site)!, authType);
    }

    protected virtual string GetAuthClient(string site, AuthType authType)
    {
        return GetToken(site, authType)!;
    }

    protected virtual void SetAuthClient(HttpClient client, AuthType authType)
    {
        // The auth type is not consulted here, and the Token header is set only when the
        // consumer's Auth is non-empty.
        if (Client.Consumer.Auth.NotEmpty()) client.SetHeader("Token", Client.Consumer.Auth!);
    }

    protected virtual void SetConsClient(IConsumerReq consumer, AuthType authType)
    {
    }
}
