using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DRADANOR.LibDomain.Schedulers;
using DRADANOR.LibDomain.Utils;

namespace DRADANOR.LibDomain.Workers
{
    public class CronRunner : ICronRunner
    {
        public async Task RunPendingAsync(IEnumerable<ICronProcess> processes)
        {
            var now = DateTime.Now;

            var pendings = processes.Where(process => process.IsDue(now)).ToArray();

            foreach (var process in pendings)
                await Task.Run(() => process.RunProcess());
        }
    }

    public static class CronProcessExtensions
    {
        /// <summary>
        /// Active and Pending processes, and those that already ran (Success, Failure), run when
        /// their Next time has come or was never set; Inactive, Paused and Manual ones do not.
        /// </summary>
        public static bool IsDue(this ICronProcess process, DateTime now)
        {
            var isOn = process.Status == CronStatusType.Active || process.Status == CronStatusType.Pending
                || process.Status == CronStatusType.Success || process.Status == CronStatusType.Failure;

            return isOn && (process.Next == null || process.Next <= now);
        }

        /// <summary>
        /// Runs Value as a command line (cmd on Windows, bash on Linux); its output becomes the
        /// Message, an error gives Failure with the error's message.
        /// </summary>
        public static void RunProcess(this ICronProcess process)
        {
            try
            {
                var output = process.Value.GetCommandLine();

                if (output == null) throw new PlatformNotSupportedException("Command line not supported on this system");

                process.Message = output;
                process.Status = CronStatusType.Success;
            }
            catch (Exception ex)
            {
                process.Message = ex.Message;
                process.Status = CronStatusType.Failure;
            }

            process.Last = DateTime.Now;
            process.Next = process.Time.GetNextTime(process.Last);
        }

        /// <summary>
        /// Time is a count and a unit letter, the char value of TimeType: "2w", "1M", "1d", "1h",
        /// "30m", "10s". Anything else gives null.
        /// </summary>
        public static DateTime? GetNextTime(this string time, DateTime last)
        {
            if (string.IsNullOrWhiteSpace(time) || time.Length < 2) return null;

            if (!int.TryParse(time.Substring(0, time.Length - 1), out var count)) return null;

            switch ((TimeType)time[time.Length - 1])
            {
                case TimeType.Week: return last.AddDays(7 * count);
                case TimeType.Month: return last.AddMonths(count);
                case TimeType.Day: return last.AddDays(count);
                case TimeType.Hour: return last.AddHours(count);
                case TimeType.Minute: return last.AddMinutes(count);
                case TimeType.Second: return last.AddSeconds(count);
                default: return null;
            }
        }
    }
}
