namespace MysticLight2
{
    /// <summary>
    /// Fan speed in percent at one temperature step of a 100-entry curve.
    /// </summary>
    public struct FanSetting
    {
        public int RPM_Percent;
    }
}
