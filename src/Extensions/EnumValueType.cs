/*
 * Forms an enum value can take, from Char and Int to Description and XmlEnum text.
 */
namespace DRADANOR.LibDomain.Extensions
{
	public enum EnumValueType
	{
		Char,
		Str,
		Int,
		IntStr,
		Description,
		XmlElement,
		XmlEnum,
		Value
	}
}
