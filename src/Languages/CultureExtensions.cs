using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Types;
using Microsoft.Extensions.Configuration;

namespace DRADANOR.LibDomain.Languages
{
    /// <summary>
    /// Message texts per language, keyed "language:code" ({"pt-BR": {"req.name": "..."}}), in the
    /// application's configuration or else in culture.json.
    /// </summary>
    public static class CultureExtensions
    {
        /// <summary>
        /// The first language of an Accept-Language value: "pt-BR,pt;q=0.9" gives "pt-BR".
        /// </summary>
        public static string GetLanguage(this string acceptLanguage) =>
            acceptLanguage?.Split(',', ';')[0].Trim();

        /// <summary>
        /// The text of the code in that language with the arguments filled in; null when there is
        /// none.
        /// </summary>
        public static string GetCulture(this IConfiguration configuration, string language, string code, string[] arguments)
        {
            if (language.IsEmpty() || code.IsEmpty()) return null;
            var key = $"{language}:{code}";
            var text = configuration?[key] ?? ConfigFile.Culture.GetXmlEnum().GetConfigBuild()[key];
            return text == null ? null : string.Format(text, arguments ?? new string[0]);
        }
    }
}
