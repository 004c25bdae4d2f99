/*
 * Escapes and unescapes the five XML special characters by plain string replacement.
 */
using System.Collections.Generic;
using System.Linq;
namespace DRADANOR.LibDomain.Extensions
{
    public static class XmlCodeExtensions
    {
        /// <summary>
        /// Encoding relies on the entries being enumerated in the listed order. "&amp;" goes first,
        /// so the ampersands of entities made later are not escaped again, e.g. "&lt;" becomes
        /// "&amp;lt;", not "&amp;amp;lt;".
        /// </summary>
        private static Dictionary<string, string> _items = new Dictionary<string, string>
            {
                {"&","&amp;" },
                {"<","&lt;" },
                {">","&gt;" },
                {"\"","&quot;" },
                {"'","&apos;" },
            };

        public static string EncodeXml(this string xml)
        {
            foreach (var item in _items)
                xml = xml.Replace(item.Key, item.Value);
            return xml;
        }

        public static string DecodeXml(this string xml)
        {
            // Decoding walks the reverse order, so "&amp;lt;" becomes "&lt;".
            foreach (var item in _items.Reverse())
                xml = xml.Replace(item.Value, item.Key);
            return xml;
        }
    }
}
