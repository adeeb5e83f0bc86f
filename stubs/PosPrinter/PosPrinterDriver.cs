// Stand-in for the receipt printer's driver (a device). It writes what it is sent as plain text
// to a file named after the printer in the program's folder: each text at its place on the line
// (one character column per 5 motion units), a new line per FeedLine, a marked line per cut.
using System;
using System.IO;
using System.Text;

namespace PosPrinter
{
    public class PosPrinterDriver
    {
        public int ReservedFlagA;
        public int ReservedFlagB;
        public int ReservedFlagC;

        private static StreamWriter port;
        private static readonly StringBuilder line = new StringBuilder();

        public bool OpenPortWithRetry(string printerName)
        {
            if (string.IsNullOrEmpty(printerName))
                return false;
            port = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, printerName + ".txt"), true);
            line.Length = 0;
            return true;
        }

        public bool ClosePort()
        {
            if (port == null)
                return false;
            port.Close();
            port = null;
            return true;
        }

        public static void StartDocument()
        {
        }

        public static void EndDocument()
        {
            if (port != null)
                port.Flush();
        }

        public static void SetMotionUnit(int x, int y)
        {
        }

        public static void SetMode(int mode)
        {
        }

        public static void SetRightSpacing(int spacing)
        {
        }

        public static void SetLineSpacing(int spacing)
        {
        }

        public static void StandardTextOut(string text, int x, int widthTimes, int heightTimes, int fontType, int fontStyle)
        {
            int column = x / 5;
            if (line.Length < column)
                line.Append(' ', column - line.Length);
            line.Append(text);
        }

        public static void FeedLine()
        {
            if (port != null)
                port.WriteLine(line.ToString());
            line.Length = 0;
        }

        public static void CutPaper(int mode, int distance)
        {
            if (line.Length > 0)
                FeedLine();
            if (port != null)
                port.WriteLine("-------- cut --------");
        }
    }
}
