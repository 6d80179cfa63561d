// Stand-in for the LED Core service: its log, on the console and in LEDKeeper.log beside it.
using System;
using System.IO;

namespace LEDKeeper
{
    internal static class Log
    {
        private static string FileName;

        internal static void Open(string In_FileName)
        {
            FileName = In_FileName;
        }

        internal static void Write(string In_Text)
        {
            string Line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  " + In_Text;
            Console.WriteLine(Line);
            try
            {
                File.AppendAllText(FileName, Line + Environment.NewLine);
            }
            catch (IOException exc)
            {
                Console.WriteLine("LEDKeeper.log: " + exc.Message);
            }
        }
    }
}
