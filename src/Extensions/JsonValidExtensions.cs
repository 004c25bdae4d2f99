/*
 * Shape-only JSON checks that never parse: text must start with '[' or '{', end with ']' or '}',
 * and not be exactly [] or {}.
 */
using System;

namespace DRADANOR.LibDomain.Extensions;

public static class JsonValidExtensions
{
  public static bool IsJson(this string json) => json.IsJsonValid() & !json.IsJsonEmpty();
  public static bool IsJsonValid(this string json) 
  {
    if (json.IsEmpty()) return false;
    return (json.StartsWith("[") | json.StartsWith("{")) & (json.EndsWith("]") | json.EndsWith("}"));
  }
  public static bool IsJsonEmpty(this string json) 
  {
    if (json.IsEmpty()) return false;
    return json.Equals("[]") | json.Equals("{}");
  }
}
