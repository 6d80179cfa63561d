namespace MysticLight2
{
    /// <summary>
    /// Memory clock of the OC, Gaming and Silent modes.
    /// </summary>
    public struct MemoryClockSetting
    {
        public int MemoryClock_OC;
        public int MemoryClock_Gaming;
        public int MemoryClock_Silent;
    }
}
