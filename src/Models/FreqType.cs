/*
 * Schedule frequencies with fixed numbers from 0 to 10; JSON writes them by name, and Description
 * gives a display label. NotInf (0) is the default that CalendAttribute's constructor uses.
 */
using System.Text.Json.Serialization;
using System.ComponentModel;

namespace DRADANOR.LibDomain.Models
{
	[JsonConverter(typeof(JsonStringEnumConverter))]
	public enum FreqType
	{
		NotInf = 0,
		[Description("Dia [ atual ]")] Today = 1,
		[Description("Diaria [ freq ]")] Daily = 2,
		[Description("Mensal [ freq ]")] Monthly = 3,
		[Description("Anual [ freq ]")] Yearly = 4,
		[Description("Hora [ freq ]")] Hour = 5,
		[Description("Minuto [ freq ]")] Minute = 6,
		[Description("Mês [ atual ]")] Month = 7,
		[Description("Total")] Total = 8,
		[Description("Check")] Check = 9,
		[Description("Revisão")] Review = 10,
	}
}
