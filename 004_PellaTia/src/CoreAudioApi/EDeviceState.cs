/*
 * Flag bits for endpoint device states, which can be combined with bitwise OR.
 */
using System;

namespace CoreAudioApi
{
    [Flags]
    public enum EDeviceState : uint
    {
        DEVICE_STATE_ACTIVE = 0x00000001,
        DEVICE_STATE_UNPLUGGED = 0x00000002,
        DEVICE_STATE_NOTPRESENT = 0x00000004,
        /// <summary>
        /// DEVICE_STATEMASK_ALL is 7, which is 1 | 2 | 4, so it covers all three single states.
        /// </summary>
        DEVICE_STATEMASK_ALL = 0x00000007
    }
}
