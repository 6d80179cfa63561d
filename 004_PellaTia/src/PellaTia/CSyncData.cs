/*
 * Holds the shared state of the LAN sync feature as static fields and sets it up. Init reads the
 * assembly version, machine name and first IPv4 address, derives this instance's ID, clears every
 * host and user buffer, seeds them with this machine, writes sync command 0x0101 and then returns
 * the result of CSyncControl.Init. CSyncFN fills the host lists later as UDP messages arrive, and
 * CSyncSend reads ID, mode, group, version and requirement fields (RequirementPVC 2000036, port
 * 26823) when it composes messages. SyncCode, SyncSettings, SyncCommand and SyncMode are backed by
 * the registry under the SYNC key, so setting any of them writes through at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows;
using Microsoft.Win32;

namespace PellaTia
{

    /// <summary>
    /// 數據同步靜態類別
    /// </summary>
    public static class CSyncData
    {
        #region 類別常數定義

        /// <summary>
        /// 類別名稱
        /// </summary>
        private const string
            ClassName = "CSyncData";

        #endregion

        #region 公用靜態變數定義

        /// <summary>
        /// 服務現在運行狀態
        /// </summary>
        internal static bool
            IsRunning = true;

        /// <summary>
        /// 本機名稱
        /// </summary>
        internal static string
            MachineName = "";

        /// <summary>
        /// Module運行模式數字
        /// </summary>
        internal static int
            RunningModeValue = 0;

        /// <summary>
        /// 軟體ID
        /// </summary>
        internal static string
            ID = "";

        /// <summary>
        /// 軟體版本
        /// </summary>
        internal static int
            VersionCode = 0;

        /// <summary>
        /// 支援軟體版本要求 PVC (Partner Version Code)
        /// </summary>
        internal static int
            RequirementPVC = 2000036;

        /// <summary>
        /// 我支援的版本要求 MVC (My Version Code)
        /// </summary>
        internal static int
            RequirementMVC = 0;

        /// <summary>
        /// 同步通訊埠號
        /// </summary>
        internal static int
            SyncCommunicationPort = 26823;

        /// <summary>
        /// 本機IP
        /// </summary>
        internal static string
            LocalAddress = "";

        /// <summary>
        /// 本機區網段
        /// </summary>
        internal static string
            LocalNetwork = "";

        /// <summary>
        /// 當前運行模式
        /// </summary>
        internal static EnumRunningMode
            CurrentRunningMode = EnumRunningMode.Native;

        /// <summary>
        ///  模組的群組名稱
        /// </summary>
        internal static string
            GroupRoomName = "Control";

        /// <summary>
        /// Grid Item 總數
        /// </summary>
        internal static int
            GridTotals = 65;

        /// <summary>
        /// Grid Item Columns count 整數
        /// </summary>
        internal static int
            GridCols_I = 13;

        /// <summary>
        /// Grid Item Row count 整數
        /// </summary>
        internal static int
            GridRows_I = 5;

        /// <summary>
        /// Grid Item Columns count 雙精度浮點數
        /// </summary>
        internal static double
            GridCols_D = 13.0;

        /// <summary>
        /// Grid Item Row count 雙精度浮點數
        /// </summary>
        internal static double
            GridRows_D = 5.0;

        /// <summary>
        /// 同步主機資訊是否有變更
        /// </summary>
        internal static bool
            SyncHostInfo_Changed = true;

        /// <summary>
        /// 同步主機緩存資料
        /// </summary>
        internal static List<SyncHostInfo>
            List_SyncHostInfo = new List<SyncHostInfo>();

        /// <summary>
        /// 同步群組連線緩存資料
        /// </summary>
        internal static List<SyncHostInfo>
            List_SyncGroupRoom_Buffer = new List<SyncHostInfo>();

        /// <summary>
        /// 同步用戶連線緩存資料
        /// </summary>
        internal static List<SyncHostInfo>
            List_SyncUser_Buffer = new List<SyncHostInfo>();

        /// <summary>
        /// 同步邀請連線取得緩存資料
        /// </summary>
        internal static List<SyncHostInfo>
            List_SyncCanInvite_Buffer = new List<SyncHostInfo>();

        /// <summary>
        /// 同步群組邀請緩存資料
        /// </summary>
        internal static List<SyncHostInfo>
            List_SyncGroupInvite_Buffer = new List<SyncHostInfo>();

        /// <summary>
        /// 使用者設定緩存資料
        /// </summary>
        internal static List<BindingData_UserItem>
            List_BindingData_UserItem = new List<BindingData_UserItem>();

        /// <summary>
        /// 連線中主機資料
        /// </summary>
        internal static SyncHostInfo
            ConnectingHostInfo = null;

        /// <summary>
        /// 當前連線主機資料
        /// </summary>
        internal static SyncHostInfo
            CurrentConnectHostInfo = null;

        /// <summary>
        /// 同步樣式索引
        /// </summary>
        internal static int
            SelectStyleIndex = 0;

        /// <summary>
        /// 多人執行時通訊序號
        /// </summary>
        internal static int
            CurrentSNumber = 1;

        // 音樂音量值
        public static int iMusicVolume = 0;
        /// <summary>
        /// Public static like iMusicVolume, so any class or thread can change it. It starts at 0,
        /// and Init does not reset it.
        /// </summary>
        public static int iMusicVolumeL = 0;
        public static int iMusicVolumeR = 0;

        /// <summary>
        /// 連線與接收掉包次數
        /// </summary>
        internal static int
            MaxBreakCounts = 3;

        /// <summary>
        /// 連線ping的最大值
        /// </summary>
        internal static int
            RoundtripMaxTime = 200;

        /// <summary>
        /// 同步樣式名稱
        /// </summary>
        internal static string[]
            ItemStylesName = new string[] {
                "Style_Rectangle_UserItem_Off",
                "Style_Rectangle_UserItem_NoAnimation",
                "Style_Rectangle_UserItem_Breathing",
                "Style_Rectangle_UserItem_Flashing",
                "Style_Rectangle_UserItem_Doubleflashing",
                "Style_Rectangle_UserItem_Random",
                "Style_Rectangle_UserItem_Marquee",
                "Style_Rectangle_UserItem_Rainbow",
                "Style_Rectangle_UserItem_Music"
            };

        /// <summary>
        /// 同步樣式索引
        /// </summary>
        internal static Style[]
            ItemStyles = new Style[ItemStylesName.Length];

        #endregion

        #region 錯誤代碼說明
        // 90010001 : 無法取得系統或網路資訊
        // 90010002 : 無法設定通訊數據
        // 90010003 : 接收數據發生不明原因錯誤
        // 90010004 : 無法取得系統或網路資訊
        // 90010005 : 數據發送觸發不明原因錯誤
        // 90010006 : 主機廣播數據發生不明原因錯誤
        // 90010009 : 解析數據發生不明原因錯誤
        #endregion

        #region 供測試除錯用，正式版需遮蔽程式碼
        /// <summary>
        /// Debug 測試用
        /// </summary>
        public static void Debug()
        {
            Console.WriteLine("Debug");
        }
        #endregion

        #region 靜態函式 Init
        /// <summary>
        /// 初始化同步靜態
        /// </summary>
        /// <returns></returns>
        internal static bool Init()
        {
            // 加入事件處理器
            SystemEvents.DisplaySettingsChanged += new EventHandler(CSyncUI.SystemEvents_DisplaySettingsChanged);

            //取得軟體版本號
            Version Tmp_Version = Assembly.GetExecutingAssembly().GetName().Version;

            VersionCode = Convert.ToInt32(string.Format(CBaseData.CultureInfoUS, "{0}{1:00}{2:00}{3:00}", Tmp_Version.Major, Tmp_Version.Minor, Tmp_Version.Build, Tmp_Version.Revision));

            //取得電腦名稱
            MachineName = System.Environment.MachineName;

            // 取得IP位址
            var Tmp_HostEntry = Dns.GetHostEntry(Dns.GetHostName());
            // The DNS lookup of the own host name can return IPv6 and IPv4 addresses in whatever
            // order the resolver gives.
            var Tmp_AddressList = Tmp_HostEntry.AddressList.ToList();

            // Only the first IPv4 entry is kept, so on a machine with several adapters the
            // advertised address depends on that order.
            IPAddress Tmp_IPAddress = Tmp_AddressList.Find(x => x.AddressFamily == AddressFamily.InterNetwork);
            // GetAddressBytes of an IPv4 address gives four bytes, and joining them with dots
            // yields text such as 192.168.1.20. With no IPv4 address, LocalAddress stays empty,
            // which the check below turns into error 90010001 and no new ID.
            LocalAddress = Tmp_IPAddress == null ? "" : string.Join(".", Tmp_IPAddress.GetAddressBytes());

            // 限時廣播
            LocalNetwork = "255.255.255.255";

            // 檢查是否獲取網路參數
            if (string.IsNullOrWhiteSpace(MachineName) || string.IsNullOrWhiteSpace(LocalAddress))
                CLog.PrintLog(LogType.ERROR, ClassName, "Init()", "無法取得軟體執行資訊", 90010001);

            // 最後取得ID
            else ID = CAPI.GetMD5(DateTime.Now.Ticks + MachineName + LocalAddress);

            // 初始化Host資料
            if (string.IsNullOrWhiteSpace(ID)) return false;
            else
            {
                // Reached only when ID is not blank. If the machine name or address was missing,
                // ID keeps its earlier value, so a repeated Init can still pass here with the old
                // ID.
                SyncHostInfo_Changed = true;
                // Every buffer is emptied before this machine is reseeded, so a repeated Init
                // discards all known peers, invites and user item settings.
                List_SyncHostInfo.Clear();
                List_SyncGroupRoom_Buffer.Clear();
                List_SyncUser_Buffer.Clear();
                List_SyncCanInvite_Buffer.Clear();
                List_SyncGroupInvite_Buffer.Clear();
                List_BindingData_UserItem.Clear();
                SelectStyleIndex = 0;
                // This machine becomes the first host entry, marked Native with an empty group
                // name. CSyncFN looks hosts up by ID in this list, so messages carrying this
                // machine's own ID resolve to this entry.
                List_SyncHostInfo.Add(new SyncHostInfo() { ID = ID, HostIP = LocalAddress, GroupRoomName = "", MachineName = MachineName, RunningStatus = EnumRunningMode.Native, RoundtripTime = 0, CheckStatus = 0 });
                // The local machine also starts the user buffer, marked Connected, so it is part
                // of its own user list right after Init.
                List_SyncUser_Buffer.Add(new SyncHostInfo() { ID = ID, HostIP = LocalAddress, GroupRoomName = "", MachineName = MachineName, RunningStatus = EnumRunningMode.Connected, RoundtripTime = 0, CheckStatus = 0 });
                // Any pending or active connection is dropped, because the host entries it
                // referred to were just cleared from the lists.
                if (ConnectingHostInfo != null) ConnectingHostInfo = null;
                if (CurrentConnectHostInfo != null) CurrentConnectHostInfo = null;

                ///-------------------------------------------------
                /// 現在先確認單獨軟體獨立模式以後，同步的生命才啟動
                /// ------------------------------------------------
                IsRunning = true;
                // Writes command 0x0101 into bytes 0 and 1 of SyncStatus and persists the whole
                // three-byte array. CSyncFN sets the same value when it receives a 0801 trigger.
                SyncCommand = 0x0101;
                // Init succeeds only if CSyncControl.Init also succeeds. The state above has
                // already been reset even when this returns false.
                return CSyncControl.Init();
            }
        }
        #endregion

        #region 自定義數據區迭代
        /// <summary>
        ///  DWORD: 數據區迭代處理資訊 
        /// </summary>
        public static int SyncCode
        {
            // The value is read from the registry on every access, so nothing is cached in memory
            // here.
            get { return CRegistry.GetKeyIntValue("SYNC", "SyncCode"); }
            set { CRegistry.SetKeyValue("SYNC", "SyncCode", value, RegistryValueKind.DWord); }
        }

        /// <summary>
        ///  使用, 號作為自定義數據區間隔 
        /// </summary>
        public static string SyncSettings
        {
            // Comma-separated fields. CSyncFN stores an incoming 0803 payload here and immediately
            // reads it back, taking field index 5 as the trigger time.
            get { return CRegistry.GetKeyValue("SYNC", "SyncSettings"); }
            set { CRegistry.SetKeyValue("SYNC", "SyncSettings", value, RegistryValueKind.String); }
        }
        #endregion

        #region UI與Core同步註冊碼管理區

        /// <summary>
        ///  REG_BINARY:  Byte[0] 與 Byte[1] : 同步指令， Byte[2] : 同步模式
        /// </summary>
        public static byte[] SyncStatus = new byte[3];

        /// <summary>
        /// 通知Core同步端檢查訊息設定
        /// </summary>
        public static void NotifyChange()
        {
            // Replaces the in-memory array with the registry copy, so later SyncCommand and
            // SyncMode reads see what was last stored.
            SyncStatus = CRegistry.GetKeyBinraryValue("SYNC", "SyncStatus");
            // A stored value that is not exactly three bytes is replaced by zeros, which gives
            // command 0 and mode 0.
            if (SyncStatus.Length != 3) SyncStatus = new byte[3];
        }

        /// <summary>
        ///  獲取同步指令
        /// </summary>
        public static int SyncCommand
        {
            // Big-endian 16-bit command: bytes 0x01 and 0x01 give 0x0101, which is 257.
            get { return (SyncStatus[0] << 8) + SyncStatus[1]; }
            set
            {
                // The value is split into high byte then low byte. A value above 0xFFFF, or a
                // negative one, makes Convert.ToByte throw before anything is written.
                SyncStatus[0] = Convert.ToByte(value >> 8);
                SyncStatus[1] = Convert.ToByte(value & 0xff);
                // The whole three-byte array is written, so byte 2 is stored with whatever mode is
                // currently held in memory.
                CRegistry.SetKeyValue("SYNC", "SyncStatus", SyncStatus, RegistryValueKind.Binary);
            }
        }

        /// <summary>
        ///  獲取同步模式
        /// </summary>
        public static int SyncMode
        {
            // The mode is the third byte, so it ranges from 0 to 255.
            get { return SyncStatus[2]; }
            set
            {
                // A value outside 0 to 255 makes Convert.ToByte throw and leaves the registry
                // unchanged.
                SyncStatus[2] = Convert.ToByte(value);
                CRegistry.SetKeyValue("SYNC", "SyncStatus", SyncStatus, RegistryValueKind.Binary);
            }
        }
        #endregion

        #region 同步轉換靜態函式
        /// <summary>
        /// 轉換同步用戶資料類別
        /// </summary>
        /// <param name="In_BindingData_UserItem"></param>
        /// <returns></returns>
        internal static BindingData_UserItem TransferBindingData(BindingData_UserItem In_BindingData_UserItem)
        {
            // Builds a new item and assigns each listed property from the input. Setting a
            // property on the returned object later does not change the input object.
            BindingData_UserItem Tmp_BindingData_UserItem = new BindingData_UserItem();

            Tmp_BindingData_UserItem.ItemID = In_BindingData_UserItem.ItemID;
            Tmp_BindingData_UserItem.ItemHostIP = In_BindingData_UserItem.ItemHostIP;
            Tmp_BindingData_UserItem.ItemPosIndex = In_BindingData_UserItem.ItemPosIndex;
            Tmp_BindingData_UserItem.ItemShowIndex = In_BindingData_UserItem.ItemShowIndex;
            Tmp_BindingData_UserItem.ItemStyleIndex = In_BindingData_UserItem.ItemStyleIndex;
            Tmp_BindingData_UserItem.ItemRectStyle = In_BindingData_UserItem.ItemRectStyle;
            Tmp_BindingData_UserItem.ItemBrush = In_BindingData_UserItem.ItemBrush;
            Tmp_BindingData_UserItem.ItemColor = In_BindingData_UserItem.ItemColor;
            Tmp_BindingData_UserItem.ItemSyncStatus = In_BindingData_UserItem.ItemSyncStatus;
            Tmp_BindingData_UserItem.ItemNetworkError = In_BindingData_UserItem.ItemNetworkError;
            Tmp_BindingData_UserItem.ItemPreview = In_BindingData_UserItem.ItemPreview;

            return Tmp_BindingData_UserItem;
        }
        #endregion
    }
}
