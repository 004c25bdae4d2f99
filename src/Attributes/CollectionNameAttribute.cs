/*
 * Resolves the collection name for a type or an object. It takes the name from
 * CollectionNameAttribute, else the bare type name, then passes it through an optional global
 * rewrite hook. The object overloads forward to the runtime type.
 */
using System;
using System.Reflection;


namespace DRADANOR.LibDomain.Attributes
{
    public class CollectionNameAttribute : Attribute
    {
        public string Name { get; private set; }
        public CollectionNameAttribute(string name)
        {
            Name = name;
        }
    }

    public static class CollectionNameAttributeExtensions
    {
        /// <summary>
        /// Static hook shared by every caller. When set, it receives the resolved name and its
        /// return value replaces it for all types at once.
        /// </summary>
        public static System.Func<string, string> SetCollectionName { get; set; }

        public static CollectionNameAttribute GetCollectionAttr(this System.Type type)
        {
            return type.GetCustomAttribute<CollectionNameAttribute>();
        }

        public static CollectionNameAttribute GetCollectionAttr(this object obj)
        {
            return GetCollectionAttr(obj.GetType());
        }

        public static string GetCollectionName(this System.Type type)
        {
            // An attribute whose Name is null also falls back to the type name, because ?? covers
            // both a missing attribute and a missing name.
            var collName = GetCollectionAttr(type)?.Name ?? type.Name;
            if (SetCollectionName != null) collName = SetCollectionName(collName);
            return collName;
        }

        public static string GetCollectionName(this object obj)
        {
            return GetCollectionName(obj.GetType());
        }

    }
}
