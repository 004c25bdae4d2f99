/*
 * Accepts a name when the SoLetras result of it is not empty by NotEmpty. IsNameValid throws
 * NameException carrying the input instead of returning false.
 */
using DRADANOR.LibDomain.Extensions;
using System;

namespace DRADANOR.LibDomain.Validations
{
    public class NameException : Exception
    {
        public string Value { get; }
        public NameException(string value)
            : base($@"Name ""{value}"" invalid")
        {
            Value = value;
        }
    }

    public static class NameValidation
    {
        public static bool IsNameValid(this string name)
        {
            if (!name.IsName()) throw new NameException(name);
            return true;
        }
        public static bool IsName(this string name)
        {
            return name.SoLetras().NotEmpty();
        }
    }
}
