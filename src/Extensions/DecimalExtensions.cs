/*
 * Double arithmetic helpers that cast operands to decimal, compute there and cast back, so sums
 * and products avoid binary rounding noise. MULT rounds to 2 places and DIV to 3 unless digits is
 * given, and the nullable overloads treat null as zero. The casts throw OverflowException for NaN,
 * infinity or values beyond the decimal range.
 */
using System; 


namespace DRADANOR.LibDomain.Extensions 
{

	public static class DecimalExtensions 
	{
		public const int MultCent = 100;
		public const int MultGram = 1000;

		public static double MULT(this double value, double multi, int? digits = default)
		{
			if (!digits.HasValue) digits = 2;
			// Decimal keeps 0.1 * 3 at exactly 0.3, where double gives 0.30000000000000004;
			// Math.Round then rounds half to even, so 2.345 becomes 2.34.
			decimal temp = (decimal)value * (decimal)multi;
			temp = Math.Round(temp,digits.Value);
			return (double)temp;
		}

		public static double MULT(this double value, double? multi, int? digits = default) 
			=> value.MULT(multi.GetValueOrDefault(), digits);

		public static double DIV(this double value, double divisor, int? digits = default)
		{
			if (!digits.HasValue) digits = 3;
			// A zero divisor returns 0 instead of throwing.
			decimal temp = divisor != 0 ? (decimal)value / (decimal)divisor : 0M;
			temp = Math.Round(temp,digits.Value);
			return (double)temp;
		}

		public static double DIV(this double value, double? divisor, int? digits = default) 
			=> value.DIV(divisor.GetValueOrDefault(), digits);

		public static double ADD(this double value, double addition)
		{
			decimal temp = (decimal)value + (decimal)addition;
			return (double)temp;
		}
		public static double ADD(this double value, double? addition)
			=> value.ADD(addition.GetValueOrDefault());
		public static double SUB(this double value, double subst)
		{
			decimal temp = (decimal)value - (decimal)subst;
			return (double)temp;
		}
		public static double SUB(this double value, double? subst)
			=> value.SUB(subst.GetValueOrDefault());

		/// <summary>
		/// Obtem valor absoluto
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static double ABS(this double value)
		{
			decimal temp = 0;
			temp = (decimal)value;
			temp = Math.Abs(temp);
			return (double)temp;
		}

		/// <summary>
		/// Obtem valor absoluto
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static int ABS(this int value)
		{
			decimal temp = 0;
			temp = (decimal)value;
			temp = Math.Abs(temp);
			// int.MinValue has no positive int counterpart, so this cast throws OverflowException.
			return (int)temp;
		}

		/// <summary>
		/// Arredonda para x digitos
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static double ROUND(this double value, int digits = 0)
		{
			decimal temp = 0;
			temp = (decimal)value;
			temp = Math.Round(temp, digits);
			return (double)temp;
		}

		/// <summary>
		/// Trunca o valor
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static double TRUNC(this double value, int digits = 0)
		{
			// With 1.239 and digits 2, scale is 100, 123.9 truncates to 123 and the result is
			// 1.23; negatives truncate toward zero.
			var scale = Math.Pow(10, digits);
			decimal temp = (decimal)value * (decimal)scale;
			temp = Math.Truncate(temp);
			// scale is always positive, so the division branch is always taken.
			return scale > 0 ? (double)temp / scale : (double)temp;
		}

        /// <summary>
        /// TO_CENT turns 12.345 into 1234.5; FR_CENT turns 1234 into 12.34 with three-place
        /// rounding.
        /// </summary>
        public static double TO_CENT(this double value) => value.MULT(MultCent);
		public static double FR_CENT(this double value) => value.DIV(MultCent);

        /// <summary>
        /// FR_GRAM turns 1500 into 1.5.
        /// </summary>
        public static double TO_GRAM(this double value) => value.MULT(MultGram);
		public static double FR_GRAM(this double value) => value.DIV(MultGram);
	}
}
