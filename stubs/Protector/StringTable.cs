// Stand-in for the protector's string table, which hides the program's own strings.
// No hidden string is decoded here: each id comes back as its own text (1464 gives "1464"),
// so equal ids stay equal and no plain text of the program appears.
namespace StringTable
{
    public static class ColumnNameLookup
    {
        public static string zeRtRU3Y2L(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string GetString(int id)
        {
            return zeRtRU3Y2L(id);
        }
    }
}

namespace ResourceText
{
    public static class StringTable
    {
        public static string zeRtRU3Y2L(int id)
        {
            return global::StringTable.ColumnNameLookup.zeRtRU3Y2L(id);
        }
    }
}
