/*
 * Consumer paging modes, written to JSON by name rather than by number.
 */
using System.Text.Json.Serialization;

namespace DRADANOR.LibDomain.Consumers
{
	[JsonConverter(typeof(JsonStringEnumConverter))]
	public enum ConsPageType
	{
		Man,
		Add,
		Inv
	}
}
