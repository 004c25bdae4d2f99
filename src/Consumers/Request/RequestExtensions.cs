/*
 * Turns a pont bridge model into an HttpRequestMessage and sends it synchronously.
 * GetRequestMessage validates and maps the model, then ExecRequest sends the resulting message and
 * returns the status, body and content type through out parameters, so the two are called in that
 * order.
 */
using DRADANOR.LibDomain.Consumers.Bridge;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;

namespace DRADANOR.LibDomain.Consumers.Request {
    public static class RequestExtensions {
        /// <summary>
        /// Throws when method, requestUri or contentType is blank. requestUri must be absolute,
        /// because new Uri rejects relative text.
        /// </summary>
        public static HttpRequestMessage GetRequestMessage(this PontBridgeModel.Root request) {
            // verifica a entrada
            if (string.IsNullOrWhiteSpace(request.method))
                throw new Exception("method not informed");
            if (string.IsNullOrWhiteSpace(request.requestUri))
                throw new Exception("requestUri not informed");
            if (string.IsNullOrWhiteSpace(request.contentType))
                throw new Exception("contentType not informed");
            // configura a requisicao
            var reqMsg = new HttpRequestMessage();
            reqMsg.Method = new HttpMethod(request.method);
            reqMsg.RequestUri = new Uri(request.requestUri);
            // configura o header
            if (request.headers?.Any() == true) {
                // TryAddWithoutValidation skips validation but still refuses content headers such
                // as Content-Type, and those are dropped here without notice.
                foreach (var item in request.headers)
                    reqMsg.Headers.TryAddWithoutValidation(item.Key, item.Value);
            }
            // configura o conteudo FORM
            if (request.contentType.ToLower() == "form") {
                reqMsg.Content = new FormUrlEncodedContent(request.formData);
            }
            // configura o conteudo JSON,TEXT,XML
            if (request.body != null && ",post,put,patch,".Contains("," + request.method.ToLower() + ",")) {
                switch (request.contentType.ToLower()) {
                    case "json":
                        reqMsg.Content = new StringContent(request.body, Encoding.UTF8, "application/json");
                        break;
                    case "text":
                        reqMsg.Content = new StringContent(request.body, Encoding.UTF8, "text/plain");
                        break;
                    case "xml":
                        reqMsg.Content = new StringContent(request.body, Encoding.UTF8, "application/xml");
                        break;
                }
            }
            // retorna a requisicao
            return reqMsg;
        }

        public static void ExecRequest(
            this HttpRequestMessage requestMessage,
            out HttpStatusCode statusCode,
            out string content,
            out string contentType) {
            // The outputs are preset so they hold 0 and empty strings if the response is null.
            statusCode = 0;
            content = string.Empty;
            contentType = string.Empty;
            // A new handler and client are created and disposed on each call, and .Result blocks
            // the calling thread until the reply is read. A message can be sent only once, so each
            // call needs a fresh one from GetRequestMessage.
            using (var handler = new HttpClientHandler()) {
                using (var client = new HttpClient(handler)) {
                    var response = client.SendAsync(requestMessage).Result;
                    statusCode = response?.StatusCode ?? 0;
                    content = response?.Content.ReadAsStringAsync().Result;
                    // Null when the reply has no Content-Type header.
                    contentType = response?.Content.Headers.ContentType?.ToString();
                }
            }
        }
    }
}
