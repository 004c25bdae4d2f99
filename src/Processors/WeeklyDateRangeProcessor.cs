using DRADANOR.LibDomain.Extensions;
using System;
using System.Collections.Generic;

namespace DRADANOR.LibDomain.Processors
{
    public static class WeeklyDateRangeProcessor
    {
        public static void ProcessWeeklyDate(this FuncDateRange onDateRange, DateTime startDate, DateTime endDate)
        {
            var weeklyRanges = GetWeeklyRanges(startDate, endDate);

            foreach (var (currentStartDate, currentEndDate) in weeklyRanges)
            {
                Console.WriteLine($"Processando período: {currentStartDate:yyyy-MM-dd} até {currentEndDate:yyyy-MM-dd}");

                onDateRange.Invoke(currentStartDate, currentEndDate);
            }
        }

        // Método que retorna intervalos semanais (7 dias)
        public static IEnumerable<(DateTime StartDate, DateTime EndDate)> GetWeeklyRanges(
            this DateTime startDate,
            DateTime endDate)
        {
            // This is an iterator, so the check runs on first enumeration rather than at the call.
            if (startDate > endDate) throw new ArgumentException("startDate não pode ser maior que endDate.");

            // Blocks are counted from startDate's day and are not aligned to calendar weeks.
            var current = startDate.Date;
            var finalDate = endDate.Date;

            // Percorre o período, gerando um range a cada 7 dias
            while (current <= finalDate)
            {
                // Início do range
                var rangeStart = current;

                // Fim "tentativo" = 7 dias a partir do início
                var tentativeEnd = current.AddDays(6); // 6 porque a partir do dia atual, soma +6 dias
                // Caso o tentativeEnd ultrapasse o endDate, usa o endDate
                var rangeEnd = tentativeEnd < finalDate ? tentativeEnd : finalDate;

                yield return (rangeStart, rangeEnd.GetLastHour());

                // Avançar o cursor para o próximo bloco (que vem depois do rangeEnd)
                current = rangeEnd.AddDays(1);
            }
        }
    }
}
