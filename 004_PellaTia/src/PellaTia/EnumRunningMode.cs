namespace PellaTia
{
    /// <summary>
    /// Running mode of this PC in Party Sync. The value is sent in decimal and read back as hex
    /// (CSyncFN), so every value stays below 10.
    /// </summary>
    public enum EnumRunningMode
    {
        Sleep = 0,
        Native = 1,
        Connected = 2,
        Master = 3,
        Slave = 4,
        WaitMaster = 5,
        WaitSlave = 6,
        Invitation = 7,
        WaitInvitation = 8
    }
}
