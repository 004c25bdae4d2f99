/*
 * Picks a type's public properties by their data-annotation attributes. Each IsField test checks
 * one property: Column, Key or Required present, or, for IsFieldNot, Column without Key.
 * GetPropsUtil runs Type.GetProperties through one of these tests, and each GetProps method fixes
 * which test is used.
 */
using System;
using System.Linq;
using System.Reflection;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DRADANOR.LibDomain.Utils
{
    public static class PropUtil
    /******************************************************************/
    {
        #region ================= PropUtil-1 ( GetFields )
        public static bool IsFieldAll(this PropertyInfo prop)
        /******************************************************/
        {
            return prop.GetCustomAttribute<ColumnAttribute>() != null;
        }
        public static bool IsFieldKey(this PropertyInfo prop)
        /******************************************************/
        {
            return prop.GetCustomAttribute<KeyAttribute>() != null;
        }
        public static bool IsFieldReq(this PropertyInfo prop)
        /******************************************************/
        {
            return prop.GetCustomAttribute<RequiredAttribute>() != null;
        }
        public static bool IsFieldNot(this PropertyInfo prop)
        /******************************************************/
        {
            // The non-short-circuit & evaluates both checks, but the result is the same as with
            // &&. A property with both Column and Key gives false, and one with only Column gives
            // true.
            return prop.IsFieldAll() & !prop.IsFieldKey();
        }
        public static PropertyInfo[] GetPropsUtil(this Type type, Func<PropertyInfo, bool> filter = null)
        /******************************************************/
        {
            // With no filter, the result is the same as GetPropsAll, so properties without Column
            // are left out.
            if (filter == null) filter = IsFieldAll;
            return type.GetProperties().Where(filter).ToArray();
        }
        public static PropertyInfo[] GetPropsAll(this Type type) => type.GetPropsUtil(IsFieldAll);
        public static PropertyInfo[] GetPropsKey(this Type type) => type.GetPropsUtil(IsFieldKey);
        public static PropertyInfo[] GetPropsReq(this Type type) => type.GetPropsUtil(IsFieldReq);
        public static PropertyInfo[] GetPropsNot(this Type type) => type.GetPropsUtil(IsFieldNot);
        #endregion
    }
}
