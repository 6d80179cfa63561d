// Stand-in for the LED Core service: the registry side, under the key PellaTia.CRegistry uses.
using System;
using System.Linq;
using Microsoft.Win32;

namespace LEDKeeper
{
    internal class Keeper
    {
        /// <summary>
        /// Commands in bytes 0 and 1 of SYNC\SyncStatus (PellaTia.EnumSyncCommand and the plain
        /// numbers its callers write).
        /// </summary>
        private const int CMD_GET_READY = 0x0101;
        private const int CMD_PARTY_OPEN = 0x0102;
        private const int CMD_PLAY_READYSETTING = 0x0201;

        /// <summary>
        /// Byte 2 answers: 18 makes a Party Sync member send 0802, 0x11 is what the Party button waits for.
        /// </summary>
        private const byte MODE_READY = 18;
        private const byte MODE_PARTY = 0x11;

        private const string GM20 = "VID_0DB0&PID_0D20";

        private string LastSettingData = null;

        /// <summary>
        /// Same rule as PellaTia.CRegistry.ProjectPath.
        /// </summary>
        private static string ProjectPath
        {
            get { return Environment.Is64BitOperatingSystem ? @"SOFTWARE\Wow6432Node\PELRAVEL\MysticLight2" : @"SOFTWARE\PELRAVEL\MysticLight2"; }
        }

        private static object Get(string In_SubKey, string In_Name)
        {
            using (RegistryKey Key = Registry.LocalMachine.OpenSubKey(ProjectPath + @"\" + In_SubKey))
                return Key == null ? null : Key.GetValue(In_Name);
        }

        private static void Set(string In_SubKey, string In_Name, object In_Value, RegistryValueKind In_Kind)
        {
            using (RegistryKey Key = Registry.LocalMachine.CreateSubKey(ProjectPath + @"\" + In_SubKey))
                Key.SetValue(In_Name, In_Value, In_Kind);
        }

        /// <summary>
        /// LED\SSimulationData: the identifiers App hands to CLEDParser.VerifySupportDevice.
        /// LED\MultiDeviceGM20: "1" when more than one GM20 mouse is presented, else "0"; only at
        /// "0" does MysticLight read a GM20 that another program changed (PELRAVEL\LED_Sync) back
        /// from the mouse.
        /// </summary>
        internal void Present(string[] In_Devices)
        {
            Set("LED", "SSimulationData", string.Join(",", In_Devices), RegistryValueKind.String);
            Set("LED", "MultiDeviceGM20", In_Devices.Count(x => x.Equals(GM20, StringComparison.OrdinalIgnoreCase)) > 1 ? "1" : "0", RegistryValueKind.String);
        }

        internal void Poll()
        {
            string SettingData = Get("LED", "SettingData") as string ?? "";
            if (SettingData != LastSettingData)
            {
                LastSettingData = SettingData;
                LogSettings("LED\\SettingData", SettingData);
            }

            if (Get("LED", "ML_UI_WaitSync") as string == "True")
            {
                Set("LED", "ML_UI_WaitSync", "", RegistryValueKind.String);
                Log.Write("ML_UI_WaitSync cleared");
            }

            string SettingFlag = Get("SDK", "SettingFlag") as string ?? "";
            if (SettingFlag != "" && SettingFlag != "0")
            {
                Set("SDK", "SettingFlag", "0", RegistryValueKind.String);
                LogSettings("SDK\\SettingFlag " + SettingFlag, SettingData);
            }

            byte[] SyncStatus = Get("SYNC", "SyncStatus") as byte[];
            if (SyncStatus == null || SyncStatus.Length != 3)
                return;
            int Command = (SyncStatus[0] << 8) + SyncStatus[1];
            if (Command == 0)
                return;
            byte Mode = SyncStatus[2];
            switch (Command)
            {
                case CMD_GET_READY:
                    Mode = MODE_READY;
                    break;
                case CMD_PARTY_OPEN:
                    Mode = MODE_PARTY;
                    break;
                case CMD_PLAY_READYSETTING:
                    LogSync(Get("SYNC", "SyncSettings") as string ?? "");
                    break;
            }
            Log.Write(string.Format("SYNC\\SyncStatus command 0x{0:X4} mode {1} -> command 0 mode {2}", Command, SyncStatus[2], Mode));
            Set("SYNC", "SyncStatus", new byte[] { 0, 0, Mode }, RegistryValueKind.Binary);
        }

        /// <summary>
        /// One line per part: MainDevice,Zone,LEDEffect,Style,R,G,B,RGBMode,Brightness,Speed (format in CLEDParser).
        /// </summary>
        private static void LogSettings(string In_Source, string In_Data)
        {
            Log.Write(In_Source + ":");
            foreach (string Group in In_Data.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] Fields = Group.Split(',');
                if (Fields.Length < 10)
                {
                    Log.Write("  unreadable group " + Group);
                    continue;
                }
                Log.Write(string.Format("  {0} zone {1}: {2}, style 0x{3}, colour {4},{5},{6}{7}, brightness {8}, speed {9}",
                    Fields[0], Fields[1], Fields[2] == "1" ? "on" : "off", Fields[3], Fields[4], Fields[5], Fields[6], Fields[7] == "1" ? " cycling" : "", Fields[8], Fields[9]));
            }
        }

        /// <summary>
        /// SYNC\SyncSettings: style,param,R,G,B,delay (the 0803 settings of Party Sync).
        /// </summary>
        private static void LogSync(string In_Data)
        {
            string[] Fields = In_Data.Split(',');
            if (Fields.Length < 6)
                Log.Write("SYNC\\SyncSettings unreadable: " + In_Data);
            else
                Log.Write(string.Format("SYNC\\SyncSettings: style {0}, parameter {1}, colour {2},{3},{4}, after {5} ms", Fields[0], Fields[1], Fields[2], Fields[3], Fields[4], Fields[5]));
        }
    }
}
