/*
 * Runs actionTrue when the flag is true and actionFalse otherwise; a null choice does nothing.
 */
using System;

namespace DRADANOR.LibDomain.Utils
{
  public static class ActionUtil
  {
    public static void ExecAction(this bool optionExec, Action actionTrue, Action actionFalse)
    {
        var actionExt = optionExec ? actionTrue : actionFalse;
        if (actionExt == null) return;

        actionExt.Invoke();
    }
  }
}
