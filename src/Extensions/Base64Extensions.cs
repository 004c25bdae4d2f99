/*
 * Round-trips text through Base64 using UTF-8 bytes, and a null input comes back as null in both
 * directions.
 */
using System;
using System.Text;

namespace DRADANOR.LibDomain.Extensions
{
    public static class Base64Extensions
    {
        public static string Base64Encode(this string plainText)
        {
            if (plainText == null)
                return null;

            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        public static string Base64Decode(this string base64EncodedData)
        {
            if (base64EncodedData == null)
                return null;

            // FromBase64String throws FormatException on text that is not valid Base64, and bytes
            // that are not valid UTF-8 decode to replacement characters.
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }
    }
}
