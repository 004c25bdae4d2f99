/*
 * Builds a timestamped copy of a file name, keeping its folder or using a given one, with an
 * optional subfolder.
 */
using System;
using System.IO;
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Extensions
{
    public static class FileNameExtensions
    {
        /// <summary>
        /// Inserts a UTC timestamp before the extension, e.g. "a/log.txt" becomes
        /// "a/log.20240101_120000.txt", optionally inside pathSub.
        /// </summary>
        public static string GetFileNameDate(this string fileNamePar, string filePathPar = null, string pathSub = null)
        {
            // filePathPar replaces the original folder entirely; a bare "log.txt" has an empty
            // directory, so the result has no folder.
            var filePath = filePathPar ?? Path.GetDirectoryName(fileNamePar);
            var extension = Path.GetExtension(fileNamePar);
            var fileName = Path.GetFileNameWithoutExtension(fileNamePar);

            // Example: pathSub "old" turns "a/log.txt" into "a/old/log.<stamp>.txt"; the stamp has
            // one-second resolution, so two calls in the same second give the same name.
            if (pathSub.NotDefault())
            {
                filePath = Path.Combine(filePath, pathSub);
            }

            var dateHour = DateTime.UtcNow.ToString("yyyyMMdd_HHmmss");
            return Path.Combine(filePath, fileName + "." + dateHour + extension);
        }
    }
}
