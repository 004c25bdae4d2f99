using System; 
using System.Collections.Generic; 
using System.Linq; 
namespace DRADANOR.LibDomain.Extensions 
{
	/// <summary>
	/// Extensoes de Conversao
	/// </summary>
	public static class ConvertEnumExtensions
	{
		/// <summary>
		/// Converte para lista em um array com a dada funcao de coversao
		/// </summary>
		public static TConv[] ConvertToArray<TItem, TConv>(this IEnumerable<TItem> list, Func<TItem, TConv> funcConv)
		{
			// A null list returns null rather than an empty array.
			return list?.Select(item => funcConv(item)).ToArray();
		}

		/// <summary>
		/// Converte para lista de inteiros com a dada funcao de coversao
		/// </summary>
		public static int[] ConvertToArrayInt<TItem>(this IEnumerable<TItem> list) =>
			list.ConvertToArray(x => x.ToInt());

		/// <summary>
		/// Converte para lista de string com a dada funcao de coversao
		/// </summary>
		public static string[] ConvertToArrayStr<TItem>(this IEnumerable<TItem> list) => 
			list.ConvertToArray(x => x.ToStr());

		/// <summary>
		/// Converte para lista com a dada funcao de coversao
		/// </summary>
		public static List<TConv> ConvertToList<TItem, TConv>(this IEnumerable<TItem> list, Func<TItem, TConv> funcConv)
		{
			// A null list returns null rather than an empty list.
			return list?.Select(item => funcConv(item)).ToList();
		}

		/// <summary>
		/// Converte para lista de inteiros com a dada funcao de coversao
		/// </summary>
		public static List<int> ConvertToListInt<TItem>(this IEnumerable<TItem> list) =>
			list.ConvertToList(x => x.ToInt());

		/// <summary>
		/// Converte para lista de string com a dada funcao de coversao
		/// </summary>
		public static List<string> ConvertToListStr<TItem>(this IEnumerable<TItem> list) =>
			list.ConvertToList(x => x.ToStr());
	}
}
