using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Timers;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Windows.Threading;



namespace InGameService {
    /// <summary>
    /// Holds the state of one game process and has no logic of its own, so callers set and read
    /// every property.
    /// </summary>
    public class GameProcess {
        /// <summary>
        /// New instances start with both injection flags false, no process object, zero id and
        /// sizes, and an empty name rather than null.
        /// </summary>
        public GameProcess() {
            ProcessId = 0;
            ProcessName = "";
            ProcessObject = null;

            IsInjected = false;
            IsInjectionFailed = false;

            IsExisted = false;

            TimeoutToKill = 10;
            DirectXVersion = 0;

            TempWindowHandle = IntPtr.Zero;
            ClientWindowWidth = 0;
            ClientWindowHeight = 0;
        }


        public int ProcessId { get; set; }
        public Process ProcessObject { get; set; }
        public string ProcessName { get; set; }
        public bool IsInjected { get; set; }
        public bool IsInjectionFailed { get; set; }
        public bool IsExisted { get; set; }
        /// <summary>
        /// Defaults to 10; the unit is left to callers.
        /// </summary>
        public int TimeoutToKill { get; set; }

        public int DirectXVersion { get; set; }
        /// <summary>
        /// IntPtr.Zero means no handle is held yet.
        /// </summary>
        public IntPtr TempWindowHandle { get; set; }
        public int ClientWindowWidth { get; set; }
        public int ClientWindowHeight { get; set; }
    }
}
