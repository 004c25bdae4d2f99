/*
 * Defines ParamDataAttribute, which carries a description, a data type and an optional value
 * string, and is read from an enum member through GetParamData. The type predicates split the
 * kinds into simple scalars (IsSugest covers Str, Bool, Date, Int and Real) and kinds that rely on
 * Value (IsValue covers Option, Combine, Param, Range and Compose). Each Get accessor returns
 * Value only when the attribute's type matches its own kind, so reading through the wrong accessor
 * yields null.
 */
using DRADANOR.LibDomain.Extensions;
using System;

namespace DRADANOR.LibDomain.Attributes
{
    public static class ParamDataTypeExtensions
    {
        public static bool IsStr(this ParamDataType type) => type.Equals(ParamDataType.Str);
        public static bool IsBool(this ParamDataType type) => type.Equals(ParamDataType.Bool);
        public static bool IsDate(this ParamDataType type) => type.Equals(ParamDataType.Date);
        public static bool IsInt(this ParamDataType type) => type.Equals(ParamDataType.Int);
        public static bool IsReal(this ParamDataType type) => type.Equals(ParamDataType.Real);
        /// <summary>
        /// The non-short-circuit | evaluates all five comparisons, but the result is the same as
        /// with ||.
        /// </summary>
        public static bool IsSugest(this ParamDataType type) => IsStr(type) | IsBool(type) | IsDate(type) | IsInt(type) | IsReal(type);

        public static bool IsOption(this ParamDataType type) => type.Equals(ParamDataType.Option);
        public static bool IsCombine(this ParamDataType type) => type.Equals(ParamDataType.Combine);
        public static bool IsCompose(this ParamDataType type) => type.Equals(ParamDataType.Compose);
        public static bool IsParam(this ParamDataType type) => type.Equals(ParamDataType.Param);
        public static bool IsRange(this ParamDataType type) => type.Equals(ParamDataType.Range);
        public static bool IsValue(this ParamDataType type) => IsOption(type) | IsCombine(type) | IsParam(type) | IsRange(type) | IsCompose(type);
    }

    public class ParamDataAttribute : Attribute
    {
        public string Desc { get; private set; }
        public ParamDataType Type { get; private set; }
        public string Value { get; private set; }

        /// <summary>
        /// A description alone produces a Str parameter with no value.
        /// </summary>
        public ParamDataAttribute(string desc) : this(desc, ParamDataType.Str, null) { }
        public ParamDataAttribute(string desc, ParamDataType type) : this(desc, type, null) { }
        public ParamDataAttribute(string desc, ParamDataType type, string value)
        {
            Desc = desc;
            Type = type;
            Value = value;
        }
    }

    public static class ParamDataAttributeExtensions
    {
        public static string GetDescr(this ParamDataAttribute paramData)
        {
            var isSugest = paramData.Type.IsSugest();
            var xmlTyp = paramData.Type.GetXmlEnum()
                ;
            // For scalar kinds, GetXmlEnum's name for the type is appended as " [ name ]", unless
            // the description already contains '['. For other kinds descMore stays null, and
            // appending null leaves Desc unchanged.
            var descMore = isSugest & !paramData.Desc.Contains("[") ? $" [ {xmlTyp} ]" : null;
            return paramData.Desc + descMore;
        }

        public static string GetOption(this ParamDataAttribute paramData)
        {
            return paramData.Type.IsOption() ? paramData.Value : null;
        }


        public static string GetCombine(this ParamDataAttribute paramData)
        {
            return paramData.Type.IsCombine() ? paramData.Value : null;
        }

        public static string GetCompose(this ParamDataAttribute paramData)
        {
            return paramData.Type.IsCompose() ? paramData.Value : null;
        }

        public static string GetParam(this ParamDataAttribute paramData)
        {
            return paramData.Type.IsParam() ? paramData.Value : null;
        }

        /// <summary>
        /// Only a Range attribute has its Value passed through GetPartes with "-" and then
        /// ConvertToArrayInt. Every other kind returns null without touching Value.
        /// </summary>
        public static int[] GetRange(this ParamDataAttribute paramData)
        {
            return paramData.Type.IsRange()
                ? paramData.Value.GetPartes("-").ConvertToArrayInt()
                : null;
        }

        public static ParamDataAttribute GetParamData<TEnum>(this TEnum type)
            where TEnum : struct, System.Enum
        {
            return type.GetAttributeEnum<ParamDataAttribute>();
        }
    }
}
