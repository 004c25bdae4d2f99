/*
 * Strips the phone mask and left-pads the result to eight characters with zeros, so null becomes
 * "00000000". The exception handler given to ExceptUtil.TryCatch also falls back to eight zeros.
 */
using DRADANOR.LibDomain.Converters;
using DRADANOR.LibDomain.Utils;
using DRADANOR.LibDomain.Validations;

namespace DRADANOR.LibDomain.Extensions;

public static class PhoneAjustExtensions
{
  public static string GetPhoneAjust(this string value)
  {
    var result = (value?.GetPhoneMaskBack() ?? string.Empty).PadLeft(8, '0');
    ExceptUtil.TryCatch(
      valid: () => result.IsPhoneValid(),
      exception: (ex) => result = "00000000");
    return result;
  }
}
