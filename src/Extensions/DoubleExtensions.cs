using System; 
using System.Globalization; 

namespace DRADANOR.LibDomain.Extensions 
{
	public static class DoubleExtensions
	{
		/// <summary>
		/// Obtem o double referenciado a partir de uma string...
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static double ToDouble(this string value)
		{
			// Uses the invariant culture, so "1,5" is not read as 1.5; unparseable text gives 0.
			Double.TryParse(value, NumberStyles.Float,CultureInfo.InvariantCulture, out double result);
			return result;
		}
	}
}
