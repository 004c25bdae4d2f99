using System;
using System.Text.Json.Serialization;
using System.Linq;
using System.Reflection;
using System.ComponentModel.DataAnnotations;
using DRADANOR.LibDomain.Utils;

namespace DRADANOR.LibDomain.Extensions
{
    public static class ObjectUpdateExtensions
    {
        /// <summary>
        /// compare-object checked [where null]
        /// </summary>
        /// <typeparam name="TObj"></typeparam>
        /// <param name="request"></param>
        /// <param name="compare"></param>
        /// <param name="fields">checked atualizados</param>
        /// <returns></returns>
        public static TObj GetObjectCompare<TObj>(this TObj request, TObj compare,string[] fields = null) where TObj : class                                        //obj-tb
        {
            // Stays null when nothing differs. A TObj is created only on the first changed
            // property, so null means no change.
            var update = default(TObj);              //request-default
            var props = typeof(TObj).GetProperties();    //properities
            props.ForEachArray<PropertyInfo>(prop =>                //props
            {
                var valRequest = request.GetValueProp(prop.Name);
                var valCompare = compare.GetValueProp(prop.Name);
                // With fields given, properties outside the list are skipped; a null fields array
                // means all properties.
                if (fields?.Contains(prop.Name) == false) return;               //checked field updated
                var att = prop.GetJsonIgnoreProp();              //attr-json
                if (att == null) return;                                        //non att-json
                //checked ignore fields
                JsonIgnoreCondition[] vals = new JsonIgnoreCondition[] { JsonIgnoreCondition.WhenWritingDefault, JsonIgnoreCondition.WhenWritingNull };
                // Only properties marked JsonIgnore with WhenWritingDefault or WhenWritingNull are
                // compared. Every other property is never copied into the diff.
                if (!att.Condition.In(vals)) return;  //condition checked
                // A null or ignorable request value counts as equal, so it never clears a stored
                // value.
                if (prop.Name.IsEqualsValue(valRequest, valCompare)) return;  //checked-value
                if (update == null) update = Activator.CreateInstance<TObj>();//instance-insert
                update.SetValueProp(prop.Name, valRequest);//value-insert
            });
            //checked key
            if (update != null)
            {
                // Key properties are copied whether changed or not, so a non-null diff still
                // identifies its record.
                props.ForEachArray<PropertyInfo>(prop =>
                {
                    var valRequest = request.GetValueProp(prop.Name);
                    if (prop.IsFieldKey()) { update.SetValueProp(prop.Name, valRequest); } //update key
                });
            }
            return update;
        }
        /// <summary>
        /// Compare string value extensions
        /// </summary>
        /// <param name="field"></param>
        /// <param name="valueOrig"></param>
        /// <param name="valueDest"></param>
        /// <returns></returns>
        public static bool IsEqualsValue(this string field, object valueOrig, object valueDest)
        {
            // A null source value counts as unchanged.
            if (valueOrig == null) return true; //valueOrig==null
            // ignore-param
            string vOrig = field.IsIgnoreValue(string.Format("{0}", valueOrig)) ? null : string.Format("{0}", valueOrig);
            if (vOrig == null) return true; //valueOrig-ignore
            // ignore-param
            string vDest = field.IsIgnoreValue(string.Format("{0}", valueDest)) ? null : string.Format("{0}", valueDest);
            // Compares formatted text, so an int 1 and the string "1" count as equal.
            return String.Compare(vOrig, vDest) == 0;
        }
        /// <summary>
        /// field-value ignore param
        /// </summary>
        /// <param name="field"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool IsIgnoreValue(this string field, object value)
        {
            // Zero-like values are ignorable except on the listed fields, where zero is a real
            // value.
            return _ignoreValue.Contains<object>(value) && !_ignoreField.Any(x => field.IsContainsLwr(x));
        }
        /// <summary>
        /// lista valores ignore
        /// </summary>
        private static string[] _ignoreField = new[] { "estoque", "saldo", "price", "stock" };
        /// <summary>
        /// lista valores ignore
        /// </summary>
        private static string[] _ignoreValue = new[] { "0.000", "0.00", "0.0", "0", "0000-00-00" };
    }
}
