/*
 * Lifetime options for a consumer's HTTP client; Transient is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Consumers
{
	public enum HttpClientType
	{
		Transient,
		Scoped,
		Singleton,
		PerSite
	}
}
