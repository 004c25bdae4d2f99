using System;
using System.Collections.Generic;
using System.Linq;

namespace DRADANOR.LibDomain.Extensions
{
  public static class EmailDomainAjustExtensions
  {
    public static string AjustEmailDomain(this string email)
    {
      return email?.Replace("\\t", "")
        .Replace("_", "")
        .Replace(",", "")
        .AjustEmailAll();
    }
    public static string GetFirstEmail(this string email)
    {
      string[] emails = email.GetPartes(";");
      return emails?.GetItem<string>(0);
    }

    private static string AjustEmailAll(this string email)
    {
      email = email.AjustDomain() ?? string.Empty;
      if (!email.GetEmailParts(out string emailAccount, out string emailDomain)) return "notvalid@mail.com";
      emailAccount = emailAccount.GetEmailAccount();
      emailDomain = emailDomain.GetEmailDomain();
      string emailAdjust = $"{emailAccount}@{emailDomain}";
      if (!emailAdjust.IsEmailValidNew()) return "notvalid@mail.com";
      return emailAdjust;
    }    

    private static string AjustDomain(this string email)
    {
      if (email?.Contains("@") == false) _domains.ForEachEnum(domain => email = email.Replace(domain.Key, $"@{domain.Value}"));
      return email?.ToLower();
    }

    private static bool GetEmailParts(this string email, out string emailAccount, out string emailDomain)
    {
      emailAccount = default;
      emailDomain = default;
      if (!email.Contains("@")) return false;
      var emailParts = email.Split("@");
      emailAccount = emailParts.GetItem<string>(0);
      emailDomain = emailParts.GetItem<string>(1);
      // Only the first two '@' parts are kept. The non-short-circuit '|' accepts when either side
      // is non-empty, so "@gmail.com" passes here and is left for IsEmailValidNew to judge.
      return emailAccount.NotEmpty() | emailDomain.NotEmpty();
    }
    private static string GetEmailAccount(this string accountPar) => accountPar.AllTrim(".");
    private static string GetEmailDomain(this string domainPar)
    {
      _domains.ForEachEnum(domain => { 
        // "gmail.con" becomes "gmail.com", while an already exact "gmail.com" is left alone.
        if (domainPar.StartsWith(domain.Key) & !domain.Value.Equals(domainPar)) domainPar = domain.Value; 
      });
      return domainPar;
    }
    /// <summary>
    /// These stems drive both the '@' insertion and the domain correction.
    /// </summary>
    private static Dictionary<string, string> _domains = new Dictionary<string, string>()
    {
      { "gmail", "gmail.com" },
      { "hotmail", "hotmail.com" },
      { "icloud", "icloud.com" },
      { "outlook", "outlook.com" },
      { "live", "live.com" },
      { "msn", "msn.com" },
      { "yahoo", "yahoo.com" },
      { "uol", "uol.com.br" }
    };
  }
}
