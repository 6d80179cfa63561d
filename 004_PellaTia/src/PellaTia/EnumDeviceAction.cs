namespace PellaTia
{
    /// <summary>
    /// What CLEDParser.VerifySupportDevice does with the device identifiers it is given.
    /// </summary>
    public enum EnumDeviceAction
    {
        Init,
        AddDevice,
        RemoveDevice
    }
}
