using System;
namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// extensions environment params
    /// </summary>
    public static class EnvironmentExtensions
    {
        /// <summary>
        /// predicado set value is empty
        /// </summary>
        /// <param name="part"></param>
        public static void SetEnvironmentValueIsEmpy(this String part)
        {
             var key = part.CodPart();
             // Only fills the variable when its current value counts as empty, so a value already
             // set in the process environment wins.
             if (Environment.GetEnvironmentVariable(key).IsEmpty())
             {
                var value = part.ValPart();
                Environment.SetEnvironmentVariable(key, value);
             }
        }
    }
}
