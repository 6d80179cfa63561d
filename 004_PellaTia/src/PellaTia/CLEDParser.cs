using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SyncData;

namespace PellaTia
{
    /// <summary>
    /// The LED device model: the parts of the devices present, built from the device table,
    /// and their settings, shared with the LED Core through the LED registry values.
    ///
    /// Device table (LEDPartTable.cfg beside the program). Blank lines and lines starting with
    /// ';' are skipped. "[identifier]" starts the record of one device: a board's market name
    /// ("Z370-A PRO"), a card's id ("10DE1B0636011462") or a USB device's "VID_xxxx&amp;PID_xxxx".
    /// Each following line is one part, in the device's zone order, with nine fields joined by '|':
    ///   ItemType|ShowName|DeviceName|Chipest|Styles|Speed|Brightness|Filter|Extend
    ///   M01|Mystic Light|12|0103|13151B1C1E1F43|5+3|10+10|+1343|00+01
    /// DeviceName: EnumDeviceName codes in hex joined by '+'; Chipest: EnumChipest codes as hex
    /// pairs; Styles: EnumStyle codes as hex pairs, in the order offered; Speed and Brightness:
    /// "maximum+default"; Filter: nothing before '+' for a part that takes a colour
    /// (Filter_Device 1), any text for one that does not (2), then the codes of its styles that
    /// show no colour as hex pairs (Filter_Style); Extend: ExtendParameter1 as hex numbers
    /// joined by '+'.
    ///
    /// Settings (LED\SettingData, A202/A301): one group per part joined by '|', each
    ///   MainDevice,Zone,LEDEffect,Style,R,G,B,RGBMode,Brightness,Speed
    /// with Zone the part's position in its device, LEDEffect and RGBMode 1 or 0, Style the
    /// style code in two hex digits and Brightness and Speed the current values.
    /// </summary>
    public static class CLEDParser
    {
        private const string ClassName = "CLEDParser";

        private const string TableFileName = "LEDPartTable.cfg";

        public static List<PartItem> List_PartItem = new List<PartItem>();

        /// <summary>
        /// Parts that SaveData(true) names to the LED Core.
        /// </summary>
        public static List<int> List_FocusIndex = new List<int>();

        /// <summary>
        /// Device records in table order: identifier and its part lines.
        /// </summary>
        private static List<KeyValuePair<string, List<string>>> List_DeviceTable = null;

        private static readonly object LockPartItem = new object();

        #region Device table
        private static List<KeyValuePair<string, List<string>>> DeviceTable
        {
            get
            {
                if (List_DeviceTable == null)
                {
                    var Tmp_Table = new List<KeyValuePair<string, List<string>>>();
                    try
                    {
                        foreach (string Tmp_RawLine in File.ReadAllLines(Path.Combine(CBaseData.CurrentWorkPath, TableFileName)))
                        {
                            string Tmp_Line = Tmp_RawLine.Trim();
                            if (Tmp_Line.Length == 0 || Tmp_Line.StartsWith(";"))
                                continue;
                            if (Tmp_Line.StartsWith("[") && Tmp_Line.EndsWith("]"))
                                Tmp_Table.Add(new KeyValuePair<string, List<string>>(Tmp_Line.Substring(1, Tmp_Line.Length - 2).Trim(), new List<string>()));
                            else if (Tmp_Table.Count > 0)
                                Tmp_Table[Tmp_Table.Count - 1].Value.Add(Tmp_Line);
                        }
                    }
                    catch (Exception exc)
                    {
                        CLog.PrintLog(LogType.ERROR, ClassName, "DeviceTable", exc.Message, 0);
                    }
                    List_DeviceTable = Tmp_Table;
                }
                return List_DeviceTable;
            }
        }

        /// <summary>
        /// The record of an identifier; its Key is null when the table holds none.
        /// </summary>
        private static KeyValuePair<string, List<string>> FindDevice(string In_Identifier)
        {
            string Tmp_ID = (In_Identifier ?? "").Trim();
            return DeviceTable.Find(x => x.Key.Equals(Tmp_ID, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Builds one part from a part line of the table.
        /// </summary>
        private static PartItem ParsePart(string In_Identifier, string In_Line)
        {
            string[] Fields = In_Line.Split('|');
            if (Fields.Length < 9)
                throw new FormatException("9 fields expected : " + In_Line);

            PartItem Tmp_PartItem = new PartItem() { ItemType = Fields[0].Trim(), ShowName = Fields[1].Trim(), MainDevice = In_Identifier };
            CTransferFun.DeviceName(Tmp_PartItem, Fields[2].Trim());
            CTransferFun.Chipest(Tmp_PartItem, Fields[3].Trim());
            CTransferFun.LEDStyle(Tmp_PartItem, Fields[4].Trim());
            CTransferFun.Speed(Tmp_PartItem, Fields[5].Trim());
            CTransferFun.Brightness(Tmp_PartItem, Fields[6].Trim());
            CTransferFun.FilterData(Tmp_PartItem, Fields[7].Trim());
            Tmp_PartItem.ExtendParameter1 = CTransferFun.EntryAddress(Fields[8].Trim()).SelectMany(x => x).ToList();
            return Tmp_PartItem;
        }

        /// <summary>
        /// Appends the parts of a device; false when the table holds no usable part for it.
        /// </summary>
        private static bool AddParts(string In_Identifier, List<string> In_Lines)
        {
            List<PartItem> Tmp_Parts = new List<PartItem>();
            foreach (string Tmp_Line in In_Lines)
            {
                try
                {
                    Tmp_Parts.Add(ParsePart(In_Identifier, Tmp_Line));
                }
                catch (Exception exc)
                {
                    CLog.PrintLog(LogType.WARNING, ClassName, "AddParts", In_Identifier + " : " + exc.Message, 0);
                }
            }
            List_PartItem.AddRange(Tmp_Parts);
            ReIndex();
            return Tmp_Parts.Count > 0;
        }

        private static void ReIndex()
        {
            for (int i = 0; i < List_PartItem.Count; i++)
                List_PartItem[i].Index = i;
        }
        #endregion

        /// <summary>
        /// Init: builds the part list from the comma-separated identifiers, in table order, and
        /// returns the number of parts, or -1 when none is supported. AddDevice: appends the parts
        /// of one device and returns the index of its first part, or -1 when it is not supported
        /// or already there. RemoveDevice: removes its parts and returns the index the first of
        /// them had, or -1. The parts of a new list or device take the saved settings.
        /// </summary>
        public static int VerifySupportDevice(EnumDeviceAction In_Action, string In_Devices)
        {
            lock (LockPartItem)
            {
                int Tmp_Index = -1;
                switch (In_Action)
                {
                    case EnumDeviceAction.Init:
                        ClearPartItem();
                        List<string> Tmp_IDs = (In_Devices ?? "").Split(',').Select(x => x.Trim()).ToList();
                        foreach (var Tmp_Device in DeviceTable)
                        {
                            if (Tmp_IDs.Exists(x => x.Equals(Tmp_Device.Key, StringComparison.OrdinalIgnoreCase)))
                                AddParts(Tmp_Device.Key, Tmp_Device.Value);
                        }
                        if (List_PartItem.Count == 0)
                            return -1;
                        LoadData();
                        return List_PartItem.Count;

                    case EnumDeviceAction.AddDevice:
                        var Tmp_Record = FindDevice(In_Devices);
                        if (Tmp_Record.Key == null || List_PartItem.Exists(x => x.MainDevice == Tmp_Record.Key))
                            return -1;
                        Tmp_Index = List_PartItem.Count;
                        if (!AddParts(Tmp_Record.Key, Tmp_Record.Value))
                            return -1;
                        LoadData();
                        return Tmp_Index;

                    case EnumDeviceAction.RemoveDevice:
                        Tmp_Index = List_PartItem.FindIndex(x => x.MainDevice.Equals((In_Devices ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
                        if (Tmp_Index > -1)
                        {
                            string Tmp_MainDevice = List_PartItem[Tmp_Index].MainDevice;
                            List_PartItem.RemoveAll(x => x.MainDevice.Equals(Tmp_MainDevice));
                            List_FocusIndex.Clear();
                            ReIndex();
                        }
                        return Tmp_Index;
                }
                return Tmp_Index;
            }
        }

        /// <summary>
        /// ItemType of the first part the table holds for the identifier, so "T05" for the T05
        /// systems; "" when the table holds none.
        /// </summary>
        public static string CheckSupportDevice(string In_Identifier)
        {
            List<string> Tmp_Lines = FindDevice(In_Identifier).Value;
            if (Tmp_Lines == null || Tmp_Lines.Count == 0)
                return "";
            return Tmp_Lines[0].Split('|')[0].Trim();
        }

        public static void ClearPartItem()
        {
            lock (LockPartItem)
            {
                List_PartItem.Clear();
                List_FocusIndex.Clear();
            }
        }

        #region Settings
        /// <summary>
        /// The settings groups of every part.
        /// </summary>
        internal static string GetSettingData()
        {
            List<string> Tmp_Groups = new List<string>();
            lock (LockPartItem)
            {
                foreach (PartItem Item in List_PartItem)
                {
                    int Zone = List_PartItem.FindAll(x => x.MainDevice == Item.MainDevice).IndexOf(Item);
                    int StyleCode = Item.StyleSelectIndex > -1 && Item.StyleSelectIndex < Item.StyleID.Count ? Item.StyleID[Item.StyleSelectIndex] : 0;
                    Tmp_Groups.Add(string.Format(CBaseData.CultureInfoUS, "{0},{1},{2},{3:X2},{4},{5},{6},{7},{8},{9}", Item.MainDevice, Zone, Item.LEDEffect ? 1 : 0, StyleCode,
                        Item.RGBValue[0], Item.RGBValue[1], Item.RGBValue[2], Item.RGBMode ? 1 : 0, Item.Brightness[1], Item.Speed[1]));
                }
            }
            return string.Join("|", Tmp_Groups);
        }

        /// <summary>
        /// Puts settings groups into the parts they name. A group naming no part, or one that
        /// does not parse, is skipped; a style the part does not offer leaves its style as it was.
        /// </summary>
        internal static void SetSettingData(string[] In_Groups)
        {
            lock (LockPartItem)
            {
                foreach (string Group in In_Groups)
                {
                    try
                    {
                        string[] Fields = Group.Split(',');
                        if (Fields.Length < 10)
                            continue;
                        List<PartItem> Tmp_Parts = List_PartItem.FindAll(x => x.MainDevice.Equals(Fields[0].Trim(), StringComparison.OrdinalIgnoreCase));
                        int Zone = Convert.ToInt32(Fields[1]);
                        if (Zone < 0 || Zone >= Tmp_Parts.Count)
                            continue;
                        PartItem Item = Tmp_Parts[Zone];
                        Item.LEDEffect = Fields[2].Trim() == "1";
                        int StyleIndex = Item.StyleID.IndexOf(Convert.ToInt32(Fields[3], 16));
                        if (StyleIndex > -1)
                            Item.StyleSelectIndex = StyleIndex;
                        Item.RGBValue = new byte[] { Convert.ToByte(Fields[4]), Convert.ToByte(Fields[5]), Convert.ToByte(Fields[6]) };
                        Item.RGBMode = Fields[7].Trim() == "1";
                        Item.Brightness[1] = Math.Min(Convert.ToInt32(Fields[8]), Item.Brightness[0]);
                        Item.Speed[1] = Math.Min(Convert.ToInt32(Fields[9]), Item.Speed[0]);
                    }
                    catch (Exception exc)
                    {
                        CLog.PrintLog(LogType.WARNING, ClassName, "SetSettingData", Group + " : " + exc.Message, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the parts' settings from LED\SettingData.
        /// </summary>
        public static void LoadData()
        {
            string Tmp_Data = CCLED.RegSettingData;
            if (!string.IsNullOrWhiteSpace(Tmp_Data))
                SetSettingData(Tmp_Data.Split('|'));
        }

        /// <summary>
        /// Writes the parts' settings to LED\SettingData for the LED Core to apply, after naming
        /// in LED\SettingIndex the parts it is to apply: "" for all, or with In_FocusOnly the
        /// indexes in List_FocusIndex joined by ','.
        /// </summary>
        public static void SaveData(bool In_FocusOnly)
        {
            CCLED.RegSettingIndex = In_FocusOnly ? string.Join(",", List_FocusIndex.FindAll(x => x > -1 && x < List_PartItem.Count)) : "";
            CCLED.RegSettingData = GetSettingData();
        }

        /// <summary>
        /// The phone's A301 settings groups, applied and saved.
        /// </summary>
        public static void SaveMobileData(string[] In_Groups)
        {
            SetSettingData(In_Groups);
            SaveData(false);
        }
        #endregion

        #region Sync
        /// <summary>
        /// Main page sync: one "MainDevice,mode,startIndex" group per device (mode 1 synced,
        /// 0 not) in LED\SyncStatus, LED\SyncMode 1, and the settings saved.
        /// </summary>
        public static void SetMainSyncStatus(List<string> In_MainDevices, List<int> In_SyncModes, List<int> In_StartIndexes)
        {
            List<string> Tmp_Groups = new List<string>();
            for (int i = 0; i < In_MainDevices.Count && i < In_SyncModes.Count && i < In_StartIndexes.Count; i++)
                Tmp_Groups.Add(string.Format(CBaseData.CultureInfoUS, "{0},{1},{2}", In_MainDevices[i], In_SyncModes[i], In_StartIndexes[i]));
            SaveData(false);
            CCLED.RegSyncMode = 1;
            CCLED.RegSyncStatus = string.Join("|", Tmp_Groups);
        }

        /// <summary>
        /// One device's sync: mode 2 the part at In_Index alone, 3 all its parts as that part.
        /// Replaces the device's group in LED\SyncStatus, sets LED\SyncMode and saves the settings.
        /// </summary>
        public static void SetSubSyncStatus(string In_MainDevice, int In_SyncMode, int In_Index)
        {
            List<string> Tmp_Groups = CCLED.RegSyncStatus.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            Tmp_Groups.RemoveAll(x => x.Split(',')[0] == In_MainDevice);
            Tmp_Groups.Add(string.Format(CBaseData.CultureInfoUS, "{0},{1},{2}", In_MainDevice, In_SyncMode, In_Index));
            SaveData(false);
            CCLED.RegSyncMode = In_SyncMode;
            CCLED.RegSyncStatus = string.Join("|", Tmp_Groups);
        }
        #endregion
    }
}
