/*
 * Loads a JSON array from Configs/[filePath/]fileName.json under the application base directory
 * and returns it as a TItem array, or null when the file is missing or empty.
 */
using System.Collections.Generic;
using DRADANOR.LibDomain.Extensions;
using System.IO;

namespace DRADANOR.LibDomain.Extensions
{
    public static class ConfigArqExtensions
    {
        public static TItem[] GetConfig<TItem>(this string fileName, string filePath = null)
        {
            var pathBin = System.AppDomain.CurrentDomain.BaseDirectory;
            // Example: fileName "users" with filePath "tenantA" gives
            // <base>/Configs/tenantA/users.json.
            var path = filePath != null 
                ? Path.Combine(pathBin, "Configs", filePath, fileName + ".json")
                : Path.Combine(pathBin, "Configs", fileName + ".json");
            
            var json = File.Exists(path) ? File.ReadAllText(path) : null;
            var obj = json.NotEmpty()
                ? json.GetObjectFromJson<List<TItem>>()
                : null;
            return obj?.ToArray();
        }
    }
}
