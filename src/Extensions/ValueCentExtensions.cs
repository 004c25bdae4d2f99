using System; 
namespace DRADANOR.LibDomain.Extensions 
{
    /// <summary>
    /// Extensões Comuns para uso generalizado
    /// </summary>
    public static class ValueCentExtensions
    {
        /// <summary>
        /// Dezenas
        /// </summary>
        public const int _dec = 2;

        /// <summary>
        /// Obtem valor absoluto...
        /// </summary>
        public static double GetValueAbs(this double value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// This divides by 10^dec, turning cents into units: 1234 gives 12.34.
        /// </summary>
        public static double GetValueCent(this double value, int? dec = default)
        {
            var exp = Math.Pow(10, dec ?? _dec);
            return Math.Round((value / exp), dec ?? _dec);
        }

        /// <summary>
        /// Usar moeda booleana...
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double GetValueCentInv(this double value, int? dec = default)
        {
            var exp = Math.Pow(10, dec??_dec);
            // Multiplies by 10^dec in decimal and truncates toward zero: 12.349 gives 1234, 0.29 gives 29.
            return (double)Math.Truncate((decimal)value * (decimal)exp);
        }

        public static string GetValueCentStr(this double value, int? dec = default)
        {
            // Uses the invariant culture, so the decimal separator is always a dot.
            return value.ToString($"F{dec ?? _dec}", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
