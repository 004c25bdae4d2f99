using System;

namespace DRADANOR.LibDomain.Informations
{
    public static class SystemInfoExtensions
    {
        /// <summary>
        /// The current OS; any OS other than Windows and Linux gives a value that is no member.
        /// </summary>
        public static SystemType GetSystemType()
        {
            if (OperatingSystem.IsWindows()) return SystemType.Windows;
            if (OperatingSystem.IsLinux()) return SystemType.Linux;
            return (SystemType)(-1);
        }
    }
}
