using System;
using System.Reflection;

namespace DRADANOR.LibDomain.Extensions
{
    /// <summary>
    /// Mapper Attribute Update
    /// </summary>
    public class MapperUpdateAttribute:Attribute
    {
        /// <summary>
        /// enumerado [exists/non]
        /// </summary>
        public MapperUpdateType Type { get; private set; }

        /// <summary>
        /// The type lets MapperUpdate callers exempt this property from being refilled from the
        /// existing record by listing it in their types array.
        /// </summary>
        public MapperUpdateAttribute(MapperUpdateType type)
        {
            Type = type;
        }
    }
    /// <summary>
    /// extensions mapper update attr
    /// </summary>
    public static class MapperUpdateAttributeExtensions
    {
        /// <summary>
        /// obtêm atrr mapper update
        /// </summary>
        /// <param name="prop"></param>
        /// <returns></returns>
        public static MapperUpdateAttribute GetMapperUpdateAttr(this PropertyInfo prop)
            => prop.GetCustomAttribute<MapperUpdateAttribute>();
            
    }
}
