/*
 * Matches the driver's GPUs against configured adapter entries, builds a fan curve and clock,
 * voltage and memory-clock presets for each matched card, and then applies presets, LED commands
 * and fan overrides through Class_NDA. Init_NDA_Fn must run first: it fills List_Support_Index
 * with driver GPU indices and, at the same positions, the fan, clock, voltage and memory-clock
 * lists and the trimmed Fun_VGA.List_VGA_AdapterSettings, so position i in every list refers to
 * one card. Monitor refreshes Array_GraphicsInfo at those positions, and the Get_ readers that
 * index it need a prior Monitor call. Destroy_NDA_Fn resets clocks and fans before calling
 * NDA_Unload, and status flags are shared through the Class_Fun_VGA instance given to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using Microsoft.Win32;


namespace MysticLight2
{
    /// <summary>
    /// Positions in List_Support_Index, the four setting lists, Fun_VGA.List_VGA_AdapterSettings
    /// and Array_GraphicsInfo are kept aligned, so callers pass a position, not a driver GPU index.
    /// </summary>
    public class Class_NDA_FN
    {
        /// <summary>
        /// Shared object whose flags (init status, illumination support, fan modes) this class
        /// reads and sets, and whose adapter list it replaces with the matched subset.
        /// </summary>
        private Class_Fun_VGA Fun_VGA;

        /// <summary>
        /// Driver GPU indices of matched cards, in the order the configured entries matched them;
        /// every Class_NDA call takes one of these values.
        /// </summary>
        public List<int> List_Support_Index = new List<int>();
        /// <summary>
        /// Filled by Monitor, not by Init_NDA_Fn, so it stays null until Monitor has run once.
        /// </summary>
        public NDA_GraphicsInfo[] Array_GraphicsInfo;

        /// <summary>
        /// One 100-slot fan curve per matched card; slot n holds the fan percent for temperature n
        /// + 1.
        /// </summary>
        public List<FanSetting[]> List_FanSetting = new List<FanSetting[]>();
        public List<ClockSetting> List_ClockSetting = new List<ClockSetting>();
        public List<VoltageSetting> List_VoltageSetting = new List<VoltageSetting>();
        public List<MemoryClockSetting> List_MemoryClockSetting = new List<MemoryClockSetting>();
        /// <summary>
        /// Written by NDA_GetGPUCounts; the matching loop in Init_NDA_Fn runs only when it is above
        /// zero.
        /// </summary>
        private long GpuCounts;
        /// <summary>
        /// Position (not driver index) of the card whose info reports IsPrimaryDisplay, recomputed
        /// on every Monitor call.
        /// </summary>
        public int MainAdapterIndex;
        /// <summary>
        /// Compared with the wanted state before SetKeepMode is called, so that call is made only
        /// when the state differs.
        /// </summary>
        private bool SetKeep;

        private List<string> List_SupportRegPath = new List<string>();
        public bool bZeroFrozr = true;   

        public Class_NDA_FN(Class_Fun_VGA Fun_VGA)
        {
            this.Fun_VGA = Fun_VGA;
        }

        #region Public Function

        /// <summary>
        /// Returns the final Fun_VGA.Init_VGA_NVIDIA_Status; it returns false at once, with that
        /// flag untouched, when NDA_Initialize fails.
        /// </summary>
        public bool Init_NDA_Fn()
        {
            bool bRet = false;
            //Show VGA Number
            int iVGA_Number = 0;
            bRet = Class_NDA.NDA_Initialize();
            if (bRet)
            {
                Fun_VGA.Init_VGA_NVIDIA_Status = true;
            }
            else
            {
                return false;
            }

            // A failed count query clears the status flag, but GpuCounts still decides below
            // whether matching runs.
            bRet = Class_NDA.NDA_GetGPUCounts(out GpuCounts);
            if (bRet)
            {
                Fun_VGA.Init_VGA_NVIDIA_Status = true;
            }
            else
            {
                Fun_VGA.Init_VGA_NVIDIA_Status = false;
            }

            // Outer loop walks configured entries and inner loop walks driver GPUs, so each match
            // appends the driver index and the entry together, in entry order.
            if (GpuCounts > 0)
            {
                NDA_GraphicsInfo gInfo;

                string PNPString = "";
                string PNPString_NVDIA;
                string GPU_DeviceId;
                string GPU_VendorID;
                string GPU_SubSystemId;
                string GPU_RevisionId;
                string BIOS_PartNumber = "";

                List<int> lColorType = new List<int>();
                // Collects the matched entries; it replaces Fun_VGA.List_VGA_AdapterSettings
                // afterwards so that list lines up with List_Support_Index.
                List<VGA_AdapterSettings> list_VGA_AdapterSettings = new List<VGA_AdapterSettings>();
                list_VGA_AdapterSettings.Clear();

                for (int i = 0; i < Fun_VGA.List_VGA_AdapterSettings.Count; i++)
                {
                    for (int j = 0; j < GpuCounts; j++)
                    {
                        // The query result is compared with bRet from the count call rather than
                        // with true.
                        if (bRet == Class_NDA.NDA_GetGraphicsInfo(j, out gInfo))
                        {
                            // The reported device ID holds the device part in its first four
                            // characters and the vendor part in the next four, so it needs at
                            // least eight characters; both are rebuilt into the same
                            // PCI\VEN_&DEV_&SUBSYS_&REV_ form as the configured string.
                            GPU_VendorID = gInfo.Card_pDeviceId.Substring(4, 4).ToUpper();
                            GPU_DeviceId = gInfo.Card_pDeviceId.Substring(0, 4).ToUpper();
                            GPU_SubSystemId = gInfo.Card_pSubSystemId.ToUpper();
                            GPU_RevisionId = gInfo.Card_pRevisionId.ToUpper();
                            PNPString = String.Format("PCI\\VEN_{0}&DEV_{1}&SUBSYS_{2}&REV_{3}", GPU_VendorID, GPU_DeviceId, GPU_SubSystemId, GPU_RevisionId);

                            PNPString_NVDIA = Fun_VGA.List_VGA_AdapterSettings[i].PNPString;
                            // Drops everything from the last backslash, so
                            // "PCI\VEN_a&DEV_b&SUBSYS_c&REV_d\4&xyz" becomes
                            // "PCI\VEN_a&DEV_b&SUBSYS_c&REV_d" and compares with the rebuilt
                            // string; a configured string with no backslash makes Substring throw.
                            PNPString_NVDIA = PNPString_NVDIA.Substring(0, PNPString_NVDIA.LastIndexOf('\\'));
                            String BIOSPartNumber = "";
                            // BIOS_PartNumber is declared outside the loops, so when a card
                            // reports no part number it keeps the last value read and
                            // BIOSPartNumber stays empty for this pass.
                            if (gInfo.Card_BIOS_PartNumber != null)
                            {
                                 BIOS_PartNumber = gInfo.Card_BIOS_PartNumber.ToUpper();
                                 BIOSPartNumber = Fun_VGA.List_VGA_AdapterSettings[i].BIOSNumber.Replace(".", "");

                            }

                            // Requires the configured string to start with the given vendor prefix
                            // and to equal the rebuilt hardware string exactly, case included on
                            // the configured side.
                            if (PNPString_NVDIA.IndexOf("PCI\\VEN_10DE") == 0 && PNPString_NVDIA.Equals(PNPString))
                            {
                                
                                // An entry with no BIOS number accepts any card with a matching
                                // hardware ID; otherwise the entry's number with dots removed must
                                // equal the card's upper-cased part number.
                                if ((String.IsNullOrEmpty(Fun_VGA.List_VGA_AdapterSettings[i].BIOSNumber)) || BIOSPartNumber.Equals(BIOS_PartNumber))
                                {
                                    // A GPU matched by several entries is added once per entry
                                    // here; the dedup step below removes the extras.
                                    List_Support_Index.Add(j);
                                    list_VGA_AdapterSettings.Add(Fun_VGA.List_VGA_AdapterSettings[i]);

                                    // Sets VR_VGA_Support when the adapter name contains "GTX"
                                    // together with any one of the five listed model substrings;
                                    // the flag is only ever set to true here.
                                    if ((Fun_VGA.List_VGA_AdapterSettings[i].AdapterName.IndexOf("GTX") >= 0 && Fun_VGA.List_VGA_AdapterSettings[i].AdapterName.IndexOf("980") >= 0) || (Fun_VGA.List_VGA_AdapterSettings[i].AdapterName.IndexOf("GTX") >= 0 && Fun_VGA.List_VGA_AdapterSettings[i].AdapterName.IndexOf("970") >= 0)|| (Fun_VGA.List_VGA_AdapterSettings[i].AdapterName.IndexOf("GTX") >= 0 && Fun_VGA.List_VGA_AdapterSettings[i].AdapterName.IndexOf("1080") >= 0)|| (Fun_VGA.List_VGA_AdapterSettings[i].AdapterName.IndexOf("GTX") >= 0 && Fun_VGA.List_VGA_AdapterSettings[i].AdapterName.IndexOf("1070") >= 0) || (Fun_VGA.List_VGA_AdapterSettings[i].AdapterName.IndexOf("GTX") >= 0 && Fun_VGA.List_VGA_AdapterSettings[i].AdapterName.IndexOf("1060") >= 0))
                                    {
                                        Fun_VGA.VR_VGA_Support = true;
                                    }
                                    /// Add for NVIDIA Gaming LED
                                    lColorType.Add(Fun_VGA.List_VGA_AdapterSettings[i].iControlColorLED);
                                    // Support is queried with 0 for the single-card flag, which
                                    // also needs the entry's bControlLED, and with 1 for the SLI
                                    // flag; neither flag is cleared when later cards lack support.
                                    if ((Class_NDA.NDA_QueryIlluminationSupport(j, 0)) && Fun_VGA.List_VGA_AdapterSettings[i].bControlLED)
                                    {
                                        Fun_VGA.Init_NVIDIA_Illumination = true;
                                    }
                                    if ((Class_NDA.NDA_QueryIlluminationSupport(j, 1)))
                                    {
                                        Fun_VGA.Init_NVIDIA_SLI_Illumination = true;
                                    }
                                    #region Fan Speed Setting

                                    // Each configured point has a Temperature from 1 to 100 used
                                    // as slot Temperature - 1; a value outside that range throws
                                    // IndexOutOfRangeException.
                                    VGA_FanSetting[] vga_FanSetting = Fun_VGA.List_VGA_AdapterSettings[i].VGA_FanSetting;
                                    FanSetting[] fan_Setting = new FanSetting[100];

                                    //Set 100% Fan Setting
                                    if (vga_FanSetting.Length == 1)
                                    {
                                        // With one point, every slot from its temperature up to
                                        // slot 99 gets its percent; lower slots are not written.
                                        for (int jj = (vga_FanSetting[0].Temperature - 1); jj < 100; jj++)
                                        {
                                            fan_Setting[jj].RPM_Percent = vga_FanSetting[0].RPM_Percent;
                                        }
                                    }
                                    else
                                    {
                                        // Points are expected in ascending temperature order: the
                                        // first point fills the slots below it and the last fills
                                        // the slots above it.
                                        List<int> liTemperature = new List<int>();

                                        //Assign Temperature and RPM value in Array
                                        for (int jj = 0; jj < vga_FanSetting.Length; jj++)
                                        {
                                            // Writes each configured percent into its slot and
                                            // records the slot, so the slots between points can be
                                            // filled by linear steps.
                                            fan_Setting[vga_FanSetting[jj].Temperature - 1].RPM_Percent = vga_FanSetting[jj].RPM_Percent;
                                            liTemperature.Add(vga_FanSetting[jj].Temperature - 1);
                                        }
                                        float base_V = 0;
                                        int p = 0;
                                        float fDiff = 0;

                                        //RPM Setting lower than two settings
                                        for (int jj = 0; jj < liTemperature[0]; jj++)
                                        {
                                            // Slots below the lowest point copy that point's
                                            // percent, giving a flat start to the curve.
                                            fan_Setting[jj].RPM_Percent = vga_FanSetting[0].RPM_Percent;
                                        }

                                        //Add point to X axis
                                        for (int jj = 0; jj < liTemperature.Count - 1; jj++)
                                        {
                                            p = 0;
                                            // Between two points the curve rises or falls by fDiff
                                            // per degree from base_V, truncated to int. Example:
                                            // (40, 30) and (60, 50) use slots 39 and 59, fDiff =
                                            // 20 / 20 = 1.0, so slot 40 gets 31 and slot 58 gets
                                            // 49; then (60, 50) to (80, 100) gives fDiff = 2.5,
                                            // and slot 60 gets (int)52.5 = 52.
                                            base_V = fan_Setting[liTemperature[jj]].RPM_Percent;

                                            fDiff = (float)(fan_Setting[liTemperature[jj + 1]].RPM_Percent - fan_Setting[liTemperature[jj]].RPM_Percent) / (float)(liTemperature[jj + 1] - liTemperature[jj]);
                                            // Only slots strictly between the two points are
                                            // written, so the configured values at both ends stay
                                            // exact.
                                            for (int k = (liTemperature[jj] + 1); k < liTemperature[jj + 1]; k++)
                                            {
                                                p++;
                                                fan_Setting[k].RPM_Percent = (int)(base_V + p * fDiff);
                                            }
                                        }

                                        //RPM Setting higher than two settings
                                        for (int jj = liTemperature[liTemperature.Count - 1] + 1; jj < 100; jj++)
                                        {
                                            // Slots above the highest point copy its percent, so
                                            // with a last point of (80, 100) slots 80 to 99 hold
                                            // 100.
                                            fan_Setting[jj].RPM_Percent = fan_Setting[liTemperature[liTemperature.Count - 1]].RPM_Percent;
                                        }
                                    }

                                    // Added together with the clock, voltage and memory entries
                                    // below so that all four lists keep the same length as
                                    // List_Support_Index.
                                    List_FanSetting.Add(fan_Setting);
                                    #endregion
                                    #region Clock Setting

                                    //Clock_OC
                                    ClockSetting clock_Setting;
                                    clock_Setting.Clock_OC = Fun_VGA.List_VGA_AdapterSettings[i].Clock_OC;
                                    clock_Setting.Clock_Gaming = Fun_VGA.List_VGA_AdapterSettings[i].Clock_Gaming;
                                    clock_Setting.Clock_Silent = Fun_VGA.List_VGA_AdapterSettings[i].Clock_Silent;
                                    List_ClockSetting.Add(clock_Setting);

                                    //Voltage Setting
                                    VoltageSetting voltage;
                                    voltage.Voltage_OC = Fun_VGA.List_VGA_AdapterSettings[i].Voltage_OC;
                                    voltage.Voltage_Gaming = Fun_VGA.List_VGA_AdapterSettings[i].Voltage_Gaming;
                                    voltage.Voltage_Silent = Fun_VGA.List_VGA_AdapterSettings[i].Voltage_Silent;
                                    List_VoltageSetting.Add(voltage);

                                    //Memory Clock Setting
                                    MemoryClockSetting memClock;
                                    memClock.MemoryClock_OC = Fun_VGA.List_VGA_AdapterSettings[i].Memory_OC;
                                    memClock.MemoryClock_Gaming = Fun_VGA.List_VGA_AdapterSettings[i].Memory_Gaming;
                                    memClock.MemoryClock_Silent = Fun_VGA.List_VGA_AdapterSettings[i].Memory_Silent;
                                    List_MemoryClockSetting.Add(memClock);
                                    #endregion

                                    iVGA_Number++;
                                }
                            }
                        }
                    }
                }
                // Replaced only when something matched; with no match the caller's list is left as
                // it was.
                if (list_VGA_AdapterSettings.Count > 0)
                {
                    // Clear empties the old list object itself, so any other holder of a reference
                    // to it sees it empty, before the field points to the matched list.
                    Fun_VGA.List_VGA_AdapterSettings.Clear();
                    Fun_VGA.List_VGA_AdapterSettings = list_VGA_AdapterSettings;
                }

                #region Remove Repeate index
                // A GPU matched by several settings is kept once, at its first position. The
                // per-card setting lists drop the same positions, so they stay aligned.
                if (List_Support_Index.Count > 0)
                {
                    // numbers keeps each driver index once in first-seen order, and repeats holds
                    // the positions of later copies. Example: [0, 1, 0] gives numbers [0, 1] and
                    // repeats [2].
                    List<int> numbers = new List<int>();
                    List<int> repeats = new List<int>();
                    for (int i = 0; i < List_Support_Index.Count; i++)
                    {
                        bool bFind = false;
                        foreach (int number in numbers)
                        {
                            if (number == List_Support_Index[i])
                            {
                                bFind = true;
                                break;
                            }
                        }
                        if (!bFind)
                        {
                            numbers.Add(List_Support_Index[i]);
                        }
                        else
                        {
                            repeats.Add(i);
                        }
                    }
                    // Removal runs from the highest position down so earlier removals do not shift
                    // the positions still to be removed; the adapter list was replaced above, so
                    // it has the same length.
                    for (int r = repeats.Count - 1; r >= 0; r--)
                    {
                        List_FanSetting.RemoveAt(repeats[r]);
                        List_ClockSetting.RemoveAt(repeats[r]);
                        List_VoltageSetting.RemoveAt(repeats[r]);
                        List_MemoryClockSetting.RemoveAt(repeats[r]);
                        Fun_VGA.List_VGA_AdapterSettings.RemoveAt(repeats[r]);
                    }
                    // After this, List_Support_Index holds each driver GPU once and all aligned
                    // lists have the same length.
                    List_Support_Index = numbers;
                }
                #endregion
                #region Ever LED GPU List

                // Color_VGA_Mode is turned on when any matched entry has iControlColorLED above 1;
                // duplicates in lColorType do not change the result.
                for (int i=0; i<lColorType.Count; i++)
                    {
                    if (lColorType[i] > 1)
                    {
                        Fun_VGA.Color_VGA_Mode = true;
                        break;
                    }
                }

                //Check Register Path
                SearchRegPath();
                #endregion
            }
            else
            {
                // With no GPUs reported the status is cleared even when NDA_Initialize succeeded.
                Fun_VGA.Init_VGA_NVIDIA_Status = false;
            }
            return Fun_VGA.Init_VGA_NVIDIA_Status;
        }

        /// <summary>
        /// Order matters: keep mode is released, each card's clocks are reset, fans go back to
        /// default, and NDA_Unload comes last after all Class_NDA calls.
        /// </summary>
        public void Destroy_NDA_Fn()
        {
            #region Set Clock to zero
            // The clock list is non-empty only after Init_NDA_Fn matched at least one card, so the
            // reset runs only for matched cards.
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0))
            {
                if (SetKeep)
                {
                    SetKeepMode(false);
                }
                // Entries with bNewClockSetting use the newer calls and also reset the power cap
                // to 100; other entries reset only GPU and memory clocks to 0.
                for (int i = 0; i < List_Support_Index.Count; i++)
                {
                    /// For Clock Setting API Change
                    if (Fun_VGA.List_VGA_AdapterSettings[i].bNewClockSetting)
                    {
                        Class_NDA.NDA_SetGPUClock_Destroy(List_Support_Index[i], 0);
                        Class_NDA.NDA_SetMemoryClock_2(List_Support_Index[i], 0);
                        Class_NDA.NDA_SetPowerCap(List_Support_Index[i], 100);
                    }
                    else
                    {
                        Class_NDA.NDA_SetGPUClock(List_Support_Index[i], 0);
                        Class_NDA.NDA_SetMemoryClock(List_Support_Index[i], 0);
                    }
                }

            }
            #endregion

            // Fan default is one call without a card index, made once whether or not any card
            // matched.
            Set_FanSpeedToDefault();
            Class_NDA.NDA_Unload();

        }
        #endregion

        #region Private Function
        private bool Set_FanSpeedToDefault()
        {
            return Class_NDA.NDA_SetDefaultFanSpeed();
        }

        /// <summary>
        /// Takes a position, not a driver index: it reads the driver index back from
        /// Array_GraphicsInfo, which Monitor must have filled first.
        /// </summary>
        public int Get_GetFanSpeed(int iAdapterIndex)
        {
            int FanSpeed = 0;
            Class_NDA.NDA_GetFanSpeed(Array_GraphicsInfo[iAdapterIndex].iAdapterIndex, out FanSpeed);
            return FanSpeed;
        }

        /// <summary>
        /// Entries with either bNewClockSetting or bNewVoltageGet read voltage through
        /// NDA_GetVoltage_2; the rest use NDA_GetVoltage.
        /// </summary>
        public float Get_GetVoltage(int iAdapterIndex)
        {
            int Voltage = 0;
            /// For Clock Setting change
            if ((Fun_VGA.List_VGA_AdapterSettings[iAdapterIndex].bNewClockSetting) || (Fun_VGA.List_VGA_AdapterSettings[iAdapterIndex].bNewVoltageGet))
            {
                Class_NDA.NDA_GetVoltage_2(Array_GraphicsInfo[iAdapterIndex].iAdapterIndex, out Voltage);
            }
            else
            {
                Class_NDA.NDA_GetVoltage(Array_GraphicsInfo[iAdapterIndex].iAdapterIndex, out Voltage);
            }
            
            // Scales the raw integer by one millionth, so a reading of 1050000 returns 1.05.
            return (float)(Voltage * 0.000001);
        }

        /// <summary>
        /// Does nothing unless Init_VGA_NVIDIA_Status is set; it first refreshes the card info and
        /// then applies or undoes the very-cool fan override.
        /// </summary>
        public void Monitor()
        {
            int Count = 0;

            if (Fun_VGA.Init_VGA_NVIDIA_Status)
            {
                #region Update Array_GraphicsInfo

                if (List_Support_Index.Count > 0)
                {
                    // The array is sized on the first call and reused after that.
                    if (Array_GraphicsInfo == null)
                    {
                        Array_GraphicsInfo = new NDA_GraphicsInfo[List_Support_Index.Count];
                    }

                    // Reset before the scan so the last card reporting IsPrimaryDisplay wins, and
                    // position 0 is used when none does.
                    MainAdapterIndex = 0;

                    for (int i = 0; i < List_Support_Index.Count; i++)
                    {
                        Count = List_Support_Index[i];
                        // Each slot starts from a fresh NDA_GraphicsInfo, so a failed query leaves
                        // default values rather than the previous call's data.
                        Array_GraphicsInfo[i] = new NDA_GraphicsInfo();
                        NDA_GraphicsInfo gInfo;
                        if (Class_NDA.NDA_GetGraphicsInfo(Count, out gInfo))
                        {
                            Array_GraphicsInfo[i] = gInfo;
                        }

                        if (Array_GraphicsInfo[i].IsPrimaryDisplay)
                        {
                            MainAdapterIndex = i;
                        }
                    } 
                }

                #endregion

                #region Very Cool Mode
                // The fan override is skipped entirely while a process with either of the two
                // listed names is running.
                if ((Process.GetProcessesByName("PELRAVELFanControl").Length == 0) && (Process.GetProcessesByName("MSIVGAFanControl").Length == 0))
                {
                    if ((List_Support_Index.Count > 0) && (Array_GraphicsInfo != null) && (Array_GraphicsInfo.Length > 0))
                    {
                        for (int i = 0; i < List_Support_Index.Count; i++)
                        {
                            // Fan_Snow records that the override was applied, so turning very-cool
                            // off restores the fans on the next Monitor call.
                            if (Fun_VGA.Fan_VeryCool_Status)
                            {
                                // Full speed is sent through the general call and through two I2C
                                // writes at address 0x5C with the listed register and value
                                // arguments.
                                Class_NDA.NDA_SetFanSpeedPercent(List_Support_Index[i], 100);
                                //For Snow
                                Class_NDA.NDA_SetFanSpeedPercentForI2C(List_Support_Index[i], 0x5C, 100, 0);
                                Class_NDA.NDA_SetFanSpeedPercentForI2C(List_Support_Index[i], 0x5C, 0x60, 100);

                                Fun_VGA.Fan_Snow = true;

                            }
                            else if (Fun_VGA.Fan_Snow)
                            {
                                // Restores default fans and sends one I2C write, then clears
                                // Fan_Snow so this restore does not repeat on later passes.
                                Set_FanSpeedToDefault();
                                //For Snow
                                Class_NDA.NDA_SetFanSpeedPercentForI2C(List_Support_Index[i], 0x5C, 0x64, 1);
                                Fun_VGA.Fan_Snow = false;
                            }
                            

                        }

                    }
                }
                #endregion
            }
            
        }

        public void Set_ZeroFrozr(bool state)
        {
            bZeroFrozr = state;
        }
        #endregion

        #region Mode Function
        /// <summary>
        /// OC and Gaming turn keep mode on, while Silent and None turn it off; each mode then
        /// writes the chosen preset to every matched card.
        /// </summary>
        public void Set_OC_Mode()
        {
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0))
            {
                // The non-empty clock list guard implies Init_NDA_Fn matched at least one card,
                // since all aligned lists are filled together.
                if (!SetKeep)
                {
                    SetKeepMode(true);
                }
                // Entries with bNewClockSetting send GPU and memory clock in one call and set the
                // power cap to 100; the rest set the two clocks separately.
                for (int i = 0; i < List_Support_Index.Count; i++)
                {
                    /// For Clock Setting change
                    if (Fun_VGA.List_VGA_AdapterSettings[i].bNewClockSetting)
                    {
                        Class_NDA.NDA_SetGPUClock_2(List_Support_Index[i], List_ClockSetting[i].Clock_OC, List_MemoryClockSetting[i].MemoryClock_OC);
                        Class_NDA.NDA_SetPowerCap(List_Support_Index[i], 100f);
                    }
                    else
                    {
                        Class_NDA.NDA_SetGPUClock(List_Support_Index[i], List_ClockSetting[i].Clock_OC);
                        Class_NDA.NDA_SetMemoryClock(List_Support_Index[i], List_MemoryClockSetting[i].MemoryClock_OC);
                    }
                }

            }
        }
        /// <summary>
        /// Same steps as Set_OC_Mode, using the Gaming values from the aligned clock and
        /// memory-clock lists.
        /// </summary>
        public void Set_Gaming_Mode()
        {
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0))
            {
                if (!SetKeep)
                {
                    SetKeepMode(true);
                }
                for (int i = 0; i < List_Support_Index.Count; i++)
                {
                    /// For Clock Setting change
                    if (Fun_VGA.List_VGA_AdapterSettings[i].bNewClockSetting)
                    {
                        Class_NDA.NDA_SetGPUClock_2(List_Support_Index[i], List_ClockSetting[i].Clock_Gaming, List_MemoryClockSetting[i].MemoryClock_Gaming);
                        Class_NDA.NDA_SetPowerCap(List_Support_Index[i], 100f);
                    }
                    else
                    {
                        Class_NDA.NDA_SetGPUClock(List_Support_Index[i], List_ClockSetting[i].Clock_Gaming);
                        Class_NDA.NDA_SetMemoryClock(List_Support_Index[i], List_MemoryClockSetting[i].MemoryClock_Gaming);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as the other modes but turns keep mode off and uses the Silent values.
        /// </summary>
        public void Set_Silent_Mode()
        {
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0))
            {
                if (SetKeep)
                {
                    SetKeepMode(false);
                }
                for (int i = 0; i < List_Support_Index.Count; i++)
                {
                    /// For Clock Setting change
                    if (Fun_VGA.List_VGA_AdapterSettings[i].bNewClockSetting)
                    {
                        Class_NDA.NDA_SetGPUClock_2(List_Support_Index[i], List_ClockSetting[i].Clock_Silent, List_MemoryClockSetting[i].MemoryClock_Silent);
                        // Silent is the only mode that sets the power cap from the entry's
                        // iPower_Limit instead of 100.
                        Class_NDA.NDA_SetPowerCap(List_Support_Index[i], Fun_VGA.List_VGA_AdapterSettings[i].iPower_Limit);
                    }
                    else
                    {
                        Class_NDA.NDA_SetGPUClock(List_Support_Index[i], List_ClockSetting[i].Clock_Silent);
                        Class_NDA.NDA_SetMemoryClock(List_Support_Index[i], List_MemoryClockSetting[i].MemoryClock_Silent);
                    }
                }

            }
        }

        /// <summary>
        /// Writes 0 for both clocks and a power cap of 100, the same values Destroy_NDA_Fn uses for
        /// entries with bNewClockSetting.
        /// </summary>
        public void Set_None_Mode()
        {
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0))
            {
                if (SetKeep)
                {
                    SetKeepMode(false);
                }
                for (int i = 0; i < List_Support_Index.Count; i++)
                {
                    /// For Clock Setting change
                    if (Fun_VGA.List_VGA_AdapterSettings[i].bNewClockSetting)
                    {
                        Class_NDA.NDA_SetGPUClock_2(List_Support_Index[i], 0, 0);
                        Class_NDA.NDA_SetPowerCap(List_Support_Index[i], 100f);
                    }
                    else
                    {
                        Class_NDA.NDA_SetGPUClock(List_Support_Index[i], 0);
                        Class_NDA.NDA_SetMemoryClock(List_Support_Index[i], 0);
                    }
                }
            }
        }
        #endregion

        #region G-Sync Function
        /// <summary>
        /// Returns whatever NDA_Get_G_Sync writes to its out argument; false is only the starting
        /// value.
        /// </summary>
        public bool Get_G_Sync_State()
        {
            bool bActive = false;
            Class_NDA.NDA_Get_G_Sync(out bActive);

            return bActive;
        }

        public void Set_G_Sync_State(bool state)
        {
            Class_NDA.NDA_Set_G_Sync(state);
        }
        #endregion
        #region LED Function

        /// <summary>
        /// Sends the value to every matched card; target 1 is written as well only when SLI
        /// illumination is supported and more than one card matched.
        /// </summary>
        public void Set_IlluminationAll(int value)
        {
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0))
            {
                for (int i = 0; i < List_Support_Index.Count; i++)
                {
                    // This SLI check is repeated on every pass of the loop because the flag and
                    // count do not change inside it.
                    if (Fun_VGA.Init_NVIDIA_SLI_Illumination && List_Support_Index.Count > 1)
                    {
                        Class_NDA.NDA_SetIlluminationParm(List_Support_Index[i], 1, value);
                    }
                    Class_NDA.NDA_SetIlluminationParm(List_Support_Index[i], 0, value);
                }
            }
        }
        /// <summary>
        /// Parameters go to Class_NDA unchanged; with SLI illumination and more than one card the
        /// same call is sent twice per card.
        /// </summary>
        public void Set_IlluminationAllColor_RGB(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int time = 4, int darktime = 0, int bright = 0, int r = 32, int g = 32, int b = 32, bool One = false)
        {
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0))
            {
                for (int i = 0; i < List_Support_Index.Count; i++)
                {
                    if (Fun_VGA.Init_NVIDIA_SLI_Illumination && List_Support_Index.Count > 1)
                    {
                        Class_NDA.NDA_SetIlluminationParmColor_RGB(List_Support_Index[i], cmd, led1, led2, ontime, offtime, time, darktime, bright, r, g, b, One);
                    }
                    Class_NDA.NDA_SetIlluminationParmColor_RGB(List_Support_Index[i], cmd, led1, led2, ontime, offtime, time, darktime, bright, r, g, b, One);
                }
            }
        }
        /// <summary>
        /// Sends the music colour to every matched card with no SLI check.
        /// </summary>
        public void Set_IlluminationAllColor_Music(int led, int bright, int r, int g, int b)
        {
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0))
            {
                for (int i = 0; i < List_Support_Index.Count; i++)
                {
                    Class_NDA.NDA_SetIlluminationParmColor_Music(List_Support_Index[i], led, bright, r, g, b);
                }
            }
        }
        /// <summary>
        /// Writes only target 1, and only when the SLI illumination flag is set; otherwise nothing
        /// is sent.
        /// </summary>
        public void Set_IlluminationSLI(int value)
        {
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0) && (List_Support_Index.Count > 0))
            {
                for (int i = 0; i < List_Support_Index.Count; i++)
                {
                    if (Fun_VGA.Init_NVIDIA_SLI_Illumination)
                    {
                        Class_NDA.NDA_SetIlluminationParm(List_Support_Index[i], 1, value);
                    }

                }
            }
        }
        /// <summary>
        /// The GTX1 methods address position 0 of List_Support_Index, the first matched card.
        /// </summary>
        public void Set_IlluminationGTX1(int value)
        {
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0) && (List_Support_Index.Count > 0))
            {
                /// GTX1 Set LED
                Class_NDA.NDA_SetIlluminationParm(List_Support_Index[0], 0, value);
            }
        }

        public void Set_IlluminationGTX1Color_RGB(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int time = 4, int darktime = 0, int bright = 0, int r = 32, int g = 32, int b = 32, bool One = false)
        {
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0) && (List_Support_Index.Count > 0))
            {
                Class_NDA.NDA_SetIlluminationParmColor_RGB(List_Support_Index[0], cmd, led1, led2, ontime, offtime, time, darktime, bright, r, g, b, One);
            }
        }
        public void Set_IlluminationGTX1Color_Music(int led, int bright, int r, int g, int b)
        {
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0) && (List_Support_Index.Count > 0))
            {
                Class_NDA.NDA_SetIlluminationParmColor_Music(List_Support_Index[0], led, bright, r, g, b);
            }
        }

        /// <summary>
        /// The GTX2 methods address position 1 and need at least two matched cards; with fewer they
        /// do nothing.
        /// </summary>
        public void Set_IlluminationGTX2(int value)
        {
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0) && (List_Support_Index.Count > 1))
            {
                /// GTX2 Set LED
                Class_NDA.NDA_SetIlluminationParm(List_Support_Index[1], 0, value);
            }
        }
        public void Set_IlluminationGTX2Color_RGB(int cmd, int led1, int led2, int ontime = 0, int offtime = 0, int time = 4, int darktime = 0, int bright = 0, int r = 32, int g = 32, int b = 32, bool One = false)
        {
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0) && (List_Support_Index.Count > 1))
            {
                Class_NDA.NDA_SetIlluminationParmColor_RGB(List_Support_Index[1], cmd, led1, led2, ontime, offtime, time, darktime, bright, r, g, b, One);
            }
        }
        public void Set_IlluminationGTX2Color_Music(int led, int bright, int r, int g, int b)
        {
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0) && (List_Support_Index.Count > 1))
            {
                Class_NDA.NDA_SetIlluminationParmColor_Music(List_Support_Index[1], led, bright, r, g, b);
            }
        }

        /// <summary>
        /// Reads target 0 of the first matched card, and returns 0 when none matched.
        /// </summary>
        public int Get_Illumination()
        {
            int Illumination = 0;
            if ((List_ClockSetting != null) && (List_ClockSetting.Count > 0))
            {
                Class_NDA.NDA_GetIlluminationParm(List_Support_Index[0], 0, out Illumination);
            }
            return Illumination;
        }
        #endregion
        #region Get VGA Info

        /// <summary>
        /// Reads the clock from the driver through List_Support_Index[0] instead of the cached
        /// Array_GraphicsInfo, and returns 0 when no card matched.
        /// </summary>
        public int Get_GPUClock(int iAdapterIndex)
        {
            int Clock = 0;
            if (List_Support_Index != null && List_Support_Index.Count > 0)
            {
                Class_NDA.NDA_GetGPUClock(List_Support_Index[0], out Clock);
            }
            return Clock;

        }

        /// <summary>
        /// Gives current clock as a whole percent of max clock. Example: current 1234 and max 2000
        /// give 123400 / 2000 = 61.7, which Convert.ToInt16 rounds to 62; a zero current or max
        /// returns 0.
        /// </summary>
        public int Get_Performance(int iAdapterIndex)
        {
            if (List_Support_Index != null && List_Support_Index.Count > 0)
            {
                float Clock = Array_GraphicsInfo[iAdapterIndex].GPU_Clock_Current * 100;
                float Clock_Max = Array_GraphicsInfo[iAdapterIndex].GPU_Clock_Max;

                if (Clock > 0 && Clock_Max > 0)
                {
                    return Convert.ToInt16(Math.Round(Clock / Clock_Max, 1));
                }
            }
            return 0;
        }
        /// <summary>
        /// These readers return values cached by the last Monitor call; the guard checks only
        /// List_Support_Index, so Array_GraphicsInfo must already have been filled.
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
            return 0;
        }

        public int Get_VRAM_Performance(int iAdapterIndex)
        {
            if (List_Support_Index != null && List_Support_Index.Count > 0)
            {
                return Array_GraphicsInfo[iAdapterIndex].VRAM_Usage;
            }
            return 0;
        }

        /// <summary>
        /// Returns the current fan percent, the same field Get_Current_Fan reads.
        /// </summary>
        public int Get_Noise_Level(int iAdapterIndex)
        {
            if (List_Support_Index != null && List_Support_Index.Count > 0)
            {
                return Array_GraphicsInfo[iAdapterIndex].GPU_FanPercent_Current;
            }
            return 0;
        }
        #endregion

        #region Theme
        /// <summary>
        /// Returns true for any argument.
        /// </summary>
        private bool SetKeepMode(bool KeepStatus)
        {
            return true; 
        }

        /// <summary>
        /// Returns false whatever the registry holds.
        /// </summary>
        private bool SearchRegPath()
        {
            bool bFind = false;

 
            return bFind;
        }
        #endregion
    }

}
