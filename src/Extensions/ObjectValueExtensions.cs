using System;
using System.Linq;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// value-world extensions object
    /// </summary>
    public static class ObjectValueExtensions
    {
        /// <summary>
        /// set-extensions object value para class source 
        /// </summary>
        /// <typeparam name="TObject"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="target"></param>
        /// <param name="value"></param>
        /// <param name="action"></param>
        public static void SetObjectValue<TObject,TValue>(this TObject target, TValue value, Action<TObject,TValue> action)
        {
            // Null or default values skip the action entirely.
            if (value.IsDefault() | value.IsNull()) return;     //check default-value
            // The string "none" sets the default explicitly. For example, "none" reaches the
            // action as null for a string.
            var val = "none".Equals(value) ? default : value;   //check value
            action.Invoke(target, val);
        }
        /// <summary>
        /// set-update value
        /// </summary>
        /// <typeparam name="TObject"></typeparam>
        /// <param name="target"></param>
        /// <param name="propName"></param>
        /// <param name="source"></param>
        public static bool SetUpdateValue<TObject>(this TObject target, string propName, TObject source)
        {
            var valSource = source.GetValueProp(propName);
            // Empty or null source values never overwrite; the method returns false.
            if (_emptyNull.Contains(valSource)) return false;
            var valTarget = target.GetValueProp(propName);
            // Returns true only when a different value was actually written.
            if (valTarget.IsCompareVal(valSource)) return false;
            target.SetValueProp(propName, valSource);
            return true;
        }
        private static object[] _emptyNull = new object[] { string.Empty, null };
    }
}
