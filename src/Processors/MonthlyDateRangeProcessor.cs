using DRADANOR.LibDomain.Extensions;
using System;
using System.Collections.Generic;

namespace DRADANOR.LibDomain.Processors
{
    public static class MonthlyDateRangeProcessor
    {
        public static void ProcessMonthlyDate(this FuncDateRange onDateRange, DateTime startDate, DateTime endDate)
        {
            var monthlyRanges = GetMonthlyRanges(startDate, endDate);

            foreach (var (currentStartDate, currentEndDate) in monthlyRanges)
            {
                Console.WriteLine($"Processando período: {currentStartDate:yyyy-MM-dd} até {currentEndDate:yyyy-MM-dd}");

                onDateRange.Invoke(currentStartDate, currentEndDate);
            }
        }

        /// <summary>
        /// Retorna uma sequência de intervalos (início, fim) 
        /// compreendendo cada mês do período [startDate, endDate].
        /// </summary>
        public static IEnumerable<(DateTime StartDate, DateTime EndDate)> GetMonthlyRanges(
            this DateTime startDate,
            DateTime endDate)
        {
            // This is an iterator, so the check runs on first enumeration rather than at the call.
            if (startDate > endDate) throw new ArgumentException("startDate não pode ser maior que endDate.");

            // Uma variável para percorrer o período
            var currentStart = startDate;

            // Fazemos um loop até passar do endDate
            while (currentStart <= endDate)
            {
                // Calculamos o fim do mês do currentStart
                // Primeiro, vamos para o primeiro dia do próximo mês
                var nextMonthStart = new DateTime(currentStart.Year, currentStart.Month, 1).AddMonths(1);

                // Depois, pegamos o fim do mês atual fazendo o último dia do mês
                var endOfMonth = nextMonthStart.AddTicks(-1);

                // Se esse endOfMonth for maior que o endDate original, truncamos em endDate
                var currentEnd = endOfMonth > endDate ? endDate : endOfMonth;

                // Retornamos esse intervalo
                yield return (currentStart, currentEnd.GetLastHour());

                // Avançar para o primeiro dia do mês seguinte
                currentStart = new DateTime(currentStart.Year, currentStart.Month, 1).AddMonths(1);
            }
        }
    }
}
