using System;
using DRADANOR.LibDomain.Loggers;

namespace DRADANOR.LibDomain.Utils
{
  public static class ExceptUtil
  {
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
  }
}
