using System;

namespace DRADANOR.LibDomain.Consumers
{
    /// <summary>
    /// Endpoint path and verb of a request class; the named properties give the site, auth
    /// value, content type and consumer type that the request readers (GetSite, GetAuth,
    /// GetContType, GetConsType) return.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NodeAttribute : Attribute
    {
        public string Node { get; }
        public RestType Rest { get; }

        public string Site { get; set; }
        public string Auth { get; set; }
        public ContType ContType { get; set; }
        public ConsType ConsType { get; set; }

        public NodeAttribute(string node, RestType rest)
        {
            Node = node;
            Rest = rest;
        }
    }
}
