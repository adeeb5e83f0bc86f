/*
 * Encrypts and decrypts strings with DES, carrying the ciphertext as uppercase hex. The key and
 * the IV come from one derivation: the key string is MD5-hashed by
 * HashPasswordForStoringInConfigFile, which returns hex text, and the first eight hex characters
 * are taken as ASCII bytes, giving the eight bytes DES needs. EncryptText and DecryptText pass the
 * same fixed key string, so their outputs round-trip. Text bytes use the system default encoding
 * on both sides, so decryption gets the text back only under the same code page.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security; 
 
namespace Cipher
{
    class PasswordCipher
    {
        public static string EncryptText(object text)
        {
            return EncryptCore(text, "jadeshop");
        }
        public static string EncryptCore(object text, object key)
        {
            string result;
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputBytes = System.Text.Encoding.Default.GetBytes((String)text);
            // Key and IV are the same eight bytes, because the next line repeats this derivation.
            des.Key = System.Text.ASCIIEncoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile((String)key, "MD5").Substring(0, 8));
            des.IV = System.Text.ASCIIEncoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile((String)key, "MD5").Substring(0, 8));
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateEncryptor(), CryptoStreamMode.Write);

            cryptoStream.Write(inputBytes, 0, inputBytes.Length);
            // FlushFinalBlock writes the padded last block; without it that block would be missing
            // from memoryStream. The default PKCS7 padding makes the output a multiple of eight
            // bytes, for example 5 input bytes give 8 and 8 give 16.
            cryptoStream.FlushFinalBlock();
            StringBuilder builder = new StringBuilder();
            byte[] outputBytes = memoryStream.ToArray();
            for (int index = 0; index < outputBytes.Length; index++)
            {
                byte value = outputBytes[index];
                // Each byte becomes two uppercase hex digits, so 16 cipher bytes give a
                // 32-character string.
                builder.AppendFormat("{0:X2}", value);
            }; result = builder.ToString();
            return result;
        }


        public static string DecryptText(object text)
        {
            return DecryptCore(text, "jadeshop");
        }
        public static string DecryptCore(object text, object key)
        {
            string result;
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // Two hex characters make one byte, and an odd last character is dropped by the
            // integer division. A pair that is not hex makes Convert.ToInt32 throw.
            int length = ((String)text).Length / 2;
            byte[] inputBytes = new byte[length];
            int index = 0, value = 0;
            for (index = 0; index < length; index++)
            {
                value = Convert.ToInt32(((String)text).Substring(index * 2, 2), 16);
                inputBytes[index] = (byte)value;
            }
            des.Key = System.Text.ASCIIEncoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile((String)key, "MD5").Substring(0, 8));
            des.IV = System.Text.ASCIIEncoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile((String)key, "MD5").Substring(0, 8));
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateDecryptor(), CryptoStreamMode.Write); 
            cryptoStream.Write(inputBytes, 0, inputBytes.Length);
            // Padding is removed here. Input that is not whole blocks, or that was made under
            // another key, throws CryptographicException, which this method does not catch.
            cryptoStream.FlushFinalBlock(); 
            result = System.Text.Encoding.Default.GetString(memoryStream.ToArray());
            return result;
        }

    }
}
