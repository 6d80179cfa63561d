namespace MysticLight2
{
    /// <summary>
    /// One supported card: how it is recognised (PNP string, BIOS part number) and its fan curve,
    /// clock, memory clock, voltage and power settings.
    /// </summary>
    public class VGA_AdapterSettings
    {
        public string PNPString;
        public string BIOSNumber;
        public string AdapterName;
        public int iControlColorLED;
        public bool bControlLED;
        public bool bNewClockSetting;
        public bool bNewVoltageGet;
        /// <summary>
        /// Points of the fan curve, in rising temperature.
        /// </summary>
        public VGA_FanSetting[] VGA_FanSetting;
        public int Clock_OC, Clock_Gaming, Clock_Silent;
        public int Memory_OC, Memory_Gaming, Memory_Silent;
        public int Voltage_OC, Voltage_Gaming, Voltage_Silent;
        public float iPower_Limit;
    }
}
