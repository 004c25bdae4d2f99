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
            var attr = prop.GetCustomAttribute<StorerPartAttribute>();
            return attr;
        }

        /// <summary>
        /// Only public properties marked with StorerPart are returned, in reflection order.
        /// </summary>
        public static PropertyInfo[] GetPropsStorerPart(this System.Type type)
        {
            var all = type.GetProperties()
                .Where(x => x.GetStorerPartAttr() != null)
                .ToArray();
            return all;
        }

        public static PropertyInfo[] GetPropsStorerPart(this object obj)
        {
            var all = obj.GetType().GetPropsStorerPart();
            return all;
        }
    }
}
