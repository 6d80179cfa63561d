/*
 * Declares the native entry points of Lib\NDA.dll as static extern methods that the rest of the
 * program calls directly, with no state kept on the C# side. Each declaration uses the default
 * Winapi calling convention and the default bool marshalling, so every return value and bool
 * argument crosses as a 4-byte Win32 BOOL, where any nonzero value reads as true. The DLL is
 * loaded on the first call to any of these methods. Each entry point is bound when it is first
 * called, so a missing export only shows up then, as EntryPointNotFoundException.
 */
using System.Runtime.InteropServices;

namespace MysticLight2
{
    /// <summary>
    /// P/Invoke declarations for the NVIDIA library, in the form of Class_ADL. Every GPU index here is
    /// a native index, not a position in List_Support_Index. Each function returns a success flag.
    /// </summary>
    public class Class_NDA
    {
        /// <summary>
        /// Relative path: the DLL must be reachable as Lib\NDA.dll at run time, or the first call
        /// throws DllNotFoundException.
        /// </summary>
        public const string NDA_DLL_FileName = @"Lib\NDA.dll";

        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_Initialize",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_Initialize();

        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_Unload",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_Unload();

        /// <summary>
        /// The count comes back as a 64-bit C# long, so the native side must write 8 bytes through
        /// this pointer.
        /// </summary>
        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_GetGPUCounts",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_GetGPUCounts(out long GpuCounts);

        /// <summary>
        /// NDA_GraphicsInfo holds ByValTStr strings, so it is not blittable: the marshaller passes
        /// a native buffer in its sequential layout and copies each field back into the managed
        /// struct after the call.
        /// </summary>
        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_GetGraphicsInfo",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_GetGraphicsInfo(int iGPUIndex, out NDA_GraphicsInfo graphicsInfo);

        /// <summary>
        /// Nothing on this side checks the range of iGPUIndex or Zone; both are passed through as
        /// plain ints.
        /// </summary>
        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_QueryIlluminationSupport",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_QueryIlluminationSupport(int iGPUIndex, int Zone);

        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_SetGPUClock_Destroy",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_SetGPUClock_Destroy(int iGPUIndex, int GPUClock);

        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_SetMemoryClock_2",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_SetMemoryClock_2(int iGPUIndex, int MemoryClock);

        /// <summary>
        /// PowerLimit crosses as a 4-byte single-precision float, the same type as
        /// VGA_AdapterSettings.iPower_Limit.
        /// </summary>
        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_SetPowerCap",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_SetPowerCap(int iGPUIndex, float PowerLimit);

        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_SetGPUClock",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_SetGPUClock(int iGPUIndex, int GPUClock);

        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_SetMemoryClock",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_SetMemoryClock(int iGPUIndex, int MemoryClock);

        /// <summary>
        /// It takes no GPU index, so unlike NDA_SetFanSpeedPercent it names no single card.
        /// </summary>
        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_SetDefaultFanSpeed",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_SetDefaultFanSpeed();

        /// <summary>
        /// FanSpeed is read back from native memory after the call, with no unit conversion here.
        /// </summary>
        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_GetFanSpeed",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_GetFanSpeed(int iGPUIndex, out int FanSpeed);

        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_GetVoltage_2",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_GetVoltage_2(int iGPUIndex, out int Voltage);

        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_GetVoltage",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_GetVoltage(int iGPUIndex, out int Voltage);

        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_SetFanSpeedPercent",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_SetFanSpeedPercent(int iGPUIndex, int FanSpeedPercent);

        /// <summary>
        /// DeviceAddress, Data1 and Data2 are forwarded unchanged as 32-bit ints, with no byte
        /// range enforced here.
        /// </summary>
        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_SetFanSpeedPercentForI2C",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_SetFanSpeedPercentForI2C(int iGPUIndex, int DeviceAddress, int Data1, int Data2);

        /// <summary>
        /// Takes a GPU clock and a memory clock together in one call.
        /// </summary>
        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_SetGPUClock_2",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_SetGPUClock_2(int iGPUIndex, int GPUClock, int MemoryClock);

        /// <summary>
        /// It takes no GPU index, and Enable comes back only through the out pointer, apart from
        /// the returned flag.
        /// </summary>
        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_Get_G_Sync",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_Get_G_Sync(out bool Enable);

        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_Set_G_Sync",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_Set_G_Sync(bool Enable);

        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_SetIlluminationParm",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_SetIlluminationParm(int iGPUIndex, int Zone, int Value);

        /// <summary>
        /// The thirteen arguments are pushed in the order shown, so the native signature must match
        /// it exactly. One is an optional C# parameter, so a caller that leaves it out still passes
        /// false.
        /// </summary>
        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_SetIlluminationParmColor_RGB",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_SetIlluminationParmColor_RGB(int iGPUIndex, int cmd, int led1, int led2, int ontime, int offtime, int time, int darktime, int bright, int r, int g, int b, bool One = false);

        /// <summary>
        /// r, g and b are full ints here, not bytes, and nothing clamps them to 0-255 before the
        /// call.
        /// </summary>
        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_SetIlluminationParmColor_Music",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_SetIlluminationParmColor_Music(int iGPUIndex, int led, int bright, int r, int g, int b);

        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_GetIlluminationParm",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_GetIlluminationParm(int iGPUIndex, int Zone, out int Value);

        [DllImport(NDA_DLL_FileName,
                      EntryPoint = "NDA_GetGPUClock",
                      CharSet = CharSet.Unicode)]
        public static extern bool NDA_GetGPUClock(int iGPUIndex, out int GPUClock);
    }
}
