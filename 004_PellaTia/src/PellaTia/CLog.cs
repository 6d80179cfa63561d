using System;
using System.IO;
using System.Text;

namespace PellaTia
{
    /// <summary>
    /// Log of the module, kept in the Log folder beside the program (CBaseData.Init creates it).
    /// </summary>
    public static class CLog
    {
        private static readonly object LockLog = new object();

        /// <summary>
        /// Appends one entry to Log\PellaTia_Log.txt. Returns false for ERROR and CRASH, so a
        /// caller can return the result as its own failure.
        /// </summary>
        public static bool PrintLog(LogType In_LogType, string In_ClassName, string In_FuncName, string In_Message, int In_Code)
        {
            WriteLog("PellaTia_Log.txt", string.Format(CBaseData.CultureInfoUS, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}.{3} ({4}) {5}{6}",
                DateTime.Now, In_LogType, In_ClassName, In_FuncName, In_Code, In_Message, Environment.NewLine), true);
            return In_LogType != LogType.ERROR && In_LogType != LogType.CRASH;
        }

        /// <summary>
        /// Writes the collected start-up information to Log\PellaTia_Info.txt, replacing the
        /// last dump.
        /// </summary>
        public static void DumpInfoLog(StringBuilder In_StringBuilder)
        {
            WriteLog("PellaTia_Info.txt", In_StringBuilder.ToString(), false);
        }

        private static void WriteLog(string In_FileName, string In_Text, bool In_Append)
        {
            try
            {
                lock (LockLog)
                {
                    Directory.CreateDirectory(CBaseData.CurrentWorkPath + "Log");
                    string Tmp_Path = Path.Combine(CBaseData.CurrentWorkPath + "Log", In_FileName);
                    if (In_Append) File.AppendAllText(Tmp_Path, In_Text);
                    else File.WriteAllText(Tmp_Path, In_Text);
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }
    }
}
