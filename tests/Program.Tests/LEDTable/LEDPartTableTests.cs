using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using PellaTia;
using SyncData;
using Xunit;

namespace Program.Tests.LEDTable
{
    /// <summary>
    /// The shipped LEDPartTable.cfg as CLEDParser reads it beside the program. CLEDParser keeps the
    /// first table it reads, so each test points it at the shipped one and hands back the one it found.
    /// </summary>
    [Collection("PellaTia")]
    public class LEDPartTableTests : IDisposable
    {
        static readonly string Folder = Path.Combine(AppContext.BaseDirectory, "LEDTable");
        static readonly string LogFile = Path.Combine(Folder, "Log", "PellaTia_Log.txt");
        static readonly FieldInfo Table = typeof(CLEDParser).GetField("List_DeviceTable", BindingFlags.NonPublic | BindingFlags.Static);

        readonly string OtherWorkPath = CBaseData.CurrentWorkPath;
        readonly object OtherTable = Table.GetValue(null);

        public LEDPartTableTests()
        {
            foreach (EnumStyle Style in Enum.GetValues(typeof(EnumStyle)))
                CBaseData.Dictionary_Style[(int)Style] = Style.ToString();
            CBaseData.CurrentWorkPath = Folder + Path.DirectorySeparatorChar;
            Table.SetValue(null, null);
            if (File.Exists(LogFile))
                File.Delete(LogFile);
        }

        public void Dispose()
        {
            CBaseData.CurrentWorkPath = OtherWorkPath;
            Table.SetValue(null, OtherTable);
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

        /// <summary>
        /// Builds the parts of every record; CLEDParser logs each part line it cannot read.
        /// </summary>
        static List<PartItem> LoadAll()
        {
            List<string> ids = File.ReadLines(Path.Combine(Folder, "LEDPartTable.cfg")).Select(x => x.Trim())
                .Where(x => x.StartsWith("[")).Select(x => x.Trim('[', ']')).ToList();
            CLEDParser.VerifySupportDevice(EnumDeviceAction.Init, string.Join(",", ids));
            string log = File.Exists(LogFile) ? File.ReadAllText(LogFile) : "";
            Assert.True(log == "", log);
            Assert.Equal(ids, CLEDParser.List_PartItem.Select(x => x.MainDevice).Distinct());
            return CLEDParser.List_PartItem;
        }

        static void Level(int[] level, string part)
        {
            // "maximum+default"; the device page has five level boxes and ticks box value - 1
            Assert.True(level[0] <= 5 && level[1] >= 1 && level[1] <= level[0], part);
        }

        [Fact]
        public void EveryDevicePageIdHasARecordThatParses()
        {
            List<string> ids = DevicePageIds();
            Assert.Contains("Z370-A PRO", ids);
            Assert.DoesNotContain("B360M WIND", ids);
            Assert.Equal(new string[0], ids.Where(id => CLEDParser.CheckSupportDevice(id) == "").ToArray());

            foreach (PartItem part in LoadAll())
            {
                string name = part.MainDevice + " " + part.ShowName;
                Assert.True(part.ItemType.Length > 0, name);
                Assert.All(part.DeviceName, d => Assert.True(Enum.IsDefined(d), name));
                Assert.NotEmpty(part.Chipest);
                Assert.All(part.Chipest, c => Assert.True(Enum.IsDefined(c), name));
                // SetSettingData finds the saved style by its code, so a part lists each code once
                Assert.True(part.Style.Count > 0 && part.StyleID.Distinct().Count() == part.StyleID.Count, name);
                Assert.All(part.Style, s => Assert.True(Enum.IsDefined(s), name));
                Level(part.Speed, name);
                Level(part.Brightness, name);
                Assert.All(part.Filter_Style, s => Assert.Contains(s, part.StyleID));
                // the main page reads ExtendParameter1[1] of a card's first part
                Assert.True(part.ExtendParameter1.Count >= 2, name);
            }
        }

        [Fact]
        public void GamingDesktops_GetTheSleepSwitch()
        {
            // UserControl_Device offers it for the chip kinds LED_DRAGON and LED_DRAGON2 only
            List<PartItem> desktops = LoadAll().FindAll(x => x.ItemType == "M02");
            Assert.NotEmpty(desktops);
            Assert.All(desktops, x => Assert.Contains(x.Chipest[0], new[] { EnumChipest.LED_DRAGON, EnumChipest.LED_DRAGON2 }));
        }

        [Fact]
        public void GM20_HasAStyleForEveryEffectItsReadBackGives()
        {
            // MainWindow.GM20_UILoadDataFromProfile sets StyleSelectIndex 0 to 8
            CLEDParser.VerifySupportDevice(EnumDeviceAction.Init, "VID_0DB0&PID_0D20");
            Assert.True(CLEDParser.List_PartItem[0].Style.Count > 8);
        }

        [Fact]
        public void T05System_IsFoundAtStartUp()
        {
            Assert.Equal("T05", CLEDParser.CheckSupportDevice("MS-1T11"));
        }
    }
}
