/*
 * Resolves a query name for a type or an object from QueryAttribute or the type name. The result
 * then goes through an optional global rewrite hook. The object overloads forward to the runtime
 * type.
 */
using System;
using System.Reflection;

namespace DRADANOR.LibDomain.Attributes
{
    public class QueryAttribute : Attribute
    {
        public string Name { get; private set; }
        public QueryAttribute(string name)
        {
            Name = name;
        }
    }

    public static class QueryExtensions
    {
        /// <summary>
        /// Static and shared by every caller. When set, its return value replaces every resolved
        /// query name.
        /// </summary>
        public static System.Func<string, string> SetQueryName { get; set; }

        public static QueryAttribute GetQueryAttr(this System.Type type)
        {
            return type.GetCustomAttribute<QueryAttribute>();
        }

        public static QueryAttribute GetQueryAttr(this object obj)
        {
            return GetQueryAttr(obj.GetType());
        }

        public static string GetQueryName(this System.Type type)
        {
            // An attribute whose Name is null also falls back to the type name.
            var queryName = GetQueryAttr(type)?.Name ?? type.Name;
            if (SetQueryName != null) queryName = SetQueryName(queryName);
            return queryName;
        }

        public static string GetQueryName(this object obj)
        {
            return GetQueryName(obj.GetType());
        }

    }
}
