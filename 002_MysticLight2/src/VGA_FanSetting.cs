namespace MysticLight2
{
    /// <summary>
    /// A point of a fan curve: fan speed in percent at a temperature in °C (1 to 100).
    /// </summary>
    public struct VGA_FanSetting
    {
        public int Temperature;
        public int RPM_Percent;
    }
}
