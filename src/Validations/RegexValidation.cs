/*
 * Reports whether any pattern matches. A pattern matches anywhere in the value unless it is
 * anchored itself, and an empty array gives false.
 */
using System.Text.RegularExpressions;

namespace DRADANOR.LibDomain.Validations
{
    public static class RegexValidation
    {
        public static bool IsValidRegex(this string value, string[] patterns)
        {
            foreach (var pattern in patterns)
            {
                if (Regex.Match(value, pattern).Success) return true;
            }
            return false;
        }
    }
}
