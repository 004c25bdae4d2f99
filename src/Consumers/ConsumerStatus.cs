/*
 * Consumer outcome: Exec, Fail or Find; Exec is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Consumers
{
	public enum ConsumerStatus
	{
		Exec,
		Fail,
		Find
	}
}
