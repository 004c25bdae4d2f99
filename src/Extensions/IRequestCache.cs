/*
 * Exposes an IMemoryCache from Microsoft.Extensions.Caching.Memory.
 */
using Microsoft.Extensions.Caching.Memory;

namespace DRADANOR.LibDomain.Extensions
{
    public interface IRequestCache
    {
        IMemoryCache MemoryCache { get; }
    }
}
