// Stand-in for the Native Wi-Fi wrapper library: the wlanapi.dll types and calls that Wireless.cs and the Wi-Fi analysis page use.
using System;
using System.Runtime.InteropServices;

namespace NorvaVik
{
    /// <summary>
    /// Native Wi-Fi (wlanapi.dll) declarations. Lists returned by the API are read by byte offset
    /// in WlanClient, so only the fields the callers use are declared here.
    /// </summary>
    public static class Wlan
    {
        public const uint WLAN_CLIENT_VERSION_VISTA = 2;
        public const int ERROR_SUCCESS = 0;

        public enum WlanNotificationSource
        {
            None = 0,
            ACM = 0x08
        }

        public enum WlanNotificationCodeAcm
        {
            ScanComplete = 7,
            ScanFail = 8,
            ConnectionComplete = 10,
            ConnectionAttemptFail = 11,
            InterfaceArrival = 13,
            InterfaceRemoval = 14,
            Disconnected = 21
        }

        public enum WlanInterfaceState
        {
            NotReady = 0,
            Connected = 1
        }

        public enum Dot11BssType
        {
            Infrastructure = 1,
            Independent = 2,
            Any = 3
        }

        [Flags]
        public enum WlanAvailableNetworkFlags
        {
            Connected = 1,
            HasProfile = 2
        }

        [Flags]
        public enum WlanGetAvailableNetworkFlags
        {
            IncludeAllAdhocProfiles = 1,
            IncludeAllManualHiddenProfiles = 2
        }

        /// <summary>
        /// WLAN_NOTIFICATION_DATA as the service hands it to the callback.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WlanNotificationData
        {
            public WlanNotificationSource notificationSource;
            public int notificationCode;
            public Guid interfaceGuid;
            public int dataSize;
            public IntPtr dataPtr;

            /// <summary>
            /// The code as WlanNotificationCodeAcm for ACM notifications, else the raw number.
            /// </summary>
            public object NotificationCode
            {
                get
                {
                    if (notificationSource == WlanNotificationSource.ACM)
                        return (WlanNotificationCodeAcm)notificationCode;
                    return notificationCode;
                }
            }
        }

        /// <summary>
        /// DOT11_SSID: the first SSIDLength bytes of SSID hold the name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Dot11Ssid
        {
            public uint SSIDLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] SSID;
        }

        public struct WlanAssociationAttributes
        {
            public Dot11Ssid dot11Ssid;
            public byte[] dot11Bssid;
        }

        public struct WlanConnectionAttributes
        {
            public WlanInterfaceState isState;
            public WlanAssociationAttributes wlanAssociationAttributes;
        }

        public struct WlanAvailableNetwork
        {
            public string profileName;
            public Dot11Ssid dot11Ssid;
            public Dot11BssType dot11BssType;
            /// <summary>
            /// 0 to 100.
            /// </summary>
            public uint wlanSignalQuality;
            public bool securityEnabled;
            public WlanAvailableNetworkFlags flags;
        }

        public struct WlanBssEntry
        {
            public byte[] dot11Bssid;
            /// <summary>
            /// In kHz.
            /// </summary>
            public uint chCenterFrequency;
        }

        /// <summary>
        /// One BSS with its raw information elements.
        /// </summary>
        public class WlanBssEntryN
        {
            public WlanBssEntry BaseEntry;
            public byte[] IEs;
        }

        public delegate void WlanNotificationCallbackDelegate(ref WlanNotificationData notificationData, IntPtr context);

        [DllImport("wlanapi.dll")]
        public static extern int WlanOpenHandle(uint dwClientVersion, IntPtr pReserved, out uint pdwNegotiatedVersion, out IntPtr phClientHandle);

        [DllImport("wlanapi.dll")]
        public static extern int WlanCloseHandle(IntPtr hClientHandle, IntPtr pReserved);

        [DllImport("wlanapi.dll")]
        public static extern int WlanRegisterNotification(IntPtr hClientHandle, WlanNotificationSource dwNotifSource, bool bIgnoreDuplicate,
            WlanNotificationCallbackDelegate funcCallback, IntPtr pCallbackContext, IntPtr pReserved, out WlanNotificationSource pdwPrevNotifSource);

        [DllImport("wlanapi.dll")]
        public static extern int WlanEnumInterfaces(IntPtr hClientHandle, IntPtr pReserved, out IntPtr ppInterfaceList);

        /// <summary>
        /// OpCode 7 is wlan_intf_opcode_current_connection; it fails while not connected.
        /// </summary>
        [DllImport("wlanapi.dll")]
        public static extern int WlanQueryInterface(IntPtr hClientHandle, ref Guid pInterfaceGuid, int OpCode, IntPtr pReserved,
            out int pdwDataSize, out IntPtr ppData, out int pWlanOpcodeValueType);

        [DllImport("wlanapi.dll")]
        public static extern int WlanScan(IntPtr hClientHandle, ref Guid pInterfaceGuid, IntPtr pDot11Ssid, IntPtr pIeData, IntPtr pReserved);

        [DllImport("wlanapi.dll")]
        public static extern int WlanGetAvailableNetworkList(IntPtr hClientHandle, ref Guid pInterfaceGuid, WlanGetAvailableNetworkFlags dwFlags,
            IntPtr pReserved, out IntPtr ppAvailableNetworkList);

        [DllImport("wlanapi.dll")]
        public static extern int WlanGetNetworkBssList(IntPtr hClientHandle, ref Guid pInterfaceGuid, ref Dot11Ssid pDot11Ssid, Dot11BssType dot11BssType,
            bool bSecurityEnabled, IntPtr pReserved, out IntPtr ppWlanBssList);

        [DllImport("wlanapi.dll")]
        public static extern void WlanFreeMemory(IntPtr pMemory);
    }
}
