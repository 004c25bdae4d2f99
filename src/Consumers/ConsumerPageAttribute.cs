/*
 * Lets a class declare its paging direction through ConsPageAttribute. The extension methods read
 * the attribute from a type or from an instance's runtime type.
 */
using System;
using System.Reflection;

namespace DRADANOR.LibDomain.Consumers
{
	public class ConsPageAttribute : Attribute
	{
		public ConsPageType Type { get; private set; }

		public ConsPageAttribute(ConsPageType type)
		{ 
			Type = type;
		}
	}

	public static class ConsPageAttrExtensions
	{
		public static ConsPageAttribute GetConsPageAttr(this Type type) => type.GetCustomAttribute<ConsPageAttribute>();

		public static ConsPageAttribute GetConsPageAttr(this object obj) => obj.GetType().GetConsPageAttr();

		/// <summary>
		/// A class without the attribute counts as Man, so forward paging is the default.
		/// </summary>
		public static ConsPageType GetConsPageType(this Type type) => type.GetConsPageAttr()?.Type ?? ConsPageType.Man;

		public static ConsPageType GetConsPageType(this object obj) => obj.GetType().GetConsPageType();

	}
}
