/*
 * Treats an entity as valid when the property marked IEntityIdAttribute has a value that
 * NotEmptyZero accepts, and swaps invalid entities for default.
 */
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Extensions
{
    public class IEntityIdAttribute : System.Attribute { }

    public static class EntityValidExtensions
    {
        public static TEntity GetValid<TEntity>(this TEntity entity) where TEntity : IEntityValid
        {
            // For reference types default is null, so callers can follow GetValid with ?..
            return !entity.IsValid() ? default : entity;
        }
        
        public static bool IsValid(this IEntityValid entity)
        {
            // A null entity passes null on to NotEmptyZero rather than throwing here.
            var idValue = entity?.GetValidStr();
            return idValue.NotEmptyZero();
        }

        public static string GetValidStr(this IEntityValid entity)
        {
            return entity.GetValuePropStr<IEntityIdAttribute>();
        }
    }
}
