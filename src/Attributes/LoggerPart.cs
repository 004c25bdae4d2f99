/*
 * Names the parts of a logger entry; None is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Attributes
{
	public enum LoggerPart
	{
		None,
		Code,
		Detail,
		Option,
		Message
	}
}
