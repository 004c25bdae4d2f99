using System; 
namespace DRADANOR.LibDomain.Extensions 
{
	public static class EnumParseExtensions
	{
		/// <summary>
		/// Parser para universo de de -1 ate n(Enums),[com int]
		/// </summary>
		/// <typeparam name="TEnum"></typeparam>
		/// <param name="enum"></param>
		/// <returns></returns>
        public static TEnum ParseEnumInt<TEnum>(this object @enum) where TEnum : struct 
		{
			// The unboxing cast requires the object to hold an int or an enum backed by int; any
			// other boxed type throws.
			var strReceive = ((int)@enum).ToString();
			// The TryParse result is ignored, so text that fails to parse yields the default
			// (zero) member.
			Enum.TryParse(strReceive, true, out TEnum result);
			return result;
		}

		/// <summary>
		/// Parser para universo de de -1 ate n(Enums),[com string]
		/// </summary>
		/// <typeparam name="TEnum"></typeparam>
		/// <param name="enum"></param>
		/// <returns></returns>
        public static TEnum ParseEnumStr<TEnum>(this object @enum) where TEnum : struct 
		{
			// Matches a member name or a numeric string, ignoring case; failure yields the default
			// value.
			var strReceive = @enum.ToString();
			Enum.TryParse(strReceive, true, out TEnum result);
			return result;
		}
	}
}
