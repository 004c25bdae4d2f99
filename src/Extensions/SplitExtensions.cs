/*
 * Splits strings on a separator, and reads or drops one item of a sequence by index, where a
 * negative index counts from the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRADANOR.LibDomain.Extensions
{
    public static class SplitExtensions
    {
        public static string[] GetPartes(this string value, char sepa = '\n')
        {
            // A null string gives null rather than an empty array.
            return value?.Split(sepa);
        }

        public static string[] GetPartes(this string value, string sepa = " ")
        {
            return value?.Split(sepa);
        }

        public static TItem GetItem<TItem>(this IEnumerable<TItem> values, int index = 0)
        {
            if (values == null) return default;
            // E.g. with "a", "b", "c", -1 becomes 2 and gives "c", while -4 becomes -1 and gives
            // default.
            if (index < 0) index = values.Count() + index;
            return values.Count() > index & index > -1
                ? values.ElementAt(index)
                : default;
        }

        public static TItem[] RemItem<TItem>(this IEnumerable<TItem> values, int index = 0)
        {
            var arr = values.ToList();
            if (index < 0) index = values.Count() + index;
            // An index out of range leaves the copy unchanged.
            if (arr.Count() > index & index > -1)
                arr.RemoveAt(index);
            return arr.ToArray();
        }
    }
}
