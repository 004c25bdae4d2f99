/*
 * Checks that a value is in an allowed set using Contains. On a miss it throws ListException with
 * the field description, the value's text and the allowed values joined by commas.
 */
using System;
using System.Linq;

namespace DRADANOR.LibDomain.Validations
{
    public class ListException : Exception
    {
        public string Value { get; }
        public ListException(string descr, string value, string list)
            : base($@"value ""{value}"" of field ""{descr}"" not contained in the list [ {list} ]")
        {
            Value = value;
        }
    }
    public static class ListValidation
    {
        public static bool IsItemValid<TItem>(this TItem item, string descr, params TItem[] list)
        {
            // With no allowed values given, the list is empty and every item throws.
            if (!list.Contains(item)) throw new ListException(descr, $"{item}", string.Join(", ", list));
            return true;
        }
    }
}
