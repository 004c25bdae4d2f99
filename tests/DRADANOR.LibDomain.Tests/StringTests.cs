/*
 * Checks the string extensions for accents, postal codes, addresses, trimming, Base64, character
 * classes, codes in labels, placeholders, searches, e-mails, phones and key=value item strings.
 * Each assertion feeds a short literal and compares the output. Null and empty inputs are pinned
 * too: depending on the helper they return null, "" or 0.
 */
using Xunit;
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Tests;

public class StringTests
{
    [Fact]
    public void X1_RemoveAccents()
    {
        // Accents are removed and case is kept; the Lwr variant also lowercases.
        Assert.Equal("Acao Sao Joao", "Ação São João".RemoveAccents());
        Assert.Equal("acao sao joao", "Ação São João".RemoveAccentsLwr());
    }

    [Fact]
    public void X2_AddressParts()
    {
        // AjustCep drops the hyphen and keeps the digits.
        Assert.Equal("01310100", "01310-100".AjustCep());
        Assert.Equal("", ((string)null).AjustCep()); // issue 12 (6)
        // The Url variant uppercases, removes accents, trims and joins words with '+', keeping the
        // dot. AjustEnder instead drops the dot and keeps the outer spaces.
        Assert.Equal("AV.+SAO+JOAO+100", " Av. São João 100 ".AjustEnderUrl());
        Assert.Equal(" AV SAO JOAO 100 ", " Av. São João 100 ".AjustEnder());
        Assert.Equal("SAO PAULO", " São Paulo ".AjustLocalUrl());
    }

    [Fact]
    public void X3_AllTrim()
    {
        // Runs of the given character collapse to one, and the ends are trimmed; the default
        // character is a space.
        Assert.Equal("a b", "  a   b  ".AllTrim());
        Assert.Equal("x-y", "--x--y--".AllTrim("-"));
        Assert.Null(((string)null).AllTrim());
    }

    [Fact]
    public void X4_Base64()
    {
        // Encoding goes through UTF-8 bytes, where "á" takes two bytes.
        Assert.Equal("b2zDoQ==", "olá".Base64Encode());
        Assert.Equal("olá", "b2zDoQ==".Base64Decode());
        Assert.Null(((string)null).Base64Encode());
    }

    [Fact]
    public void X5_CharactersByClass()
    {
        Assert.Equal("12", "a1/b2".SoDigitos());
        Assert.Equal("@#!", "a@b#c!".SoSimbolo());
        // IsDigitos is true when any digit is present: "a1" passes and "ab" fails.
        Assert.True("a1".IsDigitos());
        Assert.False("ab".IsDigitos());
        // A string of spaces alone still counts as letters or spaces.
        Assert.True("  ".IsLetrasOuEspacos());
        Assert.Equal("1/2", "a1/b2".SoDigitosOuBarra());
        Assert.Equal(0, ((string)null).GetLength());
        // Combining Alfa and AlfaNumerico does not set the Numerico bit.
        Assert.False((CaracterFlag.Alfa | CaracterFlag.AlfaNumerico).HasFlag(CaracterFlag.Numerico));
    }

    [Fact]
    public void X6_CodeFromLabel()
    {
        // A code in parentheses is taken from inside them. Otherwise the text before " - " is
        // taken, with its trailing space. With neither, the whole string is returned.
        Assert.Equal("P01", "Produto (P01)".GetCodeValue());
        Assert.Equal("ABC ", "ABC - Name".GetCodeValue());
        Assert.Equal("XYZ", "XYZ".GetCodeValue());
    }

    [Fact]
    public void X7_PlaceholderNames()
    {
        // Braced names come back lowercased and in order; with no braces the result is null.
        Assert.Equal(new[] { "name", "time" }, "Name: {Name}_{Time}.txt".GetComposeValues());
        Assert.Null("x.txt".GetComposeValues());
    }

    [Fact]
    public void X8_AccentCaseInsensitiveSearch()
    {
        // Accents and case are ignored, but "joa" does not match "João", so a partial word is not
        // enough.
        Assert.True("Avenida São João".ContainsAny(new[] { "sao" }));
        Assert.False("Avenida São João".ContainsAny(new[] { "joa" }));
        // IsContainsAct ignores accents, while IsContainsLwr only ignores case; a null array gives
        // false.
        Assert.True(new[] { "São Paulo" }.IsContainsAct("sao paulo"));
        Assert.False(new[] { "São Paulo" }.IsContainsLwr("sao paulo"));
        Assert.True(new[] { "ABC" }.IsContainsLwr("abc"));
        Assert.False(((string[])null).IsContainsLwr("abc"));
    }

    [Fact]
    public void X9_RepairEmail()
    {
        // The address is lowercased, the underscore removed, and the mistyped ".con" ending
        // corrected to ".com".
        Assert.Equal("joaosilva@gmail.com", "Joao_Silva@Gmail.con".AjustEmailDomain());
        // Input with no usable mailbox or domain becomes the fixed placeholder address.
        Assert.Equal("notvalid@mail.com", "abc".AjustEmailDomain());
        Assert.Equal("notvalid@mail.com", "john@".AjustEmailDomain());
        // Without '@', the dot becomes '@' and ".com" is appended.
        Assert.Equal("maria@hotmail.com", "maria.hotmail".AjustEmailDomain());
        Assert.Equal("a@x.com", "a@x.com;b@y.com".GetFirstEmail());
    }

    [Fact]
    public void X10_JoinSplitIndex()
    {
        // Empty items are skipped when joining; if all are empty, the result is null.
        Assert.Equal("a - b", " - ".GetJoin("a", "", "b"));
        Assert.Null(" - ".GetJoin("", null));
        // EnumToStr joins with " | " and gives "" when empty, whereas EnumToStrDef gives null.
        Assert.Equal("a | b", new[] { "a", "b" }.EnumToStr());
        Assert.Equal(string.Empty, Array.Empty<string>().EnumToStr());
        Assert.Null(Array.Empty<string>().EnumToStrDef());
        Assert.Equal(new[] { "a", "b", "c" }, "a,b,c".GetPartes(","));
        // A negative index counts from the end; an index past the end gives null.
        Assert.Equal("c", new[] { "a", "b", "c" }.GetItem(-1));
        Assert.Null(new[] { "a" }.GetItem(5));
        Assert.Equal(new[] { "a", "c" }, new[] { "a", "b", "c" }.RemItem(1));
    }

    [Fact]
    public void X11_WordsForSearch()
    {
        // Only "flores" is returned: "rua" is an ignored word, as IgnoreWord confirms below.
        Assert.Equal("flores", "Rua das Flores, 123".AjustWord());
        Assert.Equal("rua das flores 123", "Rua das Flores, 123".AjustAlfa());
        Assert.Equal("ab", "a-b".RemoveSimb());
        Assert.True("rua".IgnoreWord());
    }

    [Fact]
    public void X12_PhoneNumbers()
    {
        // The 55 code is added with '+' and is not doubled when the number already starts with it.
        Assert.Equal("+5511987654321", "(11) 98765-4321".AjustPhoneDdi());
        Assert.Equal("+5511987654321", "5511987654321".AjustPhoneDdi());
        // RemovePhoneDdi removes 55 by default, or another code passed as an argument.
        Assert.Equal("11987654321", "5511987654321".RemovePhoneDdi());
        Assert.Equal("912345678", "351912345678".RemovePhoneDdi("351")); // issue 12 (5)
        Assert.Equal("11987654321", "(11) 98765-4321".GetPhoneAjust());
        // Short numbers are left-padded with zeros to eight digits.
        Assert.Equal("00000123", "123".GetPhoneAjust());
    }

    [Fact]
    public void X13_ItemStrings()
    {
        // ';' separates pairs and '=' separates code from value; ToItem rebuilds the same text.
        var dict = "a=1;b=2".ItemToDict();
        Assert.Equal(new Dictionary<string, string> { ["a"] = "1", ["b"] = "2" }, dict);
        Assert.Equal("a=1;b=2", dict.ToItem());

        // PutItemGold writes '·' before each separator, and GetItem still reads values from that
        // form.
        var gold = "".PutItemGold("a", "1").PutItemGold("b", "2");
        Assert.Equal("a·=1·;b·=2", gold);
        Assert.Equal("2", gold.GetItem("b"));
        // ";a=" must not match the tail of the longer code "ba"
        Assert.Equal("1", "ba=2;a=1".GetItem("a"));
        Assert.Null("a=1".GetItem("z"));
        Assert.Equal("b=2", "a=1;b=2".DelItem("a"));
        // issue 12 (4): only the pair itself goes, not the same text inside another item
        Assert.Equal("ba=1", "a=1;ba=1".DelItem("a"));
        Assert.Equal(new Dictionary<string, string> { ["a"] = "1", ["ba"] = "1" }, "a=1;ba=1".ItemToDict());
        // With rem true, the existing value for the code is replaced instead of being added again.
        Assert.Equal("a=9", "a=1".PutItem("a", "9", rem: true));
        // ':' separates code and value here, and the bool reports that the split succeeded.
        Assert.True("k:v".ToCodVal(out var cod, out var val));
        Assert.Equal(("k", "v"), (cod, val));
    }
}
