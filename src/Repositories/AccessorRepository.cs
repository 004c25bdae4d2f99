/*
 * Gives request-scoped access to the caller's identity. It reads a bearer token from the
 * Authorization header and decodes it into claims through TokenUtil, falling back to the claims on
 * HttpContext.User. The resulting ClaimsModel is cached on the instance, and GetProviderScope
 * hands out a new service scope built from the request's services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using DRADANOR.LibDomain.Utils;
using System.Text.Json;
using System.Xml.Serialization;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace DRADANOR.LibDomain.Repositories
{
    public class AccessorRepository : IAccessorRepository, IDisposable
    {
        private readonly IHttpContextAccessor _accessor;
        private ClaimsModel _claimsModel;

        public ClaimsModel Claims 
        { 
            get => GetClaimsModel(); 
        }

        public AccessorRepository(IHttpContextAccessor accessor)
        {
            _accessor = accessor;
        }

        public string GetAuthorization()
        {
            var authHead = _accessor?.HttpContext?.Request?.Headers?["Authorization"];

            // A missing header interpolates to an empty string. Replace strips every exact,
            // case-sensitive "Bearer " occurrence, so "Bearer abc" becomes "abc".
            var val = $"{authHead}".Replace("Bearer ", "");
            
            return val.NotEmpty() ? val : null;
        }

        /// <summary>
        /// A new scope of the request's services; it outlives the request, so a session can keep it.
        /// </summary>
        public IServiceProvider GetProviderScope() => _accessor?.HttpContext?.RequestServices?.CreateScope().ServiceProvider;

        private ClaimsModel GetClaimsModel()
        {
            // The cache is reused only while it holds at least one claim; an empty model is
            // rebuilt on every access to Claims.
            if (_claimsModel != null && _claimsModel.GetClaims()?.Any() == true) return _claimsModel;

            var claims = GetClaims();

            _claimsModel = ClaimsModel.New(claims);

            return _claimsModel;
        }

        private IEnumerable<Claim> GetClaims()
        {
            IEnumerable<Claim> claims = null;

            var authorization = GetAuthorization();
            
            if (authorization.NotEmpty())
            {
                claims = TokenUtil.Decode(authorization);
            }

            // Also taken when no token is present or Decode returns null; the empty list keeps
            // ClaimsModel.New from receiving null.
            if (claims == null)
            {
                claims = _accessor?.HttpContext?.User?.Claims ?? new List<Claim>();
            }

            return claims;
        }

        public virtual void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
