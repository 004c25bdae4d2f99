/*
 * Selects a logger hash mode; None is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Attributes
{
	public enum LoggerHash
	{
		None,
		IdValue,
		Value
	}
}
