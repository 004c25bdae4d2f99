/*
 * Classifies a property for the comparison walk by its declared type.
 */
namespace DRADANOR.LibDomain.Extensions
{
    public static class ObjectCompareTypeExtensions
    {
        public static ObjectCompareType GetObjectCompareType(this System.Reflection.PropertyInfo prop)
        {
            // Order matters here. An array or a List<T> counts as List before it could be Clas,
            // int? and string are Value, other classes are Clas, and the rest, such as a non-list
            // interface, are None.
            var objectType =
                typeof(System.Collections.IList).IsAssignableFrom(prop.PropertyType)
                    ? ObjectCompareType.List
                    : (prop.PropertyType.IsValueType | prop.PropertyType==typeof(string))
                        ? ObjectCompareType.Value
                        : prop.PropertyType.IsClass 
                            ? ObjectCompareType.Clas
                            : ObjectCompareType.None;
            return objectType;
        }
    }
}
