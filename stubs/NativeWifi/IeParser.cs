// Stand-in for the Native Wi-Fi wrapper library: reads channel and width from a BSS's raw 802.11 information elements.
namespace NorvaVik
{
    /// <summary>
    /// Information elements are [id, length, data...] one after another. 61 is the HT Operation
    /// element (802.11n), 192 the VHT Operation element (802.11ac).
    /// </summary>
    public static class IeParser
    {
        private const byte HT_OPERATION = 61;
        private const byte VHT_OPERATION = 192;

        public class NSettings
        {
            public uint PrimaryChannel;
            public bool Is40Mhz;
        }

        /// <summary>
        /// Centre channels (channel numbers) and widths (MHz) of up to two segments; 0 where a
        /// segment is not used.
        /// </summary>
        public class ACOperations
        {
            public uint CenterFreqCH0;
            public uint CenterFreqCH1;
            public uint ChannelWidth0;
            public uint ChannelWidth1;
        }

        public class ACSettings
        {
            public ACOperations Operations;
        }

        /// <summary>
        /// The HT Operation element, or null when the BSS has none.
        /// </summary>
        public static NSettings Parse(byte[] ies)
        {
            byte[] ht = FindElement(ies, HT_OPERATION);
            if (ht == null || ht.Length < 2)
            {
                return null;
            }
            NSettings settings = new NSettings();
            settings.PrimaryChannel = ht[0];
            // Bits 0-1: secondary channel above (1) or below (3); bit 2: 40 MHz allowed.
            settings.Is40Mhz = (ht[1] & 0x03) != 0 && (ht[1] & 0x04) != 0;
            return settings;
        }

        /// <summary>
        /// The operating segments from the VHT Operation element; where that says 20/40 MHz or is
        /// missing, from the HT Operation element. Null when the BSS has neither.
        /// </summary>
        public static ACSettings ParseAC(byte[] ies)
        {
            byte[] vht = FindElement(ies, VHT_OPERATION);
            byte[] ht = FindElement(ies, HT_OPERATION);
            if ((vht == null || vht.Length < 3) && (ht == null || ht.Length < 2))
            {
                return null;
            }
            ACSettings settings = new ACSettings();
            settings.Operations = new ACOperations();
            ACOperations op = settings.Operations;
            if (vht != null && vht.Length >= 3 && vht[0] != 0)
            {
                // Width 1: 80 MHz; with a second segment 8 channels away it is 160 MHz centred on
                // that segment, further away it is 80+80 MHz. Widths 2 and 3 are the older 160
                // and 80+80 MHz forms.
                if (vht[0] == 1 && vht[2] != 0 && (vht[2] - vht[1] == 8 || vht[1] - vht[2] == 8))
                {
                    op.CenterFreqCH0 = vht[2];
                    op.ChannelWidth0 = 160;
                }
                else if (vht[0] == 2)
                {
                    op.CenterFreqCH0 = vht[1];
                    op.ChannelWidth0 = 160;
                }
                else
                {
                    op.CenterFreqCH0 = vht[1];
                    op.ChannelWidth0 = 80;
                    if (vht[2] != 0)
                    {
                        op.CenterFreqCH1 = vht[2];
                        op.ChannelWidth1 = 80;
                    }
                }
            }
            else if (ht != null && ht.Length >= 2)
            {
                // 40 MHz is centred two channels towards the secondary channel.
                NSettings n = Parse(ies);
                op.CenterFreqCH0 = n.Is40Mhz ? ((ht[1] & 0x03) == 1 ? n.PrimaryChannel + 2 : n.PrimaryChannel - 2) : n.PrimaryChannel;
                op.ChannelWidth0 = n.Is40Mhz ? 40u : 20u;
            }
            return settings;
        }

        private static byte[] FindElement(byte[] ies, byte id)
        {
            if (ies == null)
            {
                return null;
            }
            for (int i = 0; i + 1 < ies.Length; i += 2 + ies[i + 1])
            {
                if (ies[i] == id && i + 2 + ies[i + 1] <= ies.Length)
                {
                    byte[] data = new byte[ies[i + 1]];
                    System.Array.Copy(ies, i + 2, data, 0, data.Length);
                    return data;
                }
            }
            return null;
        }
    }
}
