/*
 * Handles a document value that is a CPF, a CNPJ or a tagged value starting with PES# or EST#.
 * GetDoctoBack keeps tagged values as they are and reduces others with SoDigitos. IsDocto,
 * IsDoctoRepeat and GetDoctoMask then dispatch on the length of that result: 14 uses the CNPJ
 * rules, 11 uses the CPF rules, and tagged values bypass both.
 */
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Types;
using System;

namespace DRADANOR.LibDomain.Validations
{
    public class DoctoException : Exception
    {
        public string Value { get; }
        public DoctoException(string value)
            : base($@"Docto ""{value}"" invalid")
        {
            Value = value;
        }
    }
    public static class DoctoValidation
    {
        public static bool IsDoctoValid(this string value)
        {
            if (!value.IsDocto()) throw new DoctoException(value);
            return true;
        }
        public static bool IsDoctoPes(this string value)
        {
            return value.GetStartsWith("PES#") || value.GetStartsWith("EST#");
        }
        public static bool IsDocto(this string value)
        {
            value = value?.GetDoctoBack();
            // Tagged values pass without further checks; any other length fails, so a 13-digit
            // string runs neither checksum.
            return value.IsDoctoPes() || (value.GetLength() == 14 ? value.IsCnpj() : value.GetLength() == 11 ? value.IsCpf() : false);
        }
        public static bool IsDoctoRepeat(this string value)
        {
            value = value?.GetDoctoBack();
            // True for tagged values, or for an 11- or 14-digit string that is one digit repeated.
            return value.IsDoctoPes() || (value.GetLength() == 14 ? value.IsRepeat() : value.GetLength() == 11 ? value.IsRepeat() : false);
        }
        public static string GetDoctoMask(this string value)
        {
            value = value?.GetDoctoBack();
            // Tagged values and other lengths come back as the GetDoctoBack result, with no mask
            // applied.
            return value.IsDoctoPes() ? value :
                (value.GetLength() == 14 ? FormatType.cnpj.GetMask(value) : value.GetLength() == 11 ? FormatType.cpf.GetMask(value) : value);
        }

        public static string GetDoctoBack(this string value)
        {
            return value.IsDoctoPes() ? value : value?.SoDigitos();
        }

        /// <summary>
        /// Same as GetDoctoBack, except an untagged null goes to SoDigitos directly instead of
        /// short-circuiting.
        /// </summary>
        public static string GetDocto(this string value)
        {
            return value.IsDoctoPes() ? value : value.SoDigitos();
        }
    }
}
