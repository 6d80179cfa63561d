using System;
using System.Linq;
using System.Threading;
using System.Windows;

namespace InGameService
{
    public partial class App : Application
    {
        public static bool IsAllowAppInstallerUpdate;
        public static bool IsDuplicateStartup;

        static Mutex serviceMutex;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            IsAllowAppInstallerUpdate = e.Args.Any(a => a.ToLowerInvariant().Equals("allowappupdate"));
            bool isAutoUpdate = e.Args.Length > 0 && e.Args[0].ToLowerInvariant().Equals("autoupdate");

            // the updater runs beside the service, so only the service guards against a second start
            if (!isAutoUpdate)
            {
                bool createdNew;
                serviceMutex = new Mutex(true, "RalnemexInGameServiceMutex", out createdNew);
                IsDuplicateStartup = !createdNew;
            }

            MainWindow = new MainWindow();

            // only the service shows its window: its handle is the one in Settings\ServiceWnd and its keyboard hook the one in use
            if (IsDuplicateStartup)
            {
                Shutdown();
            }
            else if (!isAutoUpdate)
            {
                MainWindow.Show();
            }
        }
    }
}
