/*
 * Gathers the non-null values of an object's properties and fields whose declared type passes the
 * ImplementsInterface check against TItem, properties first and then fields, and SetImplements
 * passes each gathered value to a callback.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
namespace DRADANOR.LibDomain.Extensions
{
    public static class ImplementsExtensions
    {
        /// <summary>
        /// Static and non-public members are included, so static members of the runtime type are
        /// read too, and for them the obj passed to GetValue is ignored.
        /// </summary>
        private static BindingFlags _bindFlags = BindingFlags.Instance
                                               | BindingFlags.Static
                                               | BindingFlags.Public
                                               | BindingFlags.NonPublic;
        /// <summary>
        /// get implements
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static TItem[] GetImplements<TItem>(this Object obj)
        {
            var list = new List<TItem>();
            var properties = obj.GetType().GetProperties(_bindFlags);
            foreach (var prop in properties)
            {
                if (prop.PropertyType.ImplementsInterface(typeof(TItem)))
                {
                    var item = (TItem)prop.GetValue(obj);
                    // Null values are dropped, so an object with nothing set yields an empty array
                    // rather than null.
                    if (item != null) list.Add(item);
                }
            }
            // A hand-written property over its own field is found twice, once above and once here,
            // so the same instance can appear twice in the result.
            var fields = obj.GetType().GetFields(_bindFlags);
            foreach (var field in fields)
            {
                // Backing fields of auto-properties were already read through the property.
                if (field.FieldType.ImplementsInterface(typeof(TItem)) && !field.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute)))
                {
                    var item = (TItem)field.GetValue(obj);
                    if (item != null) list.Add(item);
                }
            }
            return list.ToArray();
        }
        /// <summary>
        /// set implements
        /// </summary>
        /// <typeparam name="TItem"></typeparam>
        /// <param name="obj"></param>
        /// <param name="action"></param>
        public static void SetImplements<TItem>(this Object obj, Action<TItem> action)
        {
            var items = obj.GetImplements<TItem>();
            if (items == null) return;
            items.ForEachArray<TItem>(item => action.Invoke(item));
        }
    }
}
