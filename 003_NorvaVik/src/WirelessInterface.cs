/*
 * Plain data holders for the snapshot that the wireless wrapper builds: an adapter with its
 * connection state, the networks it sees, and the channel details of each access point behind a
 * network.
 */
using System;
using System.Collections.Generic;

namespace NorvaVik
{
    public class WirelessInterface
    {
        public System.Guid interfaceGUID = new System.Guid();
        public string sDeviceName = "";
        public bool bConnected = false;
        public string sCurrentConnectSSID = "";
        public byte[] byteCurrentConnectMacAddress;
        /// <summary>
        /// Keyed by insertion index from 0, not by SSID.
        /// </summary>
        public Dictionary<int, WirelessNetworkInfo> ListNetworkInfo = new Dictionary<int, WirelessNetworkInfo>();

        public class WirelessNetworkInfo
        {
            public string sSsid = "";
            public bool bSecurityEnable;
            public uint uSignalQuality;
            /// <summary>
            /// Also keyed by index from 0; one 5 GHz access point can take two keys.
            /// </summary>
            public Dictionary<int, WirelessBSSInfo> ListBSSInfo = new Dictionary<int, WirelessBSSInfo>();

            public class WirelessBSSInfo
            {
                public byte[] bMacAddress;
                public uint uCenterFreq;
                public uint uChannelNumber;
                public uint uChannelWidth;
            }
        }
    }
}
