// Starter named by the "MysticLight" Run entry (Window_Setting): starts MysticLight.exe from its own folder and ends.
using System;
using System.Diagnostics;
using System.IO;

namespace SMysticLight
{
    public static class Program
    {
        public static void Main()
        {
            string Folder = AppDomain.CurrentDomain.BaseDirectory;
            // Through the shell, so MysticLight's manifest can ask for administrator rights.
            Process.Start(new ProcessStartInfo(Path.Combine(Folder, "MysticLight.exe")) { UseShellExecute = true, WorkingDirectory = Folder });
        }
    }
}
