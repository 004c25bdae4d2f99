using DRADANOR.LibDomain.Interfaces;

namespace DRADANOR.LibDomain.Extensions
{
    public static class DbOptionExtensions
    {
        /// <summary>
        /// Whether the option names the entity (its type name, any case) among its projects; a
        /// null option or project list names none.
        /// </summary>
        public static bool IsProjectsEnt<TEntity>(this IDbOption option) =>
            option?.Projects.IsContainsLwr(typeof(TEntity).Name) == true;
    }
}
