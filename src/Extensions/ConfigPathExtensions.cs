/*
 * Lets enum members carry a list of configuration paths through ConfigPathAttribute, reads that
 * list back, and derives file names or names from it.
 */
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Extensions
{
    public class ConfigPathAttribute : System.Attribute
    {
        public string[] Values { get; set; }
        public ConfigPathAttribute(params string[] values)
        {
            this.Values = values;
        }
    }

    public static class ConfigPathExtensions
    {
        /// <summary>
        /// Returns null when the member has no ConfigPathAttribute; the methods below pass that
        /// null on through ?. instead of throwing.
        /// </summary>
        public static ConfigPathAttribute GetConfigPath<TEnum>(this TEnum type) where TEnum : struct
        {
            return type.GetAttributeEnum<ConfigPathAttribute>();
        }

        public static string[] GetConfigValues<TEnum>(this TEnum type) where TEnum : struct
        {
            return type.GetConfigPath()?.Values;
        }
        public static string[] GetConfigFiles<TEnum>(this TEnum type) where TEnum : struct
        {
            // Hands the raw Values list to GetFiles, just as GetConfigNames hands it to GetNames.
            return type.GetConfigValues()?.GetFiles();
        }

        public static string[] GetConfigNames<TEnum>(this TEnum type) where TEnum : struct
        {
            return type.GetConfigValues()?.GetNames();
        }
    }
}
