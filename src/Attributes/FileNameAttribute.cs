/*
 * Resolves a file name for a type from FileNameAttribute or the type name. An optional global hook
 * can then rewrite it depending on the tenant type.
 */
using DRADANOR.LibDomain.Types;
using System;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class FileNameAttribute : Attribute
    {
        public string Name { get; private set; }
        public FileNameAttribute(string name)
        {
            Name = name;
        }
    }

    public static class FileNameExtensions
    {
        /// <summary>
        /// Unlike the other name hooks, it also receives the TenantType passed to GetFileName, so
        /// one type can map to different names per tenant. While unset, the tenant argument has no
        /// effect.
        /// </summary>
        public static System.Func<TenantType, string, string> SetFileName { get; set; }

        public static FileNameAttribute GetFileAttr(this System.Type type)
        {
            return type.GetCustomAttribute<FileNameAttribute>();
        }

        public static string GetFileName(this System.Type type, TenantType tenantType)
        {
            var result = GetFileAttr(type)?.Name ?? type.Name;
            if (SetFileName != null) result = SetFileName(tenantType, result);
            return result;
        }
    }
}
