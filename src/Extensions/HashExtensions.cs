using System.Security.Cryptography;

namespace DRADANOR.LibDomain.Extensions
{
    public static class HashExtensions
    {
        /// <summary>
        /// Retorna o Hash de um objeto em JSON
        /// </summary>
        /// <param name="obj">O objeto para gerar o Hash</param>
        /// <returns>The Hash</returns>
        public static string GetHash(this object obj)
        {
            // Recupera o json
            var text = obj.GetJson();

            // Recupera o hash
            string hash = text.GetMd5();
            // The hash depends only on the JSON text, so objects that serialise to identical text
            // share a hash.
            return hash;
        }
    }
}
