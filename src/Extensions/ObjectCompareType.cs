/*
 * How objects are compared: not at all, as a list, by value, or by class.
 */
namespace DRADANOR.LibDomain.Extensions
{
	public enum ObjectCompareType
	{
		None,
		List,
		Value,
		Clas
	}
}
