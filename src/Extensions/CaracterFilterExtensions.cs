/*
 * Classifies single characters for the string filters in CaracterExtensions. Some tests delegate
 * to char.IsLetter, IsDigit, IsWhiteSpace, IsUpper and IsLower, while others look the char up in
 * the small static arrays that define the punctuation categories. Combined tests join their parts
 * with the non-short-circuit | operator, so every part is evaluated, though the result is the same
 * as with ||.
 */
using System.Linq;

namespace DRADANOR.LibDomain.Extensions
{
    public static class CaracterFilterExtensions
    {
        /// <summary>
        /// Some characters sit in more than one set: '!' is both comparator and symbol, '.' is both
        /// separator and ponto, and '/' is both operator and barra. One char can therefore satisfy
        /// several tests.
        /// </summary>
        private static char[] _comparator = { '!', '=' };
        private static char[] _conjunto = { '[', ']', '{', '}', '(', ')', '<', '>' };
        private static char[] _operador = { '+', '-', '/', '*' };
        private static char[] _separador = { ',', '.', ';', ':', '_' };
        private static char[] _simbolo = { '!', '@', '#', '$', '%', '¨', '&' };
        private static char[] _ponto = { '.' };
        private static char[] _virgula = { ',' };
        private static char[] _barra = { '/' };

        /// <summary>
        /// Accepts letters, digits, whitespace, the brackets in _conjunto and the chars in
        /// _simbolo. Operators, separators and '=' fail, so '+', ',' and '=' return false.
        /// </summary>
        public static bool IsAlfa(this char c) =>
            char.IsLetter(c) | char.IsDigit(c) | char.IsWhiteSpace(c) | IsConjunto(c) | IsSimbolo(c);

        public static bool IsAlfaNumerico(this char c) =>
            char.IsLetterOrDigit(c);

        /// <summary>
        /// Gives the same result as IsDigito, since both call only char.IsDigit.
        /// </summary>
        public static bool IsNumerico(this char c) =>
            char.IsDigit(c);

        public static bool IsDigito(this char c) =>
            char.IsDigit(c);

        public static bool IsDigitoOuBarra(this char c) =>
            char.IsDigit(c) | IsBarra(c);

        public static bool IsDigitoOuPontoOuVirgula(this char c) =>
            char.IsDigit(c) | IsPonto(c) | IsVirgula(c);

        public static bool IsEspaco(this char c) =>
            char.IsWhiteSpace(c);

        public static bool IsLetra(this char c) =>
            char.IsLetter(c);

        public static bool IsLetraOuDigito(this char c) =>
            char.IsLetter(c) | char.IsDigit(c);

        public static bool IsLetraOuDigitoOuEspaco(this char c) =>
            char.IsLetter(c) | char.IsDigit(c) | char.IsWhiteSpace(c);

        public static bool IsLetraOuEspaco(this char c) =>
            char.IsLetter(c) | char.IsWhiteSpace(c);

        public static bool IsMaiuscula(this char c) =>
            char.IsUpper(c);

        /// <summary>
        /// Letters that have no case are neither upper nor lower, so this can return false where
        /// IsLetra returns true.
        /// </summary>
        public static bool IsMaiusculaOuMinuscula(this char c) =>
            char.IsUpper(c) | char.IsLower(c);

        public static bool IsMinuscula(this char c) =>
            char.IsLower(c);

        public static bool IsComparador(this char c) =>
            _comparator.Contains(c);

        public static bool IsConjunto(this char c) =>
            _conjunto.Contains(c);

        public static bool IsOperador(this char c) =>
            _operador.Contains(c);

        public static bool IsSeparador(this char c) =>
            _separador.Contains(c);

        public static bool IsSimbolo(this char c) =>
            _simbolo.Contains(c);

        public static bool IsPonto(this char c) =>
            _ponto.Contains(c);

        public static bool IsVirgula(this char c) =>
            _virgula.Contains(c);

        public static bool IsBarra(this char c) =>
            _barra.Contains(c);
    }

}
