/*
 * Builds file system paths under a base directory, which defaults to the application base
 * directory.
 */
using System;
using System.IO;

namespace DRADANOR.LibDomain.Utils
{
  public static class PathUtil
  {
    public static string GetPath(string basePath = null, string subPath = null, string fileName = null, bool create = false)
    {
      var result = basePath ?? AppDomain.CurrentDomain.BaseDirectory;
      if(!string.IsNullOrWhiteSpace(subPath)) {
        result = Path.Combine(result, subPath);
        // Only the subPath directory is created; fileName is appended but never created.
        if (create & !Directory.Exists(result)) Directory.CreateDirectory(result);
      }
      if(!string.IsNullOrWhiteSpace(fileName)) {
        result = Path.Combine(result, fileName);
      }

      return result;
    }

    /// <summary>
    /// Nests each entry under the previous result: {"a","b"} under "/x" gives "/x/a/b". An empty
    /// array returns null.
    /// </summary>
    public static string GetPaths(this string[] subPaths, string basePath = null, bool create = false)
    {
    string result = null;
    foreach (var subPath in subPaths) {
      result = PathUtil.GetPath(basePath, subPath, null, create);
      basePath = result;
    }

    return result;
    }
  }
}
