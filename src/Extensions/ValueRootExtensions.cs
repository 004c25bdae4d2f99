/*
 * Finds the value or name of the first public property on the object itself that has a data type
 * and carries attribute TAttr accepted by the predicate. Unlike the property search beside it, it
 * does not skip ignored properties and does not look into lists or nested objects. The typed
 * wrappers convert the single result.
 */
using System;
using System.Reflection;
using DRADANOR.LibDomain.ExtentionsDomain;

namespace DRADANOR.LibDomain.Extensions
{
  public static class ValueRootExtensions
  {
    public static bool GetValueRootBool<TAttr>(this object obj, FuncValueRoot<TAttr> func = null)
        where TAttr : Attribute => GetValueRoot(obj, func).ToBool();

    public static DateTime GetValueRootDate<TAttr>(this object obj, FuncValueRoot<TAttr> func = null)
        where TAttr : Attribute => GetValueRoot(obj, func).ToDate();

    public static int GetValueRootInt<TAttr>(this object obj, FuncValueRoot<TAttr> func = null)
        where TAttr : Attribute => GetValueRoot(obj, func).ToInt();

    public static double GetValueRootReal<TAttr>(this object obj, FuncValueRoot<TAttr> func = null)
        where TAttr : Attribute => GetValueRoot(obj, func).ToReal();

    public static string GetValueRootStr<TAttr>(this object obj, FuncValueRoot<TAttr> func = null)
        where TAttr : Attribute => GetValueRoot(obj, func).ToStr();

    /// <summary>
    /// A null object returns null at once, and a null predicate becomes one that accepts
    /// everything. Any exception while scanning makes the result null.
    /// </summary>
    public static object GetValueRoot<TAttr>(this object obj, FuncValueRoot<TAttr> func = null, bool propName = false)
        where TAttr : Attribute
    {
    if (obj == null)
      return null;

    if (func == null) func = (p) => true;

    try {
      PropertyInfo[] getprops = obj.GetType().GetProperties();
      foreach (PropertyInfo prop in getprops) {
        object val = prop.GetValueRoot(obj, func);
        if (val != null) {
          return propName ? prop.Name : val;
        }
      }
    } catch { }
    
    return null;
    }

    private static object GetValueRoot<TAttr>(this PropertyInfo prop, object obj, FuncValueRoot<TAttr> func)
        where TAttr : Attribute
    {
        // Properties that are not data types give null and are passed over.
        Func<object> getValue = prop.PropertyType.IsDataType()
            ? () => GetValueRootVal(prop, obj, func)
            : (Func<object>)null;
        
        return getValue != null ? getValue() : null;
    }

    #region " Value Root Value"

    private static object GetValueRootVal<TAttr>(this PropertyInfo prop, object obj, FuncValueRoot<TAttr> func)
        where TAttr : Attribute
    {
    var attr = prop.GetCustomAttribute<TAttr>();
    if (attr != null && func(attr)) {
      object value = prop.GetValue(obj);
      return value;
    }

    return null;
    }
    #endregion
  }
}
