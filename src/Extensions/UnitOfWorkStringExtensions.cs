/*
 * Reconfigures the database connections of every repository exposed as a property of a unit of
 * work: it closes them, sets environment, database and optionally the connection string, then
 * opens them again.
 */
using System;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Interfaces;
using System.Reflection;

namespace DRADANOR.LibDomain.Extensions
{
    public static class UnitOfWorkStringExtensions
    {
        /// <summary>
        /// Walks all public properties and acts only on those holding an IAbstractRepository whose
        /// context is an IDbContextConnect; a context shared by two repositories receives each
        /// action twice.
        /// </summary>
        static void SetConnection(this IUnitOfWork unitOfWork, Action<IDbContextConnect> onExec)
        {
            var properties = unitOfWork.GetType().GetProperties();
            foreach (var propInfo in properties)
            {
                var repository = unitOfWork.GetValueProp(propInfo.Name) as IAbstractRepository;
                var dbContext = repository?.GetDbContext() as IDbContextConnect;
                if (dbContext != null)
                {
                    onExec?.Invoke(dbContext);
                }
            }
        }

        static void OpenConnection(this IUnitOfWork unitOfWork)
        {
            unitOfWork.SetConnection(ctx => ctx.OpenConnection());
        }

        static void CloseConnection(this IUnitOfWork unitOfWork)
        {
            unitOfWork.SetConnection(ctx => ctx.CloseConnection());
        }

        public static void SetConnectionAll(this IUnitOfWork unitOfWork, string environment = null, string database = null, string connectionString = null)
        {
            // Closing first and opening last makes the new settings take effect when the
            // connections reopen; environment and database are always passed, even as null, while
            // the connection string is passed only when given.
            unitOfWork.CloseConnection();
            unitOfWork.SetConnection(ctx => ctx.SetEnvironment(environment));
            unitOfWork.SetConnection(ctx => ctx.SetDatabase(database));
            if (connectionString != null) unitOfWork.SetConnection(ctx => ctx.SetConnectionString(connectionString));
            unitOfWork.OpenConnection();
        }
    }
}
