/*
 * Gathers the host name, the first IP address, the CPU load and the percentage of memory in use on
 * the local machine. It gets them by running wmic through cmd and parsing the output lines.
 * GetCommandList runs one query and drops header and noise lines, GetCommandValue turns the
 * remaining lines into one number, and Get combines the results into a ComputerModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Snapshot of one machine; as filled by ComputerExtensions.Get, ConsumerMemory and ConsumerCpu
    /// are both percentages.
    /// </summary>
    public class ComputerModel
    {
        public string HostName { get; set; }
        public string IpServer { get; set; }
        public double ConsumerMemory { get; set; }
        public double ConsumerCpu { get; set; }

        public static ComputerModel New(string hostName = null, string ipServer = null, double consumerMemory = 0, double consumerCpu = 0)
        {
            return new ComputerModel
            {
                HostName = hostName,
                IpServer = ipServer,
                ConsumerMemory = consumerMemory,
                ConsumerCpu = consumerCpu,
            };
        }
    }

    public static class ComputerExtensions
    {
        public static ComputerModel Get()
        {
            var hostName = GetHostName();
            var ipServer = GetIpServer();
            var percProc = GetAvailableProcessorTime();
            var freeMem = GetAvailablePhysicalMemory();
            var totalPhy = GetTotalPhysicalMemory();
            var usedPhy = totalPhy - freeMem;
            // Example: 16384 MB total and 4096 MB free gives 12288 / 16384 * 100 = 75; the
            // operands are doubles, so this is not integer division.
            var percPhy = Math.Round(usedPhy / totalPhy * 100, 0);

            return ComputerModel.New(hostName, ipServer, percPhy, percProc);
        }

        private static string GetHostName()
        {
            var commands = GetCommandList("computersystem", "name");
            return commands?.FirstOrDefault();
        }

        private static string GetIpServer()
        {
            var commands = GetCommandList("nicconfig where IPEnabled=True", "ipaddress");
            var result = commands?.FirstOrDefault();
            result = result.Replace("{", "").Replace("}", "").Replace("\"", "").Replace(", ", ",");
            result = result.Contains(",") ? result.Split(',')[0] : result;
            return result;
        }

        // Percentual de uso do processador local
        private static double GetAvailableProcessorTime()
        {
            var result = GetCommandValue("cpu", "loadpercentage");
            // loadpercentage is already a percentage; with several processors GetCommandValue
            // averages their rows before rounding.
            return Math.Round(result, 0);
        }

        // Memoria livre local em MB
        private static double GetAvailablePhysicalMemory()
        {
            var result = GetCommandValue("OS", "FreePhysicalMemory");
            // FreePhysicalMemory comes in kilobytes, so a single division by 1024 gives MB.
            return Math.Round(result / 1024, 0);
        }

        // Memoria total local em MB
        private static double GetTotalPhysicalMemory()
        {
            var result = GetCommandValue("ComputerSystem", "TotalPhysicalMemory");
            // TotalPhysicalMemory comes in bytes, hence two divisions to reach MB.
            return Math.Round(result / 1024 / 1024, 0);
        }

        /// <summary>
        /// No lines gives 0; lines "20" and "40" give (20 + 40) / 2 = 30, and a null line still
        /// counts toward the divisor as 0.
        /// </summary>
        private static double GetCommandValue(string table, string field)
        {
            var commands = GetCommandList(table, field);
            if (commands.Length == 0) return 0;

            double sum = 0, count = 0;
            foreach (var command in commands)
            {
                sum += command != null ? command.ToReal() : 0;
                count++;
            }

            if (count > 1)
            {
                sum = sum / count;
            }

            return sum;
        }

        private static string[] GetCommandList(string table, string field)
        {
            field = field.ToLower();
            var args = "/c wmic " + table + " get " + field;
            // The ";" passed to GetExecute is the same separator that the output is split on here.
            var result = DRADANOR.LibDomain.Utils.ProcessUtil.GetExecute("cmd", args, ";")
                .Split(';');

            var list = new List<string>();
            foreach (var res in result)
            {
                var val = res.ToLower().Trim();
                // Drops lines containing "starting" or "finish", and the column header, which
                // contains the field name; field was lowered above, so these matches ignore case.
                if (val.Contains("starting")|val.Contains("finish"))
                {
                    continue;
                }
                if (val.Contains(field))
                {
                    continue;
                }
                list.Add(res?.Trim());
            }

            return list.ToArray();
        }
    }
}
