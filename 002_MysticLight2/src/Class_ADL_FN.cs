/*
 * Manages the native adapters that Class_ADL reports and that match entries in the shared
 * Class_Fun_VGA settings. Init_ADL_Fn initializes the library, pairs each settings entry with at
 * most one adapter, and sets status flags on Fun_VGA. It also builds parallel lists, so that
 * position i of List_Support_Index, List_FanSetting, List_ClockSetting and List_MemoryClockSetting
 * all describe one card. The clock-mode and illumination setters loop over those positions or
 * address position 0 or 1. Monitor refreshes Array_GraphicsInfo and applies the full-speed fan
 * override, and the Get_ readers take a position into that array. Init_ADL_Fn runs first, Monitor
 * before the readers, and Destroy_ADL_Fn last.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace MysticLight2
{
    public class Class_ADL_FN
    {
        /// <summary>
        /// Shared settings and status object. Init_ADL_Fn reads its adapter settings and writes its
        /// flags, and Monitor reads and writes its fan flags.
        /// </summary>
        private Class_Fun_VGA Fun_VGA = null;

        /// <summary>
        /// Latest per-card snapshot, indexed by position in List_Support_Index. Only Monitor
        /// allocates it, on its first run, so the Get_ readers need Monitor to have run first.
        /// </summary>
        public ADL_GraphicsInfo[] Array_GraphicsInfo;
        /// <summary>
        /// Count reported by the native library; Init_ADL_Fn probes native indices 0 to GpuCounts -
        /// 1.
        /// </summary>
        private int GpuCounts;

        private List<int> List_FirstGPUClock = new List<int>();
        private List<int> List_FirstGPUMemoryClock = new List<int>();

        /// <summary>
        /// Native indices of matched cards, in settings order with duplicates removed. Every
        /// per-card call turns a position into a native index through this list.
        /// </summary>
        public List<int> List_Support_Index = new List<int>();

        /// <summary>
        /// One 100-slot fan table per card, where slot t - 1 holds the RPM_Percent for temperature
        /// t.
        /// </summary>
        public List<FanSetting[]> List_FanSetting = new List<FanSetting[]>();
        public List<ClockSetting> List_ClockSetting = new List<ClockSetting>();
        public List<MemoryClockSetting> List_MemoryClockSetting = new List<MemoryClockSetting>();

        /// <summary>
        /// Position in Array_GraphicsInfo of the card showing Fun_VGA.Main_Display. It is -1 until
        /// Monitor first runs, then 0 when no card matches.
        /// </summary>
        public int MainAdapterIndex = -1;

        public bool bZeroFrozr = true;
        /// <summary>
        /// Destroy_ADL_Fn resets fans to default only when this is false.
        /// </summary>
        public bool bSetFanToDefault = true;

        /// <summary>
        /// First native index after duplicates are removed; stays -1 when no card matched.
        /// </summary>
        public int iFirstIndex = -1;

        #region " Constructor "
        public Class_ADL_FN(Class_Fun_VGA Fun_VGA)
        {
            this.Fun_VGA = Fun_VGA;
        }
        #endregion

        #region " Init "
        /// <summary>
        /// Returns the final Fun_VGA.Init_VGA_AMD_Status. A failed ADL_Initialize returns false at
        /// once and leaves that flag as it was; a failed count, or a count of zero, sets it false.
        /// </summary>
        public bool Init_ADL_Fn()
        {
            bool _IsSuccess = false;

            _IsSuccess = Class_ADL.ADL_Initialize();

            if (_IsSuccess)
            {
                Fun_VGA.Init_VGA_AMD_Status = true;
            }
            else
            {
                return false;
            }

            _IsSuccess = Class_ADL.ADL_GetGPUCounts(out GpuCounts);

            if (_IsSuccess)
            {
                Fun_VGA.Init_VGA_AMD_Status = true;
            }
            else
            {
                Fun_VGA.Init_VGA_AMD_Status = false;
            }

            if (GpuCounts > 0)
            {
                ADL_GraphicsInfo TMP_Info;
                string AdapterName;

                #region " Check VGA index "
                List<int> List_TMP_ColorLED = new List<int>();
                List_TMP_ColorLED.Clear();


                List<VGA_AdapterSettings> List_TMP_VGA_AdapterSettings = new List<VGA_AdapterSettings>();
                List_TMP_VGA_AdapterSettings.Clear();
                List_Support_Index = new List<int>();
                List_Support_Index.Clear();

                // Settings entries form the outer loop and native adapters the inner one, so
                // matches come out in settings order. The break after a match lets each entry
                // claim at most one adapter, but one adapter can still be claimed by several
                // entries; those duplicates are removed further down.
                for (int iAdapaterSettings = 0; iAdapaterSettings < Fun_VGA.List_VGA_AdapterSettings.Count; iAdapaterSettings++)
                {
                    for (int iAdapterIndex = 0; iAdapterIndex < GpuCounts; iAdapterIndex++)
                    {
                        if (_IsSuccess == Class_ADL.ADL_GetGraphicsInfo(iAdapterIndex, out TMP_Info))
                        {
                            AdapterName = Fun_VGA.List_VGA_AdapterSettings[iAdapaterSettings].PNPString;

                            // An adapter matches when its PNP string starts with the literal
                            // PCI\VEN_1002 prefix and equals the entry's PNPString exactly.
                            if (TMP_Info.Card_PNP != null && TMP_Info.Card_PNP.IndexOf(@"PCI\VEN_1002") == 0 && AdapterName.Equals(TMP_Info.Card_PNP))
                            {
                                // An empty BIOSNumber in the settings accepts any BIOS; otherwise
                                // the reported part number must equal it.
                                if (string.IsNullOrEmpty(Fun_VGA.List_VGA_AdapterSettings[iAdapaterSettings].BIOSNumber)
                                    || TMP_Info.Card_BIOS_PartNumber != null && Fun_VGA.List_VGA_AdapterSettings[iAdapaterSettings].BIOSNumber.Equals(TMP_Info.Card_BIOS_PartNumber))
                                {
                                    List_Support_Index.Add(iAdapterIndex);
                                    List_TMP_VGA_AdapterSettings.Add(Fun_VGA.List_VGA_AdapterSettings[iAdapaterSettings]);

                                    // VR_VGA_Support is set once any matched entry's AdapterName
                                    // contains both R9 and 390, anywhere in the name.
                                    if (Fun_VGA.List_VGA_AdapterSettings[iAdapaterSettings].AdapterName.IndexOf("R9") >= 0 &&
                                        Fun_VGA.List_VGA_AdapterSettings[iAdapaterSettings].AdapterName.IndexOf("390") >= 0)
                                    {
                                        Fun_VGA.VR_VGA_Support = true;
                                    }

                                    List_TMP_ColorLED.Add(Fun_VGA.List_VGA_AdapterSettings[iAdapaterSettings].iControlColorLED);

                                    byte TMP_Byte = 0;
                                    // Illumination is enabled when the native LED check succeeds
                                    // and the entry allows LED control.
                                    if (Class_ADL.ADL_CheckLEDFunction(iAdapterIndex, out TMP_Byte) && Fun_VGA.List_VGA_AdapterSettings[iAdapaterSettings].bControlLED)
                                    {
                                        Fun_VGA.Init_AMD_Illumination = true;
                                    }

                                    // Expands the entry's fan points into a 100-slot table. Each
                                    // point's Temperature must lie in 1 to 100, since Temperature
                                    // - 1 is its slot index.
                                    VGA_FanSetting[] TMP_VGA_FanSetting = Fun_VGA.List_VGA_AdapterSettings[iAdapaterSettings].VGA_FanSetting;
                                    FanSetting[] TMP_FanSetting = new FanSetting[100];
                                    int j;
                                    int k;
                                    // A single point fills its own slot and every higher slot with
                                    // its percent; lower slots keep their default.
                                    if (TMP_VGA_FanSetting.Length == 1)
                                    {
                                        for (j = TMP_VGA_FanSetting[0].Temperature - 1; j < 100; j++)
                                        {
                                            TMP_FanSetting[j].RPM_Percent = TMP_VGA_FanSetting[0].RPM_Percent;
                                        }
                                    }
                                    else
                                    {
                                        // Points are placed in their slots in array order. Slots
                                        // before the first point copy the first percent, and slots
                                        // between two consecutive points follow a straight line
                                        // between them. Slots after the last point copy the last
                                        // percent.
                                        List<int> List_Temperature = new List<int>();

                                        for (k = 0; k < TMP_VGA_FanSetting.Length; k++)
                                        {
                                            TMP_FanSetting[TMP_VGA_FanSetting[k].Temperature - 1].RPM_Percent = TMP_VGA_FanSetting[k].RPM_Percent;
                                            List_Temperature.Add(TMP_VGA_FanSetting[k].Temperature - 1);
                                        }

                                        float Acc = 0F;
                                        int iCounts = 0;
                                        float TMP_value = 0F;

                                        TMP_value = (float)TMP_FanSetting[TMP_VGA_FanSetting[0].Temperature - 1].RPM_Percent / (float)List_Temperature[0];

                                        for (int i = 0; i < List_Temperature[0]; i++)
                                        {
                                            iCounts++;
                                            TMP_FanSetting[i].RPM_Percent = TMP_FanSetting[TMP_VGA_FanSetting[0].Temperature - 1].RPM_Percent;
                                        }

                                        for (k = 0; k < List_Temperature.Count - 1; k++)
                                        {
                                            iCounts = 0;
                                            Acc = TMP_FanSetting[List_Temperature[k]].RPM_Percent;

                                            // Example: temperature 40 at 30 percent and
                                            // temperature 60 at 50 percent sit at slots 39 and 59,
                                            // so the step is (50 - 30) / (59 - 39) = 1.0. Slot 40
                                            // gets 31 and slot 58 gets 49. The cast to int
                                            // truncates, so a step of 0.5 gives 30, 31, 31, 32.
                                            TMP_value = (float)(TMP_FanSetting[List_Temperature[k + 1]].RPM_Percent - TMP_FanSetting[List_Temperature[k]].RPM_Percent) / (float)(List_Temperature[k + 1] - List_Temperature[k]);

                                            for (int i = List_Temperature[k] + 1; i < List_Temperature[k + 1]; i++)
                                            {
                                                iCounts++;
                                                TMP_FanSetting[i].RPM_Percent = (int)(Acc + iCounts * TMP_value);
                                            }
                                        }

                                        for (int i = List_Temperature[List_Temperature.Count - 1] + 1; i < 100; i++)
                                        {
                                            TMP_FanSetting[i].RPM_Percent = TMP_FanSetting[List_Temperature[List_Temperature.Count - 1]].RPM_Percent;
                                        }

                                    }

                                    // Appended together with List_Support_Index, so the positions
                                    // stay aligned.
                                    List_FanSetting.Add(TMP_FanSetting);

                                    ClockSetting TMP_ClockSetting = new ClockSetting();
                                    TMP_ClockSetting.Clock_OC = Fun_VGA.List_VGA_AdapterSettings[iAdapaterSettings].Clock_OC;
                                    TMP_ClockSetting.Clock_Gaming = Fun_VGA.List_VGA_AdapterSettings[iAdapaterSettings].Clock_Gaming;
                                    TMP_ClockSetting.Clock_Silent = Fun_VGA.List_VGA_AdapterSettings[iAdapaterSettings].Clock_Silent;

                                    List_ClockSetting.Add(TMP_ClockSetting);

                                    MemoryClockSetting TMP_MemoryClockSetting = new MemoryClockSetting();

                                    TMP_MemoryClockSetting.MemoryClock_OC = Fun_VGA.List_VGA_AdapterSettings[iAdapaterSettings].Memory_OC;
                                    TMP_MemoryClockSetting.MemoryClock_Gaming = Fun_VGA.List_VGA_AdapterSettings[iAdapaterSettings].Memory_Gaming;
                                    TMP_MemoryClockSetting.MemoryClock_Silent = Fun_VGA.List_VGA_AdapterSettings[iAdapaterSettings].Memory_Silent;

                                    List_MemoryClockSetting.Add(TMP_MemoryClockSetting);
                                    break;
                                }
                            }
                        }
                    }
                }

                // The shared settings list is replaced by the matched entries only when at least
                // one entry matched; with no match it is left as it was.
                if (List_TMP_VGA_AdapterSettings.Count > 0)
                {
                    Fun_VGA.List_VGA_AdapterSettings.Clear();
                    Fun_VGA.List_VGA_AdapterSettings = List_TMP_VGA_AdapterSettings;
                }

                // Removes duplicate native indices while keeping first-seen order. iFirstIndex is
                // the first of them. A removed duplicate's fan, clock and memory entries go with it.
                if (List_Support_Index.Count > 0)
                {
                    List<int> TMP_List_Support_Index = new List<int>();
                    int iPos = 0;

                    foreach (int iTmp_Support_Index in List_Support_Index)
                    {
                        bool Exist = false;

                        int i = 0;
                        for (; i < TMP_List_Support_Index.Count; i++)
                        {
                            if (TMP_List_Support_Index[i] == iTmp_Support_Index)
                            {
                                Exist = true;
                                break;
                            }
                        }

                        if (!Exist)
                        {
                            TMP_List_Support_Index.Add(iTmp_Support_Index);
                            iPos++;
                        }
                        else
                        {
                            // iPos counts the entries kept so far, which after earlier removals is
                            // where the current duplicate's entries sit. For native indices 2, 5,
                            // 2, 7 the third entry is removed at position 2, leaving 2, 5, 7.
                            List_FanSetting.RemoveAt(iPos);
                            List_ClockSetting.RemoveAt(iPos);
                            List_MemoryClockSetting.RemoveAt(iPos);
                        }
                    }
                    List_Support_Index = TMP_List_Support_Index;
                    iFirstIndex = List_Support_Index[0];
                }

                // Colour mode turns on if any matched entry, duplicates included, has
                // iControlColorLED above 1.
                for (int i = 0; i < List_TMP_ColorLED.Count; i++)
                {
                    if (List_TMP_ColorLED[i] > 1)
                    {
                        Fun_VGA.Color_VGA_Mode = true;
                        break;
                    }
                }
                #endregion
            }
            else
            {
                Fun_VGA.Init_VGA_AMD_Status = false;
            }
            return Fun_VGA.Init_VGA_AMD_Status;
        }
        #endregion

        #region " Func "
        /// <summary>
        /// Sends ADL_SetGPUClock_Destroy with all-zero clock arguments to each supported card when
        /// clock settings exist. It then resets fans only if bSetFanToDefault is false, and unloads
        /// the library after every per-card call.
        /// </summary>
        public void Destroy_ADL_Fn()
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0)
            {
                for (int i = 0; i < List_Support_Index.Count; i++)
                {
                    Class_ADL.ADL_SetGPUClock_Destroy(List_Support_Index[i], 0, 0, 0, 0);
                }
            }

            if (!bSetFanToDefault)
            {
                Set_FanSpeedToDefault();
            }

            Class_ADL.ADL_Unload();
        }

        /// <summary>
        /// Asks the library to restore default fan speed on every supported card, and returns true
        /// whatever the native calls report.
        /// </summary>
        public bool Set_FanSpeedToDefault()
        {
            if (List_Support_Index.Count > 0)
            {
                for (int i = 0; i < List_Support_Index.Count; i++)
                {
                    Class_ADL.ADL_SetDefaultFanSpeed(List_Support_Index[i]);
                }
            }

            return true;
        }

        /// <summary>
        /// iAdapterIndex is a position in List_Support_Index, not a native index. Returns 0 when no
        /// card is supported; otherwise the native call supplies the value.
        /// </summary>
        public int Get_GetFanSpeed(int iAdapterIndex)
        {
            int FanSpeed = 0;

            if (List_Support_Index.Count > 0)
            {
                Class_ADL.ADL_GetFanSpeed(List_Support_Index[iAdapterIndex], out FanSpeed);
            }

            return FanSpeed;
        }

        /// <summary>
        /// Does nothing unless initialization succeeded. It refreshes the snapshot first, then
        /// applies the fan override.
        /// </summary>
        public void Monitor()
        {
            int iAdapterIndex = 0;
            if (Fun_VGA.Init_VGA_AMD_Status)
            {
                if (List_Support_Index.Count > 0)
                {
                    // Allocated once, sized by the supported count at the first call; later calls
                    // reuse it.
                    if (Array_GraphicsInfo == null)
                    {
                        Array_GraphicsInfo = new ADL_GraphicsInfo[List_Support_Index.Count];
                    }

                    MainAdapterIndex = 0;
                    for (int iArray = 0; iArray < List_Support_Index.Count; iArray++)
                    {
                        iAdapterIndex = List_Support_Index[iArray];

                        // Each slot is reset first, so a card whose query fails holds fresh
                        // default values rather than the previous pass's values.
                        Array_GraphicsInfo[iArray] = new ADL_GraphicsInfo();

                        ADL_GraphicsInfo graphicsInfo = new ADL_GraphicsInfo();
                        if (Class_ADL.ADL_GetGraphicsInfo(iAdapterIndex, out graphicsInfo))
                        {
                            Array_GraphicsInfo[iArray] = graphicsInfo;
                        }


                        // The last card whose DisplayName equals Main_Display wins; with no match,
                        // MainAdapterIndex stays 0.
                        if (Array_GraphicsInfo[iArray].DisplayName.Equals(Fun_VGA.Main_Display))
                        {
                            MainAdapterIndex = iArray;
                        }

                    }

                }


                // The fan override runs only when neither of the two named fan-control processes
                // is running.
                if (Process.GetProcessesByName("PELRAVELFanControl").Length == 0 && Process.GetProcessesByName("MSIVGAFanControl").Length == 0 
                    && List_Support_Index.Count > 0 && Array_GraphicsInfo != null && Array_GraphicsInfo.Length > 0)
                {
                    for (int iArray = 0; iArray < List_Support_Index.Count; iArray++)
                    {
                        // While Fan_VeryCool_Status is on, each card is set to 100 percent and
                        // Fan_Snow records it. Once it turns off, the first card reached resets
                        // all cards to default and clears Fan_Snow, so the reset runs once rather
                        // than once per card.
                        if (Fun_VGA.Fan_VeryCool_Status)
                        {
                            Class_ADL.ADL_SetFanSpeedPercent(List_Support_Index[iArray], 100);
                            Fun_VGA.Fan_Snow = true;
                        }
                        else if (Fun_VGA.Fan_Snow)
                        {
                            Set_FanSpeedToDefault();
                            Fun_VGA.Fan_Snow = false;
                        }
                    }
                }


            }
        }

        public void Set_ZeroFrozr(bool state)
        {
            bZeroFrozr = state;
        }

        #endregion

        #region " Clock Control "
        /// <summary>
        /// Each card gets the values at its own position: 0, 0 go to GPUClock and MemoryClock, and
        /// the OC clock and memory clock go to KeepGPUClock and KeepMemoryClock. The loop runs over
        /// List_Support_Index, so the clock lists must be at least as long.
        /// </summary>
        public void Set_OC_Mode()
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0)
            {
                for (int iSupprtIndex = 0; iSupprtIndex < List_Support_Index.Count; iSupprtIndex++)
                {
                    Class_ADL.ADL_SetGPUClock(List_Support_Index[iSupprtIndex], 0, 0, List_ClockSetting[iSupprtIndex].Clock_OC, List_MemoryClockSetting[iSupprtIndex].MemoryClock_OC);
                }
            }
        }

        /// <summary>
        /// Same pattern as Set_OC_Mode, using the Gaming values.
        /// </summary>
        public void Set_Gaming_Mode()
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0)
            {
                for (int iSupprtIndex = 0; iSupprtIndex < List_Support_Index.Count; iSupprtIndex++)
                {
                    Class_ADL.ADL_SetGPUClock(List_Support_Index[iSupprtIndex], 0, 0, List_ClockSetting[iSupprtIndex].Clock_Gaming, List_MemoryClockSetting[iSupprtIndex].MemoryClock_Gaming);
                }
            }
        }

        /// <summary>
        /// Same pattern, using the Silent values.
        /// </summary>
        public void Set_Silent_Mode()
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0)
            {
                for (int iSupprtIndex = 0; iSupprtIndex < List_Support_Index.Count; iSupprtIndex++)
                {
                    Class_ADL.ADL_SetGPUClock(List_Support_Index[iSupprtIndex], 0, 0, List_ClockSetting[iSupprtIndex].Clock_Silent, List_MemoryClockSetting[iSupprtIndex].MemoryClock_Silent);
                }
            }
        }
        /// <summary>
        /// Sends -1, -1, 0, 0 to every card instead of per-card values.
        /// </summary>
        public void Set_None_Mode()
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0)
            {
                for (int iSupprtIndex = 0; iSupprtIndex < List_Support_Index.Count; iSupprtIndex++)
                {
                    Class_ADL.ADL_SetGPUClock(List_Support_Index[iSupprtIndex], -1, -1, 0, 0);
                }
            }
        }
        #endregion

        #region " Illumination Control "

        /// <summary>
        /// Applies the same parameters to every supported card; a non-empty List_ClockSetting is
        /// the check that cards were matched. Omitted timings default to 0, and chgtime defaults to
        /// 4.
        /// </summary>
        public void Set_IlluminationAll(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int chgtime = 4, int darktime = 0,
                                                int duty = 0, bool One = false)
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0)
            {
                for (int iSupprtIndex = 0; iSupprtIndex < List_Support_Index.Count; iSupprtIndex++)
                {
                    Class_ADL.ADL_SetIlluminationParm(List_Support_Index[iSupprtIndex], cmd, led1, led2, ontime, offtime, chgtime, darktime,
                                                            duty, One);
                }
            }
        }

        /// <summary>
        /// RGB variant for every card; each colour channel defaults to 32 when omitted.
        /// </summary>
        public void Set_IlluminationAllColor_RGB(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int time = 4, int darktime = 0, int bright = 0,
                                                    int r = 32, int g = 32, int b = 32, bool One = false)
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0)
            {
                for (int iSupprtIndex = 0; iSupprtIndex < List_Support_Index.Count; iSupprtIndex++)
                {
                    Class_ADL.ADL_SetIlluminationParm_RGB(List_Support_Index[iSupprtIndex], cmd, led1, led2, ontime, offtime, time, darktime,
                                                            bright, r, g, b, One);
                }
            }
        }

        /// <summary>
        /// Music variant for every card, with no defaults.
        /// </summary>
        public void Set_IlluminationAllColor_Music(int led, int bright, int r, int g, int b)
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0)
            {
                for (int iSupprtIndex = 0; iSupprtIndex < List_Support_Index.Count; iSupprtIndex++)
                {
                    Class_ADL.ADL_SetIlluminationParm_Music(List_Support_Index[iSupprtIndex], led, bright, r, g, b);
                }
            }
        }


        /// <summary>
        /// Targets only the first supported card, at position 0.
        /// </summary>
        public void Set_IlluminationGTX1(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int chgtime = 4, int darktime = 0,
                                                int duty = 0, bool One = false)
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0 && List_Support_Index.Count > 0)
            {
                Class_ADL.ADL_SetIlluminationParm(List_Support_Index[0], cmd, led1, led2, ontime, offtime, chgtime, darktime,
                                                        duty, One);
            }
        }

        /// <summary>
        /// RGB variant for position 0 only.
        /// </summary>
        public void Set_IlluminationGTX1Color_RGB(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int time = 4, int darktime = 0, int bright = 0,
                                                    int r = 32, int g = 32, int b = 32, bool One = false)
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0 && List_Support_Index.Count > 0)
            {
                Class_ADL.ADL_SetIlluminationParm_RGB(List_Support_Index[0], cmd, led1, led2, ontime, offtime, time, darktime,
                                                        bright, r, g, b, One);
            }
        }

        public void Set_IlluminationGTX1Color_Music(int led, int bright, int r, int g, int b)
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0 && List_Support_Index.Count > 0)
            {
                Class_ADL.ADL_SetIlluminationParm_Music(List_Support_Index[0], led, bright, r, g, b);
            }
        }

        /// <summary>
        /// Does nothing unless at least two cards are supported, since it reads position 1.
        /// </summary>
        public void Set_IlluminationGTX2(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int chgtime = 4, int darktime = 0,
                                                int duty = 0, bool One = false)
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0 && List_Support_Index.Count > 1)
            {
                Class_ADL.ADL_SetIlluminationParm(List_Support_Index[1], cmd, led1, led2, ontime, offtime, chgtime, darktime,
                                                        duty, One);
            }
        }

        /// <summary>
        /// Returns true only when the native call for position 1 reports false; a successful call,
        /// or fewer than two cards, returns false.
        /// </summary>
        public bool Set_IlluminationGTX2Color_RGB(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int time = 4, int darktime = 0, int bright = 0,
                                                    int r = 32, int g = 32, int b = 32, bool One = false)
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0 && List_Support_Index.Count > 1)
            {
                if (Class_ADL.ADL_SetIlluminationParm_RGB(List_Support_Index[1], cmd, led1, led2, ontime, offtime, time, darktime,
                                                        bright, r, g, b, One))
                {
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Music variant for position 1; it needs at least two supported cards.
        /// </summary>
        public void Set_IlluminationGTX2Color_Music(int led, int bright, int r, int g, int b)
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0 && List_Support_Index.Count > 1)
            {
                Class_ADL.ADL_SetIlluminationParm_Music(List_Support_Index[1], led, bright, r, g, b);
            }
        }


        /// <summary>
        /// Only the call for the last card passes wait as true. Returns true whatever the native
        /// calls report.
        /// </summary>
        public bool CheckLEDOneShotOverAll()
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0)
            {
                for (int iSupprtIndex = 0; iSupprtIndex < List_Support_Index.Count; iSupprtIndex++)
                {
                    Class_ADL.ADL_CheckLEDOneShotOver(List_Support_Index[iSupprtIndex], (iSupprtIndex == List_Support_Index.Count - 1) ? true : false);
                }
            }
            return true;
        }

        /// <summary>
        /// Checks position 0 with wait true. Returns false when no clock settings exist or the
        /// native call reports false.
        /// </summary>
        public bool CheckLEDOneShotOverVGA1()
        {
            if (List_ClockSetting != null && List_ClockSetting.Count > 0)
            {
                if (Class_ADL.ADL_CheckLEDOneShotOver(List_Support_Index[0], true))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false unless at least two cards are supported.
        /// </summary>
        public bool CheckLEDOneShotOverVGA2()
        {
            if (List_Support_Index.Count > 1 && Class_ADL.ADL_CheckLEDOneShotOver(List_Support_Index[1], true))
            {
            }
            else
            {
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// iAdapterIndex is a position in Array_GraphicsInfo, which Monitor must have filled. The
        /// current clock is scaled by 100, divided by the maximum, rounded to one decimal, then
        /// converted to a whole number. For example, 850 over 1000 gives 85.0 and then 85, and 333
        /// over 1000 gives 33.3 and then 33. A non-positive clock or maximum returns 0.
        /// </summary>
        public int Get_Performance(int iAdapterIndex)
        {
            if (List_Support_Index != null && List_Support_Index.Count > 0)
            {
                float Current = Array_GraphicsInfo[iAdapterIndex].GPU_Clock_Current * 100;
                float Max = Array_GraphicsInfo[iAdapterIndex].GPU_Clock_Max;
                if (Current > 0 && Max > 0)
                {
                    return Convert.ToInt16(Math.Round(Current / Max, 1));
                }
            }
            return 0;
        }

        /// <summary>
        /// Same computation, using Memory_Clock over Memory_TotalSize from the snapshot.
        /// </summary>
        public int Get_VRAM_Performance(int iAdapterIndex)
        {
            if (List_Support_Index != null && List_Support_Index.Count > 0)
            {
                float Current = Array_GraphicsInfo[iAdapterIndex].Memory_Clock * 100;
                float Max = Array_GraphicsInfo[iAdapterIndex].Memory_TotalSize;
                if (Current > 0 && Max > 0)
                {
                    return Convert.ToInt16(Math.Round(Current / Max, 1));
                }
            }
            return 0;
        }

        /// <summary>
        /// Reads the value Monitor last stored; returns 0 when no card is supported.
        /// </summary>
        public int Get_Temperature(int iAdapterIndex)
        {
            if (List_Support_Index != null && List_Support_Index.Count > 0)
            {
                return Array_GraphicsInfo[iAdapterIndex].GPU_Temperature_Current;
            }
            return 0;
        }

        public int Get_Current_Fan(int iAdapterIndex)
        {
            if (List_Support_Index != null && List_Support_Index.Count > 0)
            {
                return Array_GraphicsInfo[iAdapterIndex].GPU_FanPercent_Current;
            }
            return 0;
        }

        public float Get_Current_Vol(int iAdapterIndex)
        {
            if (List_Support_Index != null && List_Support_Index.Count > 0)
            {
                return Array_GraphicsInfo[iAdapterIndex].GPU_Voltage_Current;
            }
            return 0F;
        }

        /// <summary>
        /// Returns the same fan percent as Get_Current_Fan.
        /// </summary>
        public int Get_Noise_Level(int iAdapterIndex)
        {
            if (List_Support_Index != null && List_Support_Index.Count > 0)
            {
                return Array_GraphicsInfo[iAdapterIndex].GPU_FanPercent_Current;
            }
            return 0;
        }
    }
}
