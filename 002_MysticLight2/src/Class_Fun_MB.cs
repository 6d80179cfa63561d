using System;
using System.Management;

namespace MysticLight2
{
    /// <summary>
    /// 主板: the board's identity from WMI and whether this program supports it (Support.cfg).
    /// </summary>
    public class Class_Fun_MB
    {
        public WMI_MB MB_Info;

        /// <summary>
        /// The board's LEDs are driven through the ASUS Aura calls of MB.
        /// </summary>
        public bool Support_ASUS_MB = false;

        /// <summary>
        /// Reads Win32_BaseBoard into MB_Info and looks up its product in the [Motherboard] section of
        /// Support.cfg beside the program. A board that reports "Z370-A PRO (MS-7B48)" gets the
        /// market name "Z370-A PRO" and the product "MS-7B48"; without parentheses both are the
        /// whole text.
        /// </summary>
        public bool Compare_Support_MB()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Manufacturer, Product, Version FROM Win32_BaseBoard"))
                {
                    foreach (ManagementObject board in searcher.Get())
                    {
                        MB_Info.Manufacturer = Convert.ToString(board["Manufacturer"]).Trim();
                        MB_Info.Version = Convert.ToString(board["Version"]).Trim();
                        SetProduct(Convert.ToString(board["Product"]));
                        break;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            if (String.IsNullOrEmpty(MB_Info.Product))
                return false;

            Class_ParseCfg ParseCfg = new Class_ParseCfg(AppDomain.CurrentDomain.BaseDirectory);
            if (!ParseCfg.ParseCfgFile())
                return false;
            return ParseCfg.List_Motherboard.Exists(x => x.Trim().Equals(MB_Info.Product, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Splits the WMI product text into market name and product.
        /// </summary>
        public void SetProduct(string BaseBoardProduct)
        {
            string text = BaseBoardProduct.Trim();
            int open = text.LastIndexOf('(');
            int close = text.LastIndexOf(')');
            if (open > 0 && close > open)
            {
                MB_Info.Product = text.Substring(open + 1, close - open - 1).Trim();
                MB_Info.Market = text.Substring(0, open).Trim();
            }
            else
            {
                MB_Info.Product = text;
                MB_Info.Market = text;
            }
        }

        /// <summary>
        /// Chooses the board's LED interface: ASUS boards are driven through the Aura calls, the
        /// others through the EC. False when no board was read.
        /// </summary>
        public bool Init_MB()
        {
            if (String.IsNullOrEmpty(MB_Info.Product))
                return false;
            Support_ASUS_MB = MB_Info.Manufacturer != null && MB_Info.Manufacturer.IndexOf("ASUS", StringComparison.OrdinalIgnoreCase) > -1;
            return true;
        }
    }
}
