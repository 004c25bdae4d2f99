/*
 * Accepts a phone number if either pattern matches or, failing that, if the non-empty input has at
 * least eight characters after SoDigitos. IsPhoneValid throws PhoneException instead of returning
 * false.
 */
using DRADANOR.LibDomain.Extensions;
using System;

namespace DRADANOR.LibDomain.Validations
{
    public class PhoneException : Exception
    {
        public string Value { get; }
        public PhoneException(string value)
            : base($@"Phone ""{value}"" invalid")
        {
            Value = value;
        }
    }
    public static class PhoneValidation
    {
        /// <summary>
        /// The first pattern takes a two-digit area code of 1-9 digits in optional brackets and an
        /// optional space. It then takes eight digits starting 2-8, or nine starting 9 then 1-9,
        /// with an optional dash before the last four.
        /// </summary>
        static string[] _patterns =
        {
            @"^\(?[1-9]{2}\)? ?(?:[2-8]|9[1-9])[0-9]{3}\-?[0-9]{4}$",
            @"^?[1-9]{2}? ?(?:[2-8]|9[1-9])[0-9]{3}?[0-9]{4}$",
        };
        public static bool IsPhoneValid(this string phone)
        {
            if (!phone.IsPhone()) throw new PhoneException(phone);
            return true;
        }
        public static bool IsPhone(this string phone)
        {
            return phone.IsPhoneRegex() || phone.IsPhoneDigit();
        }
        private static bool IsPhoneRegex(this string phone)
        {
            return phone != null
                ? phone.IsValidRegex(_patterns)
                : false;
        }
        private static bool IsPhoneDigit(this string phone)
        {
            // Eight is the minimum count and there is no upper limit.
            return phone.NotEmpty()
                ? phone.SoDigitos().Length >= 8
                : false;
        }
    }
}
