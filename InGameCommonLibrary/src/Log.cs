using System;
using System.Diagnostics;
using System.IO;

namespace InGameCommonLibrary
{
    /// <summary>
    /// The log of the running program: one file beside the program, named after its process.
    /// </summary>
    public static class Log
    {
        static readonly object logLock = new object();

        static string LogFilePath
        {
            get { return Path.Combine(AppContext.BaseDirectory, Process.GetCurrentProcess().ProcessName + ".log"); }
        }

        /// <summary>
        /// The log of the last run is removed, so each run starts a new one.
        /// </summary>
        public static void Cleanup()
        {
            lock (logLock)
            {
                try
                {
                    File.Delete(LogFilePath);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            }
        }

        public static void LogMessage(string message)
        {
            lock (logLock)
            {
                try
                {
                    File.AppendAllText(LogFilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            }
        }
    }
}
