using DRADANOR.LibDomain.Extensions;
using System;
using System.Collections.Generic;

namespace DRADANOR.LibDomain.Processors
{
    public static class DailyDateRangeProcessor
    {
        public static void ProcessDailyDate(this FuncDateRange onDateRange, DateTime startDate, DateTime endDate)
        {
            var dailyRanges = GetDailyRanges(startDate, endDate);

            foreach (var (currentStartDate, currentEndDate) in dailyRanges)
            {
                Console.WriteLine($"Processando período: {currentStartDate:yyyy-MM-dd} até {currentEndDate:yyyy-MM-dd}");

                onDateRange.Invoke(currentStartDate, currentEndDate);
            }   
        }

        // Método que retorna intervalos diários
        public static IEnumerable<(DateTime StartDate, DateTime EndDate)> GetDailyRanges(
            this DateTime startDate,
            DateTime endDate)
        {
            // This method is an iterator, so the exception is raised on the first enumeration, not
            // when the method is called.
            if (startDate > endDate) throw new ArgumentException("startDate não pode ser maior que endDate.");

            // Pega apenas a parte 'Date' dos valores
            var current = startDate.Date; 
            // Time of day is dropped from both ends, so a partial last day still gets its own
            // range.
            var finalDate = endDate.Date; // O dia que marca o fim do período

            // Enquanto o cursor (current) ainda não superar finalDate
            while (current <= finalDate)
            {
                // Início do range diário
                var rangeStart = current;

                // Fim do range diário (no mesmo dia)
                var rangeEnd = current;

                // Every range covers one calendar day, starting at midnight. For example, day 1 at
                // 10:00 through day 3 at 08:00 yields three ranges: days 1, 2 and 3.
                yield return (rangeStart, rangeEnd.GetLastHour());

                // Avança o cursor para o dia seguinte
                current = current.AddDays(1);
            }
        }
    }
}
