/*
 * Record status; Exclude is written to XML as -Exclude.
 */
using System.Xml.Serialization;

namespace DRADANOR.LibDomain.Interfaces
{
	public enum IStatusCtrlType
	{
		Active,
		Blocked,
		Waiting,
		Inactive,
		[XmlEnum("-Exclude")] Exclude
	}
}
