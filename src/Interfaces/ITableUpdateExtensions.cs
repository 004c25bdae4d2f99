/*
 * Assigns Id values to ITableUpdate entities, using either a given id or a newly generated GUID,
 * on an instance that may also be newly created.
 */
namespace DRADANOR.LibDomain.Interfaces
{
    using System;

    using DRADANOR.LibDomain.Extensions;

    public static class ITableUpdateExtensions
    {
        public static void ComId<TEntity>(this TEntity tableUpdate, string id = null!)
            where TEntity : ITableUpdate
        {
            tableUpdate.Id = id;
        }

        /// <summary>
        /// Returns the entity, which is a new instance when tableUpdate is null.
        /// </summary>
        public static TEntity ComIdNew<TEntity>(this TEntity tableUpdate, string id = null!)
            where TEntity : ITableUpdate
        {
            // A null input is replaced by an instance from the parameterless constructor.
            tableUpdate = tableUpdate ?? (TEntity)Activator.CreateInstance(typeof(TEntity));

            // A null, empty or whitespace id falls back to GetGuid(null).
            var newId = !string.IsNullOrWhiteSpace(id) ? id : GuidExtensions.GetGuid(null);
            tableUpdate.Id = newId;
            return tableUpdate;
        }
    }
}
