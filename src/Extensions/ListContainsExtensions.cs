using System; 
using System.Collections.Generic; 

namespace DRADANOR.LibDomain.Extensions 
{
    /// <summary>
    /// Extensao de listas para contence
    /// </summary>
    public static class ListContainsExtensions
    {
        /// <summary>
        /// Adiciona uma serie de items na lista de tipos int, caso os valores não existam...
        /// </summary>
        /// <param name="list">lista origem</param>
        /// <param name="values">valores desejados</param>
        public static void AddListItems(this List<int> list, params int[] values)
        {
            // The non-short-circuit | still evaluates both sides; this is harmless because they
            // are only null checks.
            if (list == null | values==null) return;
            if (values.IsEmpty()) return;
            foreach (var value in values)
            {
                // Only positive values that are not yet in the list are added; zero and negatives
                // are dropped.
                if (!list.Contains(value) & value>0)
                {
                    list.Add(value);
                }
            }
        }
    }
}
