using DRADANOR.LibDomain.Extensions;
using System;
using System.Collections.Generic;

namespace DRADANOR.LibDomain.Processors
{
    public static class YearlyDateRangeProcessor
    {
        public static void ProcessYearlyDate(this FuncDateRange onDateRange, DateTime startDate, DateTime endDate)
        {
            var yearlyRanges = GetYearlyRanges(startDate, endDate);

            foreach (var (currentStartDate, currentEndDate) in yearlyRanges)
            {
                Console.WriteLine($"Processando período: {currentStartDate:yyyy-MM-dd} até {currentEndDate:yyyy-MM-dd}");

                onDateRange.Invoke(currentStartDate, currentEndDate);
            }
        }

        // Método que retorna intervalos de anos
        public static IEnumerable<(DateTime StartDate, DateTime EndDate)> GetYearlyRanges(
            this DateTime startDate,
            DateTime endDate)
        {
            // This is an iterator, so the check runs on first enumeration rather than at the call.
            if (startDate > endDate) throw new ArgumentException("startDate não pode ser maior que endDate.");

            // The first range starts at startDate's day, and every later range starts on 1
            // January.
            var current = startDate.Date;
            var finalDate = endDate.Date;

            // Percorre o período, gerando um range para cada ano
            while (current <= finalDate)
            {
                // Início do range
                var rangeStart = current;

                // O último dia do ano atual
                var lastDayOfYear = new DateTime(current.Year, 12, 31);
                // Caso o lastDayOfYear ultrapasse o endDate, usa o endDate
                var rangeEnd = lastDayOfYear < finalDate ? lastDayOfYear : finalDate;

                yield return (rangeStart, rangeEnd.GetLastHour());

                // Avançar o cursor para o dia que vem depois, isto é, o primeiro dia do ano seguinte
                current = lastDayOfYear.AddDays(1);
            }
        }
    }
}
