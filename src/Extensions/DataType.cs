/*
 * Basic value kinds, with None as zero for no type.
 */
namespace DRADANOR.LibDomain.Extensions
{
	public enum DataType
	{
		None,
		Bool,
		Date,
		Int,
		Real,
		Str,
	}
}
