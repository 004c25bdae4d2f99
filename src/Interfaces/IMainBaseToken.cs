/*
 * Returns a token string for the given IDbToken data.
 */
namespace DRADANOR.LibDomain.Interfaces
{
	public interface IMainBaseToken
	{
		string GetToken(IDbToken dbToken);
	}
}
