using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Models;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace DRADANOR.LibDomain.Consumers
{
    public static class ContTypeExtensions
    {
        private static bool IsForm(this ContType type) => type.In(ContType.Form, ContType.Dic);

        private static bool IsXml(this ContType type) => type.In(ContType.Xml);

        private static bool IsText(this ContType type) => type.In(ContType.Str, ContType.Text);

        /// <summary>
        /// The MIME type of the member's [DefaultValue].
        /// </summary>
        private static string GetMediaType(this ContType type) => type.GetDefaultValue<ContType>().ToStr();

        /// <summary>
        /// The body of a request: form pairs for Form/Dic, otherwise the text of GetData (a string
        /// is sent as it is) with the member's MIME type.
        /// </summary>
        public static HttpContent GetContent(this ContType type, object data)
        {
            if (type.IsForm())
                return new FormUrlEncodedContent(type.GetForm(data) ?? new ValueModelStr());
            var text = type.GetData(data) ?? string.Empty;
            return new StringContent(text, Encoding.UTF8, type.GetMediaType());
        }

        /// <summary>
        /// The request as text: JSON (Obj/Json), XML with the IConsumerAction namespaces, or its
        /// text (Str/Text); a string is taken as already written; null for Form/Dic.
        /// </summary>
        public static string GetData(this ContType type, object request)
        {
            if (type.IsForm() || request == null) return null;
            if (request is string str) return str;
            if (type.IsText()) return request.ToStr();
            if (type.IsXml()) return request.GetXml(request.GetXmlNameSpaces());
            return request.GetJson();
        }

        /// <summary>
        /// The form pairs for Form/Dic (a dictionary as it is, else the properties that have a
        /// value); null for the other types.
        /// </summary>
        public static ValueModelStr GetForm(this ContType type, object request)
        {
            if (!type.IsForm() || request == null) return null;
            var result = new ValueModelStr();
            if (request is IEnumerable<KeyValuePair<string, string>> pairs)
            {
                foreach (var pair in pairs) result[pair.Key] = pair.Value;
                return result;
            }
            request.GetParamsDefs()?.ForEach(par => result[par.Name] = par.Value.ToStr());
            return result;
        }
    }

    public static class ConsTypeExtensions
    {
        /// <summary>
        /// Xml and Soap replies are read as XML.
        /// </summary>
        public static bool IsXml(this ConsType type) => type.In(ConsType.Xml, ConsType.Soap);
    }
}
