/*
 * Keeps one service provider per session under the fixed key "IServiceProvider", creating it
 * lazily from a new request scope the first time it is asked for.
 */
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Interfaces;
using DRADANOR.LibDomain.Models;
using System;

namespace DRADANOR.LibDomain.Resolvers
{
    public static class SessionProviderExtensions
    {
        private static string _serviceProvider = nameof(IServiceProvider);

        public static void SetSessionProvider(this IAccessorRepository accessor, IServiceProvider provider)
        {
            var sessionId = accessor.GetSessionId();

            if (sessionId == null) return;

            sessionId.AddSession($"{_serviceProvider}", provider);
        }

        public static IServiceProvider GetSessionProvider(this IAccessorRepository accessor)
        {
            var sessionId = accessor.GetSessionId();

            var provider =  sessionId?.GetSession($"{_serviceProvider}") as IServiceProvider;

            // When nothing is stored, a new scope is made and saved; without a session id the save
            // is skipped, so every call creates another scope.
            if (provider == null){
                provider = accessor.GetProviderScope();
                accessor.SetSessionProvider(provider);
            }

            return provider;
        }

        public static void RemSessionProvider(this IAccessorRepository accessor, string mapperName)
        {
            var sessionId = accessor.GetSessionId();

            if (sessionId == null) return;

            sessionId.RemSession($"{_serviceProvider}");
        }
    }
}
