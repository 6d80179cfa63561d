// Stand-in for the Native Wi-Fi wrapper library: a client of the WLAN service (wlanapi.dll) with its adapters, scans and notifications.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace NorvaVik
{
    /// <summary>
    /// Opens a session with the WLAN service and forwards its ACM notifications. Without the
    /// service (or without wlanapi.dll) the session stays closed and Interfaces is empty.
    /// </summary>
    public class WlanClient
    {
        public delegate void WlanNotificationEventHandler(Wlan.WlanNotificationData notifyData);
        /// <summary>
        /// Raised on the service's thread.
        /// </summary>
        public event WlanNotificationEventHandler WlanNotification;

        private IntPtr clientHandle = IntPtr.Zero;
        // Kept in a field so the callback is not collected while the service holds it.
        private Wlan.WlanNotificationCallbackDelegate wlanNotificationCallback;

        public WlanClient()
        {
            try
            {
                uint negotiatedVersion;
                if (Wlan.WlanOpenHandle(Wlan.WLAN_CLIENT_VERSION_VISTA, IntPtr.Zero, out negotiatedVersion, out clientHandle) != Wlan.ERROR_SUCCESS)
                {
                    clientHandle = IntPtr.Zero;
                    return;
                }
                wlanNotificationCallback = new Wlan.WlanNotificationCallbackDelegate(OnWlanNotification);
                Wlan.WlanNotificationSource prevSource;
                Wlan.WlanRegisterNotification(clientHandle, Wlan.WlanNotificationSource.ACM, false, wlanNotificationCallback, IntPtr.Zero, IntPtr.Zero, out prevSource);
            }
            catch (DllNotFoundException)
            {
                clientHandle = IntPtr.Zero;
            }
            catch (EntryPointNotFoundException)
            {
                clientHandle = IntPtr.Zero;
            }
        }

        ~WlanClient()
        {
            if (clientHandle != IntPtr.Zero)
            {
                Wlan.WlanCloseHandle(clientHandle, IntPtr.Zero);
            }
        }

        private void OnWlanNotification(ref Wlan.WlanNotificationData notifyData, IntPtr context)
        {
            WlanNotificationEventHandler handler = WlanNotification;
            if (handler != null)
            {
                handler(notifyData);
            }
        }

        /// <summary>
        /// The adapters as the service lists them now; read again on every access.
        /// </summary>
        public WlanInterface[] Interfaces
        {
            get
            {
                if (clientHandle == IntPtr.Zero)
                {
                    return new WlanInterface[0];
                }
                IntPtr listPtr;
                if (Wlan.WlanEnumInterfaces(clientHandle, IntPtr.Zero, out listPtr) != Wlan.ERROR_SUCCESS)
                {
                    return new WlanInterface[0];
                }
                try
                {
                    // WLAN_INTERFACE_INFO_LIST: item count, current index, then 532-byte
                    // WLAN_INTERFACE_INFO items (GUID, 256 WCHAR description, state).
                    int count = Marshal.ReadInt32(listPtr, 0);
                    WlanInterface[] interfaces = new WlanInterface[count];
                    for (int i = 0; i < count; i++)
                    {
                        IntPtr item = listPtr + 8 + i * 532;
                        Guid guid = Marshal.PtrToStructure<Guid>(item);
                        interfaces[i] = new WlanInterface(this, guid, ReadString(item + 16, 256));
                    }
                    return interfaces;
                }
                finally
                {
                    Wlan.WlanFreeMemory(listPtr);
                }
            }
        }

        /// <summary>
        /// A fixed-size WCHAR array, up to its first NUL.
        /// </summary>
        private static string ReadString(IntPtr ptr, int length)
        {
            string text = Marshal.PtrToStringUni(ptr, length);
            return text.IndexOf('\0') >= 0 ? text.Substring(0, text.IndexOf('\0')) : text;
        }

        private static void ThrowIfFailed(int result)
        {
            if (result != Wlan.ERROR_SUCCESS)
            {
                throw new Win32Exception(result);
            }
        }

        /// <summary>
        /// One wireless adapter of the client's session.
        /// </summary>
        public class WlanInterface
        {
            private WlanClient client;
            private Guid interfaceGuid;
            private string interfaceDescription;

            internal WlanInterface(WlanClient _client, Guid _interfaceGuid, string _interfaceDescription)
            {
                client = _client;
                interfaceGuid = _interfaceGuid;
                interfaceDescription = _interfaceDescription;
            }

            public Guid InterfaceGuid
            {
                get { return interfaceGuid; }
            }

            public string InterfaceDescription
            {
                get { return interfaceDescription; }
            }

            /// <summary>
            /// The current connection, or null while the adapter is not connected.
            /// </summary>
            public Wlan.WlanConnectionAttributes? CurrentConnection
            {
                get
                {
                    int dataSize, valueType;
                    IntPtr data;
                    Guid guid = interfaceGuid;
                    if (Wlan.WlanQueryInterface(client.clientHandle, ref guid, 7, IntPtr.Zero, out dataSize, out data, out valueType) != Wlan.ERROR_SUCCESS)
                    {
                        return null;
                    }
                    try
                    {
                        // WLAN_CONNECTION_ATTRIBUTES: state at 0, connection mode, 256 WCHAR
                        // profile name, then the association attributes at 520 (DOT11_SSID,
                        // BSS type, BSSID at 560).
                        Wlan.WlanConnectionAttributes attributes = new Wlan.WlanConnectionAttributes();
                        attributes.isState = (Wlan.WlanInterfaceState)Marshal.ReadInt32(data, 0);
                        attributes.wlanAssociationAttributes.dot11Ssid = Marshal.PtrToStructure<Wlan.Dot11Ssid>(data + 520);
                        attributes.wlanAssociationAttributes.dot11Bssid = new byte[6];
                        Marshal.Copy(data + 560, attributes.wlanAssociationAttributes.dot11Bssid, 0, 6);
                        return attributes;
                    }
                    finally
                    {
                        Wlan.WlanFreeMemory(data);
                    }
                }
            }

            /// <summary>
            /// Asks the service to scan; the result arrives as a ScanComplete or ScanFail
            /// notification.
            /// </summary>
            public void Scan()
            {
                Guid guid = interfaceGuid;
                ThrowIfFailed(Wlan.WlanScan(client.clientHandle, ref guid, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero));
            }

            public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(Wlan.WlanGetAvailableNetworkFlags flags)
            {
                Guid guid = interfaceGuid;
                IntPtr listPtr;
                ThrowIfFailed(Wlan.WlanGetAvailableNetworkList(client.clientHandle, ref guid, flags, IntPtr.Zero, out listPtr));
                try
                {
                    // WLAN_AVAILABLE_NETWORK_LIST: item count, current index, then 628-byte
                    // WLAN_AVAILABLE_NETWORK items.
                    int count = Marshal.ReadInt32(listPtr, 0);
                    Wlan.WlanAvailableNetwork[] networks = new Wlan.WlanAvailableNetwork[count];
                    for (int i = 0; i < count; i++)
                    {
                        IntPtr item = listPtr + 8 + i * 628;
                        networks[i].profileName = ReadString(item, 256);
                        networks[i].dot11Ssid = Marshal.PtrToStructure<Wlan.Dot11Ssid>(item + 512);
                        networks[i].dot11BssType = (Wlan.Dot11BssType)Marshal.ReadInt32(item, 548);
                        networks[i].wlanSignalQuality = (uint)Marshal.ReadInt32(item, 604);
                        networks[i].securityEnabled = Marshal.ReadInt32(item, 608) != 0;
                        networks[i].flags = (Wlan.WlanAvailableNetworkFlags)Marshal.ReadInt32(item, 620);
                    }
                    return networks;
                }
                finally
                {
                    Wlan.WlanFreeMemory(listPtr);
                }
            }

            public Wlan.WlanBssEntryN[] GetNetworkBssList(Wlan.Dot11Ssid ssid, Wlan.Dot11BssType bssType, bool securityEnabled)
            {
                Guid guid = interfaceGuid;
                IntPtr listPtr;
                ThrowIfFailed(Wlan.WlanGetNetworkBssList(client.clientHandle, ref guid, ref ssid, bssType, securityEnabled, IntPtr.Zero, out listPtr));
                try
                {
                    // WLAN_BSS_LIST: total size, item count, then 360-byte WLAN_BSS_ENTRY items:
                    // BSSID at 40, center frequency (kHz) at 92, IE offset (from the entry) and
                    // size at 352 and 356.
                    int count = Marshal.ReadInt32(listPtr, 4);
                    Wlan.WlanBssEntryN[] entries = new Wlan.WlanBssEntryN[count];
                    for (int i = 0; i < count; i++)
                    {
                        IntPtr item = listPtr + 8 + i * 360;
                        Wlan.WlanBssEntryN entry = new Wlan.WlanBssEntryN();
                        entry.BaseEntry.dot11Bssid = new byte[6];
                        Marshal.Copy(item + 40, entry.BaseEntry.dot11Bssid, 0, 6);
                        entry.BaseEntry.chCenterFrequency = (uint)Marshal.ReadInt32(item, 92);
                        entry.IEs = new byte[Marshal.ReadInt32(item, 356)];
                        Marshal.Copy(item + Marshal.ReadInt32(item, 352), entry.IEs, 0, entry.IEs.Length);
                        entries[i] = entry;
                    }
                    return entries;
                }
                finally
                {
                    Wlan.WlanFreeMemory(listPtr);
                }
            }
        }
    }
}
