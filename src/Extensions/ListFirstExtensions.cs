using System.Collections.Generic; 
using System.Linq; 
namespace DRADANOR.LibDomain.Extensions 
{
	public static class ListFirstExtensions
	{
		/// <summary>
		/// Obtem valor partindo do Item e da propertie[decendo ate 5 niveis...].
		/// </summary>
		/// <param name="list"></param>
		/// <param name="field"></param>
		/// <returns></returns>
		public static string GetFirstValue<TItem>(this IEnumerable<TItem> list, string field) where TItem : class 
		{
			var resultado = default(string);
			// Any() throws on a null list.
			var item = !list.Any() ? default : list.FirstOrDefault();
			if (item != null)
			{
				var fieldValue = item.GetValueProp(field);
				resultado = fieldValue?.ToStr();
			}
			return resultado;
		}
	}
}
