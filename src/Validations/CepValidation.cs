/*
 * Checks Brazilian postal codes against three accepted layouts. IsCep returns false for null or
 * any other layout, IsCepValid throws CepException instead, and IsCepZero passes non-null input to
 * IsZero.
 */
using DRADANOR.LibDomain.Extensions;
using System;

namespace DRADANOR.LibDomain.Validations
{
    public class CepException : Exception
    {
        public string Value { get; }
        public CepException(string value)
            : base($@"CEP ""{value}"" invalid")
        {
            Value = value;
        }
    }
    public static class CepValidation
    {
        /// <summary>
        /// These patterns accept "##.###-###", "#####-###" and eight plain digits.
        /// </summary>
        static string[] _patterns =
        {
            @"^[0-9]{2}\.[0-9]{3}-[0-9]{3}$", // "##.###-###"
            @"^[0-9]{5}-[0-9]{3}$",          //"#####-###"
            @"^[0-9]{5}[0-9]{3}$",           // "########"
        };
        /// <summary>
        /// Callers get true or an exception, never false.
        /// </summary>
        public static bool IsCepValid(this string cep)
        {
            if (!cep.IsCep()) throw new CepException(cep);
            return true;
        }
        public static bool IsCep(this string cep)
        {
            // Null short-circuits to false, so the regex match never sees a null input.
            return cep != null
            ? cep.IsValidRegex(_patterns)
                : false;
        }
        public static bool IsCepZero(this string cep)
        {
            return cep != null
            ? cep.IsZero()
                : false;
        }
    }
}
