/*
 * Sort direction; Asc is zero, so it is the default.
 */
namespace RENTETIX.Domain.Extensions
{
	public enum OrderType
	{
		Asc, Desc
	}
}
