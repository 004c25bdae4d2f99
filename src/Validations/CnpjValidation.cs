/*
 * Validates a CNPJ with two mod-11 check digits. It strips punctuation and rejects input that is
 * not fourteen ASCII digits or is one repeated digit. It then derives both check digits from the
 * first twelve and compares them with the last two. IsCnpjValid throws CnpjException instead of
 * returning false.
 */
using System;
using System.Linq;

namespace DRADANOR.LibDomain.Validations
{
    public class CnpjException : Exception
    {
        public string Value { get; }
        public CnpjException(string value)
            : base($@"CNPJ ""{value}"" invalid")
        {
            Value = value;
        }
    }

    public static class CnpjValidation
    {
        public static bool IsCnpjValid(this string cnpj)
        {
            if (!cnpj.IsCnpj()) throw new CnpjException(cnpj);
            return true;
        }
        public static bool IsCnpj(this string cnpj)
        {
            int[] multiplicador1 = { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multiplicador2 = { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

            // Only dots, dashes and slashes are removed; null stays null and then fails the length
            // test.
            cnpj = cnpj?.Trim().Replace(".", "").Replace("-", "").Replace("/", "");
            if (cnpj?.Length != 14 || !cnpj.All(char.IsAsciiDigit)) return false;

            // Builds and rejects each fourteen-same-digit string; some of these, such as all
            // zeros, satisfy both check digits.
            for (int j = 0; j < 10; j++)
                if (j.ToString().PadLeft(14, char.Parse(j.ToString())) == cnpj)
                    return false;

            string tempCnpj = cnpj.Substring(0, 12);
            int soma = 0;

            for (int i = 0; i < 12; i++)
                soma += int.Parse(tempCnpj[i].ToString()) * multiplicador1[i];

            // A remainder of 0 or 1 gives digit 0, otherwise 11 minus the remainder; e.g. a sum of
            // 101 leaves 2 and gives digit 9.
            int resto = (soma % 11);
            if (resto < 2) resto = 0;
            else resto = 11 - resto;

            string digito = resto.ToString();
            tempCnpj += digito;
            soma = 0;
            // The second digit weighs the twelve base digits plus the first computed digit, using
            // the thirteen weights.
            for (int i = 0; i < 13; i++)
                soma += int.Parse(tempCnpj[i].ToString()) * multiplicador2[i];

            resto = (soma % 11);
            if (resto < 2) resto = 0;
            else resto = 11 - resto;

            digito += resto.ToString();

            // Since the length is fixed at 14, EndsWith compares exactly the last two digits with
            // the computed pair.
            return cnpj.EndsWith(digito);
        }
    }
}
