using System.Collections.Generic;

namespace DRADANOR.LibDomain.Models
{
    /// <summary>
    /// Values by string key; serialises to a JSON object.
    /// </summary>
    public class ValueModelBas<TValue> : Dictionary<string, TValue>
    {
    }

    /// <summary>
    /// Text values by string key (bridge authPars, pars, formData, headers; command-line pairs).
    /// </summary>
    public class ValueModelStr : ValueModelBas<string>
    {
        public static ValueModelStr New() => new ValueModelStr();

        /// <summary>
        /// Adds or replaces the key.
        /// </summary>
        public ValueModelStr WithValue(string key, string value)
        {
            this[key] = value;
            return this;
        }
    }
}
