using System;
using System.IO;
using System.Xml.Serialization;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// XML (XmlSerializer) twins of GetJson / GetObjectFromJson
    /// </summary>
    public static class XmlObjectExtensions
    {
        /// <summary>
        /// Serialises by the runtime type of obj (GetEnvelopeXml uses the static type), with the
        /// given namespaces or the default ones; null gives null.
        /// </summary>
        public static string GetXml(this object obj, XmlSerializerNamespaces ns = null)
        {
            if (obj == null) return null;
            var serializer = new XmlSerializer(obj.GetType());
            using (var sw = new StringWriter())
            {
                serializer.Serialize(sw, obj, ns);
                return sw.ToString();
            }
        }

        /// <summary>
        /// Deserialisation errors are logged at debug level and give default, not an exception.
        /// </summary>
        public static TObject GetObjectFromXml<TObject>(this string xml)
        {
            try
            {
                return xml.GetEnvelopeObj<TObject>();
            }
            catch (Exception e)
            {
                var strLog = $"error deserialize xml / {e.Message} / type {typeof(TObject).FullName} / xml {xml}";
                Loggers.Logger.Debug(strLog, ex: e);
            }

            return default;
        }
    }
}
