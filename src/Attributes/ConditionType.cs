/*
 * Lists filter comparisons, each with a DefaultValue template that uses {cod}, {val}, {ini} and
 * {fin} slots; JSON writes the members by name, not by number.
 */
using System.Text.Json.Serialization;
using System.ComponentModel;

namespace DRADANOR.LibDomain.Attributes
{
	[JsonConverter(typeof(JsonStringEnumConverter))]
	public enum ConditionType
	{
		[DefaultValue("{cod} = {val}")] Equal,
		[DefaultValue("{cod} > {val}")] Great,
		[DefaultValue("{cod} >= {val}")] GreatEqual,
		[DefaultValue("{cod} < {val}")] Less,
		[DefaultValue("{cod} <= {val}")] LessEqual,
		[DefaultValue("{cod} in ({val})")] Contains,
		[DefaultValue("{cod} between {ini} and {fin}")] Between,
	}
}
