using Microsoft.Win32;

namespace PellaTia
{
    /// <summary>
    /// The LED values in the LED subkey that this module and the LED Core share.
    /// </summary>
    public static class CCLED
    {
        /// <summary>
        /// LED\EMControl: 0 remote control off, 1 phone paired, 2 remote control on, 3 Party Sync open.
        /// </summary>
        public static int RegEMControl
        {
            get { return CRegistry.GetKeyIntValue("LED", "EMControl"); }
            set { CRegistry.SetKeyValue("LED", "EMControl", value, RegistryValueKind.DWord); }
        }

        /// <summary>
        /// LED\LEDStatus, three bytes.
        /// </summary>
        public static byte[] LEDStatus
        {
            set { CRegistry.SetKeyValue("LED", "LEDStatus", value, RegistryValueKind.Binary); }
        }

        /// <summary>
        /// LED\SettingData: the parts' settings that the LED Core applies (format in CLEDParser).
        /// </summary>
        public static string RegSettingData
        {
            get { return CRegistry.GetKeyValue("LED", "SettingData"); }
            set { CRegistry.SetKeyValue("LED", "SettingData", value, RegistryValueKind.String); }
        }

        /// <summary>
        /// LED\SettingIndex: the parts of LED\SettingData to apply, "" for all (CLEDParser.SaveData).
        /// </summary>
        public static string RegSettingIndex
        {
            set { CRegistry.SetKeyValue("LED", "SettingIndex", value, RegistryValueKind.String); }
        }

        /// <summary>
        /// LED\SyncMode: 1 the main page syncs the devices, 2 one part alone, 3 all parts of a device.
        /// </summary>
        public static int RegSyncMode
        {
            set { CRegistry.SetKeyValue("LED", "SyncMode", value, RegistryValueKind.DWord); }
        }

        /// <summary>
        /// LED\SyncStatus: one "MainDevice,mode,index" group per device, joined by '|'.
        /// </summary>
        public static string RegSyncStatus
        {
            get { return CRegistry.GetKeyValue("LED", "SyncStatus"); }
            set { CRegistry.SetKeyValue("LED", "SyncStatus", value, RegistryValueKind.String); }
        }

        /// <summary>
        /// The current settings of every part, sent to the phone in A202; the phone sends them
        /// back changed in A301.
        /// </summary>
        public static string EMSettingData
        {
            get { return CLEDParser.GetSettingData(); }
        }
    }
}
