using System;
using System.Collections.Generic;
using System.Linq;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Extensao de coleções: enumerados e arrays
    /// </summary>
    public static class EnumListExtensions
    {
        /// <summary>
        /// Null or without items gives false.
        /// </summary>
        public static bool NotEmptyEnum<T>(this IEnumerable<T> values) =>
            values != null && values.Any();

        public static bool IsEmptyEnum<T>(this IEnumerable<T> values) =>
            !values.NotEmptyEnum();

        /// <summary>
        /// Null counts as zero items.
        /// </summary>
        public static int GetCount<T>(this IEnumerable<T> values) =>
            values?.Count() ?? 0;

        /// <summary>
        /// Invokes the action for each item; a null list does nothing.
        /// </summary>
        public static void ForEachEnum<T>(this IEnumerable<T> values, Action<T> action)
        {
            if (values == null) return;
            foreach (var item in values)
                action(item);
        }

        public static void ForEachArray<T>(this T[] values, Action<T> action) =>
            values.ForEachEnum(action);

        /// <summary>
        /// Returns a new array with the items appended; a null list counts as empty.
        /// </summary>
        public static T[] AddItem<T>(this T[] list, params T[] items)
        {
            return (list ?? Array.Empty<T>()).Concat(items ?? Array.Empty<T>()).ToArray();
        }

        public static bool IsEmpty<T>(this T[] values) =>
            values.IsEmptyEnum();
    }
}
