/*
 * Exception for a rejected state registration value that keeps the value. The second constructor
 * also names the state in the message, but stores only the value.
 */
using DRADANOR.LibDomain.Extensions;
using System;

namespace DRADANOR.LibDomain.Validations
{
    public class StateRegisException : Exception
    {
        public string Value { get; }
        public StateRegisException(string value)
            : base($@"State registration ""{value}"" invalid")
        {
            Value = value;
        }
        public StateRegisException(string value, string state)
            : base($@"State registration ""{value}"" invalid of state {state}")
        {
            Value = value;
        }
    }
}
