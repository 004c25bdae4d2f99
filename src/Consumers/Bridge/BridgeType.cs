/*
 * Bridge settings: XmlEnum gives each setting's key, and DefaultValue gives its default as text.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace DRADANOR.LibDomain.Consumers.Bridge
{
	public enum BridgeType
	{
		[XmlEnum("bridge:active"), DefaultValue("false")] active,
		[XmlEnum("bridge:site"), DefaultValue("http://bridge.example:7709/")]site,
		[XmlEnum("bridge:apikey"), DefaultValue("YOUR_API_KEY")] apiKey,
	}
}
