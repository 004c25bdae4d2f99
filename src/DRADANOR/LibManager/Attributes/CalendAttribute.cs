/*
 * Attaches a schedule, made of a frequency type, a value and a time, to enum members or types, and
 * reads it back through three extension methods.
 */
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Models;
using System;
using System.Reflection;

namespace DRADANOR.LibManager.Attributes
{
	public class CalendAttribute : Attribute
	{
		public FreqType FreqType { get; private set; }
		public int FreqValue { get; private set; }
		public string Time { get; private set; }

		/// <summary>
		/// Defaults are FreqType.NotInf, 0 and null, so a bare [Calend] still sets all three
		/// fields.
		/// </summary>
		public CalendAttribute(FreqType type = FreqType.NotInf, int value = 0, string time = null) => (FreqType, FreqValue, Time) = (type, value, time);
	}

	public static class CalendAttributeExtensions
	{
		public static CalendAttribute GetCalendAttrEnum<TEnum>(this TEnum type) where TEnum : struct => type.GetAttributeEnum<CalendAttribute>();

		/// <summary>
		/// Reads from the runtime type and returns null when no attribute is present; a null obj
		/// throws at GetType.
		/// </summary>
		public static CalendAttribute GetCalendAttrObj(this object obj) => obj.GetType().GetCustomAttribute<CalendAttribute>();

		public static CalendAttribute GetCalendAttrType(this Type type) => type.GetCustomAttribute<CalendAttribute>();
	}
}
