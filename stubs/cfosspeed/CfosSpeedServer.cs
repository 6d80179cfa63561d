// Stand-in for the cFosSpeed service's local HTTP interface: answers the commands cfos_obj sends to http://localhost:1487/cfosspeed/ from the flags and limits those commands set and from the connections in its input file.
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
        /// "-cps", whole thousands and millions are written with a K or M suffix.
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
                    sb.AppendJoin(' ', i++, Text(c, "proto"), Text(c, "local"), Text(c, "program"), Text(c, "class"), Text(c, "remote"), "open",
                        Compact(c, "tx"), Compact(c, "rx"), Compact(c, "vol_tx"), Compact(c, "vol_rx")).Append('\n');
                }
            }
            return sb.ToString();
        }

        private static string Text(JsonElement c, string sName)
        {
            return c.TryGetProperty(sName, out JsonElement e) ? e.GetString() : "-";
        }

        private static string Compact(JsonElement c, string sName)
        {
            long n = c.TryGetProperty(sName, out JsonElement e) ? e.GetInt64() : 0;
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
