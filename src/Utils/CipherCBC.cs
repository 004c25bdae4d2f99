/*
 * Encrypts and decrypts strings with Rijndael in CBC mode. The 256-bit key is derived from a
 * passphrase by PasswordDeriveBytes, and the initialization vector is taken from UTF-8 text. The
 * IV is the argument or, when that is null, the class-wide InitVector loaded from config at type
 * initialization. Both directions must use the same passphrase and IV text for a round trip to
 * work.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DRADANOR.LibDomain.Utils
{
  public static class CipherCBC
  {
    public static string InitVector { get; private set; } = "IV-PLACEHOLDER16";

    static CipherCBC()
    {
        InitVector = ConfigUtil.GetConfigValue("InitVector") ?? InitVector;
    }

    #region " Cipher CBC"

    private const int keysize = 256;

    #region " Decrypt Cipher"

    public static string DecryptCBC(this string cipherText, string passPhrase, string initVector = null)
    {
    // The IV text must encode to 16 UTF-8 bytes to match the 128-bit default block size, or
    // creating the decryptor throws.
    byte[] initVectorBytes = Encoding.UTF8.GetBytes(initVector ?? InitVector);
    byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
    var password = new PasswordDeriveBytes(passPhrase, null);
    byte[] keyBytes = password.GetBytes(keysize / 8);

    var symmetricKey = new RijndaelManaged();
    symmetricKey.Mode = CipherMode.CBC;
    var decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

    var memoryStream = new MemoryStream(cipherTextBytes);
    var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

    // Padded ciphertext is never shorter than its plaintext, so its length bounds the buffer.
    // ReadAtLeast stops at the end of the stream, and decryptedByteCount trims the unused tail.
    byte[] plainTextBytes = new byte[cipherTextBytes.Length];
    int decryptedByteCount = cryptoStream.ReadAtLeast(plainTextBytes, plainTextBytes.Length, false);

    memoryStream.Close();
    cryptoStream.Close();

    return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
    }

    #endregion

    #region " Encrypt Cipher"

    public static string EncryptCBC(this string plainText, string passPhrase, string initVector = null)
    {
    byte[] initVectorBytes = Encoding.UTF8.GetBytes(initVector ?? InitVector);
    byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
    var password = new PasswordDeriveBytes(passPhrase, null);
    byte[] keyBytes = password.GetBytes(keysize / 8);

    var symmetricKey = new RijndaelManaged();
    symmetricKey.Mode = CipherMode.CBC;
    var encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);

    var memoryStream = new MemoryStream();
    var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);

    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
    cryptoStream.FlushFinalBlock();

    byte[] cipherTextBytes = memoryStream.ToArray();

    memoryStream.Close();
    cryptoStream.Close();

    return Convert.ToBase64String(cipherTextBytes);
    }

    #endregion

    #endregion
  }
}
