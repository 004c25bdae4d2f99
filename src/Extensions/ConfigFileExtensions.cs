/*
 * Builds and caches one IConfiguration per JSON file name. It also fills an object's properties
 * from keys of the form prefix:PropertyName, where the prefix comes from ConfigFileAttribute or,
 * failing that, from the type name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DRADANOR.LibDomain.Extensions;
using Microsoft.Extensions.Configuration;
using DRADANOR.LibDomain.Base;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Placed on a class to set the configuration section that SetDefaultConfig reads, in place of
    /// the class name.
    /// </summary>
    public class ConfigFileAttribute : Attribute
    {
        public string Prefix { get; }

        public ConfigFileAttribute(string prefix)
        {
            Prefix = prefix;
        }
    }
    
    public static class ConfigFileExtensions
    {
        /// <summary>
        /// Keyed by file name, so each file is built once and the same IConfiguration is reused
        /// afterwards.
        /// </summary>
        private static Dictionary<string, IConfiguration> _configs = new Dictionary<string, IConfiguration>();

        private static IConfiguration GetConfigBuildDict(this string name)
        {
            IConfigurationBuilder builder = new ConfigurationBuilder()
                        .SetBasePath(AppDomain.CurrentDomain.BaseDirectory)
                        .AddJsonFile(name, true, false);
            
            return builder.Build();
        }

        public static IConfiguration GetConfigBuild(this string name)
        {
            return _configs.GetOrAdd(name, () => GetConfigBuildDict(name));
        }

        public static ConfigFileAttribute GetConfigAttr(this Type type)
        {
            return type.GetCustomAttribute<ConfigFileAttribute>();
        }

        public static string GetConfigPrefix(this Type type)
        {
            // Example: a class Smtp marked [ConfigFile("Mail")] reads section "Mail"; an unmarked
            // Smtp reads section "Smtp".
            return type.GetConfigAttr()?.Prefix ?? type.Name;
        }

        public static TObj SetDefaultConfig<TObj>(this TObj obj)
        {
            // The prefix comes from the static type TObj while the properties come from the
            // runtime type, so a derived object passed as its base reads the base's section for
            // all of its properties.
            var prefix = typeof(TObj).GetConfigPrefix();
            var propInfos = obj.GetType().GetProperties();
            foreach (var propInfo in propInfos)
            {
                var sectionValue = DRADANOR.LibDomain.Utils.ConfigUtil.GetConfigValue(prefix + ":" + propInfo.Name);
                // A key with no value leaves the property as it was, so values already set in code
                // are kept.
                if (sectionValue == null)
                    continue;

                obj.SetValueProp(propInfo.Name, sectionValue);
            }

            return obj;
        }
    }
}
