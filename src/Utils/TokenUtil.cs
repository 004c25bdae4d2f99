using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Text.Json;
using DRADANOR.LibDomain.Extensions;
using Jose;

namespace DRADANOR.LibDomain.Utils
{
    /// <summary>
    /// Encrypted JWT (JWE, dir + A256GCM) whose key is derived from the setting "TokenKey". There
    /// is no default key: without the setting Encode fails and Decode gives null.
    /// </summary>
    public static class TokenUtil
    {
        private const string TokenKey = "TokenKey";
        private const string Expire = "exp";

        private static byte[] GetKey()
        {
            var tokenKey = ConfigUtil.GetConfigValue(TokenKey);
            return tokenKey.NotEmpty() ? tokenKey.CreateKey() : null;
        }

        /// <summary>
        /// One payload entry per claim type (the last claim of a type wins), plus "exp" in Unix
        /// seconds.
        /// </summary>
        public static string Encode(IEnumerable<Claim> claims, TimeSpan validFor)
        {
            var key = GetKey();
            CheckUtil.That(key == null, TokenKey, "Token key not configured");

            var payload = new Dictionary<string, object>();
            foreach (var claim in claims)
                payload[claim.Type] = claim.Value;

            payload[Expire] = DateTimeOffset.UtcNow.Add(validFor).ToUnixTimeSeconds();

            var token = JWT.Encode(payload, key, JweAlgorithm.DIR, JweEncryption.A256GCM);
            return token;
        }

        /// <summary>
        /// The claims of the token ("exp" among them); null when the key is not set, or the token
        /// is not one of ours, was altered or has expired.
        /// </summary>
        public static IEnumerable<Claim> Decode(string token)
        {
            var key = GetKey();
            if (key == null) return null;

            try
            {
                var json = JWT.Decrypt(token, key, JweAlgorithm.DIR, JweEncryption.A256GCM);
                using var doc = JsonDocument.Parse(json);

                var claims = new List<Claim>();
                foreach (var prop in doc.RootElement.EnumerateObject())
                {
                    var value = prop.Value.ValueKind == JsonValueKind.String ? prop.Value.GetString() : prop.Value.GetRawText();
                    claims.Add(new Claim(prop.Name, value));
                }

                var expire = doc.RootElement.TryGetProperty(Expire, out var exp) ? exp.GetInt64() : 0;
                if (expire <= DateTimeOffset.UtcNow.ToUnixTimeSeconds()) return null;

                return claims;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
