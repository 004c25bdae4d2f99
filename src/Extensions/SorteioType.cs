/*
 * Draw range bounds; XmlEnum gives the min and max keys.
 */
using System.Xml.Serialization;

namespace DRADANOR.LibDomain.Extensions
{
	public enum SorteioType
	{
		[XmlEnum("sorteio:min")] ValueIni,
		[XmlEnum("sorteio:max")] ValueFin
	}
}
