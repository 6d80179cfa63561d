namespace InGameCommonLibrary
{
    /// <summary>
    /// The service's hotkeys are the numbers of the pipe message hotkey=&lt;n&gt;,...; the host's
    /// stand for the same three hotkeys in the same order.
    /// </summary>
    public enum HotkeySettingTypes
    {
        OverlayVisibility = 0,
        OverlayMouseStatus = 1,
        OverlayAlphaDecrease = 2,
        HostOverlayVisibilityHotkey = 3,
        HostOverlayMouseStatusHotkey = 4,
        HostOverlayOpacityDCRHotkey = 5
    }
}
