/*
 * Consumer processing stages, written to JSON by name rather than by number.
 */
using System.Text.Json.Serialization;

namespace DRADANOR.LibDomain.Consumers
{
	[JsonConverter(typeof(JsonStringEnumConverter))]
	public enum ConsProcType
	{
		Before,
		Main,
		Logger,
		Check,
		After
	}
}
