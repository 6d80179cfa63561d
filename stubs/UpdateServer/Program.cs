// Stand-in for the update server: serves a folder on this machine until Enter is pressed.
using System;

namespace UpdateServer
{
    public static class Program
    {
        /// <summary>
        /// UpdateServer &lt;folder&gt; [prefix, default http://localhost:8087/]
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: UpdateServer <folder> [http://localhost:8087/]");
                return 1;
            }

            string prefix = args.Length > 1 ? args[1] : "http://localhost:8087/";
            using (var server = new FileServer(args[0], prefix))
            {
                server.Start();
                Console.WriteLine("Serving " + args[0] + " at " + prefix + "; Enter stops.");
                Console.ReadLine();
            }
            return 0;
        }
    }
}
