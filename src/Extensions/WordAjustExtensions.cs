/*
 * Cleans free text into lower-case words for matching, dropping accents and punctuation and, by
 * default, tokens that are not all letters or that appear in _ignore.
 */
using System.Linq;
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Extensions
{
    public static class WordAjustExtensions
    {
        public static string RemoveSimb(this string value)
        {
            // Removes / - _ , and . characters; each ?. passes a null value through as null.
            return value?.Replace("/", "")?.Replace("-", "")?.Replace("_", "")
                        ?.Replace(",", "")?.Replace(".", "");
        }

        public static bool IgnoreWord(this string value)
        {
            return _ignore.Contains(value);
        }

        public static bool OnlyWord(this string value)
        {
            // & evaluates both sides; a token counts only if it is all letters and is not in
            // _ignore.
            return value.IsLetras() & !value.IgnoreWord();
        }

        public static bool OnlyAlfa(this string value)
        {
            return value.IsLetras() | value.IsDigitos();
        }

        public static string AjustWord(this string value, System.Func<string, bool> funcWord = null)
        {
            // Example: "Rua das Flores, 120" becomes the tokens rua, das, flores, 120; the default
            // filter drops "rua" and "das" through _ignore and "120" as non-letters, leaving
            // "flores".
            var words = value?.RemoveAccents().SoLetrasOuDigitosOuEspacos().ToLower()
                                .RemoveSimb().AllTrim().GetPartes(" ");

            funcWord ??= x => x.OnlyWord();
            var valid = words?.Where(x => funcWord.Invoke(x)).ToArray();
      
            // Returns null rather than an empty string when no word survives.
            return valid != null && valid.Any()
                ? string.Join(" ", valid)
                : null;
        }

        public static string AjustAlfa(this string value)
        {
            // Keeps tokens that are all letters or all digits, so "120" is kept and words in
            // _ignore are not removed.
            return value.AjustWord(x => x.OnlyAlfa());
        }

        /// <summary>
        /// Contains is an exact, case-sensitive match, which is why AjustWord lowers the text
        /// before filtering.
        /// </summary>
        private static string[] _ignore = { "br", "pr", "av", "avenida", "est", "estrada", "r", "rua", "pr", "praca", "tr", "travessa", "dr", "doutor", "an", "andar", "ap", "apto", "bl", "bloco", "casa", "conjunto", "jd", "jardim", "lt", "lote", "sl", "sala", "qd", "quadra", "sn", "nro", "numero", "a", "ao", "ate", "fim", "inicio", "da", "das", "de", "des", "do", "dos", };
    }
}
