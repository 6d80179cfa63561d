// Stand-in for the hardware detection of the LED device libraries: reads LEDDevices.ini beside the program, which names the devices the stand-ins report as present.
using System;
using System.Collections.Generic;
using System.IO;

namespace MysticLight2
{
    /// <summary>
    /// One entry a line, '#' starts a comment: "HID VVVV PPPP" (hex vendor and product ID of a HID
    /// device) or "DONGLE GM70|GM70Wireless|GM60". A missing file means no device is present.
    /// </summary>
    internal static class LEDDeviceSettings
    {
        public static string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LEDDevices.ini");

        /// <summary>
        /// The entries of the file, each split into its words; read again on every call, so an edit
        /// of the file shows at the next probe, as a plugged or unplugged device would.
        /// </summary>
        public static List<string[]> Entries()
        {
            List<string[]> list = new List<string[]>();
            if (!File.Exists(FileName))
                return list;
            foreach (string line in File.ReadAllLines(FileName))
            {
                string entry = line.IndexOf('#') > -1 ? line.Substring(0, line.IndexOf('#')) : line;
                string[] words = entry.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 0)
                    list.Add(words);
            }
            return list;
        }

        public static bool HasHID(ushort VID, ushort PID)
        {
            return Entries().Exists(x => x.Length > 2 && x[0].Equals("HID", StringComparison.OrdinalIgnoreCase)
                && Convert.ToUInt16(x[1], 16) == VID && Convert.ToUInt16(x[2], 16) == PID);
        }

        public static bool HasDongle(string Name)
        {
            return Entries().Exists(x => x.Length > 1 && x[0].Equals("DONGLE", StringComparison.OrdinalIgnoreCase)
                && x[1].Equals(Name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
