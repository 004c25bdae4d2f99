/*
 * Resolves a table name for a type or an object from TableNameAttribute or the type name. The
 * result then goes through an optional global rewrite hook. The object overloads forward to the
 * runtime type.
 */
using System;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class TableNameAttribute : Attribute
    {
        public string Name { get; private set; }
        public TableNameAttribute(string name)
        {
            Name = name;
        }
    }

    public static class TableNameExtensions
    {
        /// <summary>
        /// Static and shared by every caller. When set, its return value replaces every resolved
        /// table name.
        /// </summary>
        public static System.Func<string, string> SetTableName { get; set; }

        public static TableNameAttribute GetTableAttr(this System.Type type)
        {
            return type.GetCustomAttribute<TableNameAttribute>();
        }

        public static TableNameAttribute GetTableAttr(this object obj)
        {
            return GetTableAttr(obj.GetType());
        }

        public static string GetTableName(this System.Type type)
        {
            // An attribute whose Name is null also falls back to the type name.
            var tableName = GetTableAttr(type)?.Name ?? type.Name;
            if (SetTableName != null) tableName = SetTableName(tableName);
            return tableName;
        }

        public static string GetTableName(this object obj)
        {
            return GetTableName(obj.GetType());
        }

    }
}
