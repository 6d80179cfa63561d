using System.Runtime.InteropServices;

namespace MysticLight2
{
    /// <summary>
    /// One adapter as Class_ADL.ADL_GetGraphicsInfo fills it: identity (PNP string, BIOS part
    /// number, display name) and current readings. Native layout: strings of 256 UTF-16
    /// characters inline, then 4-byte values in this order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ADL_GraphicsInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Card_PNP;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Card_BIOS_PartNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string DisplayName;
        public int GPU_Clock_Current;
        public int GPU_Clock_Max;
        public int Memory_Clock;
        public int Memory_TotalSize;
        public int GPU_Temperature_Current;
        public int GPU_FanPercent_Current;
        public float GPU_Voltage_Current;
    }
}
