using System; 
using System.IO; 
using System.Xml; 
using System.Text.RegularExpressions;
using System.Xml.Serialization; 

namespace DRADANOR.LibDomain.Extensions 
{
    public static class SoapExtensions
    {
        /// <summary>
        /// Obtem Xml em envelope padrao
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static string GetEnvelopeIn(this string xml)
        {
            // Only the tags named Envelope and Body are renamed, not longer names such as
            // "<EnvelopeX" or "<BodyPart".
            var result = Regex.Replace(xml, @"<Envelope(?=[\s/>])", "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"")
                            .Replace("</Envelope>", "</soap:Envelope>");
            result = Regex.Replace(result, @"<Body(?=[\s/>])", "<soap:Body")
                            .Replace("</Body>", "</soap:Body>");
            return result;
        }

        /// <summary>
        /// Obtem Xml envelope invertido
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static string GetEnvelopeOut(this string xml)
        {
            // This reverses GetEnvelopeIn, but the xmlns:soap attribute is left in place.
            return xml.Replace("<soap:Envelope", "<Envelope")
                            .Replace("</soap:Envelope>", "</Envelope>")
                            .Replace("<soap:Body", "<Body")
                            .Replace("</soap:Body>", "</Body>");
        }

        /// <summary>
        /// Obtem XML em envelope removendo tags desnecessárias e problemáticas p/serialização
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static string GetEnvelopeRem(this string xml, params string[] values)
        {
            // With no prefixes given, "NS1" and "SOAP-ENV" are stripped. Only element prefixes are
            // stripped; namespace declarations are kept.
            if ((values?.Length ?? 0) == 0) values = new[] {"NS1", "SOAP-ENV"};
            foreach (var val in values)
                xml = xml.Replace("<" + val + ":", "<").Replace("</" + val + ":", "</");
            return xml;
        }

        /// <summary>
        /// Obtem o objeto convertido para XML em formato de envelope
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetObjToXml(this object obj)
        {
            var xml = obj.GetXml();
            return xml.GetEnvelopeIn();
        }

        /// <summary>
        /// Obtem XML do envelope convertido para objeto
        /// </summary>
        /// <typeparam name="TObject"></typeparam>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static TObject GetXmlToObj<TObject>(this string xml)
        {
            xml = xml.GetEnvelopeOut();
            return xml.GetEnvelopeObj<TObject>();
        }

        /// <summary>
        /// Obtem XML do envelope convertido para objeto
        /// </summary>
        /// <typeparam name="TObject"></typeparam>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static TObject GetEnvelopeObj<TObject>(this string xml)
        {
            // The deserializer expects the root element to match TObject, so the envelope must
            // already be unwrapped.
            var serializer = new XmlSerializer(typeof(TObject));
            using (var reader = new StringReader(xml))
            {
                return (TObject) serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Obtem objeto convertido para XML em formato de envelope
        /// </summary>
        /// <typeparam name="TObject"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetEnvelopeXml<TObject>(this TObject obj)
        {
            var serializer = new XmlSerializer(typeof(TObject));
            using (var sw = new StringWriter())
            {
                serializer.Serialize(sw, obj);
                return sw.ToString();
            }
        }

        /// <summary>
        /// Remove tag root do xml
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static string RemoveTagXml(this string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            // The XML declaration and anything outside the root element are dropped.
            var result= doc.DocumentElement.OuterXml;
            return result;
        }

    }
}
