/*
 * Joins the non-blank strings with a separator, which falls back to " / " when it is blank. E.g. "
 * " joins "a", "", "b" as "a / b", and the result is null when no string remains.
 */
using System.Linq;

namespace DRADANOR.LibDomain.Extensions
{
    public static class JoinExtensions
    {
        public static string GetJoin(this string sepa, params string[] list)
        {
            if (string.IsNullOrWhiteSpace(sepa)) sepa = " / ";
            var listadd = list?.Where(x => !string.IsNullOrWhiteSpace(x));
            return listadd != null && listadd.Any() ? string.Join(sepa, listadd) : null;
        }
    }
}
