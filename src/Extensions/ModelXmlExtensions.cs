using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using DRADANOR.LibDomain.ExtentionsDomain;

namespace DRADANOR.LibDomain.Extensions
{
    public static class ModelXmlExtensions
    {
        public static string GetXmlRoot(this object obj)
        {
            var typ = GetXmlType(obj);
            return typ.GetCustomAttribute<XmlRootAttribute>()?.ElementName;
        }

        public static Type GetXmlType(this object obj)
        {
            // For a list the element type of an array or the first generic argument is used, so
            // a non-generic IList such as an ArrayList makes First throw.
            return obj is System.Collections.IList list
                ? list.GetType().GetElementType() ?? list.GetType().GetGenericArguments().First()
                : obj.GetType();
        }

        public static string GetXmlElement(this System.Reflection.PropertyInfo prop)
        {
            return prop.GetCustomAttribute<XmlElementAttribute>()?.ElementName;
        }

        public static string GetXmlAttribute(this System.Reflection.PropertyInfo prop)
        {
            return prop.GetCustomAttribute<XmlAttributeAttribute>()?.AttributeName;
        }

        /// <summary>
        /// Returns null when the type has no XmlRoot or when no element or attribute produced
        /// output.
        /// </summary>
        public static string GetModelXml(this object obj)
        {
            string root = obj.GetXmlRoot();
            if (root == null) return null;

            var builder = new StringBuilder();
            var elements = new List<string>();
            var attributes = new List<string>();
            var typ = obj.GetXmlType();
            var props = typ.GetProperties();
            foreach (var prop in props)
            {
                var element = prop.GetXmlElement();
                if (element != null)
                {
                    // Element properties are written through their own GetModelXml; a plain value
                    // such as a string or number becomes <element>value</element>.
                    // An [XmlElement] without a name takes the property's name.
                    if (element == "") element = prop.Name;
                    var val = obj.GetValueProp(prop.Name);
                    if (val != null)
                    {
                        if (val is System.Collections.IList list)
                        {
                            foreach (var item in list)
                            {
                                var strItem = item.GetElementXml(element);
                                if (strItem != null)
                                {
                                    elements.Add(strItem);
                                }
                            }
                        }
                        else
                        {
                            var strItem = val.GetElementXml(element);
                            if (strItem != null)
                            {
                                elements.Add(strItem);
                            }
                        }
                    }
                }
            }

            // Attributes are gathered in a second pass so they end up inside the opening tag ahead
            // of the child elements.
            foreach (var prop in props)
            {
                var attribute = prop.GetXmlAttribute();
                if (attribute != null)
                {
                    var val = obj.GetValueProp(prop.Name);
                    if (val != null)
                    {
                        val = val.GetValueXml();
                        // Values are passed through EncodeXml, so quotes or ampersands are escaped.
                        attributes.Add($"{attribute}=\"{val.ToString().EncodeXml()}\"");
                    }
                }
            }

            // Non-short-circuit & is used, but both sides are plain checks so the result is the
            // same as &&.
            if (!elements.Any() & !attributes.Any())
                return null;

            builder.Append("<" + root);
            if (attributes.Any())
            {
                builder.Append(" " + string.Join(" ", attributes));
            }
            if (elements.Any())
            {
                builder.Append(">");
                builder.Append("\n" + string.Join("\n", elements));
                builder.Append("\n</" + root + ">");
            }
            else
            {
                // With only attributes the element is self-closing, for example <Item cod="1"/>.
                builder.Append("/>");
            }
            return builder.ToString();
        }

        /// <summary>
        /// A child with an XmlRoot is written by GetModelXml; a plain value (string, number, date)
        /// as &lt;element&gt;value&lt;/element&gt;, and anything else not at all.
        /// </summary>
        private static string GetElementXml(this object item, string element)
        {
            if (!item.GetType().IsDataType()) return item.GetModelXml();
            return $"<{element}>{item.GetValueXml().ToString().EncodeXml()}</{element}>";
        }

        /// <summary>
        /// Dates are written without a time zone, and doubles, decimals and floats with a dot
        /// decimal whatever the current culture, e.g. 1.5 not 1,5.
        /// </summary>
        public static object GetValueXml(this object value)
        {
            if (value is DateTime date)
            {
                value = date.ToString("yyyy-MM-ddTHH:mm:ss");
            }
            else if (value is double || value is decimal || value is float)
            {
                value = ((IFormattable)value).ToString(null, System.Globalization.CultureInfo.InvariantCulture);
            }
            return value;
        }
    }
}
