/*
 * Holds the process-wide settings and lookup tables and runs startup. Init writes registry
 * defaults, logs machine details, records the local IPv4 addresses, starts the event watcher,
 * builds the enum and style tables and then starts the UDP server and web host. The request
 * handler and the UDP server read these static fields, and CCLED.RegEMControl acts as a shared
 * mode: Init and the watcher callback read it to decide whether the server runs, while sessions
 * switch it between 1 and 2. The BasePowerStatus setter stops and restarts both servers around
 * suspend.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Linq;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.Globalization;
using SyncData;

namespace PellaTia
{
    public static class CBaseData
    {
        private static string ClassName = "CBaseData";

        public static string CurrentWorkPath = AppDomain.CurrentDomain.BaseDirectory;

        public static CultureInfo CultureInfoUS = new CultureInfo("en-US");

        internal static int PCVersion = 0;

        /// <summary>
        /// Minimum client version: requests whose third field is below 107 are answered with A901.
        /// </summary>
        internal static int RequirementMVC = 107;

        internal static int CommunicationPort = 26822;

        /// <summary>
        /// Local IPv4 addresses in dotted form; the UDP server drops datagrams coming from any of
        /// them.
        /// </summary>
        internal static List<string> LocalAddress = new List<string>();

        internal static string MachineName = "";

        /// <summary>
        /// Address and ID of the phone holding the current session; both empty means no session.
        /// </summary>
        internal static string MobileConnectHost = "";
        internal static string ID = "";

        internal static Dictionary<int, string> Dictionary_DeviceName = new Dictionary<int, string>();
        internal static Dictionary<int, string> Dictionary_Chipest = new Dictionary<int, string>();
        internal static Dictionary<int, string> Dictionary_Style = new Dictionary<int, string>();

        internal static string StyleTableData = "";
        internal static string StyleTableString = "";

        public static byte[] AccountTile = null;

        internal static bool IsRunning = true;
        internal static bool IsMainUIRun = true;

        /// <summary>
        /// Collects startup lines until CLog.DumpInfoLog writes them.
        /// </summary>
        private static StringBuilder StringBuilder_Log = new StringBuilder();

        private static EnumPowerStatus CurrentBasePowerStatus = EnumPowerStatus.RESUMESUSPEND;

        public static bool Init()
        {
            IsMainUIRun = false;

            StringBuilder_Log.Clear();

            if (!Directory.Exists(CurrentWorkPath + "Log"))
                Directory.CreateDirectory(CurrentWorkPath + "Log");

            #region Registry

            if (!CRegistry.IsKeyExist("LED"))
                CRegistry.CreateSubKey("", "LED");

            // A missing LED status value is seeded with three zero bytes through the CCLED
            // property.
            if (!CRegistry.IsKeyNameExist("LED", "LEDStatus"))
            {
                byte[] In_LEDStatus = new byte[3];

                CCLED.LEDStatus = In_LEDStatus;
            }

            if (!CRegistry.IsKeyNameExist("LED", "SettingData"))
                CCLED.RegSettingData = "";

            if (!CRegistry.IsKeyNameExist("LED", "SyncMode"))
                CCLED.RegSyncMode = 1;

            if (!CRegistry.IsKeyNameExist("LED", "SyncStatus"))
                CCLED.RegSyncStatus = "";

            if (!CRegistry.IsKeyNameExist("LED", "EMControl"))
                CCLED.RegEMControl = 2;

            CRegistry.SetKeyValue("", @"Module Version", Convert.ToString(Assembly.GetExecutingAssembly().GetName().Version), RegistryValueKind.String);

            // Values outside 0 to 3 become 0 and 1 or 3 become 2, so after Init the mode is 0 or 2
            // and no session is assumed open.
            if (CCLED.RegEMControl < 0 || CCLED.RegEMControl > 3)
                CCLED.RegEMControl = 0;
            else if (CCLED.RegEMControl == 1 || CCLED.RegEMControl == 3)
                CCLED.RegEMControl = 2;

            #endregion

            AccountTile = CAPI.GetUserTileRAW();
            if (AccountTile == null)
                StringBuilder_Log.AppendLine("Init Tile : Null");
            else
                StringBuilder_Log.AppendLine("Init Tile Size : " + AccountTile.Length);

            var BaseBoard = CWMI.GetWMIValue("Win32_BaseBoard", "Product", "Version");
            if (BaseBoard != null && BaseBoard.Length > 1)
            {
                StringBuilder_Log.AppendLine("BaseBoard Product : " + BaseBoard[0]);
                StringBuilder_Log.AppendLine("BaseBoard Version : " + BaseBoard[1]);
            }
            var Processor = CWMI.GetWMIValue("Win32_Processor", "Name");
            if (Processor != null && Processor.Length > 0)
                StringBuilder_Log.AppendLine("Processor : " + Processor[0]);
            var OSInfo = CWMI.GetWMIValue("Win32_OperatingSystem", "Caption", "Version", "OSArchitecture", "OSLanguage");
            if (OSInfo != null && OSInfo.Length > 3)
            {
                StringBuilder_Log.AppendLine("OS Caption : " + OSInfo[0]);
                StringBuilder_Log.AppendLine("OS Version : " + OSInfo[1]);
                StringBuilder_Log.AppendLine("OS Architecture : " + OSInfo[2]);
                StringBuilder_Log.AppendLine("OS Language : " + OSInfo[3]);
            }

            var _Version = Assembly.GetExecutingAssembly().GetName().Version;
            StringBuilder_Log.AppendLine("Module VersionCode : " + _Version.ToString());
            PCVersion = Convert.ToInt32(string.Format(CultureInfoUS, "{0}{1:00}{2:00}{3:00}", _Version.Major, _Version.Minor, _Version.Build, _Version.Revision));

            MachineName = Environment.MachineName;
            StringBuilder_Log.AppendLine("MachineName : " + MachineName);

            #region NetworkAdapter

            var IP4RouteTable = CWMI.GetWMIValues("Win32_IP4RouteTable", "InterfaceIndex", "Type", "Mask", "Caption");

            var NetworkAdapter = CWMI.GetWMIValues("Win32_NetworkAdapter", "Name", "NetEnabled", "PhysicalAdapter", "InterfaceIndex");
            var TempIndex = -1;
            for (var i = 0; i < NetworkAdapter.Count; i++)
            {
                TempIndex = IP4RouteTable.FindIndex(x => x[0].Equals(NetworkAdapter[i][3]) && x[1].Equals("3") && x[2].Equals("255.255.255.255"));
                if (TempIndex > -1 && NetworkAdapter[i][1].Equals("True") && NetworkAdapter[i][2].Equals("True"))
                    StringBuilder_Log.AppendLine("Network Adapter : " + NetworkAdapter[i][0] + ", IP : " + IP4RouteTable[TempIndex][3]);
            }

            var _IPs = Dns.GetHostEntry(Dns.GetHostName()).AddressList.ToList().FindAll(x => x.AddressFamily == AddressFamily.InterNetwork);
            foreach (var ip in _IPs)
                LocalAddress.Add(string.Join(".", ip.GetAddressBytes()));

            #endregion

            CLog.DumpInfoLog(StringBuilder_Log);

            // Startup ends here, returning the PrintLog result, if the machine name is blank or no
            // IPv4 address was found.
            if (string.IsNullOrWhiteSpace(MachineName) || LocalAddress.Count == 0)
                return CLog.PrintLog(LogType.ERROR, ClassName, "Init()", "Error : ", 90010010);

            // Watcher events later call RegEvent_MobileWatcher_EventArrived, which starts or stops
            // the UDP server by mode.
            CWatcher.StartWatcher(new CWatcher.Delegate_EventWatcher(RegEvent_MobileWatcher_EventArrived));

            #region Dictionary

            if (Init_Dictionary())
            {
                // The UDP server starts only in mode 2, while the web host starts whenever the
                // tables are built.
                if (!CBaseServer.ServerRunning && CCLED.RegEMControl == 2)
                    CBaseServer.Start();
                CWebAPI.StartHostServer();

                return true;
            }

            #endregion

            return false;
        }

        /// <summary>
        /// Fills the three lookup tables from enums and application resources, then flattens the
        /// style table into the two strings sent in A101 replies. Each block has its own catch, so
        /// a failure in one, such as a duplicate key when this runs twice, leaves that table with
        /// the entries added so far and the next block still runs; the final checks turn any empty
        /// table or string into a false result.
        /// </summary>
        public static bool Init_Dictionary()
        {
            #region EnumDeviceName

            try
            {
                foreach (var _Enum in Enum.GetValues(typeof(EnumDeviceName)))
                {
                    var _EnumValue = (int)_Enum;
                    // Enum names are stored with underscores replaced by spaces.
                    Dictionary_DeviceName.Add(_EnumValue, ((EnumDeviceName)_EnumValue).ToString().Replace("_", " "));

                }
                StringBuilder_Log.AppendLine("Init DeviceName Size : " + Dictionary_DeviceName.Count);
            }
            catch { }

            #endregion

            #region EnumChipest

            try
            {
                foreach (var _Enum in Enum.GetValues(typeof(EnumChipest)))
                {
                    var _EnumValue = (int)_Enum;
                    Dictionary_Chipest.Add(_EnumValue, ((EnumChipest)_EnumValue).ToString());

                }
                StringBuilder_Log.AppendLine("Init Chipest Size : " + Dictionary_Chipest.Count);
            }
            catch { }

            #endregion

            #region EnumStyle

            try
            {
                object enumValue = null;
                foreach (var _Enum in Enum.GetValues(typeof(EnumStyle)))
                {
                    var _EnumValue = (int)_Enum;
                    // Each style needs a string resource named MStringStyle followed by the enum
                    // name.
                    enumValue = Application.Current.TryFindResource("MStringStyle" + (EnumStyle)_EnumValue);
                    if (enumValue == null)
                    {
                        // One missing resource empties the whole style table, so the check below
                        // fails instead of keeping a partial list.
                        Dictionary_Style.Clear();
                        break;
                    }
                    Dictionary_Style.Add(_EnumValue, enumValue.ToString());
                }

                StringBuilder_Log.AppendLine("Init Style Size : " + Dictionary_Style.Count);
            }
            catch { }

            // Keys become two uppercase hex digits and values are joined with pipes: keys 0, 1, 10
            // named a, b, c give "00010A" and "a|b|c" once the trailing pipe is removed. Both
            // strings are appended to, never reset.
            foreach (var m in Dictionary_Style)
            {
                StyleTableData += m.Key.ToString("X2");
                StyleTableString += m.Value + "|";
            }

            if (StyleTableString.Length > 0)
                StyleTableString = StyleTableString.Remove(StyleTableString.Length - 1);

            #endregion

            CLog.DumpInfoLog(StringBuilder_Log);

            if (Dictionary_DeviceName.Count == 0)
                return CLog.PrintLog(LogType.ERROR, ClassName, "Init_Dictionary()", "Error : EnumDeviceName", 90010011);
            else if (Dictionary_Chipest.Count == 0)
                return CLog.PrintLog(LogType.ERROR, ClassName, "Init_Dictionary()", "Error : EnumChipest", 90010012);
            else if (Dictionary_Style.Count == 0)
                return CLog.PrintLog(LogType.ERROR, ClassName, "Init_Dictionary()", "Error : EnumStyle", 90010013);
            else if (StyleTableData.Length == 0 || StyleTableString.Length == 0)
                return CLog.PrintLog(LogType.ERROR, ClassName, "Init_Dictionary()", "StyleTable", 90010014);

            return true;
        }

        /// <summary>
        /// On suspend both servers stop; on resume the web host starts and the UDP server starts
        /// only if it is down and the mode is 1 or 2. Other values are just stored.
        /// </summary>
        public static EnumPowerStatus BasePowerStatus
        {
            get { return CurrentBasePowerStatus; }
            set
            {
                CurrentBasePowerStatus = value;
                switch (value)
                {
                    case EnumPowerStatus.ENTERSUSPEND:
                        IsRunning = false;
                        CWebAPI.IsRunning = false;
                        CBaseServer.Stop();
                        CWebAPI.StopHostServer();
                        break;
                    case EnumPowerStatus.RESUMESUSPEND:
                        IsRunning = true;
                        CWebAPI.IsRunning = true;
                        if (!CBaseServer.ServerRunning && (CCLED.RegEMControl == 1 || CCLED.RegEMControl == 2))
                            CBaseServer.Start();
                        CWebAPI.StartHostServer();
                        break;
                }
            }
        }

        #region Delegate_EventWatcher

        /// <summary>
        /// Modes 0 and 3 stop the UDP server; mode 2 drops any session and starts the server if it
        /// or the loop flag is down; mode 1, the open-session mode, is left alone.
        /// </summary>
        internal static void RegEvent_MobileWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            switch (CCLED.RegEMControl)
            {
                case 0:
                case 3:
                    IsRunning = false;
                    CBaseServer.Stop();
                    break;
                case 2:
                    MobileConnectHost = "";
                    ID = "";
                    if (!IsRunning || !CBaseServer.ServerRunning)
                    {
                        IsRunning = true;
                        CBaseServer.Start();
                    }
                    break;
            }
        }

        #endregion
    }
}
