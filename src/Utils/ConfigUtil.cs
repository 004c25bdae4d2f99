using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Types;

namespace DRADANOR.LibDomain.Utils
{
    /// <summary>
    /// Settings of appsettings.json in the application folder, read through the cached
    /// ConfigFileExtensions.GetConfigBuild.
    /// </summary>
    public static class ConfigUtil
    {
        /// <summary>
        /// The value of the key ("section:name"); null when the key or the file is absent.
        /// </summary>
        public static string GetConfigValue(this string key)
        {
            var config = ConfigFile.AppSett.GetXmlEnum().GetConfigBuild();
            return config[key];
        }

        /// <summary>
        /// The key is the member's [XmlEnum] name; when it is not set, the member's [DefaultValue]
        /// as text (null when it has none).
        /// </summary>
        public static string GetConfigValueDef<TEnum>(TEnum key) where TEnum : struct
        {
            return key.GetXmlEnum().GetConfigValue() ?? key.GetDefaultValue()?.ToString();
        }
    }
}
