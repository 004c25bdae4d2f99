/*
 * Accepts a code when the SoDigitos result of it is not empty by NotEmpty. IsCodeValid throws
 * CodeException carrying the input instead of returning false.
 */
using DRADANOR.LibDomain.Extensions;
using System;

namespace DRADANOR.LibDomain.Validations
{
    public class CodeException : Exception
    {
        public string Value { get; }
        public CodeException(string value)
            : base($@"Code ""{value}"" invalid")
        {
            Value = value;
        }
    }
    public static class CodeValidation
    {
        public static bool IsCodeValid(this string code)
        {
            if (!code.IsCode()) throw new CodeException(code);
            return true;
        }
        public static bool IsCode(this string code)
        {
            return code.SoDigitos().NotEmpty();
        }
    }
}
