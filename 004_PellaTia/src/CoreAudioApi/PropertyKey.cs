/*
 * Identifies a property by format GUID plus property id.
 */
using System;

namespace CoreAudioApi
{
    public struct PropertyKey
    {
        public Guid fmtid;
        public int pid;
    }
}
