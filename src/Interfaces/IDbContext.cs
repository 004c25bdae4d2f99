/*
 * Splits database context duties into narrow contracts: typed entity sets, raw commands,
 * connection and environment settings, and raw SQL queries. GetDbSet returns an IDbContextSet for
 * each entity type. That set combines lookup, querying and writes, and it also inherits IDbCommit,
 * so SetAutoCommit and SaveChanges sit beside its writes.
 */
using DRADANOR.LibDomain.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRADANOR.LibDomain.Interfaces
{
    public interface IDbContext
    {
        TenantType TenantType { get; }
        IDbContextSet<TEntity> GetDbSet<TEntity>() where TEntity : class;
    }

    public interface IDbContextCommand
    {
        object ExecCommand(string cmd);
        object ExecScalar(string sql);
    }

    public interface IDbContextConnect
    {
        void OpenConnection();
        void CloseConnection();

        string GetDatabase();
        void SetDatabase(string database);

        string GetEnvironment();
        void SetEnvironment(string environment);

        string GetConnectionString();
        void SetConnectionString(string connectionString);

        /// <summary>
        /// name defaults to null and open defaults to true, so a plain call asks for an opened
        /// connection.
        /// </summary>
        System.Data.IDbConnection GetDbConnection(string name = null, bool open = true);
    }

    public interface IDbContextQuery
    {
        System.Collections.Generic.IEnumerable<TEntity> GetQuery<TEntity>(string sql);

        /// <summary>
        /// Each overload takes a map that builds one TReturn from two to five typed parts of a row,
        /// and splitOn marks where those parts divide.
        /// </summary>
        System.Collections.Generic.IEnumerable<TReturn> GetQuery<TFirst, TSecond, TReturn>(string sql, Func<TFirst, TSecond, TReturn> map, string splitOn);
        System.Collections.Generic.IEnumerable<TReturn> GetQuery<TFirst, TSecond, TThird, TReturn>(string sql, Func<TFirst, TSecond, TThird, TReturn> map, string splitOn);
        System.Collections.Generic.IEnumerable<TReturn> GetQuery<TFirst, TSecond, TThird, TFourth, TReturn>(string sql, Func<TFirst, TSecond, TThird, TFourth, TReturn> map, string splitOn);
        System.Collections.Generic.IEnumerable<TReturn> GetQuery<TFirst, TSecond, TThird, TFourth, TFifth, TReturn>(string sql, Func<TFirst, TSecond, TThird, TFourth, TFifth, TReturn> map, string splitOn);
    }

    public interface IDbContextSet<TEntity> : IDbCommit where TEntity : class
    {
        TEntity FindById(TEntity entity);
        /// <summary>
        /// query may be left out; it defaults to null.
        /// </summary>
        IQueryable<TEntity> GetAll(IDbQuery query = null);

        void Add(TEntity entity);
        void AddOrUpdate(TEntity entity);
        void Update(TEntity entity);
        void Remove(TEntity entity);
        void RemoveFilter(IEnumerable<IFilterEnt> filters);
    }
}
