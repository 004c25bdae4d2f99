/*
 * Date and time formats; XmlEnum holds each member's format pattern.
 */
using System.Xml.Serialization;

namespace DRADANOR.LibDomain.Extensions
{
	public enum DateTimeType
	{
		[XmlEnum("yyyy-MM-ddTHH:mm:ss.fff")] TimeStamp,
		[XmlEnum("yyyy-MM-dd")] Date,
		[XmlEnum("HH:mm:ss")] Time,
	}
}
