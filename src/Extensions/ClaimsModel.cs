using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using DRADANOR.LibDomain.Types;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// The claims of a decoded token or of the request's user, read by AccessorType (claim type =
    /// member name, as List&lt;Claim&gt;.SetValue writes them).
    /// </summary>
    public class ClaimsModel
    {
        private IEnumerable<Claim> _claims;

        /// <summary>
        /// Null when there are no claims to wrap.
        /// </summary>
        public static ClaimsModel New(IEnumerable<Claim> claims)
        => claims == null ? null : new ClaimsModel()
        {
            _claims = claims
        };

        public IEnumerable<Claim> GetClaims() => _claims;

        /// <summary>
        /// The value of the first claim of that type; null when absent.
        /// </summary>
        public string this[AccessorType type] => _claims.FirstOrDefault(claim => claim.Type == type.ToString())?.Value;
    }
}
