using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Utils
{
  public static class BooleanUtil
  {
    /// <summary>
    /// Text flag such as a setting ("true", "1", "sim"...), as string.IsTrue().
    /// </summary>
    public static bool IsTrue(string value) => value.IsTrue();
  }
}
