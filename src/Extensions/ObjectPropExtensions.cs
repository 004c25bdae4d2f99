using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DRADANOR.LibDomain.Utils;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Public properties of an object by name; the exact name is preferred, else the name in any
    /// case ("items" finds Items).
    /// </summary>
    public static class ObjectPropExtensions
    {
        private static PropertyInfo GetPropName(this object obj, string propName)
        {
            var props = obj?.GetType().GetProperties();
            return props?.FirstOrDefault(p => p.Name == propName)
                ?? props?.FirstOrDefault(p => string.Equals(p.Name, propName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Null when the object is null or has no such property.
        /// </summary>
        public static object GetValueProp(this object obj, string propName)
        {
            var prop = obj.GetPropName(propName);
            return prop?.GetValue(obj);
        }

        /// <summary>
        /// Nothing happens when the object has no such writable property. Text is converted to the
        /// property's type (ToValueProp), other values through Convert; null sets the type's
        /// default.
        /// </summary>
        public static void SetValueProp(this object obj, string propName, object value)
        {
            var prop = obj.GetPropName(propName);
            if (prop == null || !prop.CanWrite) return;

            var type = prop.PropertyType;
            var val = value == null || type.IsInstanceOfType(value) ? value
                : value is string str ? prop.ToValueProp(str)
                : Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);
            prop.SetValue(obj, val);
        }

        /// <summary>
        /// SetValueProp that does not throw: a failure is logged with the message (ExceptUtil).
        /// </summary>
        public static void SetValuePropEx(this object obj, string propName, object value, string message)
            => ExceptUtil.TryCatch(() => obj.SetValueProp(propName, value), message: message);

        public static PropertyInfo[] GetPropsObj(this object obj) => obj.GetType().GetProperties();

        /// <summary>
        /// The values of the [Key] properties as text, in declaration order.
        /// </summary>
        public static IEnumerable<string> GetValuesKey(this object obj)
        {
            return obj.GetFieldsKey().ConvertToArray(key => obj.GetValueProp(key).ToStr());
        }

        /// <summary>
        /// One dictionary of property name → value per item of a list, or for the object itself;
        /// dictionaries pass as they are. Null gives null.
        /// </summary>
        public static List<Dictionary<string, object>> GetDictItem(this object obj)
        {
            if (obj == null) return null;
            var items = obj is IEnumerable list && !(obj is string) && !(obj is IDictionary)
                ? list.Cast<object>()
                : new[] { obj };

            return items.Select(item => item as Dictionary<string, object>
                ?? item.GetType().GetProperties()
                    .Where(p => !p.IsValueIgnore())
                    .ToDictionary(p => p.Name, p => p.GetValue(item)))
                .ToList();
        }
    }
}
