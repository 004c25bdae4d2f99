/*
 * Turns the process command line into a name-to-value map, where each argument starting with "-"
 * names the argument that follows it.
 */
using System;
using System.Linq;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Models;

namespace DRADANOR.LibDomain.Extensions
{
    public static class CommandLineExtensions
    {
        public static ValueModelStr GetCommandLinesDict(this object _)
        {
            var result = new ValueModelStr();

            var previous = string.Empty;
            var commands = Environment.GetCommandLineArgs();
            commands?.ForEachEnum(arg =>
            {
                // For "app -env prod -x", "env" maps to "prod"; the trailing "-x" has no following
                // value and is dropped.
                if (previous.StartsWith("-")) result[previous.Substring(1)] = arg;
                previous = arg;
            });

            // Returns null rather than an empty map when no pair was found.
            return result.Any() ? result : null;
        }
    }
}
