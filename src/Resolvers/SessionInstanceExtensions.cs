/*
 * Resolves a service from the session's provider, which GetSessionProvider creates and stores on
 * first use.
 */
using Microsoft.Extensions.DependencyInjection;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Interfaces;
using DRADANOR.LibDomain.Models;

namespace DRADANOR.LibDomain.Resolvers
{
    public static class SessionInstanceExtensions
    {
        public static TInstance GetSessionInstance<TInstance>(this IAccessorRepository accessor)
        {
            var provider = accessor?.GetSessionProvider();

            // With a null accessor the provider is null, and GetService on a null provider throws
            // ArgumentNullException.
            return provider.GetService<TInstance>();
        }
    }
}
