/*
 * Declares the domain's shared enums, one delegate and several interfaces, grouped by namespace,
 * with no executable logic of its own. Many enum members carry attributes that attach data to the
 * member: path and connection templates, input masks, message formats, Portuguese display text,
 * configuration key lists, and card number patterns with allowed lengths. Enums marked with
 * JsonStringEnumConverter are written to and read from System.Text.Json as member names instead of
 * numbers. The Workers interfaces set the contracts for loading, saving and running cron processes
 * and for queuing and tracking background jobs.
 */
namespace DRADANOR.LibDomain.Models
{
    /// <summary>
    /// Pairs a frequency kind with an integer amount, both exposed as read-write properties.
    /// </summary>
    public interface IFreqModel
    {
        global::DRADANOR.LibDomain.Models.FreqType FreqType { get; set; }
        int FreqValue { get; set; }
    }
    public enum NotificationType
    {
        Send,
        Fail
    }
    /// <summary>
    /// Flags lets values combine by bitwise OR, e.g. Http | Https is 4 | 8 = 12, and HasFlag tests
    /// single bits. None is 2, not 0, so default(ServHostProt) is 0 and equals no declared member.
    /// </summary>
    [global::System.Flags]
    public enum ServHostProt
    {
        None = 2,
        Http = 4,
        Https = 8
    }
}
namespace DRADANOR.LibDomain.Processors
{
    /// <summary>
    /// With the converter a value serializes as "Monthly" rather than 2; the explicit numbers still
    /// fix each member's integer for casts and storage.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonConverter(typeof(global::System.Text.Json.Serialization.JsonStringEnumConverter))]
    public enum DateRangeType
    {
        None = 0,
        Yearly = 1,
        Monthly = 2,
        Weekly = 3,
        Daily = 4
    }
    /// <summary>
    /// Callback that receives a range's start and end and returns nothing; any void method with two
    /// DateTime parameters can be assigned to it.
    /// </summary>
    public delegate void FuncDateRange(global::System.DateTime start, global::System.DateTime end);
}
namespace DRADANOR.LibDomain.Schedulers
{
    /// <summary>
    /// Values 1 to 12 follow DateTime.Month, so (MonthType)date.Month yields the matching member
    /// without a lookup.
    /// </summary>
    public enum MonthType
    {
        Janeiro = 1,
        Fevereiro = 2,
        Marco = 3,
        Abril = 4,
        Maio = 5,
        Junho = 6,
        Julho = 7,
        Agosto = 8,
        Setembro = 9,
        Outubro = 10,
        Novembro = 11,
        Dezembro = 12
    }
    /// <summary>
    /// XmlSerializer writes each member as its XmlEnum text, so Minute appears as "0-59" in XML and
    /// that exact text is needed to read it back; NotInf has no XmlEnum and is written by its name.
    /// </summary>
    public enum TimeType
    {
        NotInf = 0,
        [global::System.Xml.Serialization.XmlEnum("0-7")]
        Week = 119,
        [global::System.Xml.Serialization.XmlEnum("1-12")]
        Month = 77,
        [global::System.Xml.Serialization.XmlEnum("0-31")]
        Day = 100,
        [global::System.Xml.Serialization.XmlEnum("0-23")]
        Hour = 104,
        [global::System.Xml.Serialization.XmlEnum("0-59")]
        Minute = 109,
        [global::System.Xml.Serialization.XmlEnum("1-100")]
        Second = 115
    }
    /// <summary>
    /// Values 0 to 6 follow System.DayOfWeek, where Sunday is 0, so (WeekType)date.DayOfWeek maps
    /// directly.
    /// </summary>
    public enum WeekType
    {
        Domingo = 0,
        Segunda = 1,
        Terca = 2,
        Quarta = 3,
        Quinta = 4,
        Sexta = 5,
        Sabado = 6
    }
}
namespace DRADANOR.LibDomain.Servers
{
    /// <summary>
    /// No explicit values, so members number 0 to 3 in order and None is the default; JSON uses the
    /// names, so reordering changes only the integers.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonConverter(typeof(global::System.Text.Json.Serialization.JsonStringEnumConverter))]
    public enum ServerSize
    {
        None,
        Large,
        Medium,
        Small
    }
    /// <summary>
    /// Same pattern: None is 0 and the default, then Config 1, Process 2 and Report 3.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonConverter(typeof(global::System.Text.Json.Serialization.JsonStringEnumConverter))]
    public enum ServerType
    {
        None,
        Config,
        Process,
        Report
    }
}
namespace DRADANOR.LibDomain.Types
{
    /// <summary>
    /// Only the first four members have explicit values; the rest continue by one each, so Database
    /// is 4, Branch 5, CronCode 29 and OrderId 37. Inserting a member in the middle shifts every
    /// integer after it, though JSON keeps using names.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonConverter(typeof(global::System.Text.Json.Serialization.JsonStringEnumConverter))]
    public enum AccessorType
    {
        GrantType = 0,
        SessionId = 1,
        Environment = 2,
        ConnectionString = 3,
        Database,
        Branch,
        Branches,
        Company,
        Terminal,
        User,
        Name,
        Priv,
        Email,
        Person,
        Docto,
        Group,
        Super,
        Repres,
        Seller,
        Depto,
        Place,
        Tags,
        DriveInfo,
        License,
        MachineName,
        GatewayCode,
        ErpCode,
        PlataformCode,
        GroupCode,
        CronCode,
        CronName,
        FreqType,
        Environs,
        Customers,
        AccessKey,
        ProductCode,
        ProductSku,
        OrderId
    }
    /// <summary>
    /// The XmlEnum texts hold file names and path templates. AppSettEnv uses a positional {0} slot,
    /// so string.Format with "staging" gives "appsettings.staging.json", while Config uses the
    /// named {connectType} token, which string.Format rejects with a FormatException, so it must be
    /// filled by replacing the token.
    /// </summary>
    public enum ConfigFile
    {
        [global::System.Xml.Serialization.XmlEnum("appsettings.json")]
        AppSett = 0,
        [global::System.Xml.Serialization.XmlEnum("appsettings.{0}.json")]
        AppSettEnv = 1,
        [global::System.Xml.Serialization.XmlEnum("culture.json")]
        Culture = 2,
        [global::System.Xml.Serialization.XmlEnum("configs/{connectType}.json")]
        Config = 3
    }
    /// <summary>
    /// Each member's Database attribute carries a connection or path template with named tokens
    /// such as {host}, {database}, {username} and {password}. Memory has an empty template, and the
    /// template on member 3 has no tokens, so it stays a fixed value.
    /// </summary>
    public enum DatabaseType
    {
        [global::DRADANOR.LibDomain.Attributes.Database("Dados/{username}")]
        Json = 0,
        [global::DRADANOR.LibDomain.Attributes.Database("")]
        Memory = 1,
        [global::DRADANOR.LibDomain.Attributes.Database("Server={host};Database={database};Uid={username};Pwd={password};")]
        MySql = 2,
        [global::DRADANOR.LibDomain.Attributes.Database("mongodb://localhost:27017")]
        Mongo = 3,
        [global::DRADANOR.LibDomain.Attributes.Database("Data Source={database};User Id={username};Password={password};")]
        Oracle = 4,
        [global::DRADANOR.LibDomain.Attributes.Database("User ID={username};Password={password};Host={host};Port=5432;Database={database};Pooling=true;")]
        Postgres = 5,
        [global::DRADANOR.LibDomain.Attributes.Database("Data Source={database}\\{username}.db;")]
        SqLite = 6
    }
    /// <summary>
    /// Members number 0 to 3 in order, with None as the default.
    /// </summary>
    public enum EnvionGrant
    {
        None,
        All,
        List,
        Only
    }
    /// <summary>
    /// Lowercase names make ToString() return "development" or "production", so an ordinal
    /// comparison with "Development" does not match; not_informed is 0 and the default.
    /// </summary>
    public enum EnvironType
    {
        not_informed,
        development,
        staging,
        production
    }
    /// <summary>
    /// XmlEnum repeats each member's own name, and the XmlElement text lists two configuration keys
    /// separated by a comma: an {env}-scoped key first and an unscoped one second. For BASE_URI
    /// with {env} replaced by staging, the keys read BaseHost:staging:Uri and BaseHost:Uri.
    /// ASPNETCORE_ENVIRONMENT carries neither attribute.
    /// </summary>
    public enum EnvironVarType
    {
        ASPNETCORE_ENVIRONMENT = 0,
        [global::System.Xml.Serialization.XmlEnum("BASE_COD")]
        [global::System.Xml.Serialization.XmlElement("BaseHost:{env}:Cod,BaseHost:Cod")]
        BASE_COD = 1,
        [global::System.Xml.Serialization.XmlEnum("BASE_URI")]
        [global::System.Xml.Serialization.XmlElement("BaseHost:{env}:Uri,BaseHost:Uri")]
        BASE_URI = 2,
        [global::System.Xml.Serialization.XmlEnum("CERT_PATH")]
        [global::System.Xml.Serialization.XmlElement("CertHost:{env}:Path,CertHost:Path")]
        CERT_PATH = 3,
        [global::System.Xml.Serialization.XmlEnum("CERT_TYPE")]
        [global::System.Xml.Serialization.XmlElement("CertHost:{env}:Type,CertHost:Type")]
        CERT_TYPE = 4,
        [global::System.Xml.Serialization.XmlEnum("SERV_URLS")]
        [global::System.Xml.Serialization.XmlElement("ServHost:{env}:Urls,ServHost:Urls")]
        SERV_URLS = 5
    }
    /// <summary>
    /// Explicit values 0 to 4 with None as the default; JSON uses the names.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonConverter(typeof(global::System.Text.Json.Serialization.JsonStringEnumConverter))]
    public enum ExpireType
    {
        None = 0,
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
        Annually = 4
    }
    /// <summary>
    /// No explicit values, so StartDate is 0 and the default, and PriceTableCode is 24.
    /// </summary>
    public enum FilterType
    {
        StartDate,
        EndDate,
        InvoiceCode,
        InvoiceDate,
        InvoiceId,
        OrderCode,
        OrderData,
        OrderId,
        OrderStatus,
        PersonCode,
        PersonCpfCnpj,
        PersonName,
        ProductCode,
        ProductName,
        ProductSku,
        ProductCor,
        ProductSize,
        CostCode,
        PriceCode,
        StockCode,
        CustomerCode,
        SupplierCode,
        RepreCode,
        PaymentCode,
        PriceTableCode
    }
    /// <summary>
    /// Each member's FormatAttr holds its mask text; docto and positive pass null, so they carry no
    /// mask. Members number 0 to 8 in order, cep first.
    /// </summary>
    public enum FormatType
    {
        [global::DRADANOR.LibDomain.Attributes.FormatAttr("99999-999")]
        cep,
        [global::DRADANOR.LibDomain.Attributes.FormatAttr("999999999")]
        code,
        [global::DRADANOR.LibDomain.Attributes.FormatAttr("99.999.999/9999-99")]
        cnpj,
        [global::DRADANOR.LibDomain.Attributes.FormatAttr("999.999.999-99")]
        cpf,
        [global::DRADANOR.LibDomain.Attributes.FormatAttr(null)]
        docto,
        [global::DRADANOR.LibDomain.Attributes.FormatAttr("xxxx@xxxx.xxx")]
        email,
        [global::DRADANOR.LibDomain.Attributes.FormatAttr("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxx")]
        name,
        /// <summary>
        /// This mask holds 2 area digits and 9 number digits.
        /// </summary>
        [global::DRADANOR.LibDomain.Attributes.FormatAttr("(99)99999-9999")]
        phone,
        [global::DRADANOR.LibDomain.Attributes.FormatAttr(null)]
        positive
    }
    /// <summary>
    /// The converter reads and writes names such as "Client_Credentials". DefaultValue(7) on
    /// Password_Week is attribute data only; it does not change that member's value, which stays 3.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonConverter(typeof(global::System.Text.Json.Serialization.JsonStringEnumConverter))]
    public enum GrantType
    {
        Not_Informed = 0,
        Client_Credentials = 1,
        Password = 2,
        [global::System.ComponentModel.DefaultValue(7)]
        Password_Week = 3,
        Password_Special = 4,
        Refresh_Token = 5,
        Password_Environ = 6,
        Password_Token = 7
    }
    /// <summary>
    /// Each member pairs a Portuguese Description with a DefaultValue string of "1h"; both are
    /// attribute data only and leave the values 0 to 3 unchanged.
    /// </summary>
    public enum GroupTypeLib
    {
        [global::System.ComponentModel.Description("Produto")]
        [global::System.ComponentModel.DefaultValue("1h")]
        Product = 0,
        [global::System.ComponentModel.Description("Pessoa")]
        [global::System.ComponentModel.DefaultValue("1h")]
        Person = 1,
        [global::System.ComponentModel.Description("Pedido")]
        [global::System.ComponentModel.DefaultValue("1h")]
        Order = 2,
        [global::System.ComponentModel.Description("Fiscal")]
        [global::System.ComponentModel.DefaultValue("1h")]
        Invoice = 3
    }
    /// <summary>
    /// Same pairing as GroupTypeLib; Value's description is "Param", so a lookup by description
    /// text and one by member name use different strings.
    /// </summary>
    public enum MenuTypeLib
    {
        [global::System.ComponentModel.Description("Integra")]
        [global::System.ComponentModel.DefaultValue("1h")]
        Integra = 0,
        [global::System.ComponentModel.Description("Group")]
        [global::System.ComponentModel.DefaultValue("1h")]
        Group = 1,
        [global::System.ComponentModel.Description("Param")]
        [global::System.ComponentModel.DefaultValue("1h")]
        Value = 2
    }
    /// <summary>
    /// Each Description is a composite format string for string.Format. For GreaterThanField with
    /// "EndDate" and "StartDate" the result is "Greater field EndDate than StartDate"; passing only
    /// one argument there throws a FormatException, while Exception has no slot and ignores any
    /// arguments.
    /// </summary>
    public enum MessageType
    {
        [global::System.ComponentModel.Description("{0}")]
        GeneralMessage = 0,
        [global::System.ComponentModel.Description("Empty field {0}")]
        EmptyField = 1,
        [global::System.ComponentModel.Description("Required field {0}")]
        RequiredField = 2,
        [global::System.ComponentModel.Description("Greater field {0} than {1}")]
        GreaterThanField = 3,
        [global::System.ComponentModel.Description("Database connection failed {0}")]
        DatabaseFailed = 4,
        [global::System.ComponentModel.Description("Request failed")]
        Exception = 5,
        [global::System.ComponentModel.Description("Request failed / {0}")]
        ExceptionDetail = 6,
        /// <summary>
        /// The escaped quotes put literal quote marks around the argument, so "Host" yields:
        /// Parameter "Host" not configured.
        /// </summary>
        [global::System.ComponentModel.Description("Parameter \"{0}\" not configured")]
        ParameterNotConfigured = 7,
        [global::System.ComponentModel.Description("Parameter \"{0}\" not informed")]
        ParameterNotInformed = 8,
        [global::System.ComponentModel.Description("Register \"{0}\" not found")]
        RegisterNotFound = 9
    }
    /// <summary>
    /// Same numbers as the scheduler MonthType, so casting by value between the two keeps the
    /// month. Both types share the name MonthType, so a file importing both namespaces must qualify
    /// it; the same holds for WeekType.
    /// </summary>
    public enum MonthType
    {
        [global::System.ComponentModel.Description("Janeiro")]
        January = 1,
        [global::System.ComponentModel.Description("Fevereiro")]
        February = 2,
        [global::System.ComponentModel.Description("Marco")]
        March = 3,
        [global::System.ComponentModel.Description("Abril")]
        April = 4,
        [global::System.ComponentModel.Description("Maio")]
        May = 5,
        [global::System.ComponentModel.Description("Junho")]
        June = 6,
        [global::System.ComponentModel.Description("Julho")]
        July = 7,
        [global::System.ComponentModel.Description("Agosto")]
        August = 8,
        [global::System.ComponentModel.Description("Setembro")]
        September = 9,
        [global::System.ComponentModel.Description("Outubro")]
        October = 10,
        [global::System.ComponentModel.Description("Novembro")]
        November = 11,
        [global::System.ComponentModel.Description("Dezembro")]
        December = 12
    }
    /// <summary>
    /// JSON uses the names; Auto is 0 and the default.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonConverter(typeof(global::System.Text.Json.Serialization.JsonStringEnumConverter))]
    public enum SchedType
    {
        Auto = 0,
        Time = 1,
        Cron = 2
    }
    /// <summary>
    /// Data's text "u{amb}" carries an {amb} token that must be filled before use, while the Global
    /// and Login texts are fixed.
    /// </summary>
    public enum TenantType
    {
        [global::System.Xml.Serialization.XmlEnum("u{amb}")]
        Data = 0,
        [global::System.Xml.Serialization.XmlEnum("uglobal")]
        Global = 1,
        [global::System.Xml.Serialization.XmlEnum("ulogin")]
        Login = 2
    }
    /// <summary>
    /// Values follow System.DayOfWeek like the scheduler WeekType, with English names and
    /// Portuguese display text in Description.
    /// </summary>
    public enum WeekType
    {
        [global::System.ComponentModel.Description("Domingo")]
        Sunday = 0,
        [global::System.ComponentModel.Description("Segunda")]
        Monday = 1,
        [global::System.ComponentModel.Description("Terca")]
        Tuesday = 2,
        [global::System.ComponentModel.Description("Quarta")]
        Wednesday = 3,
        [global::System.ComponentModel.Description("Quinta")]
        Thursday = 4,
        [global::System.ComponentModel.Description("Sexta")]
        Friday = 5,
        [global::System.ComponentModel.Description("Sabado")]
        Saturday = 6
    }
}
namespace DRADANOR.LibDomain.Utils
{
    /// <summary>
    /// Url is 2 and Content 4, so both together are 6; no member is 0, so default(UrlImageEnum)
    /// sets neither flag.
    /// </summary>
    [global::System.Flags]
    public enum UrlImageEnum
    {
        Url = 2,
        Content = 4
    }
}
namespace DRADANOR.LibDomain.Validations
{
    /// <summary>
    /// The converter writes the member names "credit" and "debit", not the uppercase Description
    /// texts, which stay attribute data only.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonConverter(typeof(global::System.Text.Json.Serialization.JsonStringEnumConverter))]
    public enum CardKindType
    {
        [global::System.ComponentModel.Description("CREDITO")]
        credit,
        [global::System.ComponentModel.Description("DEBITO")]
        debit
    }
    /// <summary>
    /// Each Card attribute holds an anchored regex for the leading digits and an array of allowed
    /// total lengths. A 15-digit number starting with 37 fits member 2's pattern ^(34|37) and its
    /// length list {15}; member 0 lists two lengths, 13 or 16.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonConverter(typeof(global::System.Text.Json.Serialization.JsonStringEnumConverter))]
    public enum CardType
    {
        [global::DRADANOR.LibDomain.Validations.Card("^(4)", new int[] { 13, 16 })]
        visa = 0,
        [global::DRADANOR.LibDomain.Validations.Card("^(51|52|53|54|55)", new int[] { 16 })]
        mastercard = 1,
        [global::DRADANOR.LibDomain.Validations.Card("^(34|37)", new int[] { 15 })]
        amex = 2,
        [global::DRADANOR.LibDomain.Validations.Card("^(300|301|302|303|304|305|36|38)", new int[] { 14 })]
        diners = 3,
        [global::DRADANOR.LibDomain.Validations.Card("^(43|45|50)", new int[] { 16 })]
        elo = 4,
        [global::DRADANOR.LibDomain.Validations.Card("^(604)", new int[] { 16 })]
        cabal = 5,
        [global::DRADANOR.LibDomain.Validations.Card("^(637)", new int[] { 16 })]
        hiper = 6,
        [global::DRADANOR.LibDomain.Validations.Card("^(606)", new int[] { 16 })]
        hipercard = 7,
        [global::DRADANOR.LibDomain.Validations.Card("^(356|367)", new int[] { 16 })]
        jcb = 8,
        [global::DRADANOR.LibDomain.Validations.Card("^(50)", new int[] { 16 })]
        aura = 9,
        [global::DRADANOR.LibDomain.Validations.Card("^(603)", new int[] { 16 })]
        banescard = 10,
        [global::DRADANOR.LibDomain.Validations.Card("^(636)", new int[] { 16 })]
        credz = 11,
        [global::DRADANOR.LibDomain.Validations.Card("^(628)", new int[] { 16 })]
        credsystem = 12,
        [global::DRADANOR.LibDomain.Validations.Card("^(636)", new int[] { 16 })]
        sorocred = 13
    }
}
namespace DRADANOR.LibDomain.Workers
{
    /// <summary>
    /// NotInformed is 0, the default, and the only member with no Description; the rest carry
    /// Portuguese display text.
    /// </summary>
    [global::System.Text.Json.Serialization.JsonConverter(typeof(global::System.Text.Json.Serialization.JsonStringEnumConverter))]
    public enum CronStatusType
    {
        NotInformed = 0,
        [global::System.ComponentModel.Description("Ativo")]
        Active = 1,
        [global::System.ComponentModel.Description("Inativo")]
        Inactive = 2,
        [global::System.ComponentModel.Description("Pausado")]
        Paused = 3,
        [global::System.ComponentModel.Description("Manual")]
        Manual = 4,
        [global::System.ComponentModel.Description("Pendente")]
        Pending = 5,
        [global::System.ComponentModel.Description("Sucesso")]
        Success = 6,
        [global::System.ComponentModel.Description("Falha")]
        Failure = 7
    }
    /// <summary>
    /// Every member returns a Task, so callers await the loading of the hash and the process list
    /// and the saving of processes.
    /// </summary>
    public interface ICronContext
    {
        global::System.Threading.Tasks.Task<global::DRADANOR.LibDomain.Workers.ICronHash> LoaderHash();
        global::System.Threading.Tasks.Task<global::DRADANOR.LibDomain.Workers.ICronProcess[]> LoaderList();
        global::System.Threading.Tasks.Task SaveList(global::System.Collections.Generic.IEnumerable<global::DRADANOR.LibDomain.Workers.ICronProcess> processes);
    }
    public interface ICronFilter
    {
        global::System.Collections.Generic.Dictionary<string, string> Values { get; set; }
    }
    public interface ICronHash
    {
        string Hash { get; set; }
    }
    /// <summary>
    /// Next is a nullable DateTime while Last is not, so a process can have no next run time, but
    /// Last always holds a DateTime, DateTime.MinValue unless an implementation assigns it.
    /// </summary>
    public interface ICronProcess
    {
        string Environ { get; set; }
        string Code { get; set; }
        string Name { get; set; }
        string Value { get; set; }
        global::DRADANOR.LibDomain.Workers.CronStatusType Status { get; set; }
        string Message { get; set; }
        string Time { get; set; }
        global::System.DateTime Last { get; set; }
        global::System.DateTime? Next { get; set; }
    }
    public interface ICronRunner
    {
        global::System.Threading.Tasks.Task RunPendingAsync(global::System.Collections.Generic.IEnumerable<global::DRADANOR.LibDomain.Workers.ICronProcess> processes);
    }
    /// <summary>
    /// The CancellationToken lets a caller ask ProcessAsync to stop; honoring it is left to each
    /// implementer.
    /// </summary>
    public interface IJobProcessor
    {
        global::System.Threading.Tasks.Task ProcessAsync(global::DRADANOR.LibDomain.Workers.ProcessingJob job, global::System.Threading.CancellationToken ct);
    }
    /// <summary>
    /// Get returns JobRecord? so a missing id can yield null; UpdateStatus's error defaults to null
    /// and can be omitted when a status change carries no failure text.
    /// </summary>
    public interface IJobRepository
    {
        void Register(global::DRADANOR.LibDomain.Workers.JobRecord job);
        void UpdateStatus(global::System.Guid id, global::DRADANOR.LibDomain.Workers.JobStatus status, string? error = null);
        global::DRADANOR.LibDomain.Workers.JobRecord? Get(global::System.Guid id);
        global::System.Collections.Generic.IReadOnlyList<global::DRADANOR.LibDomain.Workers.JobRecord> GetAll();
    }
    /// <summary>
    /// Enqueue is asynchronous and returns a JobRecord; GetStatus, unlike the repository's Get,
    /// declares a non-nullable JobRecord.
    /// </summary>
    public interface IJobService
    {
        global::System.Threading.Tasks.Task<global::DRADANOR.LibDomain.Workers.JobRecord> Enqueue(global::DRADANOR.LibDomain.Workers.JobModel model);
        global::DRADANOR.LibDomain.Workers.JobRecord GetStatus(global::System.Guid id);
        global::System.Collections.Generic.IReadOnlyList<global::DRADANOR.LibDomain.Workers.JobRecord> GetAll();
    }
    /// <summary>
    /// No explicit values, so Queued is 0 and the default, followed by Processing 1, Completed 2
    /// and Failed 3.
    /// </summary>
    public enum JobStatus
    {
        Queued,
        Processing,
        Completed,
        Failed
    }
}
