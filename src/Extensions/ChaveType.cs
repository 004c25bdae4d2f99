/*
 * Key generation kinds: Guid, Time or Tick; Guid is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Extensions
{
	public enum ChaveType
	{
		Guid, Time, Tick
	}
}
