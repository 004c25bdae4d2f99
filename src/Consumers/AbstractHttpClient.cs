using DRADANOR.LibDomain.Extensions;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace DRADANOR.LibDomain.Consumers
{
    /// <summary>
    /// Sends what an IConsumerReq describes and returns the reply as an IConsumerResp.
    /// </summary>
    public class AbstractHttpClient
    {
        /// <summary>
        /// Repeats after the first send, for renewal, too many requests or an unavailable service.
        /// </summary>
        private const int _repeatMax = 3;

        private HttpClient _httpClient;

        public IConsumerReq Consumer { get; private set; }

        /// <summary>
        /// Called with the HttpClient before each send, to set its auth headers.
        /// </summary>
        public Action<HttpClient, AuthType> OnAuthClient { get; set; }

        /// <summary>
        /// Called with the request before each send, to adjust it.
        /// </summary>
        public Action<IConsumerReq, AuthType> OnConsClient { get; set; }

        public static AbstractHttpClient New() => new AbstractHttpClient();

        public AbstractHttpClient SetConsumer(IConsumerReq consumer)
        {
            Consumer = consumer;
            return this;
        }

        /// <summary>
        /// Sends the request; a 401 on a RenoveAuth request is sent again with AuthType.Renove,
        /// a 429, or a 503 unless IsService (the request is NoRepeat), again after TimeTooMany
        /// (1 s when unset). The reply goes through the request's OnSetStatus.
        /// </summary>
        public async Task<IConsumerResp> SendAsync()
        {
            var authType = AuthType.Genere;
            IConsumerResp resp = null;
            for (var repeat = 0; repeat <= _repeatMax; repeat++)
            {
                resp = await SendAsync(authType);
                if (resp.IsRenove(Consumer) && !authType.IsRenove())
                {
                    authType = AuthType.Renove;
                    continue;
                }
                if (resp.IsTooMany(Consumer) || (resp.StatusCode.IsServiceUnavailable() && !resp.IsService(Consumer)))
                {
                    if (repeat < _repeatMax)
                        await Task.Delay(Consumer.TimeTooMany ?? TimeSpan.FromSeconds(1));
                    continue;
                }
                break;
            }
            resp.OnSetStatus(Consumer);
            return resp;
        }

        private async Task<IConsumerResp> SendAsync(AuthType authType)
        {
            OnConsClient?.Invoke(Consumer, authType);
            var httpClient = GetHttpClient();
            try
            {
                OnAuthClient?.Invoke(httpClient, authType);
                var requestUri = Consumer.GetRequestUri();
                using (var request = new HttpRequestMessage(Consumer.GetMethod(), requestUri))
                {
                    request.Content = Consumer.GetContent();
                    request.Content?.SetHeaderContent(Consumer.Data);
                    var content = request.Content != null ? await request.Content.ReadAsStringAsync() : null;
                    using (var response = await httpClient.SendAsync(request))
                    {
                        var responseText = await response.Content.ReadAsStringAsync();
                        return ConsumerResp.New(response.StatusCode, responseText, response.ToString(), null,
                            Consumer.Rest.ToStr(), requestUri.ToString(), content, Consumer.Environ);
                    }
                }
            }
            finally
            {
                if (Consumer.ClientType == HttpClientType.Transient) httpClient.Dispose();
            }
        }

        /// <summary>
        /// Transient: a new client per send; Scoped: one for this instance; PerSite: one per
        /// site; Singleton: one for the process.
        /// </summary>
        private HttpClient GetHttpClient()
        {
            var timeout = Consumer.GetTimeOut();
            return Consumer.ClientType switch
            {
                HttpClientType.Scoped => _httpClient ??= FactoryHttpClient.GetHttpClient(timeout: timeout),
                HttpClientType.PerSite => Consumer.Site.GetHttpClientSite(timeout: timeout),
                HttpClientType.Singleton => ((string)null).GetHttpClientSite(timeout: timeout),
                _ => FactoryHttpClient.GetHttpClient(timeout: timeout),
            };
        }
    }
}
