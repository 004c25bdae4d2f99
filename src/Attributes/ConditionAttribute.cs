/*
 * Reads the optional ConditionAttribute on a property to get its condition type and condition
 * name. Each value has a fallback when the attribute or the name is absent.
 */
using System;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class ConditionAttribute : Attribute
    {
        public ConditionType Type { get; private set; }
        public string Name { get; private set; }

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
            return prop.GetCustomAttribute<ConditionAttribute>();
        }

        public static ConditionType GetConditionType(this PropertyInfo prop)
        {
            // Unmarked properties default to ConditionType.Equal.
            return GetConditionAttr(prop)?.Type ?? ConditionType.Equal;
        }

        public static string GetConditionName(this PropertyInfo prop)
        {
            // Falls back to the property's own name when there is no attribute or it was built
            // without a name, so the result is not null.
            return GetConditionAttr(prop)?.Name ?? prop.Name;
        }
    }
}
