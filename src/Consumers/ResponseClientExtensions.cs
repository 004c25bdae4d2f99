using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Models;
using System;
using System.Net;

namespace DRADANOR.LibDomain.Consumers
{
    public static class ResponseClientExtensions
    {
        /// <summary>
        /// Node resolved relative to site, as GetRequestUri(IConsumerReq); a null node gives the
        /// site.
        /// </summary>
        public static Uri GetRequestUri(this string site, string node) => new Uri(new Uri(site), node ?? string.Empty);

        public static string GetUrlSite(this string site, string node) => site.GetRequestUri(node).AbsoluteUri;

        /// <summary>
        /// Sends data (a string goes as it is) with rest to site + node as cont, through
        /// AbstractApiConsumer, whose client sends the "auth" pair as the Token header. Returns
        /// "status&lt;/&gt;text"; a failed send gives InternalServerError with the exception detail.
        /// </summary>
        public static string GetResponseClient(this object data, RestType rest, string site, string node, ValueModelStr auth, ContType cont)
        {
            try
            {
                var consumer = ConsumerReq.New()
                    .SetRest(rest)
                    .SetSite(site)
                    .SetNode(node)
                    .SetAuth(auth?.GetValue("auth"))
                    .SetData(data)
                    .SetContType(cont);
                var resp = AbstractApiConsumer.New(consumer).Client.SendAsync().GetAwaiter().GetResult();
                return resp.GetResultStr();
            }
            catch (Exception ex)
            {
                return HttpStatusCode.InternalServerError.GetResultStr(ex: ex);
            }
        }
    }
}
