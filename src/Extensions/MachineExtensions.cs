using System;
using DRADANOR.LibDomain.Utils;

namespace DRADANOR.LibDomain.Extensions
{
    public static class MachineExtensions
    {
        public static string GetMachineName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// Fails when machineName is not this machine's name (case ignored, as machine names are).
        /// </summary>
        public static void CheckMachineName(this string machineName)
        {
            CheckUtil.That(!GetMachineName().Equals(machineName, StringComparison.OrdinalIgnoreCase), "machineName", "License invalid for this machine");
        }
    }
}
