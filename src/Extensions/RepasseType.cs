/*
 * Transfer scope: All, or only the Value, List or Obj parts.
 */
namespace DRADANOR.LibDomain.Extensions
{
	public enum RepasseType
	{
		All,
		Value, List, Obj
	}
}
