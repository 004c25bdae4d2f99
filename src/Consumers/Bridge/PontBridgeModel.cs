/*
 * Request and reply shapes for the pont endpoint. The three required fields are the same ones
 * GetRequestMessage rejects when blank, and @params and headers may stay null. The reply carries
 * the remote status as an HttpStatusCode, together with the raw body and its content-type header.
 */
using DRADANOR.LibDomain.Models;
using System.ComponentModel.DataAnnotations;
using System.Net;

namespace DRADANOR.LibDomain.Consumers.Bridge {
    public class PontBridgeModel {
        [Node("api/bridge/v1/pont", RestType.Post)]
        public class Root : IBridgeModel.Root {
            [Required]
            public string method { get; set; }
            [Required]
            public string requestUri { get; set; }
            public ValueModelStr @params { get; set; }
            public ValueModelStr headers { get; set; }
            [Required]
            public string contentType { get; set; } // null,json,text,xml,form
            public ValueModelStr formData { get; set; }
            public string body { get; set; }
        }

        public class Resp : IBridgeModel.Resp {
            public HttpStatusCode statusCode { get; set; }
            public string content { get; set; }
            public string contentType { get; set; }
        }
    }
}
