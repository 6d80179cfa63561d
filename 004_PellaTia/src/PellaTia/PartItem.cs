using System.Collections.Generic;
using SyncData;

namespace PellaTia
{
    /// <summary>
    /// One LED zone of a device, built by CLEDParser from one part line of the device table.
    /// </summary>
    public class PartItem
    {
        /// <summary>
        /// Kind of part: "M01"/"M02" board, "V0x"/"SVx" card, "S01" bridge, "T01".."T0B" peripherals.
        /// </summary>
        public string ItemType = "";
        public string ShowName = "";
        /// <summary>
        /// Identifier of the device the part belongs to (board market name, card id, "VID_xxxx&amp;PID_xxxx").
        /// </summary>
        public string MainDevice = "";
        /// <summary>
        /// Position in CLEDParser.List_PartItem.
        /// </summary>
        public int Index = 0;
        public List<EnumDeviceName> DeviceName = new List<EnumDeviceName>();
        public List<EnumChipest> Chipest = new List<EnumChipest>();
        /// <summary>
        /// Style, StyleID and StyleText hold the part's styles in the same order.
        /// </summary>
        public List<EnumStyle> Style = new List<EnumStyle>();
        public List<int> StyleID = new List<int>();
        public List<string> StyleText = new List<string>();
        /// <summary>
        /// Current style, an index into Style.
        /// </summary>
        public int StyleSelectIndex = 0;
        /// <summary>
        /// [0] maximum, [1] current.
        /// </summary>
        public int[] Speed = new int[2];
        /// <summary>
        /// [0] maximum, [1] current.
        /// </summary>
        public int[] Brightness = new int[2];
        public byte[] RGBValue = new byte[3];
        /// <summary>
        /// True when the colour cycles instead of holding RGBValue.
        /// </summary>
        public bool RGBMode = false;
        /// <summary>
        /// True when the part's light is on.
        /// </summary>
        public bool LEDEffect = true;
        /// <summary>
        /// 1 when the part takes a colour, 2 when it does not; Filter_Style lists style codes.
        /// </summary>
        public int Filter_Device = 0;
        public List<int> Filter_Style = new List<int>();
        public List<int> ExtendParameter1 = new List<int>();
    }
}
