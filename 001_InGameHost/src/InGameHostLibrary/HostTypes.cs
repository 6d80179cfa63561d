namespace InGameHostLibrary
{
    // The values the service posts with window message 32785 (wParam 7, 8, 9 and 255), and the
    // overlay settings the host sends as size=N and locid=N.

    public enum HostOverlayVisibleType
    {
        HostOverlayHide = 0,
        HostOverlayShow = 1
    }

    public enum HostUpdateStateType
    {
        HostNewAppIsAvailableToDownload = 1,
        HostUpdateTerminated = 14,
        HostUpdateOnCompleted = 16
    }

    public enum HostLogInEnvironmentNotifyType
    {
        HostFlashPlayerIsTooOld = 0,
        HostFlashPlayerNeedToUpdate = 1,
        HostDirectXIsNotReady = 2,
        HostCriticalFilesMissed = 3,
        HostMSVCRuntimeNotInstalled = 4,
        HostOtherOverlayAppIsDetected = 5
    }

    public enum HostChangedShutdownApplicationType
    {
        HostChangedShutdownApplicationForUpdate = 0
    }

    public enum HostOverlaySize
    {
        HostSizeWQVGA = 0,
        HostSizeHVGAWide = 1,
        HostSizeWVGAWide = 2
    }

    public enum HostOverlayLocId
    {
        HostRight_top = 0,
        HostCenter_top = 1,
        HostLeft_top = 2,
        HostLeft_center = 3,
        HostRight_center = 5,
        HostRight_bottom = 6,
        HostCenter_bottom = 7,
        HostLeft_bottom = 8
    }
}
