/*
 * Marks types with the parameterless AjustJsonAttribute and answers whether a type or an object
 * carries it. The object overload inspects the runtime type, and a null object counts as unmarked,
 * so it gives false instead of throwing.
 */
using System;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class AjustJsonAttribute : Attribute
    {
        public AjustJsonAttribute() { }
    }

    public static class AjustJsonExtensions
    {
        public static AjustJsonAttribute GetAjustJsonAttr(this System.Type type)
        {
            return type.GetCustomAttribute<AjustJsonAttribute>();
        }

        public static bool IsAjustJson(this System.Type type)
        {
            var attr = GetAjustJsonAttr(type);
            return attr != null;
        }

        public static bool IsAjustJson(this object obj)
        {
            var attr = obj != null ? GetAjustJsonAttr(obj.GetType()) : default;
            return attr != null;
        }
    }
}
