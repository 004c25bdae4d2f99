/*
 * Consumer kinds, ranging from protocols such as Rest and Soap to business areas such as Order and
 * Stock; JSON writes them by name.
 */
using System.Text.Json.Serialization;

namespace DRADANOR.LibDomain.Consumers
{
	[JsonConverter(typeof(JsonStringEnumConverter))]
	public enum ConsType
	{
		Def,
		Token,
		Manage,
		Bridge,
		Api,
		Json,
		Rest,
		V1,
		Ws,
		Xml,
		Soap,
		Input,
		Output,
		Email,
		Person,
		Product,
		Cost,
		Price,
		Stock,
		Order,
		Card,
		Invoice,
		Receive,
		Cep,
		Hook,
		Build,
	}
}
