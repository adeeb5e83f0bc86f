// Stand-in for Maticsoft.Common.ConfigHelper of a code generator's helper library:
// the int value of an appSettings entry, 0 where it is missing or not a number.
using System.Configuration;

namespace Maticsoft.Common
{
    public static class ConfigHelper
    {
        public static int GetConfigInt(string key)
        {
            int value;
            int.TryParse(ConfigurationManager.AppSettings[key], out value);
            return value;
        }
    }
}
