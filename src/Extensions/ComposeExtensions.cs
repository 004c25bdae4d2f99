/*
 * Collects the lowercased names written between braces in a template string.
 */
using System.Collections.Generic;

namespace DRADANOR.LibDomain.Extensions
{
    public static class ComposeExtensions
    {
        /// <summary>
        /// Extrair Valor de Keys na String. EX: name: {name}_{time}.txt === [name,time]
        /// </summary>
        public static string[] GetComposeValues(this string value)
        {
            // Returns null unless both "{" and "}" occur; a null input also returns null.
            if (!(value?.Contains("{") ?? false) | !(value?.Contains("}") ?? false))
                return null;

            var listkey = new List<string>();

            // Each segment after a "{" that holds a "}" contributes its text up to that "}". For
            // example, "{Name}_{time}" yields ["name","time"].
            var keyItem = value.Split("{");

            foreach (var item in keyItem)
            {
                if (item.Contains("}"))
                {
                    var key = item.Split("}")[0];
                    listkey.Add(key.ToLower());
                }
            }

            return listkey.ToArray();
        }
    }
}
