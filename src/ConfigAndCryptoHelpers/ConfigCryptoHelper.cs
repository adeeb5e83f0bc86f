/*
 * Checks a stored licence against this machine. The stored value is read from application
 * settings, decrypted with DES and Base64-decoded into a signature. That signature is verified
 * with an RSA key imported from XML, over the disk serial encoded as bytes. Each step goes through
 * a small static wrapper that takes object arguments and casts inside, so a wrong argument type
 * shows up as an InvalidCastException in the wrapper. TFXQsmJBQc chains these wrappers and turns
 * any exception into 0. Creating an instance calls Bootstrap.Bootstrapper.NLD8WrKzeTwCf first.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Specialized;
using System.Configuration;
using Microsoft.Win32;
using System.Runtime.CompilerServices;

namespace ConfigAndCryptoHelpers
{
    #pragma warning disable
    internal partial class ConfigCryptoHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigCryptoHelper()
        {
            InvokeGuard();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeGuard()
        {
            Bootstrap.Bootstrapper.NLD8WrKzeTwCf();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppSettings()
        {
            // AppSettings is the appSettings section of the application's configuration;
            // GetAppSetting casts it back to NameValueCollection, whose indexer returns null for a
            // key that is not present.
            return ConfigurationManager.AppSettings;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppSetting(object settings, object key) => ((NameValueCollection)settings)[(string)key];
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsValid() => true;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsInvalid() => false;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Decrypt(object text, object key, object iv)
        {
            // The result goes straight into FromBase64, which casts it to string, so DecryptDes
            // must hand back a string here.
            return Crypto.DesCipher.DecryptDes(text, key, iv);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FromBase64(object text) => Convert.FromBase64String((string)text);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultEncoding() => Encoding.Default;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKeyProvider()
        {
            // The disk serial is the machine-specific data whose signature the stored licence must
            // carry.
            return HardwareIdentity.HardwareIdentifier.GetDiskSerial();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncodeText(object encoding, object text) => ((Encoding)encoding).GetBytes((string)text);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ImportKeyXml(object algorithm, object xml) => ((AsymmetricAlgorithm)algorithm).FromXmlString((string)xml);
        /// <summary>
        /// Copies the static data blob named by field into array, whose element type and length
        /// must match that blob.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeArray(object array, RuntimeFieldHandle field)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.InitializeArray((Array)array, field);
        }
        /// <summary>
        /// The licence type read at start: 7 when the stored licence is a valid signature of this
        /// machine's disk serial, 0 when it is absent, malformed or not verified.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int TFXQsmJBQc()
        {
            // Whichever step throws (setting lookup, decryption, Base64 decoding, key import or
            // verification), the catch maps it to 0 instead of letting it propagate to the caller.
            try
            {
                object stored = GetAppSetting(GetAppSettings(), StringTable.ColumnNameLookup.GetString(2094));
                // The DES key is a string-table entry and the IV is
                // LicenseActivation.ActivationForm.desKey, so both must match the values used when
                // the licence was written.
                object license = Decrypt(stored, StringTable.ColumnNameLookup.GetString(2122), LicenseActivation.ActivationForm.desKey);
                object signature = FromBase64(license);
                // Encoding.Default is the system's active encoding, so the bytes verified for any
                // non-ASCII characters in the serial depend on that machine setting.
                object data = EncodeText(GetDefaultEncoding(), GetKeyProvider());
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                ImportKeyXml(rsa, StringTable.ColumnNameLookup.GetString(1604));
                // VerifyData hashes data with the algorithm named by the string-table entry and
                // checks it against signature; a clean mismatch gives false and so 0, while
                // exceptions go to the catch.
                return VerifySignature(rsa, data, StringTable.ColumnNameLookup.GetString(2142), signature) ? 7 : 0;
            }
            catch
            {
                return 0;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool VerifySignature(object rsa, object data, object hashAlgorithm, object signature) => ((RSACryptoServiceProvider)rsa).VerifyData((byte[])data, hashAlgorithm, (byte[])signature);
    }
}
