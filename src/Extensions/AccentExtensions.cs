using System; 
using System.Globalization; 
using System.Text;
namespace DRADANOR.LibDomain.Extensions 
{
	/// <summary>
	/// Extensões para remoção de acentuação.
	/// </summary>
	public static class AccentExtensions
	{
        /// <summary>
		/// Remove acentos
		/// </summary>
		/// <param name="text">string a ser avaliada</param>
		public static string RemoveAccents(this string text)
		{
			StringBuilder sbReturn = new StringBuilder();
		    // Decomposing to form D separates base letters from their accent marks, which are then
		    // dropped: "ção" becomes "cao".
		    var arrayText = text.Normalize(NormalizationForm.FormD).ToCharArray();
		    foreach (char letter in arrayText)
		    {
		        if (CharUnicodeInfo.GetUnicodeCategory(letter) != UnicodeCategory.NonSpacingMark)
		            sbReturn.Append(letter);
		    }
		    return sbReturn.ToString();
		}

		/// <summary>
		/// Form lower & Remove acentos [minusculas]
		/// </summary>
		/// <param name="text">string a ser avaliada</param>
		public static string RemoveAccentsLwr(this string text)
		{
            return text.RemoveAccents().ToLower();
		}
	}
}
