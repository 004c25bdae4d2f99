/*
 * Cleans a JSON-like response. Text already shaped like non-empty JSON has ":[] and ":{} values
 * rewritten to ":null. Other text is cut to start at the first '[' or '{' and end at the last ']'
 * or '}'.
 */
using System.Linq;
using System.Text.Json;

namespace DRADANOR.LibDomain.Extensions;

public static class JsonAjustExtensions
{
  public static string AjustJson(this string json)
  {
    if (json.IsJson()) return json.AjustJsonIntro();
    // For example, "ok {"a":1} end" becomes "{"a":1}"; the null rewrite is skipped on this path.
    return json?.AjustJsonStart().AjustJsonEnd();
  }
  private static string AjustJsonStart(this string json)
  {
    if (json.NotEmpty())
    {
      var idx = json.IndexOfAny(_starts);
      if (idx > -1) return json.Substring(idx);
    }
    return json;
  }
  private static string AjustJsonEnd(this string json)
  {
    if (json.NotEmpty())
    {
      var idx = json.LastIndexOfAny(_ends);
      if (idx > -1) return json.Substring(0, idx + 1);
    }
    return json;
  }
  private static string AjustJsonIntro(this string json)
  {
    if (json.NotEmpty())
    {
      foreach (var intro in _intros)
        if (json.Contains(intro)) json = json.Replace(intro, @""":null");
    }
    return json;
  }
  private static char[] _starts = new[] { '[', '{' };
  private static char[] _ends = new[] { ']', '}' };
  private static string[] _intros = new[] { @""":[]", @""":{}" };

}
