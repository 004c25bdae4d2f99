using System;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class ConditionAttribute : Attribute
    {
        public ConditionType Type { get; private set; }
        public string Name { get; private set; }

        /// <summary>
        /// Name may be left null; readers then use the property name.
        /// </summary>
        public ConditionAttribute(ConditionType type, string name = null)
        {
            Type = type;
            Name = name;
        }
    }

    public static class ConditionExtensions
    {
        public static ConditionAttribute GetConditionAttr(this PropertyInfo prop)
        {
            var attr = prop.GetCustomAttribute<ConditionAttribute>();
            return attr;
        }

        /// <summary>
        /// Properties without the attribute compare with Equal.
        /// </summary>
        public static ConditionType GetConditionType(this PropertyInfo prop)
        {
            var type = GetConditionAttr(prop)?.Type ?? ConditionType.Equal;
            return type;
        }

        public static string GetConditionName(this PropertyInfo prop)
        {
            var name = GetConditionAttr(prop)?.Name ?? prop.Name;
            return name;
        }
    }
}
