/*
 * Validates a CPF with two mod-11 check digits. The first comes from nine digits weighted 10 down
 * to 2, the second from those plus the first digit weighted 11 down to 2. The input must end with
 * both digits. IsCpfValid throws CpfException instead of returning false.
 */
using System;
using System.Linq;

namespace DRADANOR.LibDomain.Validations
{
    public class CpfException : Exception
    {
        public string Value { get; }
        public CpfException(string value)
            : base($@"CPF ""{value}"" invalid")
        {
            Value = value;
        }
    }

    public static class CpfValidation
    {
        public static bool IsCpfValid(this string cpf)
        {
            if (!cpf.IsCpf()) throw new CpfException(cpf);
            return true;
        } 
        public static bool IsCpf(this string cpf)
        {
            int[] multiplicador1 = { 10, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multiplicador2 = { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };

            // Only dots and dashes are stripped, so any other character fails the check.
            cpf = cpf?.Trim().Replace(".", "").Replace("-", "");
            // For null, cpf?.Length is null, which is not 11, so null returns false before any
            // indexing.
            if (cpf?.Length != 11 || !cpf.All(char.IsAsciiDigit)) return false;

            // Rejects 00000000000 through 99999999999, because every one of them satisfies both
            // check-digit formulas.
            for(int j = 0; j < 10; j++)
                if (j.ToString().PadLeft(11, char.Parse(j.ToString())) == cpf)
                    return false;

            string tempCpf = cpf.Substring(0, 9);
            int soma = 0;

            for (int i = 0; i < 9; i++)
                soma += int.Parse(tempCpf[i].ToString()) * multiplicador1[i];

            // Example 111.444.777-35: the first sum is 162, the remainder is 8 and the digit is 3;
            // the second sum is 204, the remainder is 6 and the digit is 5.
            int resto = (soma % 11);
            if (resto < 2) resto = 0;
            else resto = 11 - resto;

            string digito = resto.ToString();
            tempCpf += digito;
            soma = 0;
            for (int i = 0; i < 10; i++)
                soma += int.Parse(tempCpf[i].ToString()) * multiplicador2[i];

            resto = (soma % 11);
            if (resto < 2) resto = 0;
            else resto = 11 - resto;

            digito += resto.ToString();

            return cpf.EndsWith(digito);
        }
    }
}
