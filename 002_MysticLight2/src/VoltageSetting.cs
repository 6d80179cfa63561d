namespace MysticLight2
{
    /// <summary>
    /// GPU voltage of the OC, Gaming and Silent modes.
    /// </summary>
    public struct VoltageSetting
    {
        public int Voltage_OC;
        public int Voltage_Gaming;
        public int Voltage_Silent;
    }
}
