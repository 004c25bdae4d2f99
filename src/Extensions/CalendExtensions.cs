/*
 * Reduces a DateTime to a calendar slot made of the date, the hour and a minute of either 0 or the
 * half hour. It compares and formats those slots, and shifts times by the local machine's offset
 * from UTC. GetCalendTime builds each slot through GetCalendMinute, so two times that fall in the
 * same slot compare equal through IsEquals.
 */
using System;
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Extensions
{
    public static class CalendMinuteExtensions
    {
        /// <summary>
        /// The calendar minute is 0, or with isMinute the half hour it falls in (0 or 30).
        /// </summary>
        public static int GetCalendMinute(this DateTime dateTime, bool isMinute = false)
        {
            return isMinute
                ? (dateTime.Minute < 30 ? 0 : 30)
                : 0;
        }
    }

    /// <summary>
    /// One calendar slot; when built by GetCalendTime, Date has its time of day cut to midnight,
    /// and Hour and Minute carry the slot.
    /// </summary>
    public class CalendTime
    {
        public DateTime Date { get; set; }
        public int Hour { get; set; }
        public int Minute { get; set; }
    }

    public static class CalendTimeExtensions
    {
        /// <summary>
        /// Example: 14:47 with isMinute gives Hour 14 and Minute 30; without isMinute Minute is 0,
        /// so the slot covers the whole hour.
        /// </summary>
        public static CalendTime GetCalendTime(this DateTime date, bool isMinute = false)
        {
            return new CalendTime
            {
                Date = date.Date,
                Hour = date.Hour,
                Minute = date.GetCalendMinute(isMinute),
            };
        }
        
        public static bool IsEquals(this CalendTime actual, CalendTime comp)
        {
            // The non-short-circuit & compares all three fields every time; a null actual or comp
            // throws NullReferenceException.
            return actual.Date.Equals(comp.Date) & actual.Hour.Equals(comp.Hour) & actual.Minute.Equals(comp.Minute);
        }

        public static string GetTime(this CalendTime actual)
        {
            // Pads both parts to two digits, so Hour 9 with Minute 0 gives "09:00".
            return actual.Hour.ToString("D2") + ":" + actual.Minute.ToString("D2");
        }
    }
    
    public static class CalendZoneExtensions
    {
        /// <summary>
        /// The receiver is never read; the result is local now minus UTC now, e.g. about +02:00 on
        /// a machine two hours ahead of UTC.
        /// </summary>
        public static TimeSpan GetDiffZone(this object obj)
        {
            var dateNow = DateTime.Now;
            var dateZoneUtc = DateTime.Now.ToUniversalTime();
            return dateNow - dateZoneUtc;
        }

        public static DateTime AddDiffZone(this DateTime dateTime)
        {
            var diffZone = dateTime.GetDiffZone();
            // default(DateTime) is returned unshifted, so an unset value still compares equal to
            // default afterwards.
            dateTime = dateTime != default(DateTime) ? dateTime + diffZone : dateTime;
            return dateTime;
        }
    }
}
