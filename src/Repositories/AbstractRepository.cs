/*
 * Base repositories that run data access through Execute, which passes any exception to a handler
 * that records it in the shared domain notifications. The generic repository wraps one entity set
 * with add, update and remove methods. Each of these runs a virtual Pre hook that can cancel, then
 * validation for ITableEnt entities, the set call, and a Pos hook. The Connect, Command, Query and
 * View variants run SQL on the raw connection with Dapper. The Storer variant transforms entities
 * before each write and reverts them afterwards.
 */
using Dapper;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Interfaces;
using DRADANOR.LibDomain.Models;
using DRADANOR.LibDomain.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRADANOR.LibDomain.Repositories
{
    public class AbstractRepository : IAbstractRepository, IDisposable
    {
        protected readonly IDbContext _context;
        protected readonly IDomainNotifications _notifications;

        public AbstractRepository(IDbContext context, IDomainNotifications notifications)
        {
            _context = context;
            _notifications = notifications;
        }

        /// <summary>
        /// Almost every public read and write below funnels through here, so their failures are
        /// recorded as notifications tagged "Execute".
        /// </summary>
        protected void Execute(Action action) => ExceptUtil.TryCatch(action, ex => _notifications.AddNotification(ex, nameof(Execute)));

        public IDbContext GetDbContext() => _context;

        /// <summary>
        /// Only suppresses finalization; the injected context and notifications are not disposed
        /// here, so whoever owns them must release them.
        /// </summary>
        public virtual void Dispose()
        {
            GC.SuppressFinalize(this);
        }

    }

    public class AbstractRepository<TEntity> : AbstractRepository, IAbstractRepository<TEntity>, IDbCommit where TEntity : class
    {
        protected readonly IDbContextSet<TEntity> _dbSet;

        public AbstractRepository(IDbContext context, IDomainNotifications notifications) : base(context, notifications) {
            // The entity set is fetched once per repository instance, and every CRUD method below
            // shares it.
            _dbSet = _context.GetDbSet<TEntity>();
        }

        public void SetAutoCommit(bool value) => _dbSet.SetAutoCommit(value);

        /// <summary>
        /// Like SetAutoCommit, this goes straight to the set and bypasses Execute, so its
        /// exceptions are not turned into notifications.
        /// </summary>
        public void SaveChanges() => _dbSet.SaveChanges();

        public TEntity FindById(TEntity entity)
        {
            // Returned as default (null) whenever the lambda does not reach the assignment and
            // Execute still returns.
            TEntity result = default;

            Execute(() =>
            {
                result = _dbSet.FindById(entity);
            });

            return result;
        }

        public IQueryable<TEntity> GetListAll(IDbQuery query = null)
        {
            IQueryable<TEntity> result = null;

            Execute(() =>
            {
                result = _dbSet.GetAll(query);
            });

            return result;
        }

        /// <summary>
        /// An ITableEnt that fails IsValid never reaches the action; its ValidationResult is
        /// reported instead. Entities of other types run without any check.
        /// </summary>
        protected virtual void Execute(TEntity obj, Action action)
        {
            Execute(() => {
                if (obj is ITableEnt validation)
                {
                    if (validation.IsValid()) action();
                    else _notifications.AddValidation(validation.ValidationResult, nameof(Execute));
                }
                else
                {
                    action();
                }
            });
        }

        protected virtual bool PreAdd(TEntity obj) => true;

        protected virtual void PosAdd(TEntity obj) { }

        /// <summary>
        /// PosAdd runs whenever PreAdd returned true, even when validation rejected the entity, so
        /// Pos hooks must not assume the write happened.
        /// </summary>
        public void Add(TEntity obj)
        {
            if (PreAdd(obj))
            {
                Execute(obj, () => _dbSet.Add(obj));

                PosAdd(obj);
            }
        }

        /// <summary>
        /// Each item goes through Add on its own, with its own hooks, validation and Execute
        /// wrapper.
        /// </summary>
        public void AddMany(IEnumerable<TEntity> listObj)
        {
            foreach (var obj in listObj){
                Add(obj);
            }
        }

        protected virtual bool PreAddOrUpdate(TEntity obj) => true;

        protected virtual void PosAddOrUpdate(TEntity obj) { }

        public void AddOrUpdate(TEntity obj)
        {
            if (PreAddOrUpdate(obj))
            {
                Execute(obj, () => _dbSet.AddOrUpdate(obj));

                PosAddOrUpdate(obj);
            }
        }

        public void AddOrUpdateMany(IEnumerable<TEntity> listObj)
        {
            foreach (var obj in listObj)
            {
                AddOrUpdate(obj);
            }
        }

        protected virtual bool PreUpdate(TEntity obj) => true;

        protected virtual void PosUpdate(TEntity obj) { }

        public void Update(TEntity obj)
        {
            if (PreUpdate(obj))
            {
                Execute(obj, () => _dbSet.Update(obj));

                PosUpdate(obj);
            }
        }

        public void UpdateMany(IEnumerable<TEntity> listObj)
        {
            foreach (var obj in listObj)
            {
                Update(obj);
            }
        }

        protected virtual bool PreRemove(TEntity obj) => true;

        protected virtual void PosRemove(TEntity obj) { }

        public void Remove(TEntity obj)
        {
            if (PreRemove(obj))
            {
                Execute(obj, () => _dbSet.Remove(obj));

                PosRemove(obj);
            }
        }

        public void RemoveMany(IEnumerable<TEntity> listObj)
        {
            foreach (var obj in listObj)
            {
                Remove(obj);
            }
        }

        /// <summary>
        /// Unlike the other writes, no hooks, validation or Execute wrapper apply here, so
        /// exceptions are not recorded as notifications.
        /// </summary>
        public void RemoveFilter(IEnumerable<IFilterEnt> filters)
        {
            _dbSet.RemoveFilter(filters);
        }
    }

    public class AbstractRepositoryConnect : AbstractRepository, IAbstractRepositoryConnect
    {
        protected readonly IDbContextConnect _contextConn;

        public AbstractRepositoryConnect(IDbContext context, IDomainNotifications notifications) : base(context, notifications) {
            // This is an explicit cast, so a context that does not implement IDbContextConnect
            // throws InvalidCastException when the repository is constructed.
            _contextConn = (IDbContextConnect)context;
        }

        public void SetDatabase(string database) => _contextConn.SetDatabase(database);

        public void SetConnectionString(string connectionString) => _contextConn.SetConnectionString(connectionString);

        /// <summary>
        /// Virtual so that subclasses can supply another connection; GetDbCommand and GetDbQuery
        /// both get theirs through it.
        /// </summary>
        protected virtual System.Data.IDbConnection GetDbConnection() => _contextConn.GetDbConnection();
    }

    public class AbstractRepositoryCommand : AbstractRepositoryConnect, IAbstractRepositoryCommand
    {
        public AbstractRepositoryCommand(IDbContext context, IDomainNotifications notifications) : base(context, notifications) {
        }

        /// <summary>
        /// Only the command text is set; no parameters are attached.
        /// </summary>
        protected virtual System.Data.IDbCommand GetDbCommand(string cmd)
        {
            var cmdObj = GetDbConnection().CreateCommand();

            cmdObj.CommandText = cmd;

            return cmdObj;
        }

        public void ExecCommand(string cmd)
        {
            Execute(() =>
            {
                using var command = GetDbCommand(cmd);
                command.ExecuteNonQuery();
            });
        }

        public long ExecEscalar(string sql)
        {
            // Stays -1 if the assignment is never reached. When the query returns no rows,
            // ExecuteScalar gives null, which Convert.ToInt64 turns into 0. A DBNull value makes
            // it throw, and that exception goes to Execute's handler.
            long result = -1;

            Execute(() =>
            {
                using var command = GetDbCommand(sql);
                result = Convert.ToInt64(command.ExecuteScalar());
            });

            return result;
        }
    }

    public class AbstractRepositoryQuery : AbstractRepositoryConnect, IAbstractRepositoryQuery
    {
        public AbstractRepositoryQuery(IDbContext context, IDomainNotifications notifications) : base(context, notifications) {
        }

        protected IEnumerable<TEntity> GetDbQuery<TEntity>(string sql)
        {
            return GetDbConnection().Query<TEntity>(sql);
        }

        public IList<TEntity> GetQuery<TEntity>(string sql)
        {
            IList<TEntity> result = null;

            Execute(() =>
            {
                result = GetDbQuery<TEntity>(sql).ToList();
            });

            return result;
        }
    }

    public class AbstractRepositoryView<TEntity> : AbstractRepositoryQuery, IAbstractRepositoryView<TEntity> where TEntity : class, IViewEnt
    {
        public AbstractRepositoryView(IDbContext context, IDomainNotifications notifications) : base(context, notifications) {
        }

        public IList<TEntity> GetQuery(TEntity obj)
        {
            IList<TEntity> result = null;

            Execute(() =>
            {
                // The entity builds its own SQL through GetSql, so the query text depends entirely
                // on the values in obj.
                result = GetDbQuery<TEntity>(obj.GetSql()).ToList();
            });

            return result;
        }
    }

    public class AbstractRepositoryStorer<TEntity> : AbstractRepository<TEntity>, IAbstractRepositoryStorer<TEntity> where TEntity : class
    {
        /// <summary>
        /// Injected transformer used by the write hooks and the loaders below.
        /// </summary>
        IDbStorer<TEntity> _dbStorer;

        public AbstractRepositoryStorer(IDbContext context, IDomainNotifications notifications, IDbStorer<TEntity> dbStorer) : base(context, notifications)
        {
            _dbStorer = dbStorer;
        }

        public void SetExecute(bool value) => _dbStorer.SetExecute(value);

        public void SetListAll(IEnumerable<TEntity> result, IDbOption option)
        {
            _dbStorer.Loader(result, option);
        }

        public void SetItemAll(TEntity entity)
        {
            _dbStorer.Loader(entity);
        }

        /// <summary>
        /// Transforms the entity before validation and the set call; base.PreAdd returns true, so
        /// the write always proceeds.
        /// </summary>
        protected override bool PreAdd(TEntity entity)
        {
            _dbStorer.Storer(entity);

            return base.PreAdd(entity);
        }

        protected override void PosAdd(TEntity entity)
        {
            // Runs after the set call, and also when validation skipped the write, so each Storer
            // call in PreAdd is paired with a Revert.
            _dbStorer.Revert(entity);

            base.PosAdd(entity);
        }

        /// <summary>
        /// Uses the same Storer and Revert pairing as Add; Remove has no override, so removed
        /// entities are not transformed.
        /// </summary>
        protected override bool PreAddOrUpdate(TEntity entity)
        {
            _dbStorer.Storer(entity);

            return base.PreAddOrUpdate(entity);
        }

        protected override void PosAddOrUpdate(TEntity entity)
        {
            _dbStorer.Revert(entity);

            base.PosAddOrUpdate(entity);
        }

        protected override bool PreUpdate(TEntity entity)
        {
            _dbStorer.Storer(entity);

            return base.PreUpdate(entity);
        }

        protected override void PosUpdate(TEntity entity)
        {
            _dbStorer.Revert(entity);

            base.PosUpdate(entity);
        }
    }
}
