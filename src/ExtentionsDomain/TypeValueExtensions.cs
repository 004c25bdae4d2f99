using System;
using System.Collections;

namespace DRADANOR.LibDomain.ExtentionsDomain
{
    /// <summary>
    /// Kinds of property type, as ObjectCompareTypeExtensions sorts them: lists, plain values,
    /// objects; delegates apart.
    /// </summary>
    public static class TypeValueExtensions
    {
        /// <summary>
        /// A struct (number, date, enum, Guid...) or a string.
        /// </summary>
        public static bool IsDataType(this Type type) => type.IsValueType || type == typeof(string);

        public static bool IsValueMethod(this Type type) => typeof(Delegate).IsAssignableFrom(type);

        public static bool IsValueList(this Type type) => typeof(IList).IsAssignableFrom(type);

        public static bool IsValueObj(this Type type) => type.IsClass && !type.IsDataType() && !type.IsValueList();
    }
}
