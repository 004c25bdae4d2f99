/*
 * Checks whether an object's runtime type carries the marker IgnoreStatusAttribute.
 */
using System;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class IgnoreStatusAttribute : Attribute
    {
        public IgnoreStatusAttribute() { }
    }

    public static class IgnoreStatusExtensions
    {
        public static bool? IsIgnoreStatus(this object obj)
        {
            var attr = obj != null ? obj.GetType().GetCustomAttribute<IgnoreStatusAttribute>() : default;
            // Yields true or null, never false. A null object or an unmarked type both give null.
            return attr == null ? default(bool?) : true;
        }
    }
}
