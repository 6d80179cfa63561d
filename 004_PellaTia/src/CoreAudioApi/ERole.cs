/*
 * Roles that an audio endpoint can be chosen for.
 */
namespace CoreAudioApi
{
    public enum ERole
    {
        eConsole = 0,
        eMultimedia = 1,
        eCommunications = 2,
        /// <summary>
        /// ERole_enum_count is the count of the three real roles, not a role.
        /// </summary>
        ERole_enum_count = 3
    }
}
