using System.Collections.Generic; 
using System.Linq;
namespace DRADANOR.LibDomain.Extensions 
{
    /// <summary>	
    /// Extensao para Itens de Lists, arrays...
    /// </summary>
    public static class ItemEnumExtensions
    {
        /// <summary>
        /// Transformar um objeto em um array do mesmo
        /// </summary>
        /// <typeparam name="TItem"></typeparam>
        /// <param name="item"></param>
        /// <returns></returns>
        public static TItem[] ItemToArray<TItem>(this TItem item) => new[] { item };

        /// <summary>
        /// Obtem o primeiro item de um array
        /// </summary>
        /// <typeparam name="TItem"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static TItem ArrayToItem<TItem>(this TItem[] list) => list == null || list.Length == 0 ? default : list[0];

        /// <summary>
        /// Transformar um objeto em um list do mesmo
        /// </summary>
        /// <typeparam name="TItem"></typeparam>
        /// <param name="item"></param>
        /// <returns></returns>
        public static List<TItem> ItemToList<TItem>(this TItem item) => new List<TItem> { item };

        /// <summary>
        /// Obtem o primeiro item de um list
        /// </summary>
        /// <typeparam name="TItem"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        public static TItem ListToItem<TItem>(this List<TItem> list) => list?.Count>0 ? list[0] : default;

        /// <summary>
        /// Converte lista generica para lista de string
        /// </summary>
        public static string[] ToArrayStr<TItem>(this IEnumerable<TItem> list)
        {
            var result = list?.Select(x => x.ToStr());
            return result?.ToArray();
        }
        /// <summary>
        /// Converte lista generica para lista de inteiros
        /// </summary>
        public static int[] ToArrayInt<TItem>(this IEnumerable<TItem> list)
        {
            var result = list?.Select(x => x.ToInt());
            return result?.ToArray();
        }
        /// <summary>
        /// Converte lista generica para lista de string
        /// </summary>
        public static List<string> ToListStr<TItem>(this IEnumerable<TItem> list)
        {
            var result = list?.Select(x => x.ToStr());
            return result?.ToList();
        }

        /// <summary>
        /// Converte lista generica para lista de inteiros
        /// </summary>
        public static List<int> ToListInt<TItem>(this IEnumerable<TItem> list)
        {
            var result = list?.Select(x => x.ToInt());
            return result?.ToList();
        }
    }
}
