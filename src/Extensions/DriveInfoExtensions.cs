using System;
using System.IO;
using DRADANOR.LibDomain.Utils;

namespace DRADANOR.LibDomain.Extensions
{
    public static class DriveInfoExtensions
    {
        /// <summary>
        /// The drive the application runs from: its name, format and size, e.g. "C:\|NTFS|256060514304".
        /// </summary>
        public static string GetDriveInfo()
        {
            var drive = new DriveInfo(Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory));
            var result = drive.Name + "|" + drive.DriveFormat + "|" + drive.TotalSize;
            return result;
        }

        /// <summary>
        /// Fails when driveInfo is not the drive the application runs from.
        /// </summary>
        public static void CheckDriveInfo(this string driveInfo)
        {
            CheckUtil.That(!GetDriveInfo().Equals(driveInfo), "driveInfo", "License invalid for this drive");
        }
    }
}
