using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using DRADANOR.LibDomain.Types;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Extensao de dicionarios por chave
    /// </summary>
    public static class DictValueExtensions
    {
        /// <summary>
        /// A missing key gives default instead of throwing.
        /// </summary>
        public static TValue GetValue<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key) =>
            dict.TryGetValue(key, out var value) ? value : default;

        /// <summary>
        /// Adds the key or replaces its value.
        /// </summary>
        public static void SetValue<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key, TValue value) =>
            dict[key] = value;

        public static void RemValue<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key) =>
            dict.Remove(key);

        /// <summary>
        /// Returns the value of the key, creating and storing it with onValue when missing.
        /// </summary>
        public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key, Func<TValue> onValue)
        {
            if (!dict.TryGetValue(key, out var value))
            {
                value = onValue();
                dict[key] = value;
            }
            return value;
        }
    }

    /// <summary>
    /// Extensao de listas de claims por AccessorType
    /// </summary>
    public static class ClaimListExtensions
    {
        /// <summary>
        /// The claim type is the AccessorType member name; an existing claim of that type is
        /// replaced, and a null value only removes it.
        /// </summary>
        public static void SetValue(this List<Claim> claims, AccessorType type, string value)
        {
            var claimType = type.ToString();
            claims.RemoveAll(x => x.Type == claimType);
            if (value != null) claims.Add(new Claim(claimType, value));
        }
    }
}
