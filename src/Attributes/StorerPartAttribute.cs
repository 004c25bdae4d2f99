/*
 * Marks properties with StorerPartAttribute and lists the marked public properties of a type or of
 * an object's runtime type. The list is an empty array, not null, when no property is marked.
 */
using System;
using System.Linq;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class StorerPartAttribute : Attribute
    {
        public StorerPartAttribute() { }
    }

    public static class StorerPartAttributeExtensions
    {
        public static StorerPartAttribute GetStorerPartAttr(this PropertyInfo prop)
        {
            return prop.GetCustomAttribute<StorerPartAttribute>();
        }

        public static PropertyInfo[] GetPropsStorerPart(this System.Type type)
        {
            return type.GetProperties()
                .Where(x => x.GetStorerPartAttr() != null)
                .ToArray();
        }

        public static PropertyInfo[] GetPropsStorerPart(this object obj)
        {
            return obj.GetType().GetPropsStorerPart();
        }
    }
}
