namespace DRADANOR.LibDomain.Extensions 
{
	public static class ValorExtensions
	{
		/// <summary>
		///  Obtem valor formatado com "R$" e duas casas decimais
		/// </summary>
		/// <param name="valor">valor a ser formatado</param>
		public static string GetValorFmt(this double valor)
		{
		    // "n2" follows the current culture's separators, so the output depends on the thread
		    // culture.
		    return "R$ " + valor.ToString("n2");
		}
	}
}
