/*
 * Derives key bytes from a password with Rfc2898DeriveBytes at 300 iterations and a fixed salt, so
 * one password and length always give the same key. The Base64 variant encodes those bytes; for
 * example, 32 bytes become 44 characters.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace DRADANOR.LibDomain.Utils
{
  public static class CipherKEY
  {
  #region " Cipher KEY"

    private static readonly byte[] Salt = {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};

    public static byte[] CreateKey(this string password, int keyBytes = 32)
    {
    const int Iterations = 300;

    var keyGenerator = new Rfc2898DeriveBytes(password, Salt, Iterations);
    return keyGenerator.GetBytes(keyBytes);
    }

    public static string CreateKeyBase64(this string password, int keyBytes = 32)
    {
    var keyData = password.CreateKey(keyBytes);
    return Convert.ToBase64String(keyData);
    }
  #endregion
  }
}
