using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;

namespace InGameHost
{
    public partial class App : Application
    {
        private static Mutex _mutex;

        /// <summary>Another Dragon Eye runs already; this one ends without a window.</summary>
        public static bool IsDuplicateStartup { get; private set; }

        /// <summary>The folder of this program.</summary>
        public static string CurrentDirectory { get; set; }

        /// <summary>The folder of Supports.xml and the in game service.</summary>
        public static string InGameDirectory { get; set; }

        /// <summary>Started with "allowappupdate": the service may install a new version.</summary>
        public static bool IsSupportAppInstallerUpdate { get; private set; }

        /// <summary>The system's region is China, where the default streams are not served.</summary>
        public static bool IsForChina { get; private set; }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            bool createdNew;
            _mutex = new Mutex(true, "DragonEye", out createdNew);
            IsDuplicateStartup = !createdNew;
            IsSupportAppInstallerUpdate = e.Args.Any(a => a.Equals("allowappupdate", StringComparison.OrdinalIgnoreCase));
            IsForChina = RegionInfo.CurrentRegion.TwoLetterISORegionName == "CN";

            MainWindow = new MainWindow();

            // A duplicate's window is never shown, so it never gets a handle or a view model's hook.
            if (IsDuplicateStartup)
            {
                Shutdown();
            }
            else
            {
                MainWindow.Show();
            }
        }
    }
}
