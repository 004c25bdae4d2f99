/*
 * Picks the yearly, monthly, weekly or daily splitter for a date range and runs the callback once
 * for each piece that splitter yields.
 */
using DRADANOR.LibDomain.Extensions;
using System;

namespace DRADANOR.LibDomain.Processors
{
    public static class DateRangeProcessor
    {
        public static void ProcessRangeDate(this FuncDateRange onDateRange, DateRangeType dateRangeType, DateTime startDate, DateTime endDate)
        {
            Action action = dateRangeType switch
            {
                DateRangeType.Yearly => () => onDateRange.ProcessYearlyDate(startDate, endDate),
                DateRangeType.Monthly => () => onDateRange.ProcessMonthlyDate(startDate, endDate),
                DateRangeType.Weekly => () => onDateRange.ProcessWeeklyDate(startDate, endDate),
                DateRangeType.Daily => () => onDateRange.ProcessDailyDate(startDate, endDate),
                _ => null
            };
            // Any other DateRangeType leaves action null, so nothing runs and no exception is
            // raised.
            action?.Invoke();
        }
    }
}
