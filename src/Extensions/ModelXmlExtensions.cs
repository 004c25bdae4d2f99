using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace DRADANOR.LibDomain.Extensions
{
    public static class ModelXmlExtensions
    {
        public static string GetXmlRoot(this object obj)
        {
            var typ = GetXmlType(obj);
            var root = typ.GetCustomAttribute<XmlRootAttribute>()?.ElementName;
            return root;
        }

        public static Type GetXmlType(this object obj)
        {
            // For a list the first generic argument is used, so a non-generic IList such as an
            // array or ArrayList makes First throw.
            var type = obj is System.Collections.IList list
                ? list.GetType().GetGenericArguments().First()
                : obj.GetType();
            return type;
        }

        public static string GetXmlElement(this System.Reflection.PropertyInfo prop)
        {
            var atr = prop.GetCustomAttribute<XmlElementAttribute>()?.ElementName;
            return atr;
        }

        public static string GetXmlAttribute(this System.Reflection.PropertyInfo prop)
        {
            var atr = prop.GetCustomAttribute<XmlAttributeAttribute>()?.AttributeName;
            return atr;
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
                    // Element properties are written only through their own GetModelXml, so a
                    // plain value such as a string or number yields null and is dropped.
                    var val = obj.GetValueProp(prop.Name);
                    if (val != null)
                    {
                        if (val is System.Collections.IList list)
                        {
                            foreach (var item in list)
                            {
                                var strItem = item.GetModelXml();
                                if (strItem != null)
                                {
                                    elements.Add(strItem);
                                }
                            }
                        }
                        else
                        {
                            var strItem = val.GetModelXml();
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
                        // Values are not passed through EncodeXml, so quotes or ampersands are
                        // written as is.
                        attributes.Add($"{attribute}=\"{val}\"");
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
        /// Dates are written without a time zone, and doubles with a dot decimal whatever the
        /// current culture, e.g. 1.5 not 1,5.
        /// </summary>
        public static object GetValueXml(this object value)
        {
            if (value is DateTime date)
            {
                value = date.ToString("yyyy-MM-ddTHH:mm:ss");
            }
            else if (value is double dbl)
            {
                value = dbl.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return value;
        }
    }
}
