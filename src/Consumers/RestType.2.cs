using System.Text.Json.Serialization;

namespace DRADANOR.LibDomain.Consumers
{
	[JsonConverter(typeof(JsonStringEnumConverter))]
	public enum RestType
	{
		Post, Get, GetBody, Put, Patch, Delete,
	}
}
