namespace AutoUpdateLibrary
{
    /// <summary>
    /// The outcome that an AutoUpdate event reports in UpdateEventArgs.Result.
    /// </summary>
    public enum UpdateStatus
    {
        VersionConfigurationXmlDownloadSucceeded,
        VersionConfigurationXmlDownloadFailed,
        /// <summary>
        /// These two are never an event's Result; they are the entries of the list the version
        /// check sends as sender.
        /// </summary>
        RestartToApplyAppPackageRequired,
        AppInstallerAvailable,
        PatchFilesDownloadFailed,
        PatchFilesDownloadSucceeded,
        PatchFilesApplyFailed,
        PatchFilesApplySucceeded,
        AppInstallerDownloadProgressChanged,
        AppInstallerDownloadFailed,
        AppInstallerDownloadSucceeded,
        AppInstallSucceeded,
        AppInstallFailed
    }
}
