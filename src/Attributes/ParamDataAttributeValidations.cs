/*
 * Checks a raw string against a ParamDataAttribute by dispatching on the attribute's type. Scalar
 * kinds test the string itself through conversion helpers. Option, Combine and Range test it
 * against the attribute's own Value string. Compose only looks for braces.
 */
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Utils;

namespace DRADANOR.LibDomain.Attributes
{
    public static class ParamDataAttributeValidations
    {
        /// <summary>
        /// Picks a checker for the type and runs it; Param and unknown types are not checked at
        /// all and pass.
        /// </summary>
        public static bool Validate(this ParamDataAttribute attr, string value) {
            System.Func<string, bool> validator = attr.Type switch
            {
                ParamDataType.Str => (v) => attr.ValidateStr(v),
                ParamDataType.Bool => (v) => attr.ValidateBool(v),
                ParamDataType.Date => (v) => attr.ValidateDate(v),
                ParamDataType.Int => (v) => attr.ValidateInt(v),
                ParamDataType.Real => (v) => attr.ValidateReal(v),
                ParamDataType.Option => (v) => attr.ValidateOption(v),
                ParamDataType.Combine => (v) => attr.ValidateCombine(v),
                ParamDataType.Range => (v) => attr.ValidateRange(v),
                ParamDataType.Compose=> (v) => attr.ValidateCompose(v),
                _ => null
            };

            if (validator == null) return true;
            return validator(value);
        }

        private static bool ValidateStr(this ParamDataAttribute attr, string value)
            => value.NotEmpty();

        private static bool ValidateBool(this ParamDataAttribute attr, string value)
            => value.IsTrue() | value.IsFalse();

        private static bool ValidateDate(this ParamDataAttribute attr, string value)
            => value.ToDate().NotDefault();

        private static bool ValidateInt(this ParamDataAttribute attr, string value)
            => value.ToInt().NotDefault();

        private static bool ValidateReal(this ParamDataAttribute attr, string value)
            => value.ToReal().NotDefault();

        /// <summary>
        /// Passes when GetItem on the attribute's Value yields a non-empty entry for the given
        /// value.
        /// </summary>
        private static bool ValidateOption(this ParamDataAttribute attr, string value)
        {
            var valueOption = attr.Value.GetItem(value);
            return valueOption.NotEmpty();
        }

        /// <summary>
        /// The value is split on commas and passes when at least one part yields a non-empty entry
        /// from the attribute's Value. Unknown parts alongside a known one do not make it fail.
        /// </summary>
        private static bool ValidateCombine(this ParamDataAttribute attr, string value)
        {
            var result = false;
            var valueComma = value.GetPartes(",");
            // A null split result means there is nothing to check, so the value fails.
            if (valueComma == null) return result;

            valueComma.ForEachEnum(valueItem =>
            {
                var valueOption = attr.Value.GetItem(valueItem);
                if (valueOption.NotEmpty()) result = true;
            });
            return result;
        }

        private static bool ValidateRange(this ParamDataAttribute attr, string value)
        {
            // The bounds are taken from items 0 and 1 of the attribute's Value after GetPartes
            // with "-" and ConvertToArrayInt.
            var valueRange = attr.Value.GetPartes("-").ConvertToArrayInt();
            var valueStart = valueRange.GetItem(0);
            var valueEnd = valueRange.GetItem(1);

            var valueInt = value.ToInt();
            // Both bounds are inclusive: with bounds 1 and 10, the values 1 and 10 pass and 11
            // fails.
            return valueInt >= valueStart & valueInt <= valueEnd;
        }

        private static bool ValidateCompose(this ParamDataAttribute attr, string value)
        {
            // Only checks that both braces occur somewhere in the value, not their order or
            // pairing.
            return value.Contains("{") & value.Contains("}");
        }
    }
}
