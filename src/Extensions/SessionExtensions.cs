using DRADANOR.LibDomain.Interfaces;
using DRADANOR.LibDomain.Types;
using Microsoft.Extensions.Caching.Memory;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Values kept per session id in one cache of the process, under "{sessionId}#{key}".
    /// </summary>
    public static class SessionExtensions
    {
        private static readonly IMemoryCache _sessions = new MemoryCache(new MemoryCacheOptions());

        /// <summary>
        /// The SessionId claim of the caller; null when there is none.
        /// </summary>
        public static string GetSessionId(this IAccessorRepository accessor) => accessor.Claims?[AccessorType.SessionId];

        public static void AddSession(this string sessionId, string key, object value) => _sessions.Set($"{sessionId}#{key}", value);

        public static object GetSession(this string sessionId, string key) => _sessions.Get($"{sessionId}#{key}");

        public static void RemSession(this string sessionId, string key) => _sessions.Remove($"{sessionId}#{key}");
    }
}
