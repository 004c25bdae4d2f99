using System; 
using System.Linq;
namespace DRADANOR.LibDomain.Extensions 
{
    /// <summary>	
    /// Extensao para Flags com parse de enums
    /// </summary>
    public static class EnumFlagsExtensions
    {
        /// <summary>
        /// Obtem enumeradroes de uma string
        /// </summary>
        /// <typeparam name="TEnum"></typeparam>
        /// <param name="content"></param>
        /// <returns></returns>
        public static TEnum GetEnumFlags<TEnum>(this string content) where TEnum : struct
        {
            // Starts from the zero value; each enum member whose name matches an item is added to
            // it.
            TEnum retorno = default(TEnum);
            var items = content.ToList<string>();
            var enumerados = EnumExtensions.GetValues<TEnum>();
            foreach (var enumItem in enumerados)
            {
                // An empty list accepts every member, so an empty string yields all flags
                // combined. Names are compared case-insensitively.
                var aceito = items.Any() ? items.Any(x => x.IsEqualsLwr(enumItem.ToStr())) : true;
                if (aceito) retorno = retorno.Add(enumItem);
            }
            return retorno;
        }
    }
}
