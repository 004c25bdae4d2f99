/*
 * Checks whether an object's runtime type carries the marker IgnoreRepeatAttribute.
 */
using System;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class IgnoreRepeatAttribute : Attribute
    {
        public IgnoreRepeatAttribute() { }
    }

    public static class IgnoreRepeatExtensions
    {
        public static bool? IsIgnoreRepeat(this object obj)
        {
            var attr = obj != null ? obj.GetType().GetCustomAttribute<IgnoreRepeatAttribute>() : default;
            // Yields true or null, never false. A null object or an unmarked type both give null.
            return attr == null ? default(bool?) : true;
        }
    }
}
