/*
 * Retries proc up to qtde times, or 10 times when qtde is 0, sleeping 100 ms after each failure.
 * Two failures followed by a success return true after about 200 ms; a negative qtde returns false
 * without running proc.
 */
using System;
using System.Threading;
using DRADANOR.LibDomain.Loggers;

namespace DRADANOR.LibDomain.Utils
{
  public static class LoopUtil
  {
    public static bool Execute(Action proc, int qtde = 0, string message = null)
    {
    if (qtde == 0) qtde = 10;

    var sucess = false;
    var n = 0;

    while (n < qtde) {
      try {
        proc();
        return sucess = true;
      }
      catch (Exception ex) {
        Logger.Debug($"Error processing {n} / {message}", ex: ex);
        Thread.Sleep(100);
        n++;
      }
    }
    return sucess = false;
    }
  }
}
