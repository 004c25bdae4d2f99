/*
 * Pulls optional XML namespaces and content headers from data that implements IConsumerAction; for
 * any other data it returns null namespaces and leaves content headers untouched.
 */
using DRADANOR.LibDomain.Extensions;
using System.Net.Http;
using System.Xml.Serialization;

namespace DRADANOR.LibDomain.Consumers
{
    using DRADANOR.LibDomain.Utils;

    public static class IConsumerActionExtensions
    {
        public static XmlSerializerNamespaces GetXmlNameSpaces(this object data)
        {
            if (data is IConsumerAction action)
            {
                var nameSpaces = action.GetNameSpaces();
                // Yields null rather than an empty namespace set when the action supplies none.
                if (nameSpaces.NotEmptyEnum())
                {
                    var ns = new XmlSerializerNamespaces();
                    nameSpaces?.ForEachEnum(nameSpace => ns.Add(nameSpace.Key, nameSpace.Value));
                    return ns;
                }
            }

            return null;
        }
        
        public static void SetHeaderContent(this HttpContent content, object data)
        {
            if (data is IConsumerAction action)
            {
                var headers = action.GetHeadersContent();
                // Content headers reject request-only header names, so such an entry throws.
                headers?.ForEachEnum(header => content.Headers.Add(header.Key, header.Value));
            }
        }
    }
}
