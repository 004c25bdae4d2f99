/*
 * Marks types with the parameterless ConvertJsonAttribute and answers whether a type or an object
 * carries it. The object overload checks the object's runtime type, and a null object yields false
 * rather than an exception.
 */
using System;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class ConvertJsonAttribute : Attribute
    {
        public ConvertJsonAttribute() { }
    }

    public static class ConvertJsonExtensions
    {
        public static ConvertJsonAttribute GetConvertJsonAttr(this System.Type type)
        {
            return type.GetCustomAttribute<ConvertJsonAttribute>();
        }

        public static bool IsConvertJson(this System.Type type)
        {
            var attr = GetConvertJsonAttr(type);
            return attr != null;
        }

        public static bool IsConvertJson(this object obj)
        {
            var attr = obj != null ? GetConvertJsonAttr(obj.GetType()) : default;
            return attr != null;

        }
    }
}
