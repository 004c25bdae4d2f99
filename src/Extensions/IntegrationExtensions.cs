/*
 * Builds and parses integration codes made of an optional "#", a prefix, the entity's id and an
 * optional "." suffix. The default prefix comes from IntegrationTypeAttribute on the entity class,
 * and the value from the property marked IntegrationIdAttribute. AddIntegration composes the code
 * and RemIntegration strips those parts from the id again.
 */
using System;
using System.Reflection;
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Extensions
{
    public class IntegrationTypeAttribute : System.Attribute
    {
        public string Prefix { get; private set; }
        /// <summary>
        /// Accepts an enum, whose description becomes the prefix, or a string; any other value,
        /// null included, throws ArgumentNullException.
        /// </summary>
        public IntegrationTypeAttribute(object prefix)
        {
            var prefixEnum = prefix as System.Enum;
            if (prefixEnum == null)
            {
                var prefixStr = prefix as string;
                if (prefixStr == null)
                    throw new ArgumentNullException("Prefix");

                Prefix = prefixStr;
                return;
            }

            Prefix = prefixEnum.GetDescriptionEnum();
        }
    }

    public class IntegrationIdAttribute : System.Attribute
    {
        public IntegrationIdAttribute() { }
    }

    public static class IntegrationExtensions
    {
        const string _layout = "{homolog}{prefix}{value}{sufix}";
        
        public static string AddIntegration<TEnt>(this TEnt ent, System.Enum prefixPar = null, string sufixPar = null, bool homologPar = false)
                where TEnt : IIntegrationEnt
        {
            ent.GetIntegration(out var prefixDef, out var value);
            
            // Example: prefix description "CLI", id "42", sufixPar "v2" and homologPar true give
            // "#CLI42.v2".
            var homolog = homologPar  ? "#" : string.Empty;
            var prefix = prefixPar != null ? prefixPar.GetDescription() : null;
            if (prefix == null)
            {
                // An explicit enum wins; if its description is null, the class attribute's prefix
                // is used.
                prefix = prefixDef ?? string.Empty;
            }

            var sufix = sufixPar != null ? "." + sufixPar : string.Empty;

            return _layout.Replace("{homolog}", homolog)
                            .Replace("{prefix}", prefix)
                            .Replace("{value}", value)
                            .Replace("{sufix}", sufix);
        }

        public static string RemIntegration<TEnt>(this TEnt ent, System.Enum prefixPar = null) where TEnt : IIntegrationEnt
        {
            ent.GetIntegration(out var prefixDef, out var value);

            var prefix = prefixPar != null ? prefixPar.GetDescription() : null;
            if (prefix == null)
            {
                prefix = prefixDef ?? string.Empty;
            }

            // Works on the entity's own id value: "#CLI42.v2" with prefix "CLI" drops "#", then
            // "CLI", then everything from the first dot, leaving "42".
            if (value.StartsWith("#")) value = value.Substring(1);
            if (value.StartsWith(prefix)) value = value.Substring(prefix.Length);
            if (value.Contains(".")) value = value.Split(".")[0];

            return value;
        }

        static void GetIntegration(this IIntegrationEnt ent, out string prefix, out string value)
        {
            // A class without IntegrationTypeAttribute throws NullReferenceException here; a null
            // id throws ArgumentNullException.
            prefix = ent.GetType().GetCustomAttribute<IntegrationTypeAttribute>().Prefix;
            value = ent.GetValuePropStr<IntegrationIdAttribute>() ?? throw new ArgumentNullException("IntegrationIdAttribute");
        }
    }
}
