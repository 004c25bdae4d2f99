using System.Collections; 
using System.Collections.Generic; 

namespace DRADANOR.LibDomain.Extensions 
{
    /// <summary>	
    /// Retorna o primeiro item genérico da lista, mesmo um Int...
    /// </summary>
    public static class ListItemExtensions
    {
        /// <summary>
        /// Obtem o primeiro item da lista indexada.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static object GetFirst(this IList list) => list?.Count>0 ? list[0] : default;
    }
}
