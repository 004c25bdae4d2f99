/*
 * Tests the notification collector, the model-state filter, session storage, the repository
 * classes, the SQL text builders, paging and the status helpers. Repositories run over two local
 * contexts. MemContext keeps one MemSet list per entity type, lets tests inject behaviour through
 * OnAdd and records commit calls. SqliteContext runs real SQL on an in-memory SQLite connection
 * and logs the connection calls in order. Notifications are checked by Code, Type, Message and
 * Detail after each step, so the order in which they were added matters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Security.Claims;
using System.Text.Json;
using DRADANOR.LibDomain;
using DRADANOR.LibDomain.Attributes;
using DRADANOR.LibDomain.Configurations;
using DRADANOR.LibDomain.Contexts;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Interfaces;
using DRADANOR.LibDomain.Notifications;
using DRADANOR.LibDomain.Repositories;
using DRADANOR.LibDomain.Resolvers;
using DRADANOR.LibDomain.Types;
using DRADANOR.LibDomain.Utils;
using FluentValidation.Results;
using ValidationResult = FluentValidation.Results.ValidationResult;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Routing;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

public class NotificationRepositoryTests
{
    // In-memory IDbContext: one list per entity type, found by [Key] values.
    public class MemContext : IDbContext
    {
        /// <summary>
        /// A set is created the first time a type is requested and reused afterwards, so the
        /// repository and the test reach the same MemSet.
        /// </summary>
        private readonly Dictionary<Type, object> _sets = new();
        public TenantType TenantType => default;
        /// <summary>
        /// Cast to MemSet so that tests can reach Items, OnAdd and Commits, which IDbContextSet
        /// does not expose.
        /// </summary>
        public MemSet<T> Set<T>() where T : class => (MemSet<T>)GetDbSet<T>();
        public IDbContextSet<T> GetDbSet<T>() where T : class =>
            (IDbContextSet<T>)(_sets.TryGetValue(typeof(T), out var set) ? set : _sets[typeof(T)] = new MemSet<T>());
    }

    public class MemSet<T> : IDbContextSet<T> where T : class
    {
        public List<T> Items = new();
        public Action<T> OnAdd;
        public List<string> Commits = new();
        /// <summary>
        /// Two entities count as the same when their key value sequences match; Name and other
        /// fields are ignored.
        /// </summary>
        private bool Same(T a, T b) => a.GetValuesKey().SequenceEqual(b.GetValuesKey());
        public T FindById(T entity) => Items.FirstOrDefault(x => Same(x, entity));
        public IQueryable<T> GetAll(IDbQuery query = null) => Items.AsQueryable();
        /// <summary>
        /// OnAdd runs before the insert, so a hook that throws leaves Items unchanged, and a hook
        /// that edits the entity changes what is stored.
        /// </summary>
        public void Add(T entity) { OnAdd?.Invoke(entity); Items.Add(entity); }
        /// <summary>
        /// An update is a remove followed by a re-add, so the updated row moves to the end of
        /// Items.
        /// </summary>
        public void AddOrUpdate(T entity) { Remove(entity); Add(entity); }
        public void Update(T entity) => AddOrUpdate(entity);
        public void Remove(T entity) => Items.RemoveAll(x => Same(x, entity));
        public void RemoveFilter(IEnumerable<IFilterEnt> filters) => Items.Clear();
        /// <summary>
        /// The commit calls only append text to Commits, for the tests to compare.
        /// </summary>
        public void SetAutoCommit(bool value) => Commits.Add($"auto {value}");
        public void SaveChanges() => Commits.Add("save");
    }

    // SQLite in memory, recording the connection calls.
    public class SqliteContext : IDbContext, IDbContextConnect
    {
        /// <summary>
        /// An in-memory SQLite database exists only while this connection stays open.
        /// </summary>
        private readonly SqliteConnection _conn = new("Data Source=:memory:");
        /// <summary>
        /// Records connection calls in order so that R4 can assert the exact sequence.
        /// </summary>
        public List<string> Log = new();
        public TenantType TenantType => default;
        public IDbContextSet<T> GetDbSet<T>() where T : class => null;
        public void OpenConnection() { Log.Add("Open"); _conn.Open(); }
        public void CloseConnection() { Log.Add("Close"); _conn.Close(); }
        public string GetDatabase() => null;
        public void SetDatabase(string database) => Log.Add($"Database {database}");
        public string GetEnvironment() => null;
        public void SetEnvironment(string environment) => Log.Add($"Environment {environment}");
        public string GetConnectionString() => _conn.ConnectionString;
        public void SetConnectionString(string connectionString) { Log.Add("ConnectionString"); _conn.ConnectionString = connectionString; }
        public IDbConnection GetDbConnection(string name = null, bool open = true)
        {
            // Opened on demand, so queries work without an explicit OpenConnection call.
            if (open && _conn.State != ConnectionState.Open) _conn.Open();
            return _conn;
        }
    }

    public class Foo : ITableEnt
    {
        [Key] public string Id { get; set; }
        public string Name { get; set; }
        public string _id { get; set; }
        public ValidationResult ValidationResult { get; private set; }
        /// <summary>
        /// Sets ValidationResult as a side effect: a null Name yields one failure with the message
        /// "#foo.name", and any other Name yields none.
        /// </summary>
        public bool IsValid() => (ValidationResult = new ValidationResult(Name == null ? new[] { new ValidationFailure("Name", "#foo.name") } : new ValidationFailure[0])).IsValid;
    }

    public class Doc { [Key] public string Id { get; set; } [StorerPart] public string Blob { get; set; } }
    /// <summary>
    /// Counts loader calls instead of loading anything, so R2 can tell when the storer runs.
    /// </summary>
    public class DocStorer : DbStorer<Doc> { public int Loads; protected override void ExecLoader(Doc root) => Loads++; }
    /// <summary>
    /// GetSql supplies the query the view repository runs, which returns one row with N = 7.
    /// </summary>
    public class View : IViewEnt { public int N { get; set; } public string GetSql() => "select 7 as N"; }
    /// <summary>
    /// Other is a plain string placed beside the repository property.
    /// </summary>
    public class Uow : IUnitOfWork { public AbstractRepositoryCommand Repo { get; set; } public string Other { get; set; } public bool Commit() => true; public void RollBack() { } }
    public class Mapper : IMapperService { public void SetParam(object param) { } public void Dispose() { } }
    public class Scoped { }
    public class Accessor : IHttpContextAccessor { public HttpContext HttpContext { get; set; } }
    public class E : IStatusCtrl { public string Status { get; set; } }
    /// <summary>
    /// Only [Column] properties appear in generated selects, so Note is left out.
    /// </summary>
    [TableName("tb_order")] public class Order { [Column] public string Id { get; set; } [Column] public string Name { get; set; } public string Note { get; set; } }
    public class OrderFilter
    {
        public string Name { get; set; }
        /// <summary>
        /// Each condition attribute gives the operator and the column name to use in place of the
        /// property name.
        /// </summary>
        [Condition(ConditionType.Great, "total")] public double Total { get; set; }
        [Condition(ConditionType.Contains, "id")] public int[] Ids { get; set; }
        [Condition(ConditionType.Between, "dt")] public DateTime[] Dates { get; set; }
        public int Skip { get; set; }
    }
    public class PageRoot : IBaseEnt.Root, IPaginaList.Root { public string expand { get; set; } public string order { get; set; } public int page { get; set; } public int pageSize { get; set; } public IPaginaType pageType { get; set; } }
    public class PageResp : IBaseEnt.Resp<int>, IPaginaList.Resp<int>
    {
        public int page { get; set; } public int pageLimit { get; set; } public int count { get; set; } public int totalPages { get; set; }
        public bool hasNext { get; set; } public int totalItems { get; set; } public string code { get; set; } public string message { get; set; }
        public List<int> items { get; set; }
    }

    [Fact]
    public void N1_CollectNotifications()
    {
        var services = new ServiceCollection();
        services.AddLibDomain();
        var notifications = services.BuildServiceProvider().GetRequiredService<IDomainNotifications>();
        // A plain message becomes code GeneralMessage with type Notify.
        notifications.AddNotification("bad date");
        Assert.Equal("bad date", Assert.Single(notifications.Notifications).Message);
        // A message starting with '#' becomes a code without the '#'; every failure from a
        // validation result is an Interrupt, and "Save" is kept as its Detail.
        notifications.AddValidation(new ValidationResult(new[] { new ValidationFailure("A", "#a.req"), new ValidationFailure("B", "B wrong") }), "Save");
        Assert.Equal(new[] { "GeneralMessage", "a.req", "GeneralMessage" }, notifications.Notifications.Select(x => x.Code));
        Assert.Equal(new[] { INotificationType.Notify, INotificationType.Interrupt, INotificationType.Interrupt }, notifications.Notifications.Select(x => x.Type));
        var body = notifications.AllNotificationMessages(null, null);
        // The summary carries code "400" and message "Fail", with the notifications as Details in
        // order, so index 2 is the second validation failure.
        Assert.Equal(("400", "Fail", "B wrong", "Save"), (body.Code, body.Message, body.Details[2].Message, body.Details[2].Detail));
    }

    [Fact]
    public void N2_ModelErrorsGive400Json()
    {
        // The key is the language tag, a colon and the message code.
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string> { ["pt-BR:req.name"] = "Nome obrigatório" }).Build();
        var services = new ServiceCollection();
        services.AddLibDomain();
        services.AddSingleton<IConfiguration>(config).AddSingleton<IHttpContextAccessor, Accessor>().AddScoped<ValidateModelStateAttribute>();
        var sp = services.BuildServiceProvider();
        var http = new DefaultHttpContext();
        // The first language in Accept-Language, pt-BR, selects the configuration entry.
        http.Request.Headers["Accept-Language"] = "pt-BR,pt;q=0.9";
        sp.GetRequiredService<IHttpContextAccessor>().HttpContext = http;
        var filter = sp.GetRequiredService<ValidateModelStateAttribute>();
        var context = new ActionExecutingContext(new ActionContext(http, new RouteData(), new ActionDescriptor()), new List<IFilterMetadata>(), new Dictionary<string, object>(), null);

        filter.OnActionExecuting(context);
        // With no model errors the filter leaves Result null, so the action would run.
        Assert.Null(context.Result);

        context.ModelState.AddModelError("Name", "#req.name");
        context.ModelState.AddModelError("Date", "bad date");
        filter.OnActionExecuting(context);
        var result = Assert.IsType<JsonResult>(context.Result);
        Assert.Equal(400, result.StatusCode);
        var details = ((INotificationMain)result.Value).Details;
        // "#req.name" is looked up as a code and becomes an Interrupt with the configured text;
        // the plain "bad date" stays a Notify.
        Assert.Equal("Nome obrigatório", details.Single(x => x.Type == INotificationType.Interrupt).Message);
        Assert.Equal("bad date", details.Single(x => x.Type == INotificationType.Notify).Message);
        // The serialized body must not contain an Arguments member.
        Assert.DoesNotContain("Arguments", JsonSerializer.Serialize(result.Value));
    }

    [Fact]
    public void N4_SessionProviderAndMapper()
    {
        var sp = new ServiceCollection().AddScoped<Scoped>().BuildServiceProvider();
        // Each call builds a fresh repository over a new HttpContext, so anything seen across
        // calls is stored by session id, not in the repository instance.
        IAccessorRepository Request(params Claim[] claims) => new AccessorRepository(new Accessor
        {
            HttpContext = new DefaultHttpContext { User = new ClaimsPrincipal(new ClaimsIdentity(claims)), RequestServices = sp }
        });
        var s1 = Request(new Claim("SessionId", "n4-s1"));
        var mapper = new Mapper();
        s1.SetSessionMapper(mapper, "erp");
        // A different repository with the same SessionId claim gets the same mapper back.
        Assert.Same(mapper, Request(new Claim("SessionId", "n4-s1")).GetSessionMapper("erp"));
        s1.RemSessionMapper("erp");
        Assert.Null(s1.GetSessionMapper("erp"));
        var none = Request();
        // Without a SessionId claim the set is ignored and the get gives null.
        none.SetSessionMapper(mapper, "erp");
        Assert.Null(none.GetSessionMapper("erp"));

        // The instance is resolved from RequestServices and kept per session: the same session
        // gets the same instance, and another session gets its own.
        var instance = s1.GetSessionInstance<Scoped>();
        Assert.Same(instance, Request(new Claim("SessionId", "n4-s1")).GetSessionInstance<Scoped>());
        Assert.NotSame(instance, Request(new Claim("SessionId", "n4-s2")).GetSessionInstance<Scoped>());
    }

    [Fact]
    public void R1_CrudThroughCallersContext()
    {
        var context = new MemContext();
        var notifications = new DomainNotifications();
        var repo = new AbstractRepository<Foo>(context, notifications);
        repo.Add(new Foo { Id = "1", Name = "a" });
        // This Foo has no Name, so IsValid fails; the repository records "foo.name" and does not
        // store the row, which is why a single row remains after the update.
        repo.Add(new Foo { Id = "2" });
        Assert.Equal("a", repo.FindById(new Foo { Id = "1" }).Name);
        Assert.Equal("foo.name", Assert.Single(notifications.Notifications).Code);
        // Update matches on the key, so Name "a" is replaced with "b".
        repo.Update(new Foo { Id = "1", Name = "b" });
        Assert.Equal("b", repo.GetListAll().Single().Name);
        repo.Remove(new Foo { Id = "1", Name = "b" });
        Assert.Empty(repo.GetListAll());

        // Makes the next Add throw inside the set.
        context.Set<Foo>().OnAdd = _ => throw new InvalidOperationException("boom");
        repo.Add(new Foo { Id = "3", Name = "c" });
        var last = notifications.Notifications.Last();
        // The exception becomes an Interrupt notification whose message is "Request failed / "
        // plus the exception text and whose detail is "Execute"; Add itself does not throw.
        Assert.Equal(("Request failed / boom", "Execute", INotificationType.Interrupt), (last.Message, last.Detail, last.Type));

        repo.SetAutoCommit(false);
        repo.SaveChanges();
        // Both calls are passed on to the set in order.
        Assert.Equal(new[] { "auto False", "save" }, context.Set<Foo>().Commits);
    }

    [Fact]
    public void R2_StorerKeepsPartsAsideDuringWrites()
    {
        var context = new MemContext();
        // Stands for a store that clears Blob when an entity is written.
        context.Set<Doc>().OnAdd = doc => doc.Blob = null;
        var storer = new DocStorer();
        var repo = new AbstractRepositoryStorer<Doc>(context, new DomainNotifications(), storer);
        var doc = new Doc { Id = "1", Blob = "b" };
        repo.Add(doc);
        // Execute is not yet enabled, so the [StorerPart] value is not set aside and the cleared
        // Blob stays null.
        Assert.Null(doc.Blob);
        repo.SetExecute(true);
        doc.Blob = "b";
        // With SetExecute(true) the part is set aside before the write and put back after it, so
        // Blob is "b" again.
        repo.Add(doc);
        Assert.Equal("b", doc.Blob);

        var docs = new[] { doc, new Doc { Id = "2" } };
        repo.SetListAll(docs, new DbOption { Projects = new[] { "doc" } });
        // With the "doc" option the loader runs once per item: 2 items give Loads = 2.
        Assert.Equal(2, storer.Loads);
        repo.SetListAll(docs, new DbOption { Projects = new[] { "other" } });
        repo.SetListAll(docs, null);
        // Neither another project name nor a null option runs the loader, so the count stays at 2.
        Assert.Equal(2, storer.Loads);
    }

    [Fact]
    public void R3_RawSqlAndTypedQueries()
    {
        var context = new SqliteContext();
        var notifications = new DomainNotifications();
        var command = new AbstractRepositoryCommand(context, notifications);
        Assert.Equal(42, command.ExecEscalar("select 40+2"));
        Assert.Equal(new[] { 1, 2 }, new AbstractRepositoryQuery(context, notifications).GetQuery<int>("select 1 union select 2"));
        Assert.Equal(7, new AbstractRepositoryView<View>(context, notifications).GetQuery(new View()).Single().N);
        Assert.Empty(notifications.Notifications);
        // Failing SQL makes ExecEscalar return -1 and GetQuery return null, and each adds an
        // ExceptionDetail notification, 2 in all.
        Assert.Equal(-1, command.ExecEscalar("bad sql"));
        Assert.Null(new AbstractRepositoryQuery(context, notifications).GetQuery<int>("bad sql"));
        Assert.Equal(2, notifications.Notifications.Count(x => x.Code == "ExceptionDetail"));
    }

    [Fact]
    public void R4_SetConnectionAllRepointsEachRepository()
    {
        var context = new SqliteContext();
        var uow = new Uow { Repo = new AbstractRepositoryCommand(context, new DomainNotifications()), Other = "x" };
        // Only the repository property reacts; the string property adds nothing, so exactly one
        // sequence is logged.
        uow.SetConnectionAll("prod", "db1");
        // The expected order is close, set environment, set database, then reopen.
        Assert.Equal(new[] { "Close", "Environment prod", "Database db1", "Open" }, context.Log);
    }

    [Fact]
    public void R5_SelectTextForAnEntity()
    {
        // Columns come from the [Column] properties and the table name from [TableName]; the where
        // text is used as given.
        Assert.Equal("select Id, Name from tb_order where id = 1", "id = 1".GetSelectWhr<Order>());
        var filter = new OrderFilter { Name = "O'Brien", Total = 10.5, Ids = new[] { 1, 2 }, Dates = new[] { new DateTime(2024, 1, 1), new DateTime(2024, 1, 31) } };
        // The unmarked Name compares with '=' and has its quote doubled, Great gives '>', Contains
        // gives an 'in' list, Between gives two formatted times, and Skip, left at 0, adds
        // nothing.
        Assert.Equal("select Id, Name from tb_order where Name = 'O''Brien' and total > 10.5 and id in (1, 2) and dt between '2024-01-01 00:00:00' and '2024-01-31 00:00:00'",
            filter.GetSelectVal<Order>());
        // A type without attributes gives select * from the type name.
        Assert.Equal("select * from OrderFilter", typeof(OrderFilter).GetSelect());
    }

    [Fact]
    public void O12_PagingOfListResponses()
    {
        var page = new PageRoot { page = 2, pageSize = 10 };
        var list = new PageResp { items = Enumerable.Range(1, 25).ToList() };
        IBaseEnt.Root root = page;
        IBaseEnt.Resp<int> resp = list;
        // The steps run in this order: defaults, checks before paging, total, slicing, totals,
        // checks after. GetTotalItem is read before AjustPagina cuts the list down to one page.
        resp.AjustDefault(root);
        resp.ValidatePagePre(root);
        var total = resp.GetTotalItem(root);
        resp.AjustPagina(root);
        resp.AjustTotals(root, total);
        resp.ValidatePagePos(root);
        // 25 items at page 2 of size 10 leave items 11 to 20, so count is 10, totalPages =
        // ceil(25/10) = 3, hasNext is true since 2 < 3, and the first item is 11.
        Assert.Equal((10, 3, true, 25, "200", 11), (list.count, list.totalPages, list.hasNext, list.totalItems, list.code, list.items[0]));

        page.page = 4;
        resp.ValidatePagePos(root);
        // Page 4 is beyond the 3 pages.
        Assert.Equal("PageNotFound", list.message);
        page.pageSize = 2000;
        resp.ValidatePagePre(root);
        // A page size of 2000 exceeds the limit and yields code 403.
        Assert.Equal(("403", "PageSizeExecedLimit"), (list.code, list.message));

        var sub = new PageRoot { pageType = IPaginaType.SubItems };
        resp.AjustDefault(sub);
        // SubItems paging defaults to page 1 and a page size of 12.
        Assert.Equal((1, 12), (sub.page, sub.pageSize));
    }

    [Fact]
    public void O13_EntityStatus()
    {
        var e = new E();
        e.SetBlocked();
        Assert.Equal("Blocked", e.Status);
        Assert.False(e.IsActive());
        // ValidateActive throws an ArgumentException whose message starts with the type name and
        // its status.
        Assert.StartsWith("E is Blocked", Assert.Throws<ArgumentException>(() => e.ValidateActive()).Message);
        e.SetActive();
        e.ValidateActive();
        // GetFilterStatus appends "" and null to the given statuses; an empty input expands to
        // every status.
        Assert.Equal(new[] { "Active", "", null }, new[] { "Active" }.GetFilterStatus());
        Assert.Equal(new[] { "Active", "Blocked", "Waiting", "Inactive", "-Exclude", "", null }, new string[0].GetFilterStatus());
    }
}
