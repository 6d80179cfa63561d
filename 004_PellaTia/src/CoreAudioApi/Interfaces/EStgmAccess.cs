/*
 * Access modes for opening a property store.
 */
namespace CoreAudioApi.Interfaces
{
    internal enum EStgmAccess
    {
        STGM_READ = 0x00000000,
        STGM_WRITE = 0x00000001,
        STGM_READWRITE = 0x00000002
    }
}
