using System.Linq;
namespace DRADANOR.LibDomain.Extensions 
{
	public static class AddressExtensions
	{
		/// <summary>
		/// Ajusta CEP para somente numeros, sem caracteres...
		/// </summary>
		/// <param name="cep"></param>
		/// <returns></returns>
		public static string AjustCep(this string cep)
		{
			// Keeps only digits: "01310-100" gives "01310100". A null input gives an empty string,
			// not null.
			return string.Join("", cep?. Where(x=>char.IsDigit(x)).Select(c=>c) ?? "");
		}

		/// <summary>
		/// Ajusta Endereco para somente numeros, e letras....
		/// </summary>
		/// <param name="ender"></param>
		/// <returns></returns>
		public static string AjustEnder(this string ender)
		{
			return ender?.RemoveAccents()?.RemoveSymbol()?.ToUpper();
		}

		/// <summary>
		/// Ajusta Estado para somente numeros, e letras....
		/// </summary>
		/// <param name="ender"></param>
		/// <returns></returns>
		public static string AjustStateUrl(this string ender)
		{
			return ender?.RemoveAccents()?.ToUpper().Trim();
		}

		/// <summary>
		/// Ajusta Cidade para somente numeros, e letras....
		/// </summary>
		/// <param name="ender"></param>
		/// <returns></returns>
		public static string AjustLocalUrl(this string ender)
		{
			return ender?.RemoveAccents()?.ToUpper().Trim();
		}
		/// <summary>
		/// Ajusta Endereco para somente numeros, e letras....
		/// </summary>
		/// <param name="ender"></param>
		/// <returns></returns>
		public static string AjustEnderUrl(this string ender)
		{
			// Spaces become "+" for use in URL queries; other characters are not escaped.
			return ender?.RemoveAccents()?.ToUpper().Trim().Replace(" ","+");
		}
	}
}
