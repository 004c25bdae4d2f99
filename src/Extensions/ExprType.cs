/*
 * Combinable expression kinds with one bit each from 2 upward; JSON writes them by name, and None
 * is zero.
 */
using System;
using System.Text.Json.Serialization;

namespace DRADANOR.LibDomain.Extensions
{
	[Flags()]
	[JsonConverter(typeof(JsonStringEnumConverter))]
	public enum ExprType
	{
		None = 0b00000000,
		Code = 0b00000010,
		Date = 0b00000100,
		Docto = 0b00001000,
		Mask = 0b00010000,
		Name = 0b00100000,
		Subs = 0b01000000
	}
}
