using System;
using System.Collections.Generic;
using DRADANOR.LibDomain.Exts;

namespace DRADANOR.LibDomain.Extensions
{
    public static class ItemExtensions
    {
        #region Verified

        /// <summary>
        /// Deleta um item de dentro de uma string
        /// </summary>
        /// <param name="str">A string</param>
        /// <param name="cod">A cod para deletar da seção</param>
        /// <returns>A string sem o item</returns>
        public static string DelItem(this string str, string cod)
        {
            // Está vazio?
            if (str.IsEmpty())
                return str;

            // Separators follow the string's own style: any '·' switches to the gold pair ·= and
            // ·;.
            string sepaCod = str.GetSepaCod();
            string sepaVal = str.GetSepaVal();
            var item = str.GetItem(cod);

            // Example: "a=1;b=2" with cod b gives pair "b=2", leaving "a=1;" before AllTrim(sepaVal).
            string pair = cod + sepaCod + item;

            // Only the pair itself is removed: wrapped in sepaVal, ";b=2;" cannot match inside
            // another item such as "ab=2".
            var wrap = sepaVal + str + sepaVal;
            var idx = wrap.IndexOf(sepaVal + pair + sepaVal);
            if (idx > -1) str = wrap.Remove(idx, sepaVal.Length + pair.Length);
            str = str.AllTrim(sepaVal);

            return str;
        }

        /// <summary>
        /// Acrescenta um Item na string
        /// </summary>
        /// <param name="str">A string da seção</param>
        /// <param name="cod">O código do item</param>
        /// <param name="val">O valor do item</param>
        /// <param name="rem">Remove o item existente</param>
        /// <returns>A string com o item</returns>
        public static string PutItem(this string str, string cod, string val, bool rem = false)
        {
            // Remove?
            if (rem)
                str = str.DelItem(cod);

            // Ajusta item
            var item = cod + "=" + val;

            // Acrescenta no final
            var concat = str + (str.NotEmpty() ? ";" : "") + item;

            // Always the plain '=' and ';', even when str already holds gold separators; with rem
            // false an existing pair for cod stays.
            return concat;
        }
        #endregion

        #region Lib
        /// <summary>
        /// Coloca o item em formato gold
        /// </summary>
        /// <param name="str">A string para recuperar o item Gold</param>
        /// <param name="cod">O código a ser adicionado</param>
        /// <param name="rem">Remove</param>
        /// <returns>O valor gold: protegido</returns>
        public static string PutItemGold(this string str, string cod, string val, bool rem = false)
        {
            // Remove?
            if (rem)
                str = str.DelItem(cod);

            // Ajusta item
            var item = cod + "·=" + val;

            // Acrescenta no final
            var concat = str + (str.NotEmpty() ? "·;" : "") + item;

            // Gold pairs use ·= and ·;; a single '·' anywhere makes the whole string count as
            // gold.
            return concat;
        }

        /// <summary>
        /// Recupera um Item da string
        /// </summary>
        /// <param name="str">A string da seção</param>
        /// <param name="cod">O item para recuperar da string</param>
        /// <returns>O valor localizado</returns>
        public static string GetItem(this string str, string cod)
        {
            // Recupera sepa
            string sepaCod = str.GetSepaCod();
            // Wrapping str in sepaVal gives the first pair a leading separator too, so the search
            // ";cod=" cannot match the tail of a longer code: in "a=1;ba=2", ";a=" matches only
            // the first pair.
            string sepaVal = str.GetSepaVal();

            // Prepara a busca
            string item = (sepaVal + str + sepaVal)
                .GetItemTag(find: sepaVal + cod + sepaCod, tag: sepaVal, hasTag: false);

            // Item localizado
            return item;
        }

        /// <summary>
        /// É golden?
        /// </summary>
        /// <param name="str">A string para validar</param>
        /// <returns>Verdadeiro se for golden</returns>
        public static bool IsGold(this string str)
                => str?.Contains("·") ?? false;

        /// <summary>
        /// Recupera o separador REGEXP
        /// </summary>
        /// <param name="str">A string para recuperar o GOLD</param>
        /// <returns>O separador Regexp: Gold(System) ou Normal(REGEXP)</returns>
        public static string GetSepaReg(this string str) =>
                (str.IsGold() ? "·|" : "|");

        /// <summary>
        /// Recupera os separadores C#
        /// </summary>
        /// <param name="str">A string de recuperação</param>
        /// <returns>O separador Cod: Gold(System) ou Normal(C#)</returns>
        public static string GetSepaCod(this string str) =>
                    (str.IsGold() ? "·=" : "=");

        /// <summary>
        /// Recupera os separadores C# de valores
        /// </summary>
        /// <param name="str">A string de recuperação</param>
        /// <returns>O separador Val: Gold(System) ou Normal(C#)</returns>
        public static string GetSepaVal(this string str) =>
                    (str.IsGold() ? "·;" : ";");

        /// <summary>
        /// Recupera a primeira Parte na str
        /// </summary>
        /// <param name="str">A string informada</param>
        /// <param name="sepa">O separador</param>
        /// <returns>A primeira parte</returns>
        public static string RegPart(this string str, string sepa = null)
        {
            // Recupera o separador
            if (sepa == null)
                sepa = str.GetSepaReg();

            // Retorna a parte inteira caso não localize o sepa
            string part = str.GetPartValue(sepa) ?? str;

            // With no separator the whole string is returned, unlike CodPart, which returns null.
            return part;
        }

        /// <summary>
        /// Recupera a primeira Parte na str
        /// </summary>
        /// <param name="str">A string informada</param>
        /// <param name="sepa">O separador</param>
        /// <returns>A primeira parte</returns>
        public static string CodPart(this string str, string sepa = null)
        {
            // Recupera o separador
            if (sepa == null)
                sepa = str.GetSepaCod();

            // Retorna a parte encontrada anterior ao sepa
            string part = str.GetPartValue(sepa);

            // Null when there is no '=' (or '·='); ItemToDict and XmlToDict stop their loops on
            // that.
            return part;
        }

        /// <summary>
        /// Recupera o valor da primeira Parte na str
        /// </summary>
        /// <param name="str">A string informada</param>
        /// <param name="sepa">O separador</param>
        /// <returns>O valor da primeira parte</returns>
        public static string ValPart(this string str, string sepa = null)
        {
            // Recupera o separador
            string sepaCod = str.GetSepaCod();
            // Drops the code and its separator first: "a=1;b=2" becomes "1;b=2", and the part up
            // to ';' gives "1". The sepa parameter affects only this second split.
            str = str.RemPartValue(sepaCod) ?? str;

            // Recupera o separador
            if (sepa == null)
                sepa = str.GetSepaVal();

            // Retorna a parte localizada! ou ele mesmo
            string part = str.GetPartValue(sepa) ?? str;

            return part;
        }
        #endregion

        #region Lib Extensions
        /// <summary>
        /// Recupera a primeira Parte na str
        /// </summary>
        /// <param name="str">A string informada</param>
        /// <param name="sepa">O separador</param>
        /// <returns>A primeira parte</returns>
        public static string GetPartValue(this string str, string sepa)
        {
            // Posição 1a ocorrência
            int fp = str?.IndexOf(sepa) ?? -1;

            // Primeira parte localizada
            string part = fp > -1 ? str.Substring(0, fp) : null;

            // A null str or a missing separator gives null; a separator at index 0 gives an empty
            // string.
            return part;
        }

        /// <summary>
        /// Remove a primeira Parte na str
        /// </summary>
        /// <param name="str">A string informada</param>
        /// <param name="sepa">O separador</param>
        /// <returns>O restante após o separador</returns>
        public static string RemPartValue(this string str, string sepa)
        {
            // Posição 1a ocorrência
            int fp = str?.IndexOf(sepa) ?? -1;

            // Restante após o separador
            string part = fp > -1 ? str.Remove(0, fp + sepa.Length) : null;

            // Example: "a=1;b" with "=" gives "1;b"; the separator itself is removed.
            return part;
        }

        /// <summary>
        /// Recupera o cod e val com ajustes
        /// </summary>
        /// <param name="value">A string para separar</param>
        /// <param name="cod">O código recebido</param>
        /// <param name="val">O valor recebido</param>
        /// <returns>True, se os parâmetros encontrados</returns>
        public static bool ToCodVal(this string value, out string cod, out string val, string sep = null)
        {
            // Separador padrão
            if (sep == null)
                sep = ":";

            // Considera sem
            cod = null;
            // Both outputs stay null whenever false is returned.
            val = null;

            // Contagem dos características de contração de códigos
            if (value.Contains(sep))
            {
                // Recupera o cod e val
                var parts = value.Split(sep);
                cod = parts[0];
                // "k:v:w" gives cod "k" and val "v"; anything after the second separator is
                // dropped.
                val = parts[1];

                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
