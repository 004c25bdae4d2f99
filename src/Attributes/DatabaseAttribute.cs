/*
 * Resolves a database name for a type from the Uri in DatabaseAttribute, falling back to the type
 * name. The result then goes through an optional global rewrite hook.
 */
using System;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class DatabaseAttribute : Attribute
    {
        public string Uri { get; private set; }
        public DatabaseAttribute(string uri)
        {
            Uri = uri;
        }
    }

    public static class DatabaseExtensions
    {
        /// <summary>
        /// Static and shared by every caller. Once set, it rewrites every database name resolved
        /// afterwards, for all types.
        /// </summary>
        public static System.Func<string, string> SetDatabaseName { get; set; }

        public static DatabaseAttribute GetDatabaseAttr(this System.Type type)
        {
            return type.GetCustomAttribute<DatabaseAttribute>();
        }

        public static string GetDatabaseName(this System.Type type)
        {
            var databaseName = GetDatabaseAttr(type)?.Uri ?? type.Name;
            if (SetDatabaseName != null) databaseName = SetDatabaseName(databaseName);
            return databaseName;
        }
    }
}
