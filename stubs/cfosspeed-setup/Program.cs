// Stand-in for the cFosSpeed service's setup program: answers a start such as "setup.exe -virtual_wifi" (the Wi-Fi access point of 003's advanced page) by writing the request to its console and to setup.log beside it, and ends.
using System;
using System.IO;

namespace CfosSpeedSetupStub
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string sLine = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " requested: setup " + string.Join(" ", args);
            Console.WriteLine(sLine);
            try
            {
                File.AppendAllText(Path.Combine(AppContext.BaseDirectory, "setup.log"), sLine + Environment.NewLine);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Console.WriteLine("setup.log: " + e.Message);
            }
        }
    }
}
