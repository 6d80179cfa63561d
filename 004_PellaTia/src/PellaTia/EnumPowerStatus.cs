namespace PellaTia
{
    /// <summary>
    /// System power state handed to CBaseData.BasePowerStatus and CSyncControl.SyncPowerStatus.
    /// </summary>
    public enum EnumPowerStatus
    {
        ENTERSUSPEND,
        RESUMESUSPEND
    }
}
