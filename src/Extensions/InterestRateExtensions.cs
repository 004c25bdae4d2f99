using System; 

namespace DRADANOR.LibDomain.Extensions 
{
    /// <summary>
    /// Comp means compound interest and Samp means simple interest.
    /// </summary>
    public enum RateType {Comp,Samp}

    /// <summary>
    /// Extensoes de Juros Compostos
    /// </summary>
    public static class InterestRateExtensions
    {
        /// <summary>
        /// Verificar se o fator de Conversão é tipo "Comp"
        /// </summary>
        public static bool IsComp(this RateType type) => type.Equals(RateType.Comp);

        /// <summary>
        /// Obtem o valor com juros compostos, dado o fator de "rate". 
        /// <para>Use retRate, para apenas retornar o fator de juro.</para>
        /// </summary>
        /// <param name="value"></param>
        /// <param name="rate">fator de juro</param>
        /// <param name="term">prazo</param>
        /// <param name="retRate">retornar apenas o fator de juros</param>
        /// <returns></returns>
        public static double GetRate(this RateType rateType, double value, double rate, double term, bool retRate = false) =>
            (IsComp(rateType) 
                  ? new Func<double>(() => value.GetComp(rate,term,retRate)) 
                  : new Func<double>(() => value.GetSamp(rate,term,retRate)))();


        /// <summary>
        /// Obtem o valor com juros compostos, dado o fator de "rate". 
        /// <para>Use retRate, para apenas retornar o fator de juro.</para>
        /// </summary>
        /// <param name="value"></param>
        /// <param name="rate">fator de juro</param>
        /// <param name="term">prazo</param>
        /// <param name="retRate">retornar apenas o fator de juros</param>
        /// <returns></returns>
        private static double GetComp(this double value, double rate, double term, bool retRate = false)
        {
            // Compound interest is value × (1 + rate)^term: 100 at 0.1 for 2 periods gives 121.
            var factor = Math.Pow((1.0d + rate), term);
            var result = value.MULT(factor);
            // With retRate, only the interest is returned: 121 − 100 = 21.
            if (retRate) return result.SUB(value);
            return result;
        }

        /// <summary>
        /// Obtem o valor com juros simples, dado o fator de "rate". 
        /// <para>Use retRate, para apenas retornar o fator de juro.</para>
        /// </summary>
        /// <param name="value"></param>
        /// <param name="rate">fator de juro</param>
        /// <param name="term">prazo</param>
        /// <param name="retRate">retornar apenas o fator de juros</param>
        /// <returns></returns>
        private static double GetSamp(this double value, double rate, double term, bool retRate = false)
        {
            // Simple interest is value × (1 + rate × term): 100 at 0.1 for 2 periods gives 120.
            var factor = 1.0d + rate * term;
            var result = value.MULT(factor);
            if (retRate) return result.SUB(value);
            return result;
        }

    }
}
