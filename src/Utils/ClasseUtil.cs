using System;

namespace DRADANOR.LibDomain.Utils
{
  public static class ClasseUtil
  {
    /// <summary>
    /// Runs the action when the condition holds.
    /// </summary>
    public static void That(bool condition, Action action)
    {
      if (condition) action();
    }
  }
}
