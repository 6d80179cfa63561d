// Stand-in for the cFosSpeed service's local HTTP interface and monthly log: answers the commands cfos_obj sends to http://localhost:1487/cfosspeed/ from the flags and limits those commands set and from the connections in its input file, and writes today's volumes of those connections to the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace CfosSpeedStub
{
    public class CfosSpeedServer
    {
        public const string Prefix = "http://localhost:1487/cfosspeed/";
        // The folder cfos_transmission_data reads the monthly log from.
        private const string LogPath = @"C:\ProgramData\cFos\cFosSpeed\logs\";

        private readonly string sInputPath;
        private readonly HttpListener listener = new HttpListener();
        private Thread thread;
        // Reported in this order; cfos_gset needs the shape line before the user1 line.
        private readonly Dictionary<string, string> dGset = new Dictionary<string, string> { ["expand_rwin"] = "0", ["shape"] = "0", ["user1"] = "0" };
        private readonly Dictionary<string, string> dSet = new Dictionary<string, string> { ["rx_limit"] = "inf", ["tx_limit"] = "inf", ["maxrx"] = "inf", ["maxtxraw"] = "inf" };

        /// <summary>
        /// The input file is a JSON object: "gset" and "set" hold the starting values of the flags
        /// and limits, "connections" the open connections (program, class, proto, local, remote,
        /// tx, rx, vol_tx, vol_rx) and "stat_infos" the network connections in cfos_obj's stat_info
        /// form. Connections and stat_infos are read again for every request.
        /// </summary>
        public CfosSpeedServer(string sInputPath)
        {
            this.sInputPath = sInputPath;
            using (JsonDocument doc = Input())
            {
                Load(doc.RootElement, "gset", dGset);
                Load(doc.RootElement, "set", dSet);
            }
        }

        public void Start()
        {
            listener.Prefixes.Add(Prefix);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
            thread.Join(2000);
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                try
                {
                    HttpListenerContext ctx = listener.GetContext();
                    string sReply = Answer(Uri.UnescapeDataString(ctx.Request.RawUrl.Substring("/cfosspeed/".Length)));
                    ctx.Response.StatusCode = sReply == null ? 404 : 200;
                    byte[] body = Encoding.UTF8.GetBytes(sReply ?? "unknown command\n");
                    ctx.Response.ContentType = "text/plain; charset=utf-8";
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
                catch (Exception e)
                {
                    // Stop() ends the wait by closing the listener. A request the listener has
                    // already refused itself (a POST without Content-Length) is dropped.
                    if (listener.IsListening) Console.Error.WriteLine(e.Message);
                }
            }
        }

        /// <summary>
        /// Takes a command as cfos_obj sends it, with or without the "spd?" prefix, for example
        /// "spd?gset shape 1 -save". Replies have LF line ends. Unknown commands give null.
        /// </summary>
        public string Answer(string sCmd)
        {
            if (sCmd.StartsWith("spd?")) sCmd = sCmd.Substring(4);
            string[] args = sCmd.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (args.Length == 0) return null;
            lock (dGset)
            {
                switch (args[0])
                {
                    case "gset": return Settings(dGset, args);
                    case "set": return Settings(dSet, args);
                    case "@connections": return Connections();
                    case "stat_infos":
                        using (JsonDocument doc = Input())
                        {
                            return doc.RootElement.TryGetProperty("stat_infos", out JsonElement e) ? e.GetRawText() : "[]";
                        }
                    // "reload -iplist" and "reload -user": user.ini is read by cfos_obj itself.
                    case "reload": return "";
                    default: return null;
                }
            }
        }

        /// <summary>
        /// "gset shape 1 -save" or "set rx_limit inf" stores the value of a known name; either
        /// command then lists every value as "name = value". "-save" changes nothing here, as the
        /// state lasts as long as the process.
        /// </summary>
        private static string Settings(Dictionary<string, string> d, string[] args)
        {
            if (args.Length >= 3 && d.ContainsKey(args[1])) d[args[1]] = args[2];
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in d) sb.Append(kv.Key).Append(" = ").Append(kv.Value).Append('\n');
            return sb.ToString();
        }

        /// <summary>
        /// One line per connection with 11 fields: number, protocol, local address, program,
        /// class, remote address, state, tx and rx rates (bytes/s) and tx and rx volumes. As with
        /// "-cps", whole thousands and millions are written with a K or M suffix. The class is
        /// written as one word, its spaces as "_" ("File_Sharing", like "Misc_High"), as cfos_obj
        /// reads the fields by position.
        /// </summary>
        private string Connections()
        {
            StringBuilder sb = new StringBuilder();
            using (JsonDocument doc = Input())
            {
                if (!doc.RootElement.TryGetProperty("connections", out JsonElement list)) return "";
                int i = 1;
                foreach (JsonElement c in list.EnumerateArray())
                {
                    sb.AppendJoin(' ', i++, Text(c, "proto"), Text(c, "local"), Text(c, "program"), Text(c, "class").Replace(' ', '_'), Text(c, "remote"), "open",
                        Compact(c, "tx"), Compact(c, "rx"), Compact(c, "vol_tx"), Compact(c, "vol_rx")).Append('\n');
                }
            }
            return sb.ToString();
        }

        private static string Text(JsonElement c, string sName)
        {
            return c.TryGetProperty(sName, out JsonElement e) ? e.GetString() : "-";
        }

        /// <summary>
        /// Rewrites today's "[programs yyyy-MM-dd]", "[protocols yyyy-MM-dd]" and "[totals yyyy-MM-dd]"
        /// sections of the monthly log LogPath + "yyyy-MM.ini" from the volumes (vol_tx, vol_rx) of
        /// the connections in the input, summed per program, per protocol and in all ("total"), one
        /// "name=tx rx" line each. The other sections of the file are kept. Outside Windows the path
        /// is a file of that name in the current directory, as cfos_obj reads it there.
        /// </summary>
        public void KeepMonthlyLog()
        {
            string sPath = LogPath + DateTime.Now.ToString("yyyy-MM") + ".ini";
            string sToday = DateTime.Now.ToString("yyyy-MM-dd");
            string[] sHeaders = { "[programs " + sToday + "]", "[protocols " + sToday + "]", "[totals " + sToday + "]" };
            Dictionary<string, long[]>[] sums = { new Dictionary<string, long[]>(), new Dictionary<string, long[]>(), new Dictionary<string, long[]>() };
            using (JsonDocument doc = Input())
            {
                if (doc.RootElement.TryGetProperty("connections", out JsonElement list))
                {
                    foreach (JsonElement c in list.EnumerateArray())
                    {
                        long tx = Number(c, "vol_tx"), rx = Number(c, "vol_rx");
                        Add(sums[0], Text(c, "program"), tx, rx);
                        Add(sums[1], Text(c, "proto"), tx, rx);
                        Add(sums[2], "total", tx, rx);
                    }
                }
            }
            List<string> lines = new List<string>();
            bool bToday = false;
            foreach (string sLine in File.Exists(sPath) ? File.ReadAllLines(sPath) : new string[0])
            {
                if (sLine.StartsWith("[") && sLine.EndsWith("]")) bToday = Array.IndexOf(sHeaders, sLine) >= 0;
                if (!bToday) lines.Add(sLine);
            }
            for (int i = 0; i < sHeaders.Length; i++)
            {
                lines.Add(sHeaders[i]);
                foreach (KeyValuePair<string, long[]> kv in sums[i]) lines.Add(kv.Key + "=" + kv.Value[0] + " " + kv.Value[1]);
            }
            if (OperatingSystem.IsWindows()) Directory.CreateDirectory(LogPath);
            File.WriteAllLines(sPath, lines);
        }

        private static void Add(Dictionary<string, long[]> d, string sKey, long tx, long rx)
        {
            if (!d.TryGetValue(sKey, out long[] v)) d[sKey] = v = new long[2];
            v[0] += tx;
            v[1] += rx;
        }

        private static long Number(JsonElement c, string sName)
        {
            return c.TryGetProperty(sName, out JsonElement e) ? e.GetInt64() : 0;
        }

        private static string Compact(JsonElement c, string sName)
        {
            long n = Number(c, sName);
            if (n >= 1000000 && n % 1000000 == 0) return n / 1000000 + "M";
            if (n >= 1000 && n % 1000 == 0) return n / 1000 + "K";
            return n.ToString();
        }

        private static void Load(JsonElement root, string sName, Dictionary<string, string> d)
        {
            if (!root.TryGetProperty(sName, out JsonElement values)) return;
            foreach (JsonProperty p in values.EnumerateObject())
            {
                if (d.ContainsKey(p.Name)) d[p.Name] = p.Value.ToString();
            }
        }

        private JsonDocument Input()
        {
            return JsonDocument.Parse(File.ReadAllText(sInputPath));
        }
    }
}
