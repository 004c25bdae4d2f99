/*
 * Replaces null values of public instance properties with the default that ToValueDef gives for
 * the property type; properties already set and those without a setter are left as they are.
 */
using System.Reflection;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// value default object
    /// </summary>
    public static class ObjectDefExtensions
    {
        /// <summary>
        /// set default value object
        /// </summary>
        /// <param name="obj"></param>
        public static void SetDefaultValue(this object obj)
        {
            PropertyInfo[] props = obj.GetType().GetProperties();
            foreach (PropertyInfo prop in props)
            {
                var value = prop.GetValue(obj);
                if (value != null || !prop.CanWrite) { continue; }
                value = prop.PropertyType.ToValueDef();
                prop.SetValue(obj, value);
            }
        }
    }
}
