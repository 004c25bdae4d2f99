/*
 * Searches an object by reflection for the first public property of a data type that carries
 * attribute TAttr accepted by a predicate, and returns its value or its property name. The public
 * GetValueProp loops over the object's properties, skips those flagged by IsValueIgnore, and hands
 * each to the private dispatcher. The dispatcher picks a handler by the property's type. The list
 * and class handlers call back into the public method, on the first element or on the nested
 * object. The typed wrappers only convert that single result.
 */
using System;
using System.Reflection;
using DRADANOR.LibDomain.ExtentionsDomain;

namespace DRADANOR.LibDomain.Extensions
{
  public static class ValuePropExtensions
  {
    public static string GetNameProp<TAttr>(this object obj, FuncValueProp<TAttr> func = null)
        where TAttr : Attribute => GetValueProp(obj, func, true).ToStr();

    public static bool GetValuePropBool<TAttr>(this object obj, FuncValueProp<TAttr> func = null)
        where TAttr : Attribute => GetValueProp(obj, func).ToBool();

    public static DateTime GetValuePropDate<TAttr>(this object obj, FuncValueProp<TAttr> func = null)
        where TAttr : Attribute => GetValueProp(obj, func).ToDate();

    public static int GetValuePropInt<TAttr>(this object obj, FuncValueProp<TAttr> func = null)
        where TAttr : Attribute => GetValueProp(obj, func).ToInt();

    public static double GetValuePropReal<TAttr>(this object obj, FuncValueProp<TAttr> func = null)
        where TAttr : Attribute => GetValueProp(obj, func).ToReal();

    public static string GetValuePropStr<TAttr>(this object obj, FuncValueProp<TAttr> func = null)
        where TAttr : Attribute => GetValueProp(obj, func).ToStr();

    /// <summary>
    /// Returns at the first non-null match, so a property holding null is passed over. Any
    /// exception during the scan makes the result null for this object; in a nested call that only
    /// makes the enclosing loop move on. With propName true, a nested match reports the outer
    /// property's name, because the recursive calls don't pass propName.
    /// </summary>
    public static object GetValueProp<TAttr>(this object obj, FuncValueProp<TAttr> func = null, bool propName = false)
        where TAttr : Attribute
    {
    if (obj == null)
      return null;

    // A null predicate accepts every TAttr instance.
    if (func == null) func = (p) => true;

    try {
      PropertyInfo[] getprops = obj.GetType().GetProperties();
      foreach (PropertyInfo prop in getprops) {
        if (prop.IsValueIgnore()) continue;

        object val = GetValueProp(prop, obj, func);
        if (val != null) {
          return propName ? prop.Name : val;
        }
      }
    } catch { }
    
    return null;
    }

    private static object GetValueProp<TAttr>(this PropertyInfo prop, object obj, FuncValueProp<TAttr> func)
        where TAttr : Attribute
    {
        var isMtd = prop.PropertyType.IsValueMethod();
        var isVal = prop.PropertyType.IsDataType();
        var isArr = prop.PropertyType.IsValueList();
        var isCls = prop.PropertyType.IsValueObj();

        // Type checks run in this order, so a type that fits several takes the first handler; a
        // type that fits none gives null.
        Func<object> getValue = isMtd
            ? () => GetValuePropMtd(prop, obj, func)
            : isVal
                ? () => GetValuePropVal(prop, obj, func)
                : isArr
                    ? () => GetValuePropArr(prop, obj, func)
                    : isCls
                        ? () => GetValuePropCls(prop, obj, func)
                        : (Func<object>)null;
        
        return getValue != null ? getValue() : null;
    }

    #region " Value Prop IEnumerable"

    private static object GetValuePropArr<TAttr>(this PropertyInfo prop, object obj, FuncValueProp<TAttr> func)
        where TAttr : Attribute
    {
    object list = prop.GetValue(obj);
    var array = list as System.Collections.IEnumerable;
    if (array == null) return null;

    // Only the first element is searched; later elements are ignored.
    var first = array.GetFirst();
    return GetValueProp(first, func);
    }

    #endregion

    #region " Value Prop Class"

    private static object GetValuePropCls<TAttr>(this PropertyInfo prop, object obj, FuncValueProp<TAttr> func)
        where TAttr : Attribute
    {
    object item = prop.GetValue(obj);
    return GetValueProp(item, func);
    }

    #endregion

    #region " Value Prop Method"

    private static object GetValuePropMtd<TAttr>(this PropertyInfo prop, object obj, FuncValueProp<TAttr> func)
        where TAttr : Attribute
    {
        return null;
    }

    #endregion

    #region " Value Prop Value"

    private static object GetValuePropVal<TAttr>(this PropertyInfo prop, object obj, FuncValueProp<TAttr> func)
        where TAttr : Attribute
    {
    // A property without TAttr, or whose attribute the predicate rejects, is not read at all.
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
