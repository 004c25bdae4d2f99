/*
 * Marks properties for CSV export and resolves each marked property's column name and text value.
 * GetPropsCsv keeps only the properties that carry the attribute, in reflection order. GetAttrCsv
 * sets a blank Name to the property name on the instance it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DRADANOR.LibDomain.Extensions
{
    public class CsvFieldAttribute : Attribute
    {
        public string Name { get; private set; }

        public CsvFieldAttribute() { }

        public CsvFieldAttribute(string name)
        {
            Name = name;
        }

        public CsvFieldAttribute WithName(string name)
        {
            Name = name;
            return this;
        }
    }

    public static class CsvFieldAttributeExtensions
    {
        /// <summary>
        /// Properties come from the static type TModel, not the runtime type of model, so a derived
        /// object passed as its base type yields only the base type's properties.
        /// </summary>
        public static PropertyInfo[] GetPropsCsv<TModel>(this TModel model)
        {
            var propsCsv = new List<PropertyInfo>();

            var props = typeof(TModel).GetProperties();
            foreach (var prop in props)
            {
                var attr = prop.GetAttrCsv();
                if (attr != null)
                    propsCsv.Add(prop);
            }

            return propsCsv.ToArray();
        }

        public static CsvFieldAttribute GetAttrCsv(this PropertyInfo prop)
        {
            var attr = prop.GetCustomAttribute<CsvFieldAttribute>();
            if (attr != null && attr.Name.IsEmpty())
                attr.WithName(prop.Name);

            return attr;
        }

        /// <summary>
        /// Unlike GetAttrCsv, this throws NullReferenceException when the property has no
        /// CsvFieldAttribute, so it expects properties already filtered by GetPropsCsv.
        /// </summary>
        public static string GetNameCsv(this PropertyInfo prop)
            => prop.GetCustomAttribute<CsvFieldAttribute>().Name ?? prop.Name;

        public static string GetValueCsv(this PropertyInfo prop, object model)
            => prop.GetValue(model).ToStr();
    }
}
