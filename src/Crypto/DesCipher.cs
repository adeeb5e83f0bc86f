/*
 * Encrypts and decrypts strings with DES under a key and IV from the caller, carrying the
 * ciphertext as uppercase hex. Only the first eight characters of the key string are used, encoded
 * as UTF-8, so they make a valid eight-byte key only when all of them are ASCII. The IV must be a
 * byte array passed as object. Any exception, whether from a short key, a bad IV or malformed hex,
 * is caught, and the input text is returned as it came in.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Crypto
{
    class DesCipher
    {
        public static string EncryptDes(object text, object key, object iv)
        {
            try
            {
                // Substring(0, 8) throws for a key shorter than eight characters, which ends in
                // the catch below.
                byte[] keyBytes = (byte[])System.Text.Encoding.UTF8.GetBytes(((String)key).Substring(0, 8)); byte[] ivBytes = (byte[])iv; byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes((String)text); DESCryptoServiceProvider des = new DESCryptoServiceProvider(); MemoryStream memoryStream = new MemoryStream(); CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateEncryptor(keyBytes, ivBytes), CryptoStreamMode.Write); cryptoStream.Write(inputBytes, 0, inputBytes.Length); cryptoStream.FlushFinalBlock(); StringBuilder builder = new StringBuilder(); byte[] outputBytes = memoryStream.ToArray(); for (int index = 0; index < outputBytes.Length; index++)
                {
                    byte value = outputBytes[index];
                    builder.AppendFormat("{0:X2}", value);
                }; return builder.ToString();
            }
            catch
            {
                // On any failure the caller gets its own input back instead of hex.
                return (string)text;
            }
        }
        public static string DecryptDes(object text, object key, object iv)
        {
            try
            {
                int length = ((String)text).Length / 2;
                byte[] inputBytes = new byte[length];
                byte[] keyBytes = { }, ivBytes = { };
                int index = 0, value = 0;
                for (index = 0; index < length; index++)
                {
                    // Two hex digits make one byte, for example "0A1F" gives 0x0A and 0x1F.
                    value = Convert.ToInt32(((String)text).Substring(index * 2, 2), 16);
                    inputBytes[index] = (byte)value;
                }
                keyBytes = (byte[])System.Text.Encoding.UTF8.GetBytes(((string)key).Substring(0, 8));
                ivBytes = (byte[])iv;
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateDecryptor(keyBytes, ivBytes), CryptoStreamMode.Write);
                cryptoStream.Write(inputBytes, 0, inputBytes.Length);
                cryptoStream.FlushFinalBlock();
                return System.Text.Encoding.UTF8.GetString(memoryStream.ToArray());
            }
            catch
            {
                // A failed decryption returns the hex text itself, not plaintext.
                return (string)text;
            }
        }
    }
}
