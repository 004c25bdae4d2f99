/*
 * Builds SELECT text for an entity type by passing the type, a value and a where clause to
 * SelectModel's fluent builder. The generic shortcuts each supply only one of value or where and
 * pass null for the other.
 */
using DRADANOR.LibDomain.Models;
using System;

namespace DRADANOR.LibDomain.Utils
{
    public static class QueryUtil
    /******************************************************************/
    {
        #region ================= QueryUtil-1 ( GetInsert::GetUpdate )
        public static string GetSelect(this Type type, object value = null, string where = null)
        /******************************************************/
        {
            return SelectModel.New().WithType(type).WithValue(value).WithWhere(where).GetSelect();
        }
        public static string GetSelectVal<TEntity>(this object value) => typeof(TEntity).GetSelect(value, null);
        public static string GetSelectWhr<TEntity>(this string where) => typeof(TEntity).GetSelect(null, where);
        #endregion
    }
}
