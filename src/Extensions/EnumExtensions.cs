using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Members of an enum and the attributes placed on them.
    /// </summary>
    public static class EnumExtensions
    {
        public static T[] GetValues<T>() where T : struct
        {
            return Enum.GetValues(typeof(T)).Cast<T>().ToArray();
        }

        /// <summary>
        /// The attribute on the enum member the value names; null when the member has none, or
        /// when the value is a combination of flags or a number no member has.
        /// </summary>
        public static TAttr GetAttributeEnum<TAttr>(this object enumValue) where TAttr : Attribute
        {
            var field = enumValue?.GetType().GetField(enumValue.ToString());
            return field?.GetCustomAttribute<TAttr>();
        }

        /// <summary>
        /// The [XmlEnum] name, else def, else the member name.
        /// </summary>
        public static string GetXmlEnum<TEnum>(this TEnum value, string def = null) where TEnum : struct
        {
            return value.GetAttributeEnum<XmlEnumAttribute>()?.Name ?? def ?? value.ToString();
        }

        /// <summary>
        /// The [Description] text; null when the member has none.
        /// </summary>
        public static string GetDescription<T>(this T value)
        {
            return value.GetAttributeEnum<DescriptionAttribute>()?.Description;
        }

        /// <summary>
        /// The [Description] text, else the member name.
        /// </summary>
        public static string GetDescriptionEnum(this Enum value)
        {
            return value.GetDescription() ?? value.ToString();
        }

        /// <summary>
        /// The [DefaultValue] value; null when the member has none.
        /// </summary>
        public static object GetDefaultValue<T>(this T value)
        {
            return value.GetAttributeEnum<DefaultValueAttribute>()?.Value;
        }
    }
}
