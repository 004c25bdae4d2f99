/*
 * Body content kinds whose DefaultValue holds the media type, so Obj and Json share
 * application/json, Dic and Form share form-urlencoded, and Str and Text share text/plain.
 */
using System.Text.Json.Serialization;
using System.ComponentModel;

namespace DRADANOR.LibDomain.Consumers
{
	[JsonConverter(typeof(JsonStringEnumConverter))]
	public enum ContType
	{
		[DefaultValue("application/json")] Obj,
		[DefaultValue("application/x-www-form-urlencoded")] Dic,
		[DefaultValue("text/plain")] Str,
		[DefaultValue("application/xml")] Xml,
		[DefaultValue("application/x-www-form-urlencoded")] Form,
		[DefaultValue("application/json")] Json,
		[DefaultValue("text/plain")] Text
	}
}
