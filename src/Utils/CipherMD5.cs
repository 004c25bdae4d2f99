using System;
using System.Security.Cryptography;
using System.Text;

namespace DRADANOR.LibDomain.Utils
{
  public static class CipherMD5
  {
    #region " Cipher MD5"

    /// <summary>
    /// Returns 32 uppercase hex characters for the 16-byte hash; a null input throws when it is
    /// encoded.
    /// </summary>
    public static string CreateMD5(this string input)
    {
    // Usa o sum hash implementation.
    using (var md5 = MD5.Create()) {
      byte[] inputBytes = Encoding.UTF8.GetBytes(input);
      byte[] hashBytes = md5.ComputeHash(inputBytes);

      // Converte o byte array para hexadecimal string.
      return Convert.ToHexString(hashBytes);
    }
    }

    #endregion
  }
}
