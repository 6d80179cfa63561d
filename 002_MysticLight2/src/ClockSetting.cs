namespace MysticLight2
{
    /// <summary>
    /// GPU clock of the OC, Gaming and Silent modes.
    /// </summary>
    public struct ClockSetting
    {
        public int Clock_OC;
        public int Clock_Gaming;
        public int Clock_Silent;
    }
}
