/*
 * Describes the outcome of an HTTP call and offers helpers around it: packing a status and text
 * into one string joined by a separator and splitting it back, fluent setters, predicates that
 * weigh the status against the request's flags, validity checks that may throw
 * ConsumerModelException, and debug logging through ConsumerStatus.
 */
using DRADANOR.LibDomain.Attributes;
using DRADANOR.LibDomain.Exts;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Loggers;
using DRADANOR.LibDomain.Utils;
using System;
using System.Net;

namespace DRADANOR.LibDomain.Consumers
{
    public interface IConsumerResp
    {
        HttpStatusCode StatusCode { get; set; }

        string ResponseDetail { get; set; }
        string ResponseText { get; set; }
        object ResponseObj { get; set; }

        string Method { get; set; }
        string RequestUri { get; set; }
        string Content { get; set; }
        string Environ { get; set; }
    }

    public interface IConsumerResp<TResult>
    {
        TResult Result { get; set; }
    }

    public class ConsumerModelException : Exception
    {
        public IConsumerResp Model { get; }

        /// <summary>
        /// The message is the model's ToString, or null passed to the base when the model is null,
        /// and the model stays reachable for handlers.
        /// </summary>
        public ConsumerModelException(IConsumerResp model) : base(model?.ToString())
        {
            Model = model;
        }
    }

    public static class IConsumerRespExtensions
    {
        private const string _sepa = "</>";

        public static string GetResultStr(this HttpStatusCode statusCode, string message = null, Exception ex = null)
        {
            // The message wins over the exception detail: NotFound with "gone" gives
            // "NotFound</>gone".
            return $"{statusCode}{_sepa}" + (message ?? ex.GetMessageDetailStr());
        }
        
        public static string GetResultStr(this IConsumerResp consumerResult)
        {
            return $"{consumerResult.StatusCode}{_sepa}" + consumerResult.ResponseText;
        }

        public static HttpStatusCode GetStatusCode(this string resultText)
        {
            // Parses the text before the first separator by enum name, which matches how
            // GetResultStr writes the status.
            var valueStr = resultText?.Contains(_sepa) == true ? resultText.Split(_sepa)[0] : null;
            return valueStr.ToValueType<HttpStatusCode>();
        }

        public static string GetResponseText(this string resultText)
        {
            // Only the second segment is returned, so "OK</>a</>b" yields "a"; text without a
            // separator comes back whole.
            return resultText?.Contains(_sepa) == true ? resultText.Split(_sepa)[1] : resultText;
        }

        public static string GetMessage(this IConsumerResp resp) => $"StatusCode {resp.StatusCode}" + $" / ResponseDetail {resp.ResponseDetail}" + $" / ResponseText {resp.ResponseText}";
        
        /// <summary>
        /// TItem cannot be inferred from the arguments, so callers must name it.
        /// </summary>
        public static IConsumerResp SetStatusCode<TItem>(this IConsumerResp model, HttpStatusCode value)
        {
            model.StatusCode = value;
            return model;
        }

        public static IConsumerResp SetResponseText(this IConsumerResp model, string value)
        {
            model.ResponseText = value;
            return model;
        }

        public static bool IsRenove(this IConsumerResp model, IConsumerReq consumer)
        {
            // True only for 401 when the request carries RenoveAuth.
            return model.StatusCode.Equals(HttpStatusCode.Unauthorized) & consumer.ConsFlag.IsRenoveAuth();
        }

        public static bool IsService(this IConsumerResp model, IConsumerReq consumer)
        {
            // True only for 503 when the request carries NoRepeat.
            return model.StatusCode.Equals(HttpStatusCode.ServiceUnavailable) && consumer.ConsFlag.IsNoRepeat();
        }


        public static bool IsTooMany(this IConsumerResp model, IConsumerReq consumer)
        {
            // Checks only for 429; the request is not consulted.
            return model.StatusCode.Equals(HttpStatusCode.TooManyRequests);
        }


        public static void OnSetStatus(this IConsumerResp model, IConsumerReq consumer)
        {
            consumer.OnSetStatus?.Invoke(model, consumer);
        }

        public static bool IsValidResult(this IConsumerResp? model)
        {
            if (model == null) return false;
            // Accepts 100, 200, 201, 202, 204, 404 and 409; anything else, such as 401 or 500, is
            // invalid.
            return model.StatusCode.IsContinue() | model.StatusCode.IsExecute() | model.StatusCode.IsNotFound() | model.StatusCode.IsConflit();
        }

        public static bool IsValidResultEx(this IConsumerResp? model)
        {
            if (model == null) return false;
            // A null model returns false without throwing, whereas an invalid status throws with
            // the model attached.
            if (!model.IsValidResult()) throw new ConsumerModelException(model);
            return true;
        }
        
        public static void GetLoggerResult(this IConsumerResp model)
        {
            // A null model logs the ConsumerStatus value cast from zero.
            ConsumerStatus status = (ConsumerStatus)(model?.StatusCode.GetStatus() ?? 0);
            Logger.Debug($"[{status}] {model}");
        }

        public static string GetMessageSmall(this IConsumerResp model) => model.ResponseDetail?.RemHeaders();
    }
}
