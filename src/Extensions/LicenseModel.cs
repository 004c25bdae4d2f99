/*
 * Holds a license's validity window; New fills both dates, and IsActive in LicenseExtensions
 * compares them with today.
 */
using System;

namespace DRADANOR.LibDomain.Extensions
{
    public class LicenseModel
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public static LicenseModel New(DateTime startDate, DateTime endDate)
        => new LicenseModel()
        {
            StartDate = startDate,
            EndDate = endDate
        };
    }
}
