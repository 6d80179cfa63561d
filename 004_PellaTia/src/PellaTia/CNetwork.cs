/*
 * Adds or removes inbound Windows Firewall allow rules by running netsh.exe from the system
 * folder, one hidden command at a time, each waited on before the next. Both public methods first
 * delete every rule with the target name and, when enabling, then add a fresh one, so repeated
 * enabling does not stack same-named rules. Firewall cleans its name and protocol through the two
 * private helpers before building the command line.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Management;

namespace PellaTia
{
    static class CNetwork
    {
        static internal void FirewallICMP(bool Status)
        {
            // The trailing backslash is needed because the executable name is appended directly to
            // this folder path.
            string sysPath = Environment.GetFolderPath(System.Environment.SpecialFolder.System) + "\\";

            using (Process p = new Process())
            {
                p.StartInfo.FileName = sysPath + "netsh.exe";

                if (Status)
                {
                    p.StartInfo.Arguments = "advfirewall firewall del rule name=\"" + "Mystic Light Party Sync (ICMP)" + "\"";
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.Start();
                    // Waiting lets the delete finish before the same Process object is started
                    // again with the add arguments.
                    p.WaitForExit();

                    p.StartInfo.Arguments = "advfirewall firewall add rule name=\"" + "Mystic Light Party Sync (ICMP)" + "\"" + " dir=in protocol=icmpv4 " + "action=allow";
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.Start();
                    p.WaitForExit();
                }
                else
                {
                    p.StartInfo.Arguments = "advfirewall firewall del rule name=\"" + "Mystic Light Party Sync (ICMP)" + "\"";
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.Start();
                    p.WaitForExit();
                }
            }
        }

        /// <summary>
        /// Port goes into localport as written, and Protocol defaults to udp; for example ("App",
        /// 5000) produces: add rule name="App" dir=in protocol=udp localport=5000 action=allow.
        /// </summary>
        static internal void Firewall(bool Status, string ApplicationName, int Port, string Protocol = "udp")
        {
            string sysPath = Environment.GetFolderPath(System.Environment.SpecialFolder.System) + "\\";
            // Removing double quotes keeps the name from closing the quoted name= argument early;
            // for example my"app becomes myapp.
            ApplicationName = StripQuotes(ApplicationName);
            // Only letters and digits survive, so the protocol stays one bare token; "tcp;x"
            // becomes "tcpx".
            Protocol = KeepLettersAndDigits(Protocol);

            using (Process p = new Process())
            {
                p.StartInfo.FileName = sysPath + "netsh.exe";

                if (Status)
                {
                    p.StartInfo.Arguments = "advfirewall firewall del rule name=\"" + ApplicationName + "\"";
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.Start();
                    p.WaitForExit();

                    p.StartInfo.Arguments = "advfirewall firewall add rule name=\"" + ApplicationName + "\"" + " dir=in protocol=" + Protocol + " localport=" + Port + " action=allow";
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.Start();
                    p.WaitForExit();
                }
                else
                {
                    p.StartInfo.Arguments = "advfirewall firewall del rule name=\"" + ApplicationName + "\"";
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.Start();
                    p.WaitForExit();
                }
            }
        }

        static string StripQuotes(string value)
        {
            // Null is returned as null, which string concatenation in Firewall then writes as an
            // empty name.
            return value == null ? null : value.Replace("\"", string.Empty);
        }

        static string KeepLettersAndDigits(string value)
        {
            // char.IsLetterOrDigit also accepts non-ASCII letters and digits; null is returned
            // unchanged.
            return value == null ? null : new string(value.Where(char.IsLetterOrDigit).ToArray());
        }
    }
}
