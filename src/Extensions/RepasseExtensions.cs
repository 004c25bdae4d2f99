/*
 * Copies property values by name from one object onto another, limited by a RepasseType filter on
 * the target's properties; a null value read from the source leaves the target's value unchanged.
 */
using System.Linq;

namespace DRADANOR.LibDomain.Extensions
{
    public static class RepasseExtensions
    {
        /// <summary>
        /// repasse
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsValue(this RepasseType type) => type.In(RepasseType.Value);
        /// <summary>
        /// repasse
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsList(this RepasseType type) => type.In(RepasseType.List);
        /// <summary>
        /// repasse
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsObj(this RepasseType type) => type.In(RepasseType.Obj);
        /// <summary>
        /// repasse
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static System.Func<System.Reflection.PropertyInfo, bool> GetFilter(this RepasseType type)
        {

            // Value, List and Obj select the matching property test; any other value, such as the
            // default All, yields a filter that accepts every non-null property, so all of them
            // are copied.
            return
              type.IsValue() ? p => p.IsValueType() :
              type.IsList() ? p => p.IsValueList() :
              type.IsObj() ? p => p.IsValueObj() :
              p => p != null;
        }
        /// <summary>
        /// repasse
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="type"></param>
        public static void Repasse(this object source, object target, RepasseType type = RepasseType.All)
        {
            // If either object is null nothing is copied.
            if (source == null | target == null) return;
            var filter = type.GetFilter();
            // Properties come from the target's type, so source members with no same-named target
            // property are never read.
            var props = target.GetType().GetProperties().Where(filter).ToList();
            foreach (var prop in props)
            {
                var value = source.GetValueProp(prop.Name);
                if (value == null) { continue; }
                target.SetValueProp(prop.Name, value);
            }
        }
    }
}
