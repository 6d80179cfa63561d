/*
 * Flag bits for the hardware features an audio endpoint supports.
 */
using System;

namespace CoreAudioApi
{
    [Flags]
    public enum EEndpointHardwareSupport
    {
        Volume = 0x00000001,
        Mute = 0x00000002,
        Meter = 0x00000004
    }
}
