using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Converters
{
    public static class PhoneMaskExtensions
    {
        /// <summary>
        /// Removes the phone mask, keeping the digits: "(11) 98765-4321" gives "11987654321".
        /// </summary>
        public static string GetPhoneMaskBack(this string value) =>
            value.SoDigitos();
    }
}
