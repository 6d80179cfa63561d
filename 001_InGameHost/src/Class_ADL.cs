using System;
using System.Runtime.InteropServices;  // For DllImport

namespace InGameHost
{
    /// <summary>
    /// Every entry point returns a bool marshalled as a 4-byte Win32 BOOL, and bool arguments are
    /// passed the same way. CharSet has no effect because no signature carries a string.
    /// </summary>
    public class Class_ADL
    {
        /// <summary>
        /// The path is relative and is resolved by the native loader on the first call, so a Lib
        /// folder must sit where the loader searches.
        /// </summary>
        public const string ADL_DLL_FileName = @"Lib\ADL.dll";

        //必备函数和接口回调定义 / API Required

        [DllImport(ADL_DLL_FileName, EntryPoint = "ADL_Initialize", CharSet = CharSet.Unicode)]
        public static extern bool ADL_Initialize();

        [DllImport(ADL_DLL_FileName, EntryPoint = "ADL_Unload", CharSet = CharSet.Unicode)]
        public static extern bool ADL_Unload();


        //a.获取GPU数量
        [DllImport(ADL_DLL_FileName, EntryPoint = "ADL_GetGPUCounts", CharSet = CharSet.Unicode)]
        public static extern bool ADL_GetGPUCounts(out Int32 GpuCounts);


        /// <summary>
        /// The managed ADL_GraphicsInfo layout must match the native struct field for field, or the
        /// out copy is misread.
        /// </summary>
        [DllImport(ADL_DLL_FileName, EntryPoint = "ADL_GetGraphicsInfo", CharSet = CharSet.Unicode)]
        public static extern bool ADL_GetGraphicsInfo(int iAdapterIndex, out ADL_GraphicsInfo graphicsInfo);


        //7.获取FanSpeed风扇速度
        [DllImport(ADL_DLL_FileName, EntryPoint = "ADL_GetFanSpeed", CharSet = CharSet.Unicode)]
        public static extern bool ADL_GetFanSpeed(Int32 iAdapterIndex, out Int32 FanSpeed);
        //7.设置GPU风扇速度百分比
        [DllImport(ADL_DLL_FileName, EntryPoint = "ADL_SetFanSpeedPercent", CharSet = CharSet.Unicode)]
        public static extern bool ADL_SetFanSpeedPercent(Int32 iAdapterIndex, Int32 FanSpeedPercent);


        //8.设置GPU频率
        [DllImport(ADL_DLL_FileName, EntryPoint = "ADL_SetGPUClock", CharSet = CharSet.Unicode)]
        public static extern bool ADL_SetGPUClock(Int32 iAdapterIndex, Int32 GPUClock, Int32 MemoryClock, Int32 KeepGPUClock, Int32 KeepMemoryClock);

        //9.恢复默认风扇速度
        [DllImport(ADL_DLL_FileName, EntryPoint = "ADL_SetDefaultFanSpeed", CharSet = CharSet.Unicode)]
        public static extern bool ADL_SetDefaultFanSpeed(Int32 iAdapterIndex);

        //N1.检测LED灯功能
        [DllImport(ADL_DLL_FileName, EntryPoint = "ADL_CheckLEDFunction", CharSet = CharSet.Unicode)]
        public static extern bool ADL_CheckLEDFunction(Int32 iAdapterIndex, out Byte Date);

        //N2.RGB灯设置
        [DllImport(ADL_DLL_FileName, EntryPoint = "ADL_SetIlluminationParm", CharSet = CharSet.Unicode)]
        public static extern bool ADL_SetIlluminationParm(Int32 iAdapterIndex, Int32 cmd, Int32 led1, Int32 led2, Int32 ontime, Int32 offtime, Int32 chgtime, Int32 darktime, int duty, bool One = false);

        //N3.Check Led One Shot Over
        [DllImport(ADL_DLL_FileName, EntryPoint = "ADL_CheckLEDOneShotOver", CharSet = CharSet.Unicode)]
        public static extern bool ADL_CheckLEDOneShotOver(Int32 iAdapterIndex, bool wait);








    }
}
