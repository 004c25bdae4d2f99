using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Extensao para itens de Enumerable
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Obtem o indice de um determinado item
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        /// <param name="comparer"></param>
        /// <returns></returns>
        public static int IndexOf<T>(this IEnumerable<T> obj, T value, IEqualityComparer<T> comparer = null)
        {
            comparer = comparer ?? EqualityComparer<T>.Default;
            // The first match wins, so for duplicates the earliest index is returned; not found
            // gives -1.
            var item = obj.Select((a, i) => new { a, i }).FirstOrDefault(x => comparer.Equals(x.a, value));
            return item == null ? -1 : item.i;
        }

        /// <summary>
        /// Valida se é o primeiro item da lista
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        /// <param name="comparer"></param>
        /// <returns></returns>
        public static bool IsFirst<T>(this IEnumerable<T> obj, T value, IEqualityComparer<T> comparer = null)
        {
            return obj.IndexOf(value, comparer) == 0;
        }

        /// <summary>
        /// Valida se é o ultimo item da lista
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        /// <param name="comparer"></param>
        /// <returns></returns>
        public static bool IsLast<T>(this IEnumerable<T> obj, T value, IEqualityComparer<T> comparer = null)
        {
            // Enumerates twice. When the value is a duplicate, only its first index is compared,
            // so a repeated last item is not reported as last.
            return obj.IndexOf(value, comparer) == obj.Count() - 1;
        }

        /// <summary>
        /// Obtem o primeiro item de lista
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static object GetFirst(this IEnumerable list)
        {
            if(list!=null)
            {
                // Returns the first item, even when it is null. A null or empty list also returns
                // null.
                foreach(var item in list)
                    return item;
            }
            return null;
        }

        public static TItem GetFirst<TItem>(this IEnumerable<TItem> list) where TItem : class
        {
            return list?.FirstOrDefault();
        }
    }
}
