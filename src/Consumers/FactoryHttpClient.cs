/*
 * Creates HttpClient instances, either a new one per call or one cached per site string in a
 * static dictionary, each with an optional handler factory and timeout. Both paths take the same
 * static lock, so dictionary access and handler creation never run concurrently.
 */
using DRADANOR.LibDomain.Extensions;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Text.Json;

namespace DRADANOR.LibDomain.Consumers
{
    public static class FactoryHttpClient
    {
        private static object _lock = new object();
        
        //https://learn.microsoft.com/pt-br/dotnet/fundamentals/networking/http/httpclient-guidelines
        public static HttpClient GetHttpClient(Func<HttpMessageHandler> onHandler = null, TimeSpan timeout = default)
        {
            lock (_lock)
            {
                var httpHandler = onHandler?.Invoke();
                var httpClient = httpHandler != null ? new HttpClient(httpHandler) : new HttpClient();
                // A default TimeSpan leaves HttpClient's own timeout of 100 seconds in place.
                if (timeout != default)
                    httpClient.Timeout = timeout;
                return httpClient;
            }
        }

        private static Dictionary<string, HttpClient> _clients = new Dictionary<string, HttpClient>();

        public static HttpClient GetHttpClientSite(this string site, Func<HttpMessageHandler> onHandler = null, TimeSpan timeout = default)
        {
            lock (_lock)
            {
                var factory = new Func<HttpClient>(() =>
                {
                    var httpHandler = onHandler?.Invoke();
                    var httpClient = httpHandler != null ? new HttpClient(httpHandler) : new HttpClient();
                    if (timeout != default)
                        httpClient.Timeout = timeout;
                    return httpClient;
                });

                // A null site maps to one fixed placeholder key, so every call without a site
                // shares a single dictionary entry.
                site ??= "http://...";
                return _clients.GetOrAdd(site, factory);
            }
        }
    }
}
