/*
 * Reads TenantAttribute from a type or from an object's runtime type. The attribute's tenant type
 * defaults to Data when it is built without one, while an unmarked type yields null.
 */
using DRADANOR.LibDomain.Types;
using System;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class TenantAttribute : Attribute
    {
        public TenantType Type { get; private set; }
        public TenantAttribute(TenantType type = TenantType.Data) { Type = type; }
    }

    public static class TenantExtensions
    {
        public static TenantAttribute GetTenantAttr(this System.Type type)
        {
            return type.GetCustomAttribute<TenantAttribute>();
        }

        public static TenantAttribute GetTenantAttr(this object obj)
        {
            return GetTenantAttr(obj.GetType());
        }
    }
}
