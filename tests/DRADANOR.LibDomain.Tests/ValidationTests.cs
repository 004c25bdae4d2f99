/*
 * Pins the behaviour of the string and number extension methods that validate Brazilian CPF, CNPJ
 * and CEP values, e-mails, phones, small fields and card numbers. Each test pairs an Is* check,
 * which answers false on bad input, with its Is*Valid twin, which throws a typed exception
 * instead. Several asserts also fix formatting helpers such as masking and unmasking documents.
 */
using Xunit;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Types;
using DRADANOR.LibDomain.Validations;

namespace DRADANOR.LibDomain.Tests;

public class ValidationTests
{
    [Fact]
    public void V1_CpfCnpjDocto()
    {
        Assert.True("529.982.247-25".IsCpf());
        // Changing only the last digit flips the result, so the check digits are verified and not
        // just the layout.
        Assert.False("529.982.247-24".IsCpf());
        // A CPF of one repeated digit is rejected even though the repeat helpers below flag this
        // same string.
        Assert.False("111.111.111-11".IsCpf());
        Assert.True("11.222.333/0001-81".IsCnpj());
        Assert.False("11.222.333/0001-80".IsCnpj());
        // A wrong length throws CpfException as well, not only a bad check digit.
        Assert.Throws<CpfException>(() => "123".IsCpfValid());
        Assert.Throws<CnpjException>(() => "11.222.333/0001-80".IsCnpjValid());
        Assert.False("52998224a25".IsCpf()); // issue 16 (38, 32): a letter fails, not throws
        Assert.False("11.222.33x/0001-81".IsCnpj());

        Assert.True("529.982.247-25".IsDocto());
        Assert.True("11.222.333/0001-81".IsDoctoValid());
        // IsDocto accepts more than CPF and CNPJ: a value of this form passes, while a bare
        // three-digit string fails.
        Assert.True("PES#42".IsDocto());
        Assert.False("123".IsDocto());
        Assert.Throws<DoctoException>(() => "123".IsDoctoValid());
        Assert.True("111.111.111-11".IsDoctoRepeat());
        Assert.True("111.111.111-11".IsRepeat());
        // GetDocto and GetDoctoBack both strip the mask down to digits. GetDoctoMask gives 11
        // digits the CPF layout and 14 digits the CNPJ layout.
        Assert.Equal("52998224725", "529.982.247-25".GetDocto());
        Assert.Equal("52998224725", "529.982.247-25".GetDoctoBack());
        Assert.Equal("529.982.247-25", "52998224725".GetDoctoMask());
        Assert.Equal("11.222.333/0001-81", "11222333000181".GetDoctoMask());
    }

    [Fact]
    public void V2_Cep()
    {
        Assert.True("01310-100".IsCep());
        // Dots and a hyphen are accepted as separators, but any other character fails. Eight bare
        // digits pass while seven fail.
        Assert.True("01.310-100".IsCep());
        Assert.False("01x310-100".IsCep());
        Assert.True("01310100".IsCep());
        Assert.False("0131010".IsCep());
        // Null answers false rather than throwing, for both IsCep and IsCepZero.
        Assert.False(((string)null).IsCep());
        Assert.Throws<CepException>(() => "0131010".IsCepValid());
        Assert.True("00000-000".IsCepZero());
        Assert.False("01310-100".IsCepZero());
        Assert.False(((string)null).IsCepZero());
    }

    [Fact]
    public void V3_Email()
    {
        Assert.True("john.doe@example.com".IsEmail());
        // Surrounding spaces and upper-case letters do not make the address fail.
        Assert.True(" John.Doe@Example.com ".IsEmail());
        Assert.False("john@".IsEmail());
        Assert.False("abc".IsEmail());
        Assert.False(((string)null).IsEmail());
        Assert.Throws<EmailException>(() => "john@".IsEmailValid());
        var letters = new string('a', 40) + "!"; // issue 16 (2): answered at once
        // The check runs on a worker task and must finish within 5000 ms. A slow pattern match on
        // this 41-character string would make Wait return false and fail the test.
        Assert.True(Task.Run(() => Assert.False(letters.IsEmail())).Wait(5000));
    }

    [Fact]
    public void V4_Phone()
    {
        Assert.True("(11) 91234-5678".IsPhone());
        Assert.True("11912345678".IsPhoneValid());
        Assert.False("1234567".IsPhone());
        Assert.Throws<PhoneException>(() => "1234567".IsPhoneValid());
        // The phone mask puts the area code in parentheses with no space, unlike the spaced form
        // IsPhone accepts above.
        Assert.Equal("(11)98765-4321", FormatType.phone.GetMask("11987654321")); // issue 16 (19)
    }

    [Fact]
    public void V5_SmallFieldChecks()
    {
        Assert.False("123".IsName());
        Assert.True("Ana".IsNameValid());
        Assert.Throws<NameException>(() => "123".IsNameValid());
        Assert.True("abc1".IsCode());
        Assert.Throws<CodeException>(() => "abc".IsCodeValid());
        // Zero counts as positive, and the exception message embeds the field name passed in.
        Assert.True(0.IsPositive());
        Assert.False((-0.5).IsPositive());
        Assert.Equal("field qtd must be positive", Assert.Throws<PositiveException>(() => (-1).IsPositiveValid("qtd")).Message);
        Assert.True("a".IsItemValid("f", "a", "b"));
        var ex = Assert.Throws<ListException>(() => "x".IsItemValid("f", "a", "b"));
        // The message quotes both value and field and joins the allowed items with a comma inside
        // spaced brackets.
        Assert.Equal(@"value ""x"" of field ""f"" not contained in the list [ a, b ]", ex.Message);
        // The check passes when any one pattern matches, here the second.
        Assert.True("abc".IsValidRegex(new[] { "^z", "^a" }));
        Assert.False("abc".IsValidRegex(new[] { "^z" }));
    }

    [Fact]
    public void V6_CardBrand()
    {
        // The brand is read from either a string or a long. A 12-digit number gets no brand and
        // yields null, which IsCardValid turns into CardException.
        Assert.Equal(CardType.visa, "4111111111111111".GetCardType());
        Assert.Equal(CardType.mastercard, "5555555555554444".GetCardType());
        Assert.Equal(CardType.amex, 378282246310005L.GetCardType());
        Assert.Null("411111111111".GetCardType());
        Assert.True(4111111111111111L.IsCard());
        Assert.False(((string)null).IsCard());
        Assert.Throws<CardException>(() => "411111111111".IsCardValid());
    }
}
