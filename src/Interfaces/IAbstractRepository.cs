/*
 * Splits repository contracts by role: context access, raw commands, connection settings, raw SQL
 * queries, loading, views and per-entity CRUD. The generic CRUD contract is the base. The storer
 * variant extends it with loading and an execute switch, and the view variant queries through an
 * entity that supplies its own SQL.
 */
using System.Linq;

namespace DRADANOR.LibDomain.Interfaces
{
	public interface IAbstractRepository
	{
		IDbContext GetDbContext();
	}

	public interface IAbstractRepositoryCommand
	{
		void ExecCommand(string cmd);
		/// <summary>
		/// Returns a long, so the scalar result has to fit in an Int64.
		/// </summary>
		long ExecEscalar(string sql);
	}

	public interface IAbstractRepositoryConnect
	{
		void SetConnectionString(string connectionString);
		void SetDatabase(string database);
	}

	public interface IAbstractRepositoryQuery
	{
		System.Collections.Generic.IList<TEntity> GetQuery<TEntity>(string sql);
	}

	public interface IAbstractRepositoryStorer<TEntity> : IAbstractRepository<TEntity> where TEntity : class
	{
		void SetExecute(bool value);
		void SetListAll(System.Collections.Generic.IEnumerable<TEntity> result, IDbOption option);
		void SetItemAll(TEntity entity);
	}

	public interface IAbstractRepositoryView<TEntity> where TEntity : class, IViewEnt
	{
		/// <summary>
		/// TEntity must implement IViewEnt, whose GetSql supplies the query text.
		/// </summary>
		System.Collections.Generic.IList<TEntity> GetQuery(TEntity obj);
	}

	public interface IAbstractRepository<TEntity> where TEntity : class
	{
		TEntity FindById(TEntity entity);
		/// <summary>
		/// query defaults to null, so callers may leave it out.
		/// </summary>
		IQueryable<TEntity> GetListAll(IDbQuery query = null);

		void Add(TEntity obj);
		void AddMany(System.Collections.Generic.IEnumerable<TEntity> listObj);
		void AddOrUpdate(TEntity obj);
		void AddOrUpdateMany(System.Collections.Generic.IEnumerable<TEntity> listObj);
		void Update(TEntity obj);
		void UpdateMany(System.Collections.Generic.IEnumerable<TEntity> listObj);
		void Remove(TEntity obj);
		void RemoveMany(System.Collections.Generic.IEnumerable<TEntity> listObj);
		void RemoveFilter(System.Collections.Generic.IEnumerable<IFilterEnt> filters);
	}
}
