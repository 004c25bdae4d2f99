using System.Collections.Generic; 
using System.Linq;
namespace DRADANOR.LibDomain.Extensions 
{
    /// <summary>	
    /// Extensao para conjuntos com hashset...
    /// </summary>
    public static class HashSetExtensions
    {
        /// <summary>
        /// Adiciona em HashSet uma lista de itens
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public static bool AddRangeHash<T>(this HashSet<T> source, IEnumerable<T> items)
        {
            bool result = true;
            foreach (T item in items)
                result &= source.Add(item);
            return result;
        }
        /// <summary>
        /// Removes duplicates, keeping the first occurrence of each item.
        /// </summary>
        public static T[] HashToArray<T>(this IEnumerable<T> items) => items.ToHashSet().ToArray();
        public static List<T> HashToList<T>(this IEnumerable<T> items) => items.ToHashSet().ToList();
    }
}
