/*
 * Client auth scheme: not informed, Basic or OAuth; NotInf is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Consumers
{
	public enum ClientAuthType
	{
		NotInf,
		Basic,
		OAuth
	}
}
