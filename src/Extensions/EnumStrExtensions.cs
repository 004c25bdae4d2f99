using System; 
using System.Collections.Generic; 
using System.Linq;
namespace DRADANOR.LibDomain.Extensions 
{
	/// <summary>	
	/// Extensao de coleções para Enum
	/// </summary>
	public static class EnumStrExtensions
	{
		/// <summary>
		/// Converte em texto plano a lista enumerada [default: "|" ]
		/// </summary>
		public static string EnumToStr(this IEnumerable<string> values, string sepa = " | ") => EnumListExtensions.NotEmptyEnum(values) ? string.Join(sepa, values) : string.Empty;

		/// <summary>
		/// Converte em texto plano a lista enumerada [default: "|" e Nulo!]
		/// <para>Obs. Ao final nulo para caber em Atributo Annotations, example:[typeof(string),EnumStrExtensions.EnumToStrDef(de, "|, """)]</para>
		/// </summary>
		public static string EnumToStrDef(this IEnumerable<string> values, string sepa = " | ") => EnumListExtensions.NotEmptyEnum(values) ? string.Join(sepa, values) : default;
	}
}
