using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Exts
{
    /// <summary>
    /// Named form of ItemTagExtensions.GetItemTag (find, tag, hasTag); it sits in Exts because
    /// the same parameter types beside GetItemTag(ini, fin, inc) would clash.
    /// </summary>
    public static class ItemTagFindExtensions
    {
        /// <summary>
        /// The text after find up to the next tag, null when either is missing; hasTag keeps
        /// find and tag.
        /// </summary>
        public static string GetItemTag(this string str, string find, string tag, bool hasTag) =>
            ItemTagExtensions.GetItemTag(str, find, tag, hasTag);
    }
}
