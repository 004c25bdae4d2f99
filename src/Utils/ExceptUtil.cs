using System;
using DRADANOR.LibDomain.Loggers;

namespace DRADANOR.LibDomain.Utils
{
  public static class ExceptUtil
  {
    /// <summary>
    /// Returns null on success, otherwise the logged exception after actionEx has run; it never
    /// rethrows. message replaces ex.Message only in the log.
    /// </summary>
    public static Exception TryCatch(this Action action, Action<Exception> actionEx = null, string message = null)
    {
    Exception exceptionRt = null;
    try {
      action();
    }
    catch (Exception ex) {
      Logger.Alert(message ?? ex.Message, ex: ex);
      actionEx?.Invoke(ex);
      exceptionRt = ex;
    }

    return exceptionRt;
    }

    /// <summary>
    /// Runs valid; if it throws, exception gets the exception and the result is false.
    /// </summary>
    public static bool TryCatch(Func<bool> valid, Action<Exception> exception)
    {
    try {
      return valid();
    }
    catch (Exception ex) {
      // Logging happens before the callback, so it happens even if the callback throws.
      Logger.Alert(ex.Message, ex: ex);
      exception?.Invoke(ex);
      return false;
    }
    }
  }
}
