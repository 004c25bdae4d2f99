/*
 * Each helper returns the given value, or the result of Equals, only when a guard check on the
 * receiver passes; otherwise it returns the type's default or false.
 */
using System;

namespace DRADANOR.LibDomain.Extensions
{
  public static class ValueUtilExtensions
  {
    public static TValue NotDefaultValue<TEnum, TValue>(this TEnum type, TValue value)
        where TEnum : struct, Enum
        => type.NotDefault() ? value : default;

    public static TValue NotEmptyValue<TValue>(this string type, TValue value)
        => type.NotEmpty() ? value : default;

    public static TValue NotNullValue<TValue>(this object type, TValue value)
        => type.NotNull() ? value : default;

    /// <summary>
    /// A receiver that fails NotDefault compares as false, even to an equal valueEq.
    /// </summary>
    public static bool NotDefaultEqual<TValue>(this TValue value, TValue valueEq)
        => value.NotDefault() ? value.Equals(valueEq) : false;

    public static bool NotEmptyEqual(this string value, string valueEq)
        => value.NotEmpty() ? value.Equals(valueEq) : false;

    public static bool NotNullEqual(this object value, object valueEq)
        => value.NotNull() ? value.Equals(valueEq) : false;
  }
}
