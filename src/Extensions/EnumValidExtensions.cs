using System; 
using System.Collections.Generic; 
namespace DRADANOR.LibDomain.Extensions 
{
	/// <summary>
	/// Extensao de coleções para Enum
	/// </summary>
	public static class EnumValidExtensions
	{
		/// <summary>
		/// Somente adiciona os valores que não são vazios...
		/// </summary>
		/// <typeparam name="TItem"></typeparam>
		/// <param name="list"></param>
		/// <param name="adds"></param>
		public static void AddValid<TItem>(this List<TItem> list, IEnumerable<TItem> adds)
		{
			// Empty or null collections are ignored instead of being added.
			if (adds.NotEmptyEnum())
				list.AddRange(adds);
		}

		/// <summary>
		/// Somente adiciona os valores que não são vazios...
		/// </summary>
		/// <typeparam name="TItem"></typeparam>
		/// <param name="list"></param>
		/// <param name="adds"></param>
		public static void AddValid<TItem>(this List<TItem> list, params TItem[] adds)
		{
			if (adds.NotEmptyEnum())
				list.AddRange(adds);
		}

		/// <summary>
		/// Obtem campos validos na lista de valores
		/// </summary>
		/// <typeparam name="TItem"></typeparam>
		/// <param name="list"></param>
		/// <returns></returns>
		public static TItem[] GetValid<TItem>(this List<TItem> list)
		{
			// An empty list gives null, not an empty array.
			return list.NotEmptyEnum() ? list.ToArray() : default;
		}
	}
}
