// Stand-in for the LED Core service: presents the devices listed in LEDKeeper.cfg through LED\SSimulationData, answers the registry handshakes of MysticLight and PellaTia, and logs the settings it would send to the LEDs.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace LEDKeeper
{
    public static class Program
    {
        /// <summary>
        /// Registry poll interval; MysticLight waits at most about 1.5 s for ML_UI_WaitSync and
        /// 1 s per SYNC\SyncStatus try.
        /// </summary>
        private const int PollInterval = 100;

        public static int Main(string[] args)
        {
            string Folder = AppDomain.CurrentDomain.BaseDirectory;
            string SettingsFile = Path.Combine(Folder, "LEDKeeper.cfg");
            Log.Open(Path.Combine(Folder, "LEDKeeper.log"));
            if (!File.Exists(SettingsFile))
            {
                Log.Write("no settings file " + SettingsFile);
                return 1;
            }
            string[] Devices = File.ReadAllLines(SettingsFile).Select(x => x.Trim()).Where(x => x.Length > 0 && !x.StartsWith(";")).ToArray();

            var Keeper = new Keeper();
            Keeper.Present(Devices);
            Log.Write("presenting " + string.Join(", ", Devices) + "; Ctrl+C or closing this window stops it");
            // MysticLight starts this program only while LED\SSimulationData is empty, so the value
            // goes when the program does.
            Action<PosixSignalContext> Stop = x => { Keeper.Present(new string[0]); Log.Write("stopped"); };
            // Closing the console window (CTRL_CLOSE) arrives as SIGHUP.
            using var Interrupt = PosixSignalRegistration.Create(PosixSignal.SIGINT, Stop);
            using var Terminate = PosixSignalRegistration.Create(PosixSignal.SIGTERM, Stop);
            using var Close = PosixSignalRegistration.Create(PosixSignal.SIGHUP, Stop);
            while (true)
            {
                try
                {
                    Keeper.Poll();
                }
                catch (Exception exc)
                {
                    Log.Write("registry: " + exc.Message);
                }
                Thread.Sleep(PollInterval);
            }
        }
    }
}
