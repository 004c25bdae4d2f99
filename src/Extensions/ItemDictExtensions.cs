using DRADANOR.LibDomain.Exts;
using DRADANOR.LibDomain.Models;
using System.Collections.Generic;

namespace DRADANOR.LibDomain.Extensions
{
    public static class ItemDictExtensions
    {
        #region Checked lib

        /// <summary>
        /// Retorna um dicionário de valores do ItemStr
        /// </summary>
        /// <param name="str">A string</param>
        /// <returns>O dicionário [cod, item]</returns>
        public static ValueModelStr ItemToDict(this string str)
        {
            // É vázio?
            if (str.IsEmpty())
                return null;

            // Each pass reads the first code, stores its value and removes that pair: "a=1;b=2"
            // yields a→1, then b→2. The loop ends when no '=' (or '·=') remains; codes with an
            // empty value are not stored.
            var dict = new ValueModelStr();

            // Laço sempre limpando
            while (str.NotEmpty())
            {
                // Recupera a primeira part
                var cod = str.CodPart();

                // Se não possui mais: final
                if (cod.IsEmpty())
                    break;

                // Recupera o item localizado
                var item = str.GetItem(cod);

                // Existe cod item?
                if (item.NotEmpty())
                    dict[cod] = item;

                // Remove a seção
                str = str.DelItem(cod);
            }

            return dict;
        }

        /// <summary>
        /// Retorna um item a partir de um dicionário
        /// </summary>
        /// <param name="dict">O dicionário</param>
        /// <returns>A string</returns>
        public static string ToItem(this Dictionary<string, string> dict)
        {
            // É vázio?
            if (dict == null)
                return null;

            // Starts null so the first pair gets no leading ';'; an empty dictionary returns null,
            // not an empty string. Output always uses the plain '=' and ';'.
            string item = null;

            // Percorre o dicionário
            foreach (var pair in dict)
            {
                // Cria a concatenação
                item = item.PutItem(pair.Key, pair.Value);
            }

            return item;
        }

        /// <summary>
        /// Retorna um dicionário de valores do ItemXml
        /// </summary>
        /// <param name="xml">A string</param>
        /// <returns>O dicionário [cod, item]</returns>
        public static ValueModelStr XmlToDict(this string xml)
        {
            // É vázio?
            if (xml.IsEmpty())
                return null;

            // Same loop as ItemToDict, using the Xml part helpers to read and remove each pair.
            var dict = new ValueModelStr();

            // Laço sempre limpando
            while (xml.NotEmpty())
            {
                // Recupera a primeira part
                var cod = xml.CodPartXml();

                // Se não possui mais: final
                if (cod.IsEmpty())
                    break;

                // Recupera o item localizado
                var item = xml.GetItemXml(cod);

                // Existe cod item?
                if (item.NotEmpty())
                    dict[cod] = item;

                // Remove a seção
                xml = xml.DelItemXml(cod);
            }

            return dict;
        }

        /// <summary>
        /// Retorna um item a partir de um dicionário
        /// </summary>
        /// <param name="dict">O dicionário</param>
        /// <returns>A string</returns>
        public static string ToItemXml(this Dictionary<string, string> dict)
        {
            // É vázio?
            if (dict == null)
                return null;

            // Starts null, so an empty dictionary returns null rather than an empty string.
            string item = null;

            // Percorre o dicionário
            foreach (var pair in dict)
            {
                // Cria a concatenação
                item = item.PutItemXml(pair.Key, pair.Value);
            }

            return item;
        }

        #endregion
    }
}
