/*
 * Stores, fetches and removes mapper services in the current session under a key built from
 * IMapperService and a name, so mapperName "orders" gives the key "IMapperService#orders".
 */
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Interfaces;
using DRADANOR.LibDomain.Models;

namespace DRADANOR.LibDomain.Resolvers
{
    public static class SessionMapperExtensions
    {
        private static string _serviceMapper = nameof(IMapperService);

        public static void SetSessionMapper(this IAccessorRepository accessor, IMapperService mapper, string mapperName)
        {
            var sessionId = accessor.GetSessionId();

            // Without a session id the mapper is not stored and the call returns silently.
            if (sessionId == null) return;

            sessionId.AddSession($"{_serviceMapper}#{mapperName}", mapper);
        }

        public static IMapperService GetSessionMapper(this IAccessorRepository accessor, string mapperName)
        {
            var sessionId = accessor.GetSessionId();

            // Null when there is no session id or when the stored object is not an IMapperService,
            // since as yields null.
            return sessionId?.GetSession($"{_serviceMapper}#{mapperName}") as IMapperService;
        }

        public static void RemSessionMapper(this IAccessorRepository accessor, string mapperName)
        {
            var sessionId = accessor.GetSessionId();

            if (sessionId == null) return;

            sessionId.RemSession($"{_serviceMapper}#{mapperName}");
        }
    }
}
