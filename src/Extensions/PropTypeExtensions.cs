using System;
using System.ComponentModel;
using System.Reflection;
using System.Text.Json.Serialization;

namespace DRADANOR.LibDomain.Extensions
{
    public static class PropTypeExtensions
    {
        public static bool IsValueType(this PropertyInfo prop) => prop.GetObjectCompareType() == ObjectCompareType.Value;

        public static bool IsValueList(this PropertyInfo prop) => prop.GetObjectCompareType() == ObjectCompareType.List;

        public static bool IsValueObj(this PropertyInfo prop) => prop.GetObjectCompareType() == ObjectCompareType.Clas;

        /// <summary>
        /// Indexers have no single value to read.
        /// </summary>
        public static bool IsValueIgnore(this PropertyInfo prop) => prop.GetIndexParameters().Length > 0;

        public static JsonIgnoreAttribute GetJsonIgnoreProp(this PropertyInfo prop) => prop.GetCustomAttribute<JsonIgnoreAttribute>();

        public static bool IsJsonIgnoreProp(this PropertyInfo prop) => prop.GetJsonIgnoreProp() != null;

        public static bool ImplementsInterface(this Type type, Type iface) => iface.IsAssignableFrom(type);

        /// <summary>
        /// The empty value of a type: "" for string, an empty array, a new instance of a class
        /// with a public parameterless constructor, default for a struct (and for T?); null
        /// otherwise.
        /// </summary>
        public static object ToValueDef(this Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string)) return string.Empty;
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            var canCreate = type.IsValueType || (!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null);
            return canCreate ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// Text to the property's type, culture-invariant ("12.5", "2020-05-01", enum names in
        /// any case; "" gives null for T?); throws when the text does not fit the type.
        /// </summary>
        public static object ToValueProp(this PropertyInfo prop, string value)
        {
            if (prop.PropertyType.IsInstanceOfType(value)) return value;
            return TypeDescriptor.GetConverter(prop.PropertyType).ConvertFromInvariantString(value);
        }
    }
}
