/*
 * Wraps a WLAN client to keep a snapshot of wireless adapters, the networks each one can see, and
 * channel details for each access point, and passes selected notifications on to subscribers.
 * GetWirelessInterfaces rebuilds the adapter dictionary from the client.
 * ScanWirelessAvailableNetwork asks one adapter to scan. When the ScanComplete notification
 * arrives, the handler refills that adapter's network list through GetWirelessAvailableNetworkList
 * and then raises WirelessNotification. Scan results and connection events are acted on only for
 * adapters already in WirelessInterfaces, so GetWirelessInterfaces has to run first. Each method
 * that queries the client catches and discards exceptions, so a failure part-way leaves whatever
 * state was already built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NorvaVik
{
    public class Wireless
    {
        /// <summary>
        /// Carries the adapter GUID together with the unchanged notification, so subscribers can
        /// branch on its code themselves.
        /// </summary>
        public class WirelessNotificationEventArgs : EventArgs
        {
            public Guid interfaceGUID { get; set; }
            public Wlan.WlanNotificationData result;
        }

        private WlanClient client = new WlanClient();
        /// <summary>
        /// Keyed by adapter GUID; GetWirelessInterfaces replaces its contents, and the notification
        /// handler consults it to ignore adapters it does not know.
        /// </summary>
        public Dictionary<Guid, WirelessInterface> WirelessInterfaces = new Dictionary<Guid, WirelessInterface>();
        /// <summary>
        /// Raised for adapter arrival and removal on any adapter, but for scan and connection
        /// outcomes only on adapters present in WirelessInterfaces.
        /// </summary>
        public event EventHandler<WirelessNotificationEventArgs> WirelessNotification;

        public Wireless()
        {
            // Subscribing in the constructor means notifications flow as soon as the object
            // exists, even before any adapter has been enumerated.
            client.WlanNotification += new WlanClient.WlanNotificationEventHandler(wlanIface_WlanNotification);            
        }

        /// <summary>
        /// Starts a scan on the adapter with the given GUID and returns without waiting; results
        /// arrive later as a ScanComplete or ScanFail notification. An unknown GUID does nothing.
        /// </summary>
        public void ScanWirelessAvailableNetwork(Guid interfaceGUID)
        {
            if (client != null)
            {
                try
                {
                    if (client.Interfaces != null)
                    {
                        for (int i = 0; i < client.Interfaces.Count(); i++)
                        {
                            if (client.Interfaces[i].InterfaceGuid.CompareTo(interfaceGUID) == 0)
                            {
                                client.Interfaces[i].Scan();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Discards all cached adapters, networks and BSS entries, then adds one entry per adapter
        /// the client reports. The rebuilt network lists start empty, so a scan or a call to
        /// GetWirelessAvailableNetworkList is needed afterwards.
        /// </summary>
        public void GetWirelessInterfaces()
        {
            if (WirelessInterfaces != null)
            {
                // The nested dictionaries are cleared as well, so a caller still holding an old
                // WirelessInterface finds it emptied rather than stale.
                foreach (WirelessInterface WlanIface in WirelessInterfaces.Values)
                {
                    if (WlanIface != null && WlanIface.ListNetworkInfo != null)
                    {
                        foreach (WirelessInterface.WirelessNetworkInfo WlanNetwork in WlanIface.ListNetworkInfo.Values)
                        {
                            if (WlanNetwork != null && WlanNetwork.ListBSSInfo != null)
                            {
                                WlanNetwork.ListBSSInfo.Clear();
                            }
                        }

                        WlanIface.ListNetworkInfo.Clear();
                    }
                }

                WirelessInterfaces.Clear();
            }
            if (client != null)
            {
                try
                {
                    if (client.Interfaces != null)
                    {
                        for (int i = 0; i < client.Interfaces.Count(); i++)
                        {
                            WlanClient.WlanInterface WlanInterface = client.Interfaces[i];
                            WirelessInterface wlanIface = new WirelessInterface();
                            wlanIface.sDeviceName = WlanInterface.InterfaceDescription;
                            wlanIface.interfaceGUID = WlanInterface.InterfaceGuid;
                            // Only the Connected state fills the connection fields; in any other
                            // state bConnected stays false and the SSID stays empty.
                            if (WlanInterface.CurrentConnection != null && WlanInterface.CurrentConnection.Value.isState == Wlan.WlanInterfaceState.Connected)
                            {
                                wlanIface.bConnected = true;
                                wlanIface.sCurrentConnectSSID = GetStringForSSID(WlanInterface.CurrentConnection.Value.wlanAssociationAttributes.dot11Ssid);
                                wlanIface.byteCurrentConnectMacAddress = WlanInterface.CurrentConnection.Value.wlanAssociationAttributes.dot11Bssid;
                            }
                            // If two adapters report the same GUID, the first one is kept.
                            if (!this.WirelessInterfaces.ContainsKey(WlanInterface.InterfaceGuid))
                            {
                                this.WirelessInterfaces.Add(WlanInterface.InterfaceGuid, wlanIface);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Handles only ACM-source notifications. Arrival and removal are forwarded
        /// unconditionally, while scan and connection codes are forwarded only for cached adapters;
        /// every other source and code is ignored.
        /// </summary>
        void wlanIface_WlanNotification(Wlan.WlanNotificationData notifyData)
        {
            if (notifyData.notificationSource == Wlan.WlanNotificationSource.ACM)
            {
                if ((Wlan.WlanNotificationCodeAcm)notifyData.NotificationCode == Wlan.WlanNotificationCodeAcm.InterfaceArrival)
                {
                    if (WirelessNotification != null)
                    {
                        WirelessNotificationEventArgs eventArgs = new WirelessNotificationEventArgs();
                        eventArgs.interfaceGUID = notifyData.interfaceGuid;
                        eventArgs.result = notifyData;
                        // WirelessInterfaces is not refreshed on arrival, so a subscriber has to
                        // call GetWirelessInterfaces before the new adapter's later scan or
                        // connection events are forwarded.
                        WirelessNotification(this, eventArgs);
                    }
                }
                else if ((Wlan.WlanNotificationCodeAcm)notifyData.NotificationCode == Wlan.WlanNotificationCodeAcm.InterfaceRemoval)
                {
                    if (WirelessNotification != null)
                    {
                        WirelessNotificationEventArgs eventArgs = new WirelessNotificationEventArgs();
                        eventArgs.interfaceGUID = notifyData.interfaceGuid;
                        eventArgs.result = notifyData;
                        WirelessNotification(this, eventArgs);
                    }
                }
                else if ((Wlan.WlanNotificationCodeAcm)notifyData.NotificationCode == Wlan.WlanNotificationCodeAcm.ScanComplete)
                {
                    // The network list is refreshed before subscribers are told, so a handler that
                    // reads ListNetworkInfo sees the new scan results.
                    if (this.WirelessInterfaces != null && this.WirelessInterfaces.ContainsKey(notifyData.interfaceGuid))
                    {
                        GetWirelessAvailableNetworkList(notifyData.interfaceGuid);

                        if (WirelessNotification != null)
                        {
                            WirelessNotificationEventArgs eventArgs = new WirelessNotificationEventArgs();
                            eventArgs.interfaceGUID = notifyData.interfaceGuid;
                            eventArgs.result = notifyData;
                            WirelessNotification(this, eventArgs);
                        }
                    }
                }
                else if ((Wlan.WlanNotificationCodeAcm)notifyData.NotificationCode == Wlan.WlanNotificationCodeAcm.ScanFail)
                {
                    if (this.WirelessInterfaces != null && this.WirelessInterfaces.ContainsKey(notifyData.interfaceGuid))
                    {
                        if (WirelessNotification != null)
                        {
                            WirelessNotificationEventArgs eventArgs = new WirelessNotificationEventArgs();
                            eventArgs.interfaceGUID = notifyData.interfaceGuid;
                            eventArgs.result = notifyData;
                            WirelessNotification(this, eventArgs);
                        }
                    }
                }
                else if ((Wlan.WlanNotificationCodeAcm)notifyData.NotificationCode == Wlan.WlanNotificationCodeAcm.ConnectionComplete ||
                         (Wlan.WlanNotificationCodeAcm)notifyData.NotificationCode == Wlan.WlanNotificationCodeAcm.ConnectionAttemptFail ||
                         (Wlan.WlanNotificationCodeAcm)notifyData.NotificationCode == Wlan.WlanNotificationCodeAcm.Disconnected)
                {
                    if (this.WirelessInterfaces != null && this.WirelessInterfaces.ContainsKey(notifyData.interfaceGuid))
                    {
                        if (WirelessNotification != null)
                        {
                            WirelessNotificationEventArgs eventArgs = new WirelessNotificationEventArgs();
                            eventArgs.interfaceGUID = notifyData.interfaceGuid;
                            eventArgs.result = notifyData;
                            WirelessNotification(this, eventArgs);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears one adapter's cached networks and refills them from the client's
        /// available-network list, adding channel details for each BSS. The notification handler
        /// calls it on ScanComplete, and it can also be called directly.
        /// </summary>
        public void GetWirelessAvailableNetworkList(Guid interfaceGUID)
        {
            // For an uncached GUID the clearing is skipped, but the client is still queried
            // further down.
            if (WirelessInterfaces != null && this.WirelessInterfaces.ContainsKey(interfaceGUID))
            {
                foreach (WirelessInterface.WirelessNetworkInfo WlanNetwork in WirelessInterfaces[interfaceGUID].ListNetworkInfo.Values)
                {
                    if (WlanNetwork != null && WlanNetwork.ListBSSInfo != null)
                    {
                        WlanNetwork.ListBSSInfo.Clear();
                    }
                }

                WirelessInterfaces[interfaceGUID].ListNetworkInfo.Clear();
            }
            if (client != null)
            {
                try
                {
                    if (client.Interfaces != null)
                    {
                        for (int i = 0; i < client.Interfaces.Count(); i++)
                        {
                            WlanClient.WlanInterface wlanIface = client.Interfaces[i];
                            if (client.Interfaces[i].InterfaceGuid.CompareTo(interfaceGUID) == 0)
                            {
                                Wlan.WlanAvailableNetwork[] networks = wlanIface.GetAvailableNetworkList(0);
                                // j numbers the stored networks from 0 and advances only when a
                                // network is actually added, so the keys stay contiguous.
                                int j = 0;
                                for (int n = 0; n < networks.Count(); n++)
                                {
                                    Wlan.WlanAvailableNetwork network = networks[n];
                                    // Only networks that report no profile name and whose flags
                                    // are not exactly HasProfile are collected.
                                    if (network.profileName == "" && network.flags != Wlan.WlanAvailableNetworkFlags.HasProfile)
                                    {
                                        WirelessInterface.WirelessNetworkInfo wirelessNetworkInfo = new WirelessInterface.WirelessNetworkInfo();
                                        wirelessNetworkInfo.sSsid = GetStringForSSID(network.dot11Ssid);
                                        wirelessNetworkInfo.uSignalQuality = network.wlanSignalQuality;
                                        wirelessNetworkInfo.bSecurityEnable = network.securityEnabled;

                                        // Lists the access points that broadcast this SSID with
                                        // the same BSS type and security setting.
                                        Wlan.WlanBssEntryN[] networkBssList = wlanIface.GetNetworkBssList(network.dot11Ssid, network.dot11BssType, network.securityEnabled);
                                        int k = 0;                                        
                                        for (int m = 0; m < networkBssList.Count(); m++)
                                        {
                                            Wlan.WlanBssEntryN bssEntry = networkBssList[m];
                                            WirelessInterface.WirelessNetworkInfo.WirelessBSSInfo bssInfo = new WirelessInterface.WirelessNetworkInfo.WirelessBSSInfo();
                                            bssInfo.bMacAddress = bssEntry.BaseEntry.dot11Bssid;
                                            // The reported center frequency is divided by 1000
                                            // into MHz; for example, 2437000 becomes 2437. BSS
                                            // entries outside both the 2412–2484 and the 5000–5999
                                            // ranges are skipped.
                                            uint channelFreqMhz = bssEntry.BaseEntry.chCenterFrequency / 1000;

                                            if (channelFreqMhz >= 2412 && channelFreqMhz <= 2484)
                                            {
                                                // When the information elements parse, their primary
                                                // channel and 40 MHz flag are used instead of values
                                                // derived from the frequency.
                                                var wlanIe = IeParser.Parse(bssEntry.IEs);
                                                bssInfo.uCenterFreq = channelFreqMhz;

                                                if (wlanIe != null)
                                                {
                                                    bssInfo.uChannelNumber = wlanIe.PrimaryChannel;
                                                    if (wlanIe.Is40Mhz)
                                                    {
                                                        bssInfo.uChannelWidth = 40;
                                                    }
                                                    else
                                                    {
                                                        bssInfo.uChannelWidth = 20;
                                                    }
                                                }
                                                else
                                                {
                                                    // The fallback assumes 5 MHz spacing from channel 1
                                                    // at 2412. For example, 2437 gives 1 + 25 / 5 = 6,
                                                    // and the width is taken as 20.
                                                    bssInfo.uChannelNumber = 1 + (channelFreqMhz - 2412) / 5;
                                                    bssInfo.uChannelWidth = 20;
                                                }
                                                // k counts the BSS entries kept for this network, so
                                                // their keys run from 0 without gaps across both
                                                // bands.
                                                wirelessNetworkInfo.ListBSSInfo.Add(k, bssInfo);                                                                                                
                                                k++;
                                            }
                                            else if (channelFreqMhz >= 5000 && channelFreqMhz < 6000)
                                            {
                                                // A 5 GHz entry is kept only if its operation info
                                                // has a nonzero center segment. One BSS can produce
                                                // two entries, one per segment, both with the same
                                                // MAC address.
                                                var wlanIe = IeParser.ParseAC(bssEntry.IEs);

                                                if (wlanIe != null && wlanIe.Operations != null)
                                                {
                                                    if (wlanIe.Operations.CenterFreqCH0 != 0)
                                                    {
                                                        // The segment value serves both as the channel
                                                        // number and as the offset for the frequency in 5
                                                        // MHz steps from 5000; for example, 42 gives 5210.
                                                        bssInfo.uCenterFreq = 5000 + 5 * wlanIe.Operations.CenterFreqCH0;
                                                        bssInfo.uChannelNumber = wlanIe.Operations.CenterFreqCH0;
                                                        bssInfo.uChannelWidth = wlanIe.Operations.ChannelWidth0;
                                                        wirelessNetworkInfo.ListBSSInfo.Add(k, bssInfo);
                                                        k++;
                                                    }
                                                    if (wlanIe.Operations.CenterFreqCH1 != 0)
                                                    {
                                                        // A fresh object is needed because the first one is
                                                        // already stored in ListBSSInfo by reference and
                                                        // would otherwise be overwritten.
                                                        bssInfo = new WirelessInterface.WirelessNetworkInfo.WirelessBSSInfo() { bMacAddress = bssEntry.BaseEntry.dot11Bssid };
                                                        bssInfo.uCenterFreq = 5000 + 5 * wlanIe.Operations.CenterFreqCH1;
                                                        bssInfo.uChannelNumber = wlanIe.Operations.CenterFreqCH1;
                                                        bssInfo.uChannelWidth = wlanIe.Operations.ChannelWidth1;
                                                        wirelessNetworkInfo.ListBSSInfo.Add(k, bssInfo);
                                                        k++;
                                                    }
                                                }
                                            }
                                        }

                                        // If the adapter is not cached, the network built here is
                                        // dropped.
                                        if (this.WirelessInterfaces != null && this.WirelessInterfaces.ContainsKey(interfaceGUID))
                                        {
                                            // Networks with no BSS in a supported band are left
                                            // out, and j is not advanced for them.
                                            if (wirelessNetworkInfo.ListBSSInfo.Count() > 0)
                                            {
                                                this.WirelessInterfaces[interfaceGUID].ListNetworkInfo.Add(j, wirelessNetworkInfo);
                                                j++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Decodes only the first SSIDLength bytes as UTF-8, since the SSID buffer can be longer
        /// than the name itself.
        /// </summary>
        protected static string GetStringForSSID(Wlan.Dot11Ssid ssid)
        {
            return Encoding.UTF8.GetString(ssid.SSID, 0, (int)ssid.SSIDLength);
        }
    }
}
