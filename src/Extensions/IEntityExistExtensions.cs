/*
 * Marks entities that can carry an already existing object, and tests for that object or casts it.
 */
namespace DRADANOR.LibDomain.Extensions
{
    public interface IEntityExist
    {
        object ObjExist { get; set; }

        public bool IsExist => ObjExist != null;
    }

    public static class EntityExistExtensions
    {
        public static bool IsExist(this IEntityExist entity) => entity.ObjExist != null;
        /// <summary>
        /// Returns null both when ObjExist is null and when it holds some other type than TItem.
        /// </summary>
        public static TItem GetObjExist<TItem>(this IEntityExist entity) where TItem : class => entity.ObjExist as TItem;
    }
}
