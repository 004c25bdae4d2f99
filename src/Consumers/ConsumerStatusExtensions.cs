/*
 * Classifies HTTP status codes with single-code or small-set predicates and folds them into a
 * ConsumerStatus of Exec, Find or Fail.
 */
using DRADANOR.LibDomain.Extensions;
using System.Net;

namespace DRADANOR.LibDomain.Consumers
{
    public static class ConsumerStatusExtensions
    {
        /// <summary>
        /// IsValidResult accepts 100 as a valid result.
        /// </summary>
        public static bool IsContinue(this HttpStatusCode statusCode)
        {
            return statusCode.In(HttpStatusCode.Continue);
        }

        /// <summary>
        /// Only 200, 201, 202 and 204; other 2xx codes such as 206 fall through to Fail.
        /// </summary>
        public static bool IsExecute(this HttpStatusCode statusCode)
        {
            return statusCode.In(HttpStatusCode.OK, HttpStatusCode.Created, HttpStatusCode.Accepted, HttpStatusCode.NoContent);
        }

        public static bool IsNotFound(this HttpStatusCode statusCode)
        {
            return statusCode.In(HttpStatusCode.NotFound);
        }

        /// <summary>
        /// IsValidResult accepts 409 as a valid result.
        /// </summary>
        public static bool IsConflit(this HttpStatusCode statusCode)
        {
            return statusCode.In(HttpStatusCode.Conflict); // 409
        }

        public static bool IsInternalServerError(this HttpStatusCode statusCode)
        {
            return statusCode.In(HttpStatusCode.InternalServerError);// 500
        }

        /// <summary>
        /// Like 500 and 503 it lands in Fail in GetStatus, so only this predicate tells it apart.
        /// </summary>
        public static bool IsBadGateway(this HttpStatusCode statusCode)
        {
            return statusCode.In(HttpStatusCode.BadGateway); // 502
        }

        public static bool IsServiceUnavailable(this HttpStatusCode statusCode)
        {
            return statusCode.In(HttpStatusCode.ServiceUnavailable); // 503
        }

        /// <summary>
        /// Not consulted by GetStatus, so 429 lands in Fail.
        /// </summary>
        public static bool IsTooManyRequests(this HttpStatusCode statusCode)
        {
            return statusCode.In(HttpStatusCode.TooManyRequests); //429
        }

        /// <summary>
        /// Anything other than a success code or 404, including 409 and 100, maps to Fail.
        /// </summary>
        public static ConsumerStatus GetStatus(this HttpStatusCode statusCode)
        {
            // Success codes are checked first, then 404: 204 gives Exec, 404 gives Find, 503 gives
            // Fail.
            return statusCode.IsExecute() ? ConsumerStatus.Exec :
                statusCode.IsNotFound() ? ConsumerStatus.Find :
                ConsumerStatus.Fail;
        }
    }
}
