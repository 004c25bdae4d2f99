/*
 * Exercises configuration lookup, tenant file paths, caller claims, logging and licence checks.
 * These run against the test appsettings.json and the real console, log folder and licence file
 * location. The claims test reuses one DefaultHttpContext and builds a fresh AccessorRepository
 * after each header change, so every read sees the current request. The logging test swaps
 * Console.Out and Console.Error for StringWriters and restores them in finally, so later tests
 * write to the real console. The licence test deletes the licence file first and checks it is
 * still absent at the end.
 */
using Xunit;
using System.Security.Claims;
using DRADANOR.LibDomain.Consumers.Bridge;
using DRADANOR.LibDomain.Entities;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Interfaces;
using DRADANOR.LibDomain.Loggers;
using DRADANOR.LibDomain.Repositories;
using DRADANOR.LibDomain.Types;
using DRADANOR.LibDomain.Utils;
using Microsoft.AspNetCore.Http;

namespace DRADANOR.LibDomain.Tests;

/// <summary>Settings come from the test appsettings.json (MyOpts, environType, TokenKey, bridge).</summary>
public class SettingsLogTokenTests
{
    /// <summary>
    /// ConfigFile("MyOpts") ties Opts to that section, so SetDefaultConfig fills Port from
    /// MyOpts:Port.
    /// </summary>
    [ConfigFile("MyOpts")] public class Opts { public int Port { get; set; } }

    [Fact]
    public void F7_Settings()
    {
        // Section and key are joined with ':', as in Microsoft.Extensions.Configuration.
        Assert.Equal("8080", "appsettings.json".GetConfigBuild()["MyOpts:Port"]);
        Assert.Equal("8080", ConfigUtil.GetConfigValue("MyOpts:Port"));
        // A key absent from the file gives null rather than an exception.
        Assert.Null("MyOpts:None".GetConfigValue());
        Assert.Equal(8080, new Opts().SetDefaultConfig().Port);
        // GetConfigValueDef takes an enum member as the key; bridge active is set in the file to
        // "true".
        Assert.Equal("true", ConfigUtil.GetConfigValueDef(BridgeType.active));
        Assert.Equal("False", ConfigUtil.GetConfigValueDef(LoggerType.Alert)); // unset: its [DefaultValue]
        // ApiKey is read from settings as a list; its first entry is checked.
        Assert.Equal("test-bridge-key", ApiKeyUtil.ApiKey[0]);
    }

    [Fact]
    public void R7_PerTenantFolderForDataFiles()
    {
        // Global tenant files go under "envG" and Login files under "ulogin"; GetEnvironPath
        // prefixes the configured environment, here "dev".
        Assert.Equal(Path.Combine("envG", "a.json"), DbContextFileExtensions.SetFileName(TenantType.Global, "a.json"));
        Assert.Equal(Path.Combine("ulogin", "a.json"), DbContextFileExtensions.SetFileName(TenantType.Login, "a.json"));
        Assert.Equal(Path.Combine("dev", "x.json"), "x.json".GetEnvironPath());
    }

    [Fact]
    public void N3_CallerTokenAndClaims()
    {
        var ctx = new DefaultHttpContext();
        // Repo() builds a new repository on each call, so claims are read again after each header
        // change.
        AccessorRepository Repo() => new AccessorRepository(new HttpContextAccessor { HttpContext = ctx });
        ctx.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("SessionId", "s1") }));
        // With no Authorization header there is no token, and the claims come from ctx.User.
        Assert.Null(Repo().GetAuthorization());
        Assert.Equal("s1", Repo().Claims[AccessorType.SessionId]);

        ctx.Request.Headers.Authorization = "Bearer abc.def"; // not a token of ours: the user's claims
        // GetAuthorization returns the header text after "Bearer ".
        Assert.Equal("abc.def", Repo().GetAuthorization());
        Assert.Equal("s1", Repo().Claims[AccessorType.SessionId]);

        var claims = new List<Claim>();
        claims.SetValue(AccessorType.SessionId, "s2");
        // A token made by TokenUtil.Encode replaces the user's claims. SessionId now reads "s2",
        // and User, absent from the token, reads null rather than throwing.
        ctx.Request.Headers.Authorization = "Bearer " + TokenUtil.Encode(claims, validFor: TimeSpan.FromMinutes(5));
        Assert.Equal("s2", Repo().Claims[AccessorType.SessionId]);
        Assert.Null(Repo().Claims[AccessorType.User]);

        // A negative validity produces a token that is already past its expiry.
        Assert.Null(TokenUtil.Decode(TokenUtil.Encode(claims, validFor: TimeSpan.FromSeconds(-1)))); // expired
    }

    [Fact]
    public void N5_LoggingAndLogEntryText()
    {
        var log = new LogEnt { dat = "2024-01-01 10:00:00", tip = "info", msg = "ok" };
        // Each file entry ends in a blank line. The json entry ends with a comma so entries can be
        // joined into an array, as done below.
        Assert.Equal("<log dat=\"2024-01-01 10:00:00\" tip=\"info\" msg=\"ok\" />\r\n\r\n", log.GetLogArq(ILogEntFormat.atr));
        // the json line used to close with one brace too many
        Assert.Equal("{\"dat\":\"2024-01-01 10:00:00\",\"tip\":\"info\",\"msg\":\"ok\"},\r\n\r\n", log.GetLogArq(ILogEntFormat.json));
        Assert.Equal("<log>\r\n<dat>2024-01-01 10:00:00</dat>\r\n<tip>info</tip>\r\n<msg>ok</msg>\r\n</log>\r\n\r\n", log.GetLogArq(ILogEntFormat.xml));
        Assert.Equal("[ 2024-01-01 10:00:00 ]\r\ntip: info / met: \r\nmsg: ok\r\narq: \r\ndet: \r\n", log.GetLogCon());
        // Writing the list and parsing it back must return the same message for both xml and json.
        foreach (var format in new[] { ILogEntFormat.xml, ILogEntFormat.json })
            Assert.Equal("ok", new List<LogEnt> { log }.GetLogList(format).GetLogList(format).Single().msg);
        // The quote, angle brackets, ampersand and backslash must survive escaping. The xml text
        // is wrapped in a <logs> root, and the json text has its trailing comma and newlines
        // trimmed before being put in brackets.
        var text = new LogEnt { dat = "2024-01-01", tip = "erro", msg = "Value \"a\" <b> & c:\\x" };
        Assert.Equal(text.msg, ("<logs>" + text.GetLogArq(ILogEntFormat.xml) + "</logs>").GetLogList(ILogEntFormat.xml).Single().msg);
        Assert.Equal(text.msg, ("[" + text.GetLogArq(ILogEntFormat.json).TrimEnd(',', '\r', '\n') + "]").GetLogList(ILogEntFormat.json).Single().msg);

        // The original writers are saved first so finally can put them back even if logging
        // throws.
        var (stdout, stderr, oldOut, oldErr) = (new StringWriter(), new StringWriter(), Console.Out, Console.Error);
        Console.SetOut(stdout);
        Console.SetError(stderr);
        try
        {
            Logger.Info("n5-info");
            // Erro entries go to stderr, while Info goes to stdout.
            Logger.LogTipo(LoggerType.Erro, "n5-erro");
            Logger.Debug("n5-debug"); // off by default
        }
        finally
        {
            Console.SetOut(oldOut);
            Console.SetError(oldErr);
        }
        Assert.Contains("tip: info / met: \r\nmsg: n5-info", stdout.ToString());
        Assert.Contains("tip: erro / met: \r\nmsg: n5-erro", stderr.ToString());
        // GetMemory holds recent entries in memory; the Debug line is absent there as well.
        var mem = string.Join("", Logger.GetMemory());
        Assert.Contains("msg: n5-info", mem);
        Assert.DoesNotContain("n5-debug", mem);
        // The daily file is logs/yyyyMMdd.log under the base directory, and the error entry is
        // written there in xml form.
        var file = Path.Combine(AppContext.BaseDirectory, "logs", DateTime.Today.ToString("yyyyMMdd") + ".log");
        Assert.Contains("<tip>erro</tip>\r\n<msg>n5-erro</msg>", File.ReadAllText(file));
    }

    [Fact]
    public void L1_MachineBoundTimeLimitedLicence()
    {
        var file = LicenseExtensions.GetFileName();
        file.DeleteFile(); // no licence file; none is ever written here
        Assert.Contains("License invalid", Assert.ThrowsAny<Exception>(() => LicenseExtensions.Valide()).Message);
        Assert.Contains("License invalid", Assert.ThrowsAny<Exception>(() => LicenseExtensions.Valide("abc.def")).Message);

        // another machine by name, and (no name) another drive
        foreach (var machine in new[] { "other-host", "" })
        {
            // The drive and machine overrides bind the licence to a host other than this one; with
            // no machine name, only the drive differs.
            var token = (string)LicenseExtensions.Create(driveInfoPar: "Z:other", machineNamePar: machine);
            var status = LicenseExtensions.Loaded(token);
            Assert.Equal(DateTime.Today, status.License.StartDate);
            // EndDate is today plus 121 days minus one second, so the licence ends on the last
            // second of day 120.
            Assert.Equal(DateTime.Today.AddDays(121).AddSeconds(-1), status.License.EndDate);
            Assert.Equal(LicenseType.Active, status.Status);
            Assert.Equal("Z:other", status.DriveInfo);
            // Loaded still reports the licence Active, but Valide rejects it because the drive or
            // machine does not match.
            Assert.Contains("License invalid", Assert.ThrowsAny<Exception>(() => LicenseExtensions.Valide(token)).Message);
        }

        var old = (string)LicenseExtensions.Create(startDate: new DateTime(2020, 1, 1), endDate: new DateTime(2020, 12, 31),
            driveInfoPar: "Z:other", machineNamePar: "other-host");
        // A period wholly in the past makes Loaded report Expired, and Valide names expiry instead
        // of invalidity.
        Assert.Equal(LicenseType.Expired, LicenseExtensions.Loaded(old).Status);
        Assert.Contains("License expired", Assert.ThrowsAny<Exception>(() => LicenseExtensions.Valide(old)).Message);
        Assert.False(File.Exists(file));
    }
}
