using DRADANOR.LibDomain.Extensions;
using System.Net;

namespace DRADANOR.LibDomain.Consumers
{
    public static class ConsumerStatusExtensions
    {
        public static bool IsContinue(this HttpStatusCode statusCode)
        {
            var flag = statusCode.In(HttpStatusCode.Continue);
            return flag;
        }

        /// <summary>
        /// Only 200, 201, 202 and 204; other 2xx codes such as 206 fall through to Fail.
        /// </summary>
        public static bool IsExecute(this HttpStatusCode statusCode)
        {
            var flag = statusCode.In(HttpStatusCode.OK, HttpStatusCode.Created, HttpStatusCode.Accepted, HttpStatusCode.NoContent);
            return flag;
        }

        public static bool IsNotFound(this HttpStatusCode statusCode)
        {
            var flag = statusCode.In(HttpStatusCode.NotFound);
            return flag;
        }

        public static bool IsConflit(this HttpStatusCode statusCode)
        {
            var flag = statusCode.In(HttpStatusCode.Conflict); // 409
            return flag;
        }

        public static bool IsInternalServerError(this HttpStatusCode statusCode)
        {
            var flag = statusCode.In(HttpStatusCode.InternalServerError);// 500
            return flag;
        }

        public static bool IsBadGateway(this HttpStatusCode statusCode)
        {
            var flag = statusCode.In(HttpStatusCode.BadGateway); // 502
            return flag;
        }

        public static bool IsServiceUnavailable(this HttpStatusCode statusCode)
        {
            var flag = statusCode.In(HttpStatusCode.ServiceUnavailable); // 503
            return flag;
        }

        public static bool IsTooManyRequests(this HttpStatusCode statusCode)
        {
            var flag = statusCode.In(HttpStatusCode.TooManyRequests); //429
            return flag;
        }

        /// <summary>
        /// Anything other than a success code or 404, including 409 and 100, maps to Fail.
        /// </summary>
        public static ConsumerStatus GetStatus(this HttpStatusCode statusCode)
        {
            var status = statusCode.IsExecute() ? ConsumerStatus.Exec :
                statusCode.IsNotFound() ? ConsumerStatus.Find :
                ConsumerStatus.Fail;
            return status;
        }
    }
}
