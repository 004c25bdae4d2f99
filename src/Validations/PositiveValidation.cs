/*
 * Checks that an int or double is not negative, with zero counting as positive. The Valid variants
 * throw PositiveException naming the field instead of returning false.
 */
using System;

namespace DRADANOR.LibDomain.Validations
{
    public class PositiveException : Exception
    {
        public string Name { get; }

        public PositiveException(string name)
         : base($@"field {name} must be positive")
        {
            Name = name;
        }
    }

    public static class PositiveValidation
    {
        public static bool IsPositiveValid(this double value, string name)
        {
            if (!value.IsPositive()) throw new PositiveException(name);
            return true;
        }
        /// <summary>
        /// Zero passes, and NaN fails because every comparison with NaN is false.
        /// </summary>
        public static bool IsPositive(this double value) =>
            value >= 0;

        public static bool IsPositiveValid(this int value, string name)
        {
            if (!value.IsPositive()) throw new PositiveException(name);
            return true;
        }

        public static bool IsPositive(this int value) =>
         value >= 0;
    }
}
