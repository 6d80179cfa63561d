/*
 * Declares static P/Invoke bindings, one method per export of the same name in a native library.
 * Class_ADL_FN drives these bindings by integer adapter index. Every binding returns bool, which
 * default interop marshalling reads as a 4-byte Win32 BOOL. CharSet.Unicode is set on each, though
 * no parameter here is a string. Class_ADL_FN calls ADL_Initialize before the other bindings and
 * calls ADL_Unload at the end of Destroy_ADL_Fn.
 */
using System.Runtime.InteropServices;

namespace MysticLight2
{
    public class Class_ADL
    {
        /// <summary>
        /// A relative path with a subfolder. The runtime loads it at the first call of any binding,
        /// so a missing file shows up then as a DllNotFoundException rather than at startup.
        /// </summary>
        public const string ADL_DLL_FileName = @"Lib\ADL.dll";

        [DllImport(ADL_DLL_FileName,
                      EntryPoint = "ADL_Initialize",
                      CharSet = CharSet.Unicode)]
        public static extern bool ADL_Initialize();

        [DllImport(ADL_DLL_FileName,
                      EntryPoint = "ADL_Unload",
                      CharSet = CharSet.Unicode)]
        public static extern bool ADL_Unload();

        /// <summary>
        /// The count bounds the adapter index that the other bindings take; Init_ADL_Fn probes
        /// indices 0 to count - 1.
        /// </summary>
        [DllImport(ADL_DLL_FileName,
                      EntryPoint = "ADL_GetGPUCounts",
                      CharSet = CharSet.Unicode)]
        public static extern bool ADL_GetGPUCounts(out int GpuCounts);

        /// <summary>
        /// Fills one adapter's ADL_GraphicsInfo. Its layout and any string marshalling come from
        /// that struct's own declaration.
        /// </summary>
        [DllImport(ADL_DLL_FileName,
                      EntryPoint = "ADL_GetGraphicsInfo",
                      CharSet = CharSet.Unicode)]
        public static extern bool ADL_GetGraphicsInfo(int iAdapterIndex, out ADL_GraphicsInfo graphicsInfo);

        [DllImport(ADL_DLL_FileName,
                      EntryPoint = "ADL_GetFanSpeed",
                      CharSet = CharSet.Unicode)]
        public static extern bool ADL_GetFanSpeed(int iAdapterIndex, out int FanSpeed);

        [DllImport(ADL_DLL_FileName,
                      EntryPoint = "ADL_SetFanSpeedPercent",
                      CharSet = CharSet.Unicode)]
        public static extern bool ADL_SetFanSpeedPercent(int iAdapterIndex, int FanSpeedPercent);

        /// <summary>
        /// Class_ADL_FN passes 0, 0 and the mode values here, or -1, -1, 0, 0 for its none mode.
        /// </summary>
        [DllImport(ADL_DLL_FileName,
                      EntryPoint = "ADL_SetGPUClock",
                      CharSet = CharSet.Unicode)]
        public static extern bool ADL_SetGPUClock(int iAdapterIndex, int GPUClock, int MemoryClock, int KeepGPUClock, int KeepMemoryClock);

        [DllImport(ADL_DLL_FileName,
                      EntryPoint = "ADL_SetGPUClock_Destroy",
                      CharSet = CharSet.Unicode)]
        public static extern bool ADL_SetGPUClock_Destroy(int iAdapterIndex, int GPUClock, int MemoryClock, int KeepGPUClock, int KeepMemoryClock);

        [DllImport(ADL_DLL_FileName,
                      EntryPoint = "ADL_SetDefaultFanSpeed",
                      CharSet = CharSet.Unicode)]
        public static extern bool ADL_SetDefaultFanSpeed(int iAdapterIndex);

        [DllImport(ADL_DLL_FileName,
                      EntryPoint = "ADL_CheckLEDFunction",
                      CharSet = CharSet.Unicode)]
        public static extern bool ADL_CheckLEDFunction(int iAdapterIndex, out byte Date);

        /// <summary>
        /// One is optional, so callers that omit it have false written into the call at compile
        /// time.
        /// </summary>
        [DllImport(ADL_DLL_FileName,
                      EntryPoint = "ADL_SetIlluminationParm",
                      CharSet = CharSet.Unicode)]
        public static extern bool ADL_SetIlluminationParm(int iAdapterIndex, int cmd, int led1, int led2,
                                                            int ontime, int offtime, int chgtime, int darktime, int duty,
                                                            bool One = false);

        [DllImport(ADL_DLL_FileName,
                      EntryPoint = "ADL_SetIlluminationParm_RGB",
                      CharSet = CharSet.Unicode)]
        public static extern bool ADL_SetIlluminationParm_RGB(int iAdapterIndex, int cmd, int led1, int led2, int ontime,
                                                                int offtime, int time, int darktime, int bright, int r,
                                                                int g, int b, bool One = false);

        [DllImport(ADL_DLL_FileName,
                      EntryPoint = "ADL_SetIlluminationParm_Music",
                      CharSet = CharSet.Unicode)]
        public static extern bool ADL_SetIlluminationParm_Music(int iAdapterIndex, int led, int bright, int r, int g, int b);

        /// <summary>
        /// Class_ADL_FN passes wait as true only for the last card in its loop over all cards.
        /// </summary>
        [DllImport(ADL_DLL_FileName,
                      EntryPoint = "ADL_CheckLEDOneShotOver",
                      CharSet = CharSet.Unicode)]
        public static extern bool ADL_CheckLEDOneShotOver(int iAdapterIndex, bool wait);
    } 
}
