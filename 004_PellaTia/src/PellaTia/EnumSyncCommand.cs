namespace PellaTia
{
    /// <summary>
    /// Commands for the LED Core in bytes 0 and 1 of SYNC\SyncStatus. 0x0101 (get ready), 0x0102 and
    /// 0xF001 are written as plain numbers by their callers.
    /// </summary>
    public enum EnumSyncCommand : ushort
    {
        CMD_PLAY_READYSETTING = 0x0201,
        CMD_PLAY_UNREADYSETTING = 0x0202,
        CMD_PLAY_ST_STOP = 0x0203,
        CMD_PLAY_DEBUG = 0x0F01,
        CMD_PLAY_UNDEBUG = 0x0F02
    }
}
