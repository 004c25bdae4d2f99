/*
 * Checks date-range splitting, calendar slots, local-to-UTC offset, decimal-exact arithmetic,
 * text-to-double parsing, interest and money values. D parses dates with the invariant culture, so
 * inputs don't depend on the machine's culture. The zone and culture tests change process-wide
 * state and restore it in finally, relying on the assembly's serial test runs.
 */
using Xunit;
using System.Globalization;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Processors;

namespace DRADANOR.LibDomain.Tests;

public class DateNumberTests
{
    static DateTime D(string s) => DateTime.Parse(s, CultureInfo.InvariantCulture);

    [Fact]
    public void D1_SplitDateRange()
    {
        var got = new List<(DateTime Start, DateTime End)>();
        FuncDateRange onRange = (s, e) => got.Add((s, e));
        // The first range keeps the start time, and each later range starts on the 1st. Every
        // range ends at hour 23 on the month's last day, and the final one is cut at the end date.
        // 01-15 to 03-10 gives three ranges, with February ending on the 29th.
        onRange.ProcessRangeDate(DateRangeType.Monthly, D("2024-01-15 08:30"), D("2024-03-10"));
        Assert.Equal(new[] { D("2024-01-15 08:30"), D("2024-02-01"), D("2024-03-01") }, got.Select(x => x.Start));
        Assert.Equal(new[] { D("2024-01-31"), D("2024-02-29"), D("2024-03-10") }, got.Select(x => x.End.Date));
        Assert.All(got, x => Assert.Equal(23, x.End.Hour));

        // 2023-06-01 to 2024-02-01 spans two calendar years, giving two ranges.
        Assert.Equal(2, D("2023-06-01").GetYearlyRanges(D("2024-02-01")).Count());
        // The first week ends on 01-07, and the last range is cut at the end date, 01-10.
        Assert.Equal(new[] { D("2024-01-07"), D("2024-01-10") },
            D("2024-01-01").GetWeeklyRanges(D("2024-01-10")).Select(x => x.EndDate.Date));
        // The partial last day counts, giving three ranges.
        Assert.Equal(3, D("2024-01-01").GetDailyRanges(D("2024-01-03 10:00")).Count());
        // A start after the end throws ArgumentException.
        Assert.Throws<ArgumentException>(() => onRange.ProcessRangeDate(DateRangeType.Daily, D("2024-01-02"), D("2024-01-01")));
    }

    [Fact]
    public void D2_CalendarSlot()
    {
        // Slots are whole hours by default, so 15:10 falls in 15:00. The two equality checks show
        // that a later time in the same hour matches, but the same time on the next day doesn't.
        var slot = D("2024-01-02 15:10").GetCalendTime();
        Assert.Equal("15:00", slot.GetTime());
        Assert.True(slot.IsEquals(D("2024-01-02 15:20").GetCalendTime()));
        Assert.False(slot.IsEquals(D("2024-01-03 15:10").GetCalendTime()));
        // half-hour slots with isMinute
        Assert.Equal("15:30", D("2024-01-02 15:45").GetCalendTime(true).GetTime());
        // 15:10 falls in the 15:00 half-hour.
        Assert.Equal("15:00", D("2024-01-02 15:10").GetCalendTime(true).GetTime());
    }

    [Fact]
    public void D3_LocalUtcOffset()
    {
        var old = Environment.GetEnvironmentVariable("TZ");
        try
        {
            // Clearing the cache after setting TZ makes the local zone follow the new value.
            Environment.SetEnvironmentVariable("TZ", "America/Sao_Paulo");
            TimeZoneInfo.ClearCachedData();
            // At this zone's UTC-3 offset, 15:45 is expected to become 12:45, within a second
            // either way; default(DateTime) stays default.
            var got = D("2024-01-02 15:45").AddDiffZone();
            Assert.InRange(got, D("2024-01-02 12:44:59"), D("2024-01-02 12:45:01"));
            Assert.Equal(default, default(DateTime).AddDiffZone());
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", old);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public void D4_DecimalExactArithmetic()
    {
        // Each helper works in decimal, so 0.1 + 0.2 gives exactly 0.3.
        Assert.Equal(0.3, 0.1.ADD(0.2));
        Assert.Equal(0.1, 0.3.SUB(0.2));
        // DIV rounds to three places and returns 0 for a zero divisor.
        Assert.Equal(3.333, 10.0.DIV(3));
        Assert.Equal(0, 10.0.DIV(0));
        Assert.Equal(0.35, 0.7.MULT(0.5));
        Assert.Equal(1234, 12.34.TO_CENT());
        Assert.Equal(12.34, 1234.0.FR_CENT());
        Assert.Equal(1234.5, 1.2345.TO_GRAM());
        Assert.Equal(2.5, (-2.5).ABS());
        // 2.5 rounds to 2, the even neighbour.
        Assert.Equal(2, 2.5.ROUND());
        Assert.Equal(1.23, 1.239.TRUNC(2));
        // A negative precision cuts digits left of the point: 1234 becomes 1200.
        Assert.Equal(1200, 1234.0.TRUNC(-2));
    }

    [Fact]
    public void D5_ParseDouble()
    {
        Assert.Equal(1.5, "1.5".ToDouble());
        // Unparseable text gives 0.
        Assert.Equal(0, "abc".ToDouble());
    }

    [Fact]
    public void D6_Interest()
    {
        // Comp compounds: 100 × 1.1² = 121. Samp is simple: 100 × (1 + 0.1 × 2) = 120. The true
        // flag returns only the interest, 21 and 20.
        Assert.Equal(121, RateType.Comp.GetRate(100, 0.1, 2));
        Assert.Equal(21, RateType.Comp.GetRate(100, 0.1, 2, true));
        Assert.Equal(120, RateType.Samp.GetRate(100, 0.1, 2));
        Assert.Equal(20, RateType.Samp.GetRate(100, 0.1, 2, true));
    }

    [Fact]
    public void D7_Money()
    {
        Assert.Equal(12.34, 1234.0.GetValueCent());
        // Cents are truncated, not rounded: 12.349 gives 1234.
        Assert.Equal(1234, 12.349.GetValueCentInv());
        Assert.Equal(29, 0.29.GetValueCentInv()); // no binary rounding error
        Assert.Equal(115, 1.15.GetValueCentInv());
        Assert.Equal("12.30", 12.3.GetValueCentStr());
        var old = CultureInfo.CurrentCulture;
        try
        {
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            // GetValorFmt follows the current culture, while GetValueCentStr keeps the dot under
            // pt-BR.
            Assert.Equal("R$ 1.234,50", 1234.5.GetValorFmt());
            Assert.Equal("12.30", 12.3.GetValueCentStr());
        }
        finally { CultureInfo.CurrentCulture = old; }
    }
}
