/*
 * Holds the callback type for endpoint volume notifications.
 */
namespace CoreAudioApi
{
    /// <summary>
    /// Handlers receive one AudioVolumeNotificationData describing the volume change.
    /// </summary>
    public delegate void AudioEndpointVolumeNotificationDelegate(AudioVolumeNotificationData data);
}
