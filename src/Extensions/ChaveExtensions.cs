namespace DRADANOR.LibDomain.Extensions 
{
    public static class ChaveExtensions
	{
        /// <summary>
        /// Gera chave padrao com a partir de um texto e uma chave externa
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetChave(this string value, string key)
        {
            // The key is derived from the concatenated text; 32 is passed through as the size
            // argument.
            return DRADANOR.LibDomain.Utils.CipherKEY.CreateKeyBase64(value+key, 32);
        }
	}
}
