namespace PellaTia
{
    /// <summary>
    /// The worker threads of CSyncControl.ControlThread.
    /// </summary>
    public enum EnumThreaType
    {
        TSTimer,
        TSCheckSync,
        TSExcuteSync,
        TSAudioVolume,
        TSPing
    }
}
