/*
 * Filters strings down to the characters that pass a char test from CaracterFilterExtensions and
 * reports whether any such character exists. Each So* method passes a predicate to the private
 * GetCaracter, and each Is* method calls its So* counterpart and checks that the result is not
 * empty. A null input gives null from So* methods and false from Is* methods. The last three
 * methods wrap Length, StartsWith and EndsWith so that a null string yields 0 or false.
 */
using System;
using System.Text;

namespace DRADANOR.LibDomain.Extensions
{
    public static class CaracterExtensions
    {
        /// <summary>
        /// This is true when at least one character passes, not only when all do. For example, "a?"
        /// gives true because 'a' survives the filter.
        /// </summary>
        public static bool IsAlfa(this string s) =>
            s != null ? SoAlfa(s).NotEmpty() : false;

        public static string SoAlfa(this string s) =>
            s != null ? s.GetCaracter(c => c.IsAlfa()) : null;

        /// <summary>
        /// Example: "ab1" filters to "1", so the result is true. "ab" filters to "" and gives
        /// false.
        /// </summary>
        public static bool IsDigitos(this string s) =>
            s != null ? SoDigitos(s).NotEmpty() : false;

        public static string SoDigitos(this string s) =>
            s != null ? s.GetCaracter(c => c.IsDigito()) : null;

        public static bool IsDigitosOuBarra(this string s) =>
            s != null ? SoDigitosOuBarra(s).NotEmpty() : false;

        public static string SoDigitosOuBarra(this string s) =>
            s != null ? s.GetCaracter(c => c.IsDigitoOuBarra()) : null;

        public static bool IsDigitosOuPontoOuVirgula(this string s) =>
            s != null ? SoDigitosOuPontoOuVirgula(s).NotEmpty() : false;

        public static string SoDigitosOuPontoOuVirgula(this string s) =>
            s != null ? s.GetCaracter(c => c.IsDigitoOuPontoOuVirgula()) : null;

        public static bool IsLetras(this string s) =>
            s != null ? SoLetras(s).NotEmpty() : false;

        public static string SoLetras(this string s) =>
            s != null ? s.GetCaracter(c => c.IsLetra()) : null;

        public static bool IsLetrasOuDigitos(this string s) =>
            s != null ? SoLetrasOuDigitos(s).NotEmpty() : false;

        public static string SoLetrasOuDigitos(this string s) =>
            s != null ? s.GetCaracter(c => c.IsLetraOuDigito()) : null;

        public static bool IsLetrasOuDigitosOuEspacos(this string s) =>
            s != null ? SoLetrasOuDigitosOuEspacos(s).NotEmpty() : false;

        public static string SoLetrasOuDigitosOuEspacos(this string s) =>
            s != null ? s.GetCaracter(c => c.IsLetraOuDigitoOuEspaco()) : null;

        public static bool IsLetrasOuEspacos(this string s) =>
            s != null ? SoLetrasOuEspacos(s).NotEmpty() : false;

        public static string SoLetrasOuEspacos(this string s) =>
            s != null ? s.GetCaracter(c => c.IsLetraOuEspaco()) : null;

        /// <summary>
        /// The test uses only the _simbolo set, so "a+b" gives false because '+' is listed only as
        /// an operator.
        /// </summary>
        public static bool IsSimbolos(this string s) =>
            s != null ? SoSimbolo(s).NotEmpty() : false;

        public static string SoSimbolo(this string s) =>
            s != null ? s.GetCaracter(c => c.IsSimbolo()) : null;

        public static int GetLength(this string s) =>
            s?.Length ?? 0;

        public static bool GetStartsWith(this string s, string sub) =>
            s?.StartsWith(sub) ?? false;

        public static bool GetEndsWith(this string s, string sub) =>
            s?.EndsWith(sub) ?? false;

        /// <summary>
        /// Runs onValid once per char and keeps the matching chars in their original order. An
        /// empty string gives an empty string. For example, SoDigitos("12-a3") yields "123".
        /// </summary>
        private static string GetCaracter(this string value, Func<char, bool> onValid)
        {
            var compose = new StringBuilder();

            foreach (var b in value)
                if (onValid(b))
                    compose.Append(b);

            return compose.ToString();
        }


    }

}
