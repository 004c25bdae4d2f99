using System;
using System.Collections.Generic;
using System.Net.Http;

namespace DRADANOR.LibDomain.Extensions
{
    public static class DateHourExtensions
    {
        /// <summary>
        /// The last second of the date's day: 2024-01-31 08:30 gives 2024-01-31 23:59:59.
        /// </summary>
        public static DateTime GetLastHour(this DateTime date) =>
            date.Date.AddDays(1).AddSeconds(-1);
    }

    public static class ExceptionDetailExtensions
    {
        /// <summary>
        /// The messages of the exception and its inner exceptions joined by " / "; null gives null.
        /// </summary>
        public static string GetMessageDetailStr(this Exception ex)
        {
            if (ex == null) return null;
            var messages = new List<string>();
            for (var item = ex; item != null; item = item.InnerException)
                messages.Add(item.Message);
            return string.Join(" / ", messages);
        }
    }

    public static class HttpHeaderExtensions
    {
        /// <summary>
        /// Replaces the default request header of the client.
        /// </summary>
        public static void SetHeader(this HttpClient client, string name, string value)
        {
            client.DefaultRequestHeaders.Remove(name);
            client.DefaultRequestHeaders.TryAddWithoutValidation(name, value);
        }
    }
}
