/*
 * Reports whether the SoDigitos result of a string is not empty, starts with a digit and is one
 * repeated character, as in 000 or 77777.
 */
using DRADANOR.LibDomain.Extensions;
using System.Linq;

namespace DRADANOR.LibDomain.Validations
{
    public static class RepeatValidations
    {
        public static bool IsRepeat(this string value)
        {
            value = value?.SoDigitos();
            if (value.IsEmpty()) return false;
            var result = char.IsDigit(value[0]);
            if (!result) return false;
            var count = value.GroupBy(x => x).Count();
            return count == 1;
        }
    }
}
