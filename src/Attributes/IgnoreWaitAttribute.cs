/*
 * Checks whether an object's runtime type carries the marker IgnoreWaitAttribute.
 */
using System;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class IgnoreWaitAttribute : Attribute
    {
        public IgnoreWaitAttribute() { }
    }

    public static class IgnoreWaitExtensions
    {
        public static bool? IsIgnoreWait(this object obj)
        {
            var attr = obj != null ? obj.GetType().GetCustomAttribute<IgnoreWaitAttribute>() : default;
            // Yields true or null, never false. A null object or an unmarked type both give null.
            return attr == null ? default(bool?) : true;
        }
    }
}
