/*
 * Value categories, from primitives to Enum, List and Obj.
 */
namespace DRADANOR.LibDomain.Extensions
{
	public enum TypeCodeEnum
	{
		None,
		Bool,
		Date,
		Int,
		Real,
		Str,
		Byte,
		Enum,
		List,
		Obj,
	}
}
