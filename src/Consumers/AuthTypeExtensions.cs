using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Consumers
{
    public static class AuthTypeExtensions
    {
        /// <summary>
        /// Genere counts as generating credentials; only Renove counts as renewal.
        /// </summary>
        public static bool IsGenere(this AuthType type) => type.In(AuthType.Genere);
        public static bool IsRenove(this AuthType type) => type.In(AuthType.Renove);
    }
}
