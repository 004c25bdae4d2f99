using System; 
using System.Collections.Generic; 
using System.Linq; 

namespace DRADANOR.LibDomain.Extensions 
{
	/// <summary>
	/// Extension para texto e caracter especial AllTrim
	/// </summary>
	public static class AllTrimExtensions
	{
		/// <summary>
		/// Realiza trim em String com o caracter passado
		/// </summary>
		/// <param name="value"></param>
		/// <param name="sepa">opcional HIFEN[-]</param>
		/// <returns></returns>
		public static string AllTrim(this string value, string sepa=default)
		{
			if (value == null) return default;
			if (sepa == null) sepa = " ";
			// Removes every leading repeat of sepa, not just one.
			while (value.StartsWith(sepa))
				value = value.Remove(0, sepa.Length);
			while (value.EndsWith(sepa))
				value = value.Remove(value.Length - sepa.Length);
			// Collapses runs of sepa into one: "a   b" gives "a b".
			var doubleSepa = sepa + sepa;
			while (value.Contains(doubleSepa))
				value = value.Replace(doubleSepa, sepa);
			return value;
		}
	}
}
