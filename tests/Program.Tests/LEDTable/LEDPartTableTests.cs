using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SyncData;
using Xunit;

namespace Program.Tests.LEDTable
{
    public class LEDPartTableTests
    {
        static readonly string Folder = Path.Combine(AppContext.BaseDirectory, "LEDTable");

        /// <summary>
        /// Records of LEDPartTable.cfg as CLEDParser reads them: "[identifier]" then part lines.
        /// </summary>
        static Dictionary<string, List<string>> ReadTable()
        {
            var table = new Dictionary<string, List<string>>();
            List<string> parts = null;
            foreach (string raw in File.ReadAllLines(Path.Combine(Folder, "LEDPartTable.cfg")))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                    table.Add(line.Substring(1, line.Length - 2).Trim(), parts = new List<string>());
                else
                    parts.Add(line);
            }
            return table;
        }

        /// <summary>
        /// The MainDevice case labels of InitialDevicePage, without the Market sub-switches.
        /// </summary>
        static List<string> DevicePageIds()
        {
            string code = File.ReadAllText(Path.Combine(Folder, "UserControl_Device.xaml.cs"));
            int market;
            while ((market = code.IndexOf("switch (App.mb_control.MB_Info.Market)")) > -1)
            {
                int i = code.IndexOf('{', market), depth = 0;
                do depth += code[i] == '{' ? 1 : code[i] == '}' ? -1 : 0; while (depth > 0 && ++i < code.Length);
                code = code.Remove(market, i + 1 - market);
            }
            return Regex.Matches(code, "case \"([^\"]+)\":").Select(m => m.Groups[1].Value).ToList();
        }

        static List<int> HexPairs(string text)
        {
            Assert.True(text.Length % 2 == 0, text);
            return Enumerable.Range(0, text.Length / 2).Select(i => Convert.ToInt32(text.Substring(i * 2, 2), 16)).ToList();
        }

        static void Level(string text, string line)
        {
            // "maximum+default"; the device page has five level boxes and ticks box value - 1
            int[] level = text.Split('+').Select(int.Parse).ToArray();
            Assert.True(level.Length == 2 && level[0] <= 5 && level[1] >= 1 && level[1] <= level[0], line);
        }

        [Fact]
        public void EveryDevicePageIdHasARecordThatParses()
        {
            var table = ReadTable();
            List<string> ids = DevicePageIds();
            Assert.Contains("Z370-A PRO", ids);
            Assert.DoesNotContain("B360M WIND", ids);
            Assert.Equal(new string[0], ids.Where(id => !table.ContainsKey(id)).ToArray());

            foreach (var record in table)
            {
                Assert.NotEmpty(record.Value);
                foreach (string line in record.Value)
                {
                    string[] f = line.Split('|');
                    Assert.True(f.Length == 9 && f[0].Length > 0, line);
                    Assert.All(f[2].Split('+'), d => Assert.True(Enum.IsDefined(typeof(EnumDeviceName), Convert.ToInt32(d, 16)), line));
                    Assert.NotEmpty(HexPairs(f[3]));
                    Assert.All(HexPairs(f[3]), c => Assert.True(Enum.IsDefined(typeof(EnumChipest), c), line));
                    // SetSettingData finds the saved style by its code, so a part lists each code once
                    List<int> styles = HexPairs(f[4]);
                    Assert.True(styles.Count > 0 && styles.Distinct().Count() == styles.Count, line);
                    Assert.All(styles, s => Assert.True(Enum.IsDefined(typeof(EnumStyle), s), line));
                    Level(f[5], line);
                    Level(f[6], line);
                    Assert.Matches("^x?\\+([0-9A-F]{2})*$", f[7]);
                    // the main page reads ExtendParameter1[1] of a card's first part
                    Assert.True(f[8].Split('+').Select(x => Convert.ToInt32(x, 16)).Count() >= 2, line);
                }
            }
        }
    }
}
