/*
 * Notification shapes: single items with a code, message, detail and type, and a main record that
 * wraps an array of them as details.
 */
using System.Text.Json.Serialization;

namespace DRADANOR.LibDomain.Interfaces
{
	public interface INotification
	{
		string Code { get; }
		string Message { get; }
		string Detail { get; }

		INotificationType Type { get; }

		/// <summary>
		/// JsonIgnore leaves Arguments out of System.Text.Json output.
		/// </summary>
		[JsonIgnore]
		string[] Arguments { get; }
	}

	public interface INotificationMain
	{
		string Code { get; set; }
		string Message { get; set; }
		INotification[] Details { get; set; }
	}

	/// <summary>
	/// Written to JSON by name; the numbers follow HTTP ranges from 200 to 500, and Description
	/// holds a display label.
	/// </summary>
	[System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumConverter))]
	public enum INotificationMainType
	{
		None = 0,
		[System.ComponentModel.Description("Success")] Exec = 200,
		[System.ComponentModel.Description("Warning")] Warn = 300,
		[System.ComponentModel.Description("Fail")] Fail = 400,
		[System.ComponentModel.Description("Erro")] Erro = 500,
	}

	[System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumConverter))]
	public enum INotificationType
	{
		/// <summary>
		/// Interrupt is zero, so it is the default notification type.
		/// </summary>
		Interrupt, Notify
	}
}
