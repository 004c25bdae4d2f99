/*
 * Normalises phone numbers to digits and adds or removes a country calling code, "55" by default.
 */
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Extensions
{
    public static class PhoneDdiExtensions
    {
        public static string AjustPhoneDdi(this string number, string codeDdi = "55")
        {
            number = number.SoDigitos();
            // Example: "(11) 98765-4321" becomes 11 digits and gets "+55" in front;
            // "5511987654321" already carries the code at 13 digits and only gets "+"; any other
            // length returns the bare digits.
            return (number.StartsWith(codeDdi) & number.Length.Between(12, 13))
                ? "+" + number
                : ((number.Length.Between(10, 11))
                    ? "+" + codeDdi + number
                    : number ?? "");
        }
        /// <summary>
        /// Strips the code only when the number starts with it and has 12 or 13 digits.
        /// </summary>
        public static string RemovePhoneDdi(this string number, string codeDdi = "55")
        {
            number = number.SoDigitos();
            return (number.StartsWith(codeDdi) & number.Length.Between(12, 13))
                ? number.Substring(codeDdi.Length)
                : number;
        }
    }
}
