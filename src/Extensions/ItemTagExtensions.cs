/*
 * Extracts or removes the text between a start marker and the next end marker in a string, and
 * returns null when either marker is missing. The XML helpers read elements and attributes through
 * GetItemTag.
 */
namespace DRADANOR.LibDomain.Extensions
{
    public static class ItemTagExtensions
    {
        public static string GetItemTag(this string str, string ini, string fin, bool inc = false)
        {
            // With inc the markers stay in the result and the end search starts past ini. E.g.
            // "a<x>1</x>" with "<x>" and "</x>" gives "1", or "<x>1</x>" with inc.
            var idxini = str.IndexOf(ini);
            if (idxini > -1)
            {
                str = str.Substring(idxini + (inc ? 0 : ini.Length));
                var idxfin = str.IndexOf(fin, inc ? ini.Length : 0);
                if (idxfin > -1)
                {
                    str = str.Substring(0, idxfin + (inc ? fin.Length : 0));
                    return str;
                }
            }

            return null;
        }

        public static string RemItemTag(this string str, string ini, string fin)
        {
            var idxini = str.IndexOf(ini);
            if (idxini > -1)
            {
                // fin is searched after ini, so a fin before ini is not taken.
                var idxfin = str.IndexOf(fin, idxini + ini.Length);
                if (idxfin > -1)
                {
                    var tam = idxfin - idxini + fin.Length;
                    str = str.Remove(idxini, tam);
                    return str;
                }
            }

            // When a marker is missing the result is null, not the unchanged text.
            return null;
        }
    }
}
