/*
 * Tests whether a type carries the parameterless HashSaveAttribute. GetHashSave reduces the lookup
 * to a plain bool instead of returning the attribute.
 */
using System;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class HashSaveAttribute : Attribute
    {
        public HashSaveAttribute() { }
    }

    public static class HashSaveExtensions
    {
        public static HashSaveAttribute GetHashAttr(this System.Type type)
        {
            return type.GetCustomAttribute<HashSaveAttribute>();
        }

        public static bool GetHashSave(this System.Type type)
        {
            var attr = GetHashAttr(type);
            return attr != null;
        }
    }
}
