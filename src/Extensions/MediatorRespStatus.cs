/*
 * Mediator outcome; Succ is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Extensions
{
	public enum MediatorRespStatus
	{
		Succ,
		Fail
	}
}
