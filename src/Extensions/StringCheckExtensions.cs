using System;
using System.Linq;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Extensao de verificacao de strings
    /// </summary>
    public static class StringCheckExtensions
    {
        /// <summary>
        /// Null or "" (whitespace counts as content).
        /// </summary>
        public static bool IsEmpty(this string value) =>
            string.IsNullOrEmpty(value);

        public static bool NotEmpty(this string value) =>
            !value.IsEmpty();

        /// <summary>
        /// Text made only of zeros and separators, such as "0", "00000-000" or an empty Guid.
        /// </summary>
        public static bool IsZero(this string value) =>
            value.NotEmpty() && value.Contains('0') && value.All(c => c == '0' || !char.IsLetterOrDigit(c));

        public static bool NotEmptyZero(this string value) =>
            value.NotEmpty() && !value.IsZero();

        private static readonly string[] _true = { "true", "1", "s", "sim", "y", "yes" };
        private static readonly string[] _false = { "false", "0", "n", "nao", "não", "no" };

        /// <summary>
        /// "true", "1", "s", "sim", "y", "yes", ignoring case and spaces around.
        /// </summary>
        public static bool IsTrue(this string value) =>
            _true.Contains(value?.Trim().ToLower());

        /// <summary>
        /// "false", "0", "n", "nao", "não", "no", ignoring case and spaces around.
        /// </summary>
        public static bool IsFalse(this string value) =>
            _false.Contains(value?.Trim().ToLower());

        /// <summary>
        /// Equal ignoring accents and case; two nulls are equal.
        /// </summary>
        public static bool IsEqualsAct(this string value, string compare) =>
            value?.RemoveAccentsLwr() == compare?.RemoveAccentsLwr();

        /// <summary>
        /// Equal ignoring case; two nulls are equal.
        /// </summary>
        public static bool IsEqualsLwr(this string value, string compare) =>
            string.Equals(value, compare, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// value contains part, ignoring case; a null value or part gives false.
        /// </summary>
        public static bool IsContainsLwr(this string value, string part) =>
            value != null && part != null && value.Contains(part, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// value starts with start, ignoring case; a null value or start gives false.
        /// </summary>
        public static bool IsStartsWith(this string value, string start) =>
            value != null && start != null && value.StartsWith(start, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// def when the value is null or "".
        /// </summary>
        public static string IffNull(this string value, string def) =>
            value.IsEmpty() ? def : value;
    }
}
