/*
 * Two REST parameter modes, Any and Not; Any is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Consumers
{
	public enum RestParam
	{
		Any,
		Not
	}
}
