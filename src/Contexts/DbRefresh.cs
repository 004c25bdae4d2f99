/*
 * Pairs a refresh token with an access token as an IDbRefresh, and New sets both, each null when
 * omitted.
 */
namespace DRADANOR.LibDomain.Contexts;

using DRADANOR.LibDomain.Interfaces;

public class DbRefresh : IDbRefresh
{
    public string? RefreshToken { get; set; }

    public string? AccessToken { get; set; }

    public static IDbRefresh New(string? refreshToken = null, string? accessToken = null) => new DbRefresh {
        RefreshToken = refreshToken,
        AccessToken = accessToken
    };
}
