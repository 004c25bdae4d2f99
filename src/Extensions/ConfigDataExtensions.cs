/*
 * Reads connection entries from Configs/DatabaseEnt.json once, keeps them in a static array, and
 * lets callers look an entry up by Code to build its URI.
 */
using System.Collections.Generic;
using System.Linq;
using DRADANOR.LibDomain.Extensions;
using System.IO;

namespace DRADANOR.LibDomain.Extensions
{
    public class ConfigDataModel
    {
        public string Code { get; set; }
        public string Type { get; set; }
        public string Host { get; set; }
        public string Port { get; set; }
        public string Args { get; set; }
    }

    public class ConfigDataExtensions
    {
        private static ConfigDataModel[] _values;
        /// <summary>
        /// Loaded on first access and kept for the life of the process, so later edits to the file
        /// are not seen.
        /// </summary>
        public static ConfigDataModel[] Values => _values ?? (_values = GetValues());

        private static ConfigDataModel[] GetValues()
        {
            var path = System.AppDomain.CurrentDomain.BaseDirectory;
            var fileName = Path.Combine(path, "Configs", "DatabaseEnt.json");
            var json = File.Exists(fileName) ? File.ReadAllText(fileName) : null;
            var config = json?.GetObjectFromJson<List<ConfigDataModel>>();

            // With no file, the array holds one entry whose Code is "agnon01" and whose other
            // fields are null, so GetUri for that code returns an empty string.
            return config?.ToArray() ?? new ConfigDataModel[] { new ConfigDataModel { Code = "agnon01" } };
        }

        public static string GetUri(string code)
        {
            // Code must match exactly, including case, and the first match wins; Host "srv:5432/"
            // with Args "db" gives "srv:5432/db".
            var item = Values.FirstOrDefault(x => x.Code.Equals(code));
            return item != null
                ? item.Host + item.Args
                : null;
        }
    }
}
