/*
 * Audio session states, with inactive as 0, active as 1 and expired as 2.
 */
namespace CoreAudioApi
{
    public enum AudioSessionState
    {
        AudioSessionStateInactive = 0,
        AudioSessionStateActive = 1,
        AudioSessionStateExpired = 2
    }
}
