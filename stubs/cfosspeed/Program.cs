// Stand-in for the cFosSpeed service: starts the HTTP stand-in on localhost:1487, keeps today's sections of its monthly log and, on Windows, registers itself where an install of the service would.
using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace CfosSpeedStub
{
    public static class Program
    {
        /// <summary>
        /// Argument: the input file (default data/input.json beside the program). Its folder is
        /// the service's program data folder, holding user.ini and settings.ini. The install folder
        /// is the program's own, where the build puts the setup stand-in (setup.exe).
        /// </summary>
        public static void Main(string[] args)
        {
            string sInputPath = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "data", "input.json"));
            string sDataDir = Path.GetDirectoryName(sInputPath) + Path.DirectorySeparatorChar;
            if (!File.Exists(sDataDir + "user.ini")) File.WriteAllText(sDataDir + "user.ini", "[iplist]\n");
            if (OperatingSystem.IsWindows())
            {
                try
                {
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\cFos\cFosSpeed"))
                    {
                        key.CreateSubKey("10.25").Dispose();
                        key.SetValue("program_data_dir", sDataDir);
                        key.SetValue("install_dir", AppContext.BaseDirectory);
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    Console.WriteLine(@"Not registered under HKLM\SOFTWARE\cFos\cFosSpeed: run as administrator once.");
                }
            }
            CfosSpeedServer server = new CfosSpeedServer(sInputPath);
            server.Start();
            Console.WriteLine("cFosSpeed stand-in on " + CfosSpeedServer.Prefix + " (" + sInputPath + "); press Enter to stop.");
            // The monthly log follows the input every 10 seconds; an input in mid-edit is tried again.
            using (new Timer(_ =>
            {
                try { server.KeepMonthlyLog(); }
                catch (Exception e) { Console.Error.WriteLine("monthly log: " + e.Message); }
            }, null, 0, 10000))
            {
                Console.ReadLine();
            }
            server.Stop();
        }
    }
}
