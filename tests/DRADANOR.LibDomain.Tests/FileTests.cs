/*
 * Exercises the file, configuration, environment and command-line extensions against real files
 * under the application base directory. Tests that write files go through InFolder, which creates
 * a subfolder when needed, hands its path to the test body and then deletes the named files and,
 * only if it created the folder, the folder itself. Several tests share the Configs folder, which
 * the extensions use to resolve bare names. Tests that change process-wide state, such as an
 * environment variable or the command-line field, save the old value and restore it in finally.
 */
using Xunit;
using System.Reflection;
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Tests;

public class FileTests
{
    /// <summary>
    /// Root for every folder the tests create; the extensions are expected to find the Configs and
    /// Layouts folders directly beneath it.
    /// </summary>
    static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;

    public class P { public int Id { get; set; } public string Name { get; set; } }

    /// <summary>Makes Base/&lt;sub&gt; if missing, runs the test, then removes the given files and the folder if it made it.</summary>
    static void InFolder(string sub, Action<string> test, params string[] files)
    {
        var dir = Path.Combine(Base, sub);
        // Recorded before CreateDirectory so that cleanup removes only a folder this call created;
        // an existing Configs folder and its other files survive.
        var made = !Directory.Exists(dir);
        Directory.CreateDirectory(dir);
        try { test(dir); }
        finally
        {
            // Runs even when the test body throws; File.Delete does nothing for an absent file, so
            // listing files the test never wrote is harmless.
            foreach (var f in files) File.Delete(Path.Combine(dir, f));
            if (made) Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void F1_FileIoWithRetry()
    {
        InFolder("f1_tmp", dir =>
        {
            string a = Path.Combine(dir, "a.txt"), b = Path.Combine(dir, "b.txt");
            a.SaveFile("hi");
            Assert.Equal("hi", a.LoadFile());
            // A missing file is expected to yield null rather than an exception.
            Assert.Null(Path.Combine(dir, "missing.txt").LoadFile());
            a.SaveFileLines(new[] { "x", "y" });
            Assert.Equal(new[] { "x", "y" }, a.LoadFileLines());
            a.SaveFileBytes(new byte[] { 0xE9 });
            Assert.Equal(new byte[] { 0xE9 }, a.LoadFileBytes());
            // 0xE9 on its own is not a valid UTF-8 sequence, so the ISO reader is used to get back
            // the single asserted character.
            Assert.Equal("é", a.LoadFileIso());
            a.CopyFile(b);
            Assert.True(a.ExistFile() && b.ExistFile());
            // b is given different content first, so the later check proves that the move
            // overwrote it.
            b.SaveFile("old");
            a.MoveFile(b); // replaces the existing destination
            Assert.False(a.ExistFile());
            Assert.Equal("é", b.LoadFileIso());
            b.DeleteFile();
            Assert.False(b.ExistFile());
        }, "a.txt", "b.txt");
    }

    [Fact]
    public void F2_JsonListsAndHashesUnderConfigs()
    {
        InFolder("Configs", dir =>
        {
            string json = null, hash = null;
            // SaveFileJson writes compact JSON to Configs/people.json and also returns the written
            // text through the ref parameter.
            new List<P> { new() { Id = 42, Name = "A" } }.SaveFileJson("people", ref json);
            Assert.Equal("[{\"Id\":42,\"Name\":\"A\"}]", File.ReadAllText(Path.Combine(dir, "people.json")));
            Assert.Equal(File.ReadAllText(Path.Combine(dir, "people.json")), json);
            var back = this.LoadFileJson<P>("people");
            Assert.Equal((42, "A"), (Assert.Single(back).Id, back[0].Name));
            new P { Id = 42, Name = "A" }.SaveFileHash("people", ref hash);
            // The hash is compared with a fixed 32-character hex value, so any change in how P is
            // serialized or hashed breaks this line.
            Assert.Equal("7FCDEDEB367EB8A02E20144BE8111E39", hash);
            Assert.Equal(hash, this.LoadFileHash<P>("people"));
            // A bare name resolves into Base/Configs.
            Assert.Equal(Path.Combine(dir, "x.txt"), "x.txt".GetFilePath());
        }, "people.json", "people.hash");
    }

    [Fact]
    public void F3_TimestampedFileName()
    {
        // Timestamps are taken on both sides of the calls; if the clock crosses a second boundary
        // in between, either value is accepted.
        var before = DateTime.UtcNow.ToString("yyyyMMdd_HHmmss");
        var plain = "a/log.txt".GetFileNameDate();
        // pathSub adds a folder between the directory and the name: a/log.txt becomes
        // a/old/log.<stamp>.txt.
        var sub = "a/log.txt".GetFileNameDate(pathSub: "old");
        // Only the last extension is split off, so audit.logbook.log becomes
        // audit.logbook.<stamp>.log.
        var dotted = "logs/audit.logbook.log".GetFileNameDate(); // issue 12 (7)
        var after = DateTime.UtcNow.ToString("yyyyMMdd_HHmmss");
        Assert.Contains(dotted, new[] { $"logs/audit.logbook.{before}.log", $"logs/audit.logbook.{after}.log" });
        Assert.Contains(plain, new[] { $"a/log.{before}.txt", $"a/log.{after}.txt" });
        Assert.Contains(sub, new[] { $"a/old/log.{before}.txt", $"a/old/log.{after}.txt" });
    }

    [Fact]
    public void F4_HtmlLayout()
    {
        InFolder("Layouts", dir =>
        {
            File.WriteAllText(Path.Combine(dir, "welcome.html"), "<p>x</p>");
            // GetLayout takes a name without its extension and reads Layouts/<name>.html; an
            // unknown name gives null.
            Assert.Equal("<p>x</p>", "welcome".GetLayout());
            Assert.Null("nolayout".GetLayout());
        }, "welcome.html");
    }

    [Fact]
    public void F5_TypedListFromConfigs()
    {
        InFolder("Configs", dir =>
        {
            File.WriteAllText(Path.Combine(dir, "items.json"), "[{\"Id\":1,\"Name\":\"a\"},{\"Id\":2,\"Name\":\"b\"}]");
            // GetConfig reads Configs/<name>.json into a list of P; a missing file gives null.
            Assert.Equal(new[] { 1, 2 }, "items".GetConfig<P>().Select(x => x.Id));
            Assert.Null("nofile".GetConfig<P>());
        }, "items.json");
    }

    [Fact]
    public void F6_ConnectionUriByCode()
    {
        InFolder("Configs", dir =>
        {
            File.WriteAllText(Path.Combine(dir, "DatabaseEnt.json"),
                "[{\"Code\":\"db1\",\"Host\":\"http://127.0.0.1:5984/\",\"Args\":\"mydb\"}]");
            // The expected URI is Host, which already ends in '/', followed directly by Args; an
            // unknown code gives null.
            Assert.Equal("http://127.0.0.1:5984/mydb", ConfigDataExtensions.GetUri("db1"));
            Assert.Null(ConfigDataExtensions.GetUri("zz"));
        }, "DatabaseEnt.json");
    }

    /// <summary>
    /// Only One carries the attribute, so Two exercises the null results for a member without it.
    /// </summary>
    public enum Cfg { [ConfigPath("a.json", "b.json")] One, Two }

    [Fact]
    public void F8_FileListsOnEnumMembers()
    {
        Assert.Equal(new[] { "a.json", "b.json" }, Cfg.One.GetConfigValues());
        Assert.Equal(new[] { "a.json", "b.json" }, Cfg.One.GetConfigFiles());
        // GetConfigNames drops the extension from each listed file.
        Assert.Equal(new[] { "a", "b" }, Cfg.One.GetConfigNames());
        Assert.Null(Cfg.Two.GetConfigValues());
        Assert.Null(Cfg.Two.GetConfigFiles());
        Assert.Null(Cfg.Two.GetConfigNames());
    }

    [Fact]
    public void F9_DefaultEnvironmentVariable()
    {
        var old = Environment.GetEnvironmentVariable("MY_KEY");
        // Cleared first so that the first call finds the variable empty.
        Environment.SetEnvironmentVariable("MY_KEY", null);
        try
        {
            "MY_KEY=abc".SetEnvironmentValueIsEmpy();
            "MY_KEY=zzz".SetEnvironmentValueIsEmpy();
            // The second call must not overwrite the value set by the first.
            Assert.Equal("abc", Environment.GetEnvironmentVariable("MY_KEY"));
        }
        finally { Environment.SetEnvironmentVariable("MY_KEY", old); }
    }

    [Fact]
    public void F10_CommandLinePairs()
    {
        // The process arguments come from the test host; stand in the job's own for this call.
        var args = typeof(Environment).GetField("s_commandLineArgs", BindingFlags.NonPublic | BindingFlags.Static);
        // The old array is kept so that finally can put it back, because every test in the process
        // reads this static field.
        var old = args.GetValue(null);
        args.SetValue(null, new[] { "app", "-env", "prod", "-x" });
        try
        {
            // The first argument is skipped, "-env prod" becomes one pair, and the trailing "-x"
            // with no value is dropped.
            Assert.Equal(new Dictionary<string, string> { ["env"] = "prod" }, this.GetCommandLinesDict());
            args.SetValue(null, new[] { "app", "plain" });
            // Arguments without a leading dash give null, not an empty dictionary.
            Assert.Null(this.GetCommandLinesDict());
        }
        finally { args.SetValue(null, old); }
    }
}
