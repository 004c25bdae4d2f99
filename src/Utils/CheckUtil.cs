using System;

namespace DRADANOR.LibDomain.Utils
{
  public static class CheckUtil
  {
    /// <summary>
    /// Guard: throws ArgumentException(message, name) when the condition holds (callers pass the
    /// failure, e.g. That(token.IsDefault(), "token", "License invalid")).
    /// </summary>
    public static void That(bool condition, string name, string message)
    {
      if (condition) throw new ArgumentException(message, name);
    }
  }
}
