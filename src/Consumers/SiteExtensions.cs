using System.Reflection;

namespace DRADANOR.LibDomain.Consumers
{
    public static class SiteExtensions
    {
        /// <summary>
        /// The site of the request's [Node]; null without one.
        /// </summary>
        public static string GetSite(this object request) => request.GetNodeAttr()?.Site;

        internal static NodeAttribute GetNodeAttr(this object request) =>
            request?.GetType().GetCustomAttribute<NodeAttribute>();
    }
}
