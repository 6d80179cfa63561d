namespace PellaTia
{
    /// <summary>
    /// Kind of a CLog entry. ERROR and CRASH make CLog.PrintLog return false.
    /// </summary>
    public enum LogType
    {
        PASS,
        ERROR,
        WARNING,
        CRASH
    }
}
