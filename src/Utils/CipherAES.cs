/*
 * Encrypts and decrypts strings with AES-256 in ECB mode, producing and accepting Base64 text. The
 * key comes from a Base64 string, either passed in or the class-wide AppKey. The static
 * constructor loads AppKey from the AppKey config value when present and stores it Base64-encoded.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Utils
{
  public static class CipherAES
  {
    public static string AppKey { get; private set; } = "YOUR-APP-KEY-PLACEHOLDER-32CHARS";

    static CipherAES()
    {
        AppKey = (ConfigUtil.GetConfigValue("AppKey") ?? AppKey).Base64Encode();
    }

    #region " Cipher Functions"

    public static string EncryptAES(this string PlainText, string appKey = null)
    {
    var rijndaelCipher = new RijndaelManaged();
    rijndaelCipher.BlockSize = 128;
    rijndaelCipher.KeySize = 256;
    rijndaelCipher.Mode = CipherMode.ECB;

    // The key string must decode to at least 32 bytes: Array.Copy throws for fewer, and bytes
    // beyond 32 are dropped.
    byte[] pwdBytes = Convert.FromBase64String(appKey ?? AppKey);
    var keyBytes = new byte[32];

    Array.Copy(pwdBytes, keyBytes, 32);
    rijndaelCipher.Key = keyBytes;

    var transform = rijndaelCipher.CreateEncryptor();

    byte[] plainText = Encoding.UTF8.GetBytes(PlainText);
    byte[] cipherBytes = transform.TransformFinalBlock(plainText, 0, plainText.Length);

    return Convert.ToBase64String(cipherBytes);
    }

    public static string DecryptAES(this string CipherText, string appKey = null)
    {
    var rijndaelCipher = new RijndaelManaged();
    rijndaelCipher.BlockSize = 128;
    rijndaelCipher.KeySize = 256;
    rijndaelCipher.Mode = CipherMode.ECB;

    byte[] pwdBytes = Convert.FromBase64String(appKey ?? AppKey);
    var keyBytes = new byte[32];

    Array.Copy(pwdBytes, keyBytes, 32);
    rijndaelCipher.Key = keyBytes;

    var transform = rijndaelCipher.CreateDecryptor();

    // Decryption needs the same key bytes that EncryptAES used; text that is not valid Base64
    // throws FormatException here.
    byte[] plainText = Convert.FromBase64CharArray(CipherText.ToCharArray(), 0, CipherText.Length);
    byte[] originalData = transform.TransformFinalBlock(plainText, 0, plainText.Length);

    return Encoding.UTF8.GetString(originalData);
    }
    #endregion
  }
}
