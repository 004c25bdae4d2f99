/*
 * Holds session and identity data as an IDbToken in string properties. These are grouped as grant
 * and expiry types, session id, environment, connection string, database, branch and terminal,
 * then user fields such as User, Name, Priv, Email and Group, then plural-named strings such as
 * Branches, Environs and Customers. Extra Claim entries sit alongside them. New takes every field
 * as an optional argument that defaults to null, so callers set only what they have and the rest
 * stay null.
 */
namespace DRADANOR.LibDomain.Contexts;

using System.Security.Claims;

using DRADANOR.LibDomain.Interfaces;

public class DbToken : IDbToken
{
    public string? GrantType { get; set; }

    public string? ExpireType { get; set; }

    public string? SessionId { get; set; }

    public string? Environment { get; set; }

    public string? ConnectionString { get; set; }

    public string? Database { get; set; }

    public string? Branch { get; set; }

    public string? Terminal { get; set; }

    public string? User { get; set; }

    public string? Name { get; set; }

    public string? Priv { get; set; }

    public string? Email { get; set; }

    public string? Person { get; set; }

    public string? Docto { get; set; }

    public string? Group { get; set; }

    public string? Super { get; set; }

    public string? Repres { get; set; }

    public string? Seller { get; set; }

    public string? Depto { get; set; }

    public string? Place { get; set; }

    public string? Tags { get; set; }

    public string? ErpCode { get; set; }

    public string? Branches { get; set; }

    public string? Environs { get; set; }

    public string? Customers { get; set; }

    /// <summary>
    /// Extra claims beyond the named string fields, left null when none are given.
    /// </summary>
    public Claim[]? Additionals { get; set; }

    /// <summary>
    /// Each argument maps to the property of the same name, in declaration order. Positional
    /// callers depend on that order, so a new parameter added anywhere but the end shifts their
    /// values into the wrong fields.
    /// </summary>
    public static IDbToken New(
        string? grantType = null,
        string? expireType = null,
        string? sessionId = null,
        string? environment = null,
        string? connectionString = null,
        string? database = null,
        string? branch = null,
        string? terminal = null,
        string? user = null,
        string? name = null,
        string? priv = null,
        string? email = null,
        string? person = null,
        string? docto = null,
        string? group = null,
        string? super = null,
        string? repres = null,
        string? seller = null,
        string? depto = null,
        string? place = null,
        string? tags = null,
        string? erpCode = null,
        string? branches = null,
        string? environs = null,
        string? customers = null,
        Claim[]? additionals = null) => new DbToken {
        GrantType = grantType,
        ExpireType = expireType,
        SessionId = sessionId,

        Environment = environment,
        ConnectionString = connectionString,
        Database = database,
        Branch = branch,
        Terminal = terminal,

        User = user,
        Name = name,
        Priv = priv,
        Email = email,
        Person = person,
        Docto = docto,
        Group = group,
        Super = super,
        Repres = repres,
        Seller = seller,
        Depto = depto,
        Place = place,

        Tags = tags,
        ErpCode = erpCode,
        Branches = branches,
        Environs = environs,
        Customers = customers,

        Additionals = additionals
    };
}
