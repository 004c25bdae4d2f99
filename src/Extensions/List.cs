using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Extensao de coleções
    /// </summary>
    public static class List
    {
        public static bool IsTypeList(this Type type)
        {
            // Matches any generic type whose name is List`1, whatever its namespace.
            return type.Name.StartsWith("List`1");
        }

        /// <summary>
        /// Obtem Estrutura IList de obj generico se houver...
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static IList GetList(this object obj)
        {
            return ( obj as IList);
        }

        /// <summary>
        /// Percorre uma interface IList invocando uma action para cada item
        /// </summary>
        /// <param name="list"></param>
        /// <param name="action"></param>
        public static void ForEachList(this IList list, Action<object> action)
        {
            if (list != null)
            {
                foreach (var item in list)
                    action(item);
            }
        }

        public static List<T> AddList<T>(this List<T> list, params object[] objs)
        {
            var item = default(T);
            foreach (var obj in objs)
            {
                // Items of type T are added one by one; enumerables of T are added whole; anything
                // else is silently ignored.
                if (obj is T) { item = (T)obj; list.Add(item); continue; }
                if (obj is IEnumerable<T> itens) list.AddRange(itens);
            }
            return list;
        }

        /// <summary>
        /// Adiciona um item, somente caso não exista outro igual na lista...
        /// </summary>
        public static void AddItem<TItem>(this List<TItem> list, TItem item)
        {
            // This is an O(n) scan; a null element is compared without being called.
            if (!list.Any(x => Equals(x, item)))
                list.Add(item);
        }

        /// <summary>
        /// Adiciona uma serie de itens...
        /// </summary>
        public static List<TItem> AddItems<TItem>(this List<TItem> list, params TItem[] items)
        {
            list.AddRange(items);
            return list;
        }

        /// <summary>
        /// Obtem a lista de string convertida dos dados também convert onde se necessario...
        /// </summary>
        /// <param name="list"></param>
        /// <param name="convert"></param>
        /// <returns></returns>
        public static string[] ToListStr(this IList list, Func<object,string> convert = null)
        {
            var result = new List<string>();
            // The default conversion throws on null items.
            if (convert == null) convert = x => x.ToString();
            foreach (var item in list)
            {
                var val = convert(item);
                result.Add(val);
            }
            return result.ToArray();
        }
    }
}
