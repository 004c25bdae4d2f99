/*
 * Reports the name and version of the calling, entry and executing assemblies and of the assembly
 * defining obj's runtime type, one "Name -> Version" line each, then logs them and returns them
 * joined with newlines.
 */
using System.Linq;
using System.Reflection;
using DRADANOR.LibDomain.Loggers;

namespace DRADANOR.LibDomain.Extensions
{
  public static class VersionExtensions
  {
    #region " Get Version"

    public static string GetVersion(this object obj)
    {
        // The same assembly can fill several slots and is then listed each time; a null obj throws
        // here.
        Assembly[] assemblies = new Assembly[] {
            Assembly.GetCallingAssembly(),
            Assembly.GetEntryAssembly(),
            Assembly.GetExecutingAssembly(),
            obj.GetType().Assembly
        };

        // A host without a managed entry assembly gives no entry line.
        var lines = assemblies.Where(assembly => assembly != null).Select(assembly => $"{assembly.GetName().Name} -> {assembly.GetName().Version}");

        var versions = string.Join("\n", lines);
        Logger.Info($"version\n{versions}");
        return versions;
    }
    #endregion
  }
}
