using System;

namespace DRADANOR.LibDomain.Workers
{
    /// <summary>
    /// One scheduled process as CronContext stores it. Value is the command line to run, Time the
    /// interval between runs ("30m", "1h", ...).
    /// </summary>
    public class CronProcess : ICronProcess
    {
        public string Environ { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public CronStatusType Status { get; set; }
        public string Message { get; set; }
        public string Time { get; set; }
        public DateTime Last { get; set; }
        public DateTime? Next { get; set; }
    }

    public class CronHash : ICronHash
    {
        public string Hash { get; set; }
    }
}
