/*
 * Reads, removes and appends XML values by plain text search for the first match, without parsing.
 * An element is tried before an attribute of the same name, and removal and insertion work on the
 * string as a whole.
 */
namespace DRADANOR.LibDomain.Extensions
{
    public static class ItemXmlExtensions
    {
        public static string DelItemXml(this string xml, string cod)
        {
            if (xml.IsEmpty()) return xml;
            var xmlrem = xml.GetItemXml(cod, true);
            // A cod that is not present leaves the text as it is.
            if (xmlrem == null) return xml;
            // Replace drops every copy of the matched text, not only the first one.
            xml = xml.Replace(xmlrem, "");
            return xml;
        }

        public static string PutItemXml(this string xml, string cod, object val, bool rem = false)
        {
            if (rem) xml = DelItemXml(xml, cod);
            // The new element is appended at the end, and val goes in through its ToString as it
            // is.
            var str = $"<{cod}>{val}</{cod}>";
            return xml + str;
        }

        public static string GetItemXml(this string xml, string cod, bool inc = false)
        {
            return GetItemElm(xml, cod, inc)
                ?? GetItemAtr(xml, cod, inc);
        }

        public static string GetItemXmlInc(this string xml, string cod)
            => GetItemXml(xml, cod, true);

        public static string GetItemElm(this string xml, string cod, bool inc = false)
        {
            // Three shapes are tried in turn: <cod>…</cod>, then <cod attrs>…</cod>, then <cod
            // attrs/>. Without inc the second shape yields the attribute text too, e.g. "<a
            // x=\"1\">v</a>" gives "x=\"1\">v".
            return xml.GetItemTag($"<{cod}>", $"</{cod}>", inc)
                ?? xml.GetItemTag($"<{cod} ", $"</{cod}>", inc)
                ?? xml.GetItemTag($"<{cod} ", "/>", inc);
        }

        public static string GetItemElmInc(this string xml, string cod)
            => GetItemElm(xml, cod, true);

        public static string GetItemAtr(this string xml, string cod, bool inc = false)
        {
            // The value ends at its first closing quote, wherever the attribute stands in its tag.
            return xml.GetItemTag($" {cod}=\"", "\"", inc);
        }

        public static string GetItemAtrInc(this string xml, string cod)
            => GetItemAtr(xml, cod, true);

        public static string CodPartXml(this string xml)
        {
            // Gives the inner text of the first tag, e.g. "a" from "<a>…", or else the name
            // between a space and "=", e.g. "x" from " x=\"1\"".
            return xml.GetItemTag("<", ">")
                ?? xml.GetItemTag(" ", "=");
        }
    }
}
