using System; 
using System.Collections.Generic; 
namespace DRADANOR.LibDomain.Extensions 
{
    /// <summary>	
    /// Extesões para string enum
    /// </summary>
    public static class EnunStringExtensions 
	{
        /// <summary>
        /// Verifica se o primeiro item é "*",ALL!
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static bool GetFirstAll(this IEnumerable<string> list)
        {
            // True only when the first element equals "*" exactly.
            return "*".Equals(list.GetFirst());
        }

        /// <summary>
        /// Holds an empty string and null, so filters can match both blank forms.
        /// </summary>
        private static string[] _emptyAndNull = new[] { string.Empty, null };

        public static string[] AddEmptyAndNull(this string[] list) => list.AddItem( _emptyAndNull);
        public static List<string> AddEmptyAndNull(this List<string> list) => list.AddItems(_emptyAndNull);

    }
}
