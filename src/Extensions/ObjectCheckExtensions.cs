using System;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Extensao de verificacao de valores (object)
    /// </summary>
    public static class ObjectCheckExtensions
    {
        public static bool IsNull(this object value) =>
            value == null;

        public static bool NotNull(this object value) =>
            value != null;

        /// <summary>
        /// Null, or a value type holding its default, also when boxed as object (0, false,
        /// DateTime.MinValue, the zero enum member); an empty string is not default.
        /// </summary>
        public static bool IsDefault<T>(this T value)
        {
            if (value == null) return true;
            var type = value.GetType();
            return type.IsValueType && value.Equals(Activator.CreateInstance(type));
        }

        public static bool NotDefault<T>(this T value) =>
            !value.IsDefault();

        /// <summary>
        /// Same value by Equals; two nulls are equal.
        /// </summary>
        public static bool IsCompareVal(this object value, object compare) =>
            Equals(value, compare);
    }
}
