using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DRADANOR.LibDomain.Validations;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Extensao de conversao e ajuste de strings
    /// </summary>
    public static class StringConvExtensions
    {
        private static readonly char[] _listSepa = { ',', ';', '|' };

        /// <summary>
        /// Splits on ',', ';' or '|', trimming the items and dropping empty ones; null gives an
        /// empty list. "a, b" gives ["a","b"].
        /// </summary>
        public static List<T> ToList<T>(this string value)
        {
            var items = value?.Split(_listSepa, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                        ?? Array.Empty<string>();
            return items.Select(x => (T)Convert.ChangeType(x, typeof(T), CultureInfo.InvariantCulture)).ToList();
        }

        /// <summary>
        /// Drops the headers block of a response text (HttpResponseMessage.ToString()), keeping the
        /// part before "Headers:".
        /// </summary>
        public static string RemHeaders(this string value)
        {
            var idx = value?.IndexOf("Headers:", StringComparison.Ordinal) ?? -1;
            return idx > -1 ? value.Substring(0, idx).TrimEnd(' ', ',', '\r', '\n') : value;
        }

        /// <summary>
        /// Keeps letters, digits and spaces.
        /// </summary>
        public static string RemoveSymbol(this string value) =>
            value.SoLetrasOuDigitosOuEspacos();

        /// <summary>
        /// Removes a mask, keeping letters and digits: "01.310-100" gives "01310100".
        /// </summary>
        public static string GetMaskBack(this string value) =>
            value.SoLetrasOuDigitos();

        /// <summary>
        /// Light normalisation before validating: trimmed and lowercase. It must not call
        /// AjustEmailDomain, which validates through IsEmailValidNew and IsEmail.
        /// </summary>
        public static string AjusteEmail(this string email) =>
            email?.Trim().ToLower();

        /// <summary>
        /// The address check of EmailValidation.IsEmail.
        /// </summary>
        public static bool IsEmailValidNew(this string email) =>
            email.IsEmail();

        /// <summary>
        /// The file name part of each path: "cfg/a.json" gives "a.json".
        /// </summary>
        public static string[] GetFiles(this string[] paths) =>
            paths.Select(Path.GetFileName).ToArray();

        /// <summary>
        /// The file name without extension of each path: "cfg/a.json" gives "a".
        /// </summary>
        public static string[] GetNames(this string[] paths) =>
            paths.Select(Path.GetFileNameWithoutExtension).ToArray();

        /// <summary>
        /// The types named typeName in the loaded assemblies whose name, lowercase and between dots,
        /// contains assemblyNamePart: ".libdomain." matches "DRADANOR.LibDomain".
        /// </summary>
        public static Type[] GetTypes(this string assemblyNamePart, string typeName)
        {
            var part = assemblyNamePart.ToLower();
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(x => $".{x.GetName().Name?.ToLower()}.".Contains(part))
                .SelectMany(x => x.GetTypes())
                .Where(x => x.Name == typeName)
                .ToArray();
        }
    }
}
