using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Extensao de conversao de valores (object)
    /// </summary>
    public static class ObjectConvExtensions
    {
        /// <summary>
        /// Null stays null; numbers and dates are written in the invariant culture, enums by name.
        /// </summary>
        public static string ToStr(this object value) =>
            value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);

        /// <summary>
        /// Null or text that is not an integer gives 0; enums give their number.
        /// </summary>
        public static int ToInt(this object value)
        {
            if (value is string str)
                return int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : 0;
            try
            {
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Text is read by ToDouble (invariant); null or unconvertible values give 0.
        /// </summary>
        public static double ToReal(this object value)
        {
            if (value is string str)
                return str.ToDouble();
            try
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Text that is not a date gives default (DateTime.MinValue).
        /// </summary>
        public static DateTime ToDate(this object value)
        {
            if (value is DateTime date) return date;
            return DateTime.TryParse(value.ToStr(), out var result) ? result : default;
        }

        /// <summary>
        /// A bool is kept; anything else is read as text by IsTrue.
        /// </summary>
        public static bool ToBool(this object value) =>
            value is bool flag ? flag : value.ToStr().IsTrue();

        /// <summary>
        /// Text to enum by name or number, ignoring case (ParseEnumStr); null or unknown text
        /// gives default.
        /// </summary>
        public static T ToValueType<T>(this string value) where T : struct =>
            value == null ? default : value.ParseEnumStr<T>();

        /// <summary>
        /// Equality with any of the values (not bitwise, as InFlags).
        /// </summary>
        public static bool In<T>(this T value, params T[] values) =>
            values?.Contains(value, EqualityComparer<T>.Default) ?? false;

        /// <summary>
        /// Bounds are inclusive.
        /// </summary>
        public static bool Between(this int value, int min, int max) =>
            value >= min && value <= max;

        /// <summary>
        /// Null counts as false.
        /// </summary>
        public static bool IsTrue(this bool? value) =>
            value == true;
    }
}
