/*
 * Returns the first element that passes a filter, or null when none passes or the list is null.
 */
using System; 
using System.Collections.Generic; 
using System.Linq; 
namespace DRADANOR.LibDomain.Extensions 
{
	/// <summary>
	/// Extensao para IEnumerable
	/// </summary>
	public static class ValueListExtensions
	{
		public static TItem GetValueList<TItem>(this IEnumerable<TItem> list, Func<TItem,bool> filter=default) where TItem : class
		{
			// The default filter skips null elements.
			if (filter == null) filter = g => g != null;
			return list?.FirstOrDefault(filter);
		}
	}
}
