using System.Linq; 
namespace DRADANOR.LibDomain.Extensions 
{
	public static class EnumMessageExtensions
	{
		/// <summary>
		/// Anotation no xmlEnum:
		/// [XmlEnum(Name = "Nao é a seguradora atualmente do dependente ({0}?)")]
		/// </summary>
		/// <typeparam name="TEnum"></typeparam>
		/// <param name="type"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		public static string GetMessage<TEnum>(this TEnum type, params object[] values) where TEnum : struct 
		{
			// The XmlEnum name is preferred as the message template; the description is only a
			// fallback when it is empty.
			var msgEnum = type.GetXmlEnum<TEnum>(string.Empty);
			if (msgEnum.IsEmpty()) msgEnum = type.GetDescription<TEnum>();
			// Formatting runs only when arguments are given, so a template with "{0}" is returned
			// as is when there are none.
			return values != null && values.Any() ? string.Format(msgEnum, values) : msgEnum;
		}
	}
}
