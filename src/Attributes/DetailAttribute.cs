/*
 * Lets a type or a member carry any number of DetailAttribute entries and reads them back by
 * reflection. Each entry names an element type and a list of field names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DRADANOR.LibDomain.Attributes
{
    /// <summary>
    /// AllowMultiple lets one target list several element types, each with its own field list.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class DetailAttribute : Attribute
    {
        public Type ElementType { get; private set; }
        public string[] Fields { get; private set; }

        public DetailAttribute(Type elementType, params string[] fields)
        {
            ElementType = elementType;
            Fields = fields;
        }
    }

    public static class DetailExtensions
    {
        public static DetailAttribute GetDetailAttribute(this PropertyInfo prop)
        {
            return prop.GetCustomAttribute<DetailAttribute>();
        }

        /// <summary>
        /// Copies every DetailAttribute on the object's runtime type into an array. An unmarked
        /// type gives an empty array, not null.
        /// </summary>
        public static DetailAttribute[] GetDetails(this object obj)
        {
            var result = new List<DetailAttribute>();
            var attrs = obj.GetType().GetCustomAttributes<DetailAttribute>();
            foreach (var attr in attrs)
            {
                result.Add(attr);
            }
            return result.ToArray();
        }
    }
}
