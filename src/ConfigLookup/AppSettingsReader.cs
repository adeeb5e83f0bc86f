using System.Configuration;

namespace ConfigLookup
{
    /// <summary>
    /// Reads appSettings values; when the protection flag setting matches the marker value, the
    /// returned value is decrypted first, otherwise it is returned as stored.
    /// </summary>
    internal class AppSettingsReader
    {
        public static string ReadDefaultSetting()
        {
            // The default comes from the string table, not from configuration, yet is still
            // decrypted when the flag is set.
            string text = StringTable.ColumnNameLookup.zeRtRU3Y2L(5604);
            string text2 = ConfigurationManager.AppSettings[StringTable.ColumnNameLookup.zeRtRU3Y2L(5556)];
            if (text2 == StringTable.ColumnNameLookup.zeRtRU3Y2L(5592))
            {
                text = (string)Cipher.PasswordCipher.DecryptText(text);
            }
            return text;
        }

        public static string ResolveSetting(object key)
        {
            // A missing key yields null, which is passed on to DecryptText when the flag is set.
            string text = ConfigurationManager.AppSettings[(string)key];
            string text2 = ConfigurationManager.AppSettings[StringTable.ColumnNameLookup.zeRtRU3Y2L(5556)];
            if (text2 == StringTable.ColumnNameLookup.zeRtRU3Y2L(5592))
            {
                text = (string)Cipher.PasswordCipher.DecryptText(text);
            }
            return text;
        }
    }
}
