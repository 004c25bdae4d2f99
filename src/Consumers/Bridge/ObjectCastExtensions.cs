namespace DRADANOR.LibDomain.Consumers.Bridge
{
    /// <summary>
    /// Kept in the namespace of its callers (BridgeExtensions): an object-wide Cast&lt;T&gt; in
    /// DRADANOR.LibDomain.Extensions would hide LINQ's Enumerable.Cast&lt;T&gt; in every file of that
    /// namespace.
    /// </summary>
    public static class ObjectCastExtensions
    {
        /// <summary>
        /// The object as T, or default when it is not a T.
        /// </summary>
        public static T Cast<T>(this object value) =>
            value is T result ? result : default;
    }
}
