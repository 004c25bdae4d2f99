/*
 * Chooses between generating and renewing an auth token; Genere is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Consumers
{
	public enum AuthType
	{
		Genere,
		Renove
	}
}
