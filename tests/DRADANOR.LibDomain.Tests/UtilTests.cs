/*
 * Checks the encryption, key derivation, hashing, id generation, shell, retry, path and version
 * helpers. Expected ciphertexts, keys and hashes are fixed strings, so any change in derivation,
 * padding or encoding changes them. The shell test starts real processes (/bin/echo, pwd) and so
 * needs a Unix-like host. The path test creates a folder under the base directory and deletes it
 * in finally.
 */
using Xunit;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Utils;

namespace DRADANOR.LibDomain.Tests;

// U7 (ComputerExtensions.Get, wmic through cmd) and U8 (ParserExpression, CodeDom compile) have no
// test: their only public entry points need Windows / CodeDom compilation, absent on .NET 10 Linux.
public class UtilTests
{
    /// <summary>
    /// The Id and Name values feed GetHash below.
    /// </summary>
    public class P { public int Id { get; set; } public string Name { get; set; } }

    [Fact]
    public void U1_AesEcb()
    {
        // The key is passed as Base64 of 32 bytes of text.
        var key = Convert.ToBase64String(Encoding.UTF8.GetBytes("0123456789abcdef0123456789abcdef"));
        var enc = "hello".EncryptAES(key);
        Assert.Equal("pZwJZBLuy3mDACEQT4YTBw==", enc);
        Assert.Equal("hello", enc.DecryptAES(key));
        Assert.Equal("hello", "hello".EncryptAES().DecryptAES()); // key from settings or the default
        Assert.Throws<ArgumentException>(() => "hello".EncryptAES(Convert.ToBase64String(new byte[16])));
    }

    [Fact]
    public void U2_AesCbcWithPassphrase()
    {
        // The same text and passphrase give this exact ciphertext on every run, which is why it
        // can be compared literally.
        var enc = "hello".EncryptCBC("pass");
        Assert.Equal("T3OcZXKjGgLw+zTvRqxFPQ==", enc);
        Assert.Equal("hello", enc.DecryptCBC("pass"));
        // 17 characters just cross one 16-byte AES block, and 100 span several, so padding across
        // blocks is covered.
        foreach (var n in new[] { 17, 100 }) // longer texts come back whole
        {
            // Letters a to z repeat to reach length n.
            var text = string.Concat(Enumerable.Range(0, n).Select(i => (char)('a' + i % 26)));
            Assert.Equal(text, text.EncryptCBC("pass").DecryptCBC("pass"));
        }
    }

    [Fact]
    public void U3_KeyDerivation()
    {
        // Fixed outputs pin the derivation; CreateKey(16) returns exactly 16 bytes.
        Assert.Equal("sZtbWwx/gZU39qGW17LezKgKK3FW/S/2rScpGtn2Emr=", "secret".CreateKeyBase64());
        Assert.Equal("9cn5qUGS7HFrtFF9cHP2dYf/jU+sRMV1/of8aqk28QQ=", "abc".GetChave("key"));
        Assert.Equal(16, "secret".CreateKey(16).Length);
    }

    [Fact]
    public void U4_Md5AndObjectHash()
    {
        // MD5 is returned as uppercase hex, and both helpers agree on the same input.
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", "abc".CreateMD5());
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", "abc".GetMd5());
        Assert.Equal("7FCDEDEB367EB8A02E20144BE8111E39", new P { Id = 42, Name = "A" }.GetHash());
    }

    [Fact]
    public void U5_NewIdsAndKeys()
    {
        // GetGuid gives 32 lowercase hex digits without dashes, while a Guid key takes the prefix,
        // a hyphen and uppercase hex.
        Assert.Matches("^[0-9a-f]{32}$", new object().GetGuid());
        Assert.Matches("^PED-[0-9A-F]{32}$", ChaveType.Guid.GetChaveEnt("PED"));
        Assert.Matches("^[0-9]{15}$", ChaveType.Time.GetChaveEnt());
        // Time keys are 15 digits long; Tick keys are at least 18.
        Assert.Matches("^[0-9]{18,}$", ChaveType.Tick.GetChaveEnt());
    }

    [Fact]
    public void U6_ShellCommands()
    {
        // Output is framed by "starting" and "finish" and joined with " / "; the shell removes the
        // quotes around "a b".
        Assert.Equal("starting / hi / finish", "echo hi".GetCommandLine());
        Assert.Equal("starting / a b / finish", "echo \"a b\"".GetCommandLine()); // issue 16 (41)
        Assert.Equal("starting / a / b / finish", new[] { "echo a", "echo b" }.GetCommandLines());
        // "false" exits with an error, so the sequence stops there and "echo b" never runs.
        Assert.Equal("starting / a / finish", new[] { "echo a", "false", "echo b" }.GetCommandLines());
        // The third argument replaces the default " / " separator.
        Assert.Equal("starting|x|finish", ProcessUtil.GetExecute("/bin/echo", "x", "|"));
        // issue 12 (8): only the child runs in the working folder, the caller's stays
        var cwd = Directory.GetCurrentDirectory();
        var work = Path.GetTempPath().TrimEnd('/');
        // The last argument sets the child's working folder, so pwd prints that folder.
        Assert.Equal($"starting / {work} / finish", ProcessUtil.GetExecute("pwd", null, " / ", true, 0, work));
        Assert.Equal(cwd, Directory.GetCurrentDirectory());
        // A running process name is found, and an unknown one is not.
        Assert.True(Process.GetCurrentProcess().ProcessName.GetProcess());
        Assert.False("no-such-process-u6".GetProcess());
    }

    [Fact]
    public void U9_RetryGuardBranch()
    {
        var calls = 0;
        // Each failure is retried until the three attempts are used up, and then Execute returns
        // false.
        Assert.False(LoopUtil.Execute(() => { calls++; throw new InvalidOperationException(); }, 3));
        Assert.Equal(3, calls);
        // An action that does not throw succeeds on the first try with the default count.
        Assert.True(LoopUtil.Execute(() => calls++));

        var boom = new InvalidOperationException("boom");
        Exception seen = null;
        Action thrower = () => throw boom;
        // TryCatch hands the exception to the handler and also returns it; when nothing throws, it
        // returns null.
        Assert.Same(boom, thrower.TryCatch(ex => seen = ex));
        Assert.Same(boom, seen);
        Assert.Null(((Action)(() => { })).TryCatch());

        var which = "";
        // The bool selects which action runs: true runs the first, false the second.
        true.ExecAction(() => which = "t", () => which = "f");
        Assert.Equal("t", which);
        false.ExecAction(() => which = "t", () => which = "f");
        Assert.Equal("f", which);
        true.ExecAction(null, () => which = "x"); // missing branch: nothing runs
        Assert.Equal("f", which);
    }

    [Fact]
    public void U10_Paths()
    {
        var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "u10_tmp");
        var p = Path.Combine(dir, "p");
        try
        {
            // With true, GetPath creates the folder for the file (logs) as well as returning the
            // path.
            Assert.Equal(Path.Combine(p, "logs", "a.txt"), PathUtil.GetPath(p, "logs", "a.txt", true));
            Assert.True(Directory.Exists(Path.Combine(p, "logs")));
            // GetPaths only combines the parts and creates no folder.
            Assert.Equal(Path.Combine(p, "a", "b"), new[] { "a", "b" }.GetPaths(p));
            Assert.False(Directory.Exists(Path.Combine(p, "a")));
            // Without arguments, GetPath returns the application base directory.
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory, PathUtil.GetPath());
        }
        finally { if (Directory.Exists(dir)) Directory.Delete(dir, true); }
    }

    [Fact]
    public void U11_AssemblyVersions()
    {
        // The expected output has four lines: the third names the library, and the fourth names
        // the runtime core library with a four-part version.
        var lines = "x".GetVersion().Split('\n');
        Assert.Equal(4, lines.Length);
        Assert.StartsWith("DRADANOR.LibDomain -> ", lines[2]);
        Assert.Matches(@"^System\.Private\.CoreLib -> \d+\.\d+\.\d+\.\d+$", lines[3]);
    }
}
