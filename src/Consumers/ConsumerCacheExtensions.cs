/*
 * Creates a new, empty in-memory cache with default options on every call, so separate calls share
 * no entries.
 */
using Microsoft.Extensions.Caching.Memory;


namespace DRADANOR.LibDomain.Consumers
{
	public static class ConsumerCacheExtensions
	{
		public static IMemoryCache GetMemoryCache(this object obj) => new MemoryCache(new MemoryCacheOptions());
	}
}
