/*
 * Pairs a refresh token with an access token.
 */
namespace DRADANOR.LibDomain.Interfaces
{
	public interface IDbRefresh
    {
		string RefreshToken { get; set; }
		string AccessToken { get; set; }
    }
}
