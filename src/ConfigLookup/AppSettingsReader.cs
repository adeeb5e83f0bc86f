/*
 * Returns settings, decrypting them with PasswordCipher.DecryptText only when the app setting
 * named by lookup entry 5556 equals lookup entry 5592, a check both methods repeat on every call.
 */
using System.Configuration;

namespace ConfigLookup
{
    internal class AppSettingsReader
    {
        public static string ReadDefaultSetting()
        {
            // Unlike ResolveSetting, the starting value is a string-table entry rather than an
            // AppSettings lookup.
            string value = StringTable.ColumnNameLookup.zeRtRU3Y2L(5604);
            string protectionFlag = ConfigurationManager.AppSettings[StringTable.ColumnNameLookup.zeRtRU3Y2L(5556)];
            if (protectionFlag == StringTable.ColumnNameLookup.zeRtRU3Y2L(5592))
            {
                value = Cipher.PasswordCipher.DecryptText(value);
            }
            return value;
        }

        public static string ResolveSetting(object key)
        {
            // A non-string key makes the cast throw; a missing key gives null, which still reaches
            // DecryptText when protection is on.
            string value = ConfigurationManager.AppSettings[(string)key];
            string protectionFlag = ConfigurationManager.AppSettings[StringTable.ColumnNameLookup.zeRtRU3Y2L(5556)];
            if (protectionFlag == StringTable.ColumnNameLookup.zeRtRU3Y2L(5592))
            {
                value = Cipher.PasswordCipher.DecryptText(value);
            }
            return value;
        }
    }
}
