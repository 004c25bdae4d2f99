/*
 * Provides word-level, lowercase, accent-stripped containment checks and array membership tests.
 */
using System;
using System.Linq;
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Extensions {
    public static class ContainsExtensions {
        public static bool ContainsAny(this string value, string[] values) {
            // Both sides are lowered, run through RemoveAccents and padded with a space at each
            // end. A term therefore matches only as whole space-delimited words: "sao paulo"
            // contains "paulo" but not "pau".
            value = ContainsLwr(value);
            values = values.Select(x => ContainsLwr(x)).ToArray();
            return values.Any(value.Contains);
        }

        private static string ContainsLwr(this string value) {
            return $" {value.RemoveAccents().ToLower()} ";
        }

        /// <summary>
        /// A null array gives false.
        /// </summary>
        public static bool IsContainsAct(this string[] values, string value) =>
            values != null ? values.Any(a => a.IsEqualsAct(value)) : false;
        public static bool IsContainsLwr(this string[] values, string value) =>
            values != null ? values.Any(a => a.IsEqualsLwr(value)) : false;
    }
}
