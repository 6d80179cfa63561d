using System.Runtime.InteropServices;

namespace MysticLight2
{
    /// <summary>
    /// One GPU as Class_NDA.NDA_GetGraphicsInfo fills it. Card_pDeviceId holds the device ID in
    /// its first four characters and the vendor ID in the next four. Native layout: strings of 256
    /// UTF-16 characters inline, then 4-byte values in this order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct NDA_GraphicsInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Card_pDeviceId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Card_pSubSystemId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Card_pRevisionId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Card_BIOS_PartNumber;
        public int GPU_Clock_Current;
        public int GPU_Clock_Max;
        public int GPU_Temperature_Current;
        public int GPU_FanPercent_Current;
        public int VRAM_Usage;
        public int iAdapterIndex;
        public float GPU_Voltage_Current;
        public bool IsPrimaryDisplay;
    }
}
