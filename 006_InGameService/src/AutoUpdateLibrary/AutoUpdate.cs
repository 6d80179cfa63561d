using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml;

namespace AutoUpdateLibrary
{
    /// <summary>
    /// Updates the app in a local directory from an update location. The version file there (Versions.xml) lists
    /// the app's version with its installer, and the version of each file:
    /// &lt;Versions&gt;&lt;App Version="1.1" Installer="Setup.exe"/&gt;&lt;File Name="InGame/Supports.xml" Version="1.1"/&gt;&lt;/Versions&gt;
    /// A file newer than in the local version file is a patch; a newer app version means a new installer.
    /// Without a given update location, the one in the local version file's UpdateUrl attribute is used.
    /// Events arrive on the caller's synchronization context (the UI thread), where the asynchronous calls resume.
    /// </summary>
    public class AutoUpdate
    {
        readonly string localDirectory;
        readonly string versionFile;
        readonly bool isForceUpdate;
        readonly string[] excludedFiles;
        readonly string downloadDirectory = Path.Combine(Path.GetTempPath(), "PELRAVEL", "AutoUpdate", "Download");

        string remoteUrl;
        XmlDocument localVersions;
        XmlDocument remoteVersions;
        List<XmlElement> patchFiles = new List<XmlElement>();

        public event EventHandler<UpdateEventArgs> OnVersionCheckCompleted;
        public event EventHandler<UpdateEventArgs> OnPatchFileDownloadProgressed;
        public event EventHandler<UpdateEventArgs> OnPatchFilesDownloadCompleted;
        public event EventHandler<UpdateEventArgs> OnPatchFileApplyProgressed;
        public event EventHandler<UpdateEventArgs> OnPatchFilesApplyCompleted;
        public event EventHandler<UpdateEventArgs> OnAppInstallerDownloadProgressed;
        public event EventHandler<UpdateEventArgs> OnAppInstallerDownloadCompleted;
        public event EventHandler<UpdateEventArgs> OnAppInstallCompleted;

        /// <param name="remoteUrl">the update location; null takes it from the local version file</param>
        /// <param name="isForceUpdate">every listed file is a patch, whatever its version</param>
        /// <param name="excludedFiles">names of files that are never patched, or null</param>
        public AutoUpdate(string localDirectory, string remoteUrl, string versionFile, bool isForceUpdate, string[] excludedFiles)
        {
            this.localDirectory = localDirectory;
            this.remoteUrl = remoteUrl;
            this.versionFile = versionFile;
            this.isForceUpdate = isForceUpdate;
            this.excludedFiles = excludedFiles ?? new string[0];
        }

        /// <summary>
        /// Starts a copy of the running program, with the given files beside it, from a folder of its own, so that the
        /// copy can replace the program's files. The copy reads the local directory from the file LocalPath in its folder.
        /// </summary>
        public static void UseNewCallerInstance(string localDirectory, string arguments, string callerDirectory, string[] callerFiles)
        {
            callerDirectory = callerDirectory ?? Path.Combine(Path.GetTempPath(), "PELRAVEL", "AutoUpdate", "Caller");
            try
            {
                Directory.CreateDirectory(callerDirectory);
                foreach (string file in Directory.GetFiles(AppContext.BaseDirectory).Concat(callerFiles ?? new string[0]))
                {
                    File.Copy(file, Path.Combine(callerDirectory, Path.GetFileName(file)), true);
                }
                File.WriteAllText(Path.Combine(callerDirectory, "LocalPath"), localDirectory);

                Process.Start(new ProcessStartInfo(Path.Combine(callerDirectory, Path.GetFileName(Environment.ProcessPath)), arguments) { WorkingDirectory = callerDirectory });
            }
            catch (IOException ex)
            {
                // a copy started before still runs from that folder, and it does the update
                Trace.WriteLine("UseNewCallerInstance: " + ex.Message);
            }
        }

        /// <summary>
        /// Reports the list of what is to do (sender): RestartToApplyAppPackageRequired for patches,
        /// AppInstallerAvailable for a new installer; an empty list when the app is up to date.
        /// </summary>
        public async void CheckVersionAsync()
        {
            try
            {
                localVersions = new XmlDocument();
                string localVersionPath = Path.Combine(localDirectory, versionFile);
                if (File.Exists(localVersionPath))
                    localVersions.Load(localVersionPath);
                else
                    localVersions.LoadXml("<Versions />");

                remoteUrl = remoteUrl ?? localVersions.DocumentElement.GetAttribute("UpdateUrl");

                using (var client = new WebClient())
                {
                    remoteVersions = new XmlDocument();
                    remoteVersions.LoadXml(await client.DownloadStringTaskAsync(remoteUri(versionFile)));
                }
            }
            catch (Exception ex)
            {
                OnVersionCheckCompleted?.Invoke(null, new UpdateEventArgs { Result = UpdateStatus.VersionConfigurationXmlDownloadFailed, InnerException = ex });
                return;
            }

            patchFiles = findElements(remoteVersions, "File")
                .Where(f => !excludedFiles.Contains(f.GetAttribute("Name")))
                .Where(f => isForceUpdate || versionOf(f) > versionOf(findElement(localVersions, "File", f.GetAttribute("Name"))))
                .ToList();

            var statusList = new List<UpdateStatus>();
            if (patchFiles.Count > 0)
                statusList.Add(UpdateStatus.RestartToApplyAppPackageRequired);
            if (versionOf(findElement(remoteVersions, "App", null)) > versionOf(findElement(localVersions, "App", null)))
                statusList.Add(UpdateStatus.AppInstallerAvailable);

            OnVersionCheckCompleted?.Invoke(statusList, new UpdateEventArgs { Result = UpdateStatus.VersionConfigurationXmlDownloadSucceeded });
        }

        /// <summary>
        /// Downloads the patch files found by the version check into the download folder.
        /// </summary>
        public async void DownloadPatchFilesAsync()
        {
            try
            {
                using (var client = new WebClient())
                {
                    foreach (XmlElement patchFile in patchFiles)
                    {
                        string name = patchFile.GetAttribute("Name");
                        string downloadPath = Path.Combine(downloadDirectory, name);
                        Directory.CreateDirectory(Path.GetDirectoryName(downloadPath));
                        await client.DownloadFileTaskAsync(remoteUri(name), downloadPath);
                        OnPatchFileDownloadProgressed?.Invoke(name, new UpdateEventArgs { Result = UpdateStatus.PatchFilesDownloadSucceeded });
                    }
                }
            }
            catch (Exception ex)
            {
                OnPatchFilesDownloadCompleted?.Invoke(this, new UpdateEventArgs { Result = UpdateStatus.PatchFilesDownloadFailed, InnerException = ex });
                return;
            }

            OnPatchFilesDownloadCompleted?.Invoke(this, new UpdateEventArgs { Result = UpdateStatus.PatchFilesDownloadSucceeded });
        }

        /// <summary>
        /// Copies the downloaded patch files over the local ones and records each new version in the local version file.
        /// </summary>
        public void ApplyPatchFiles()
        {
            try
            {
                foreach (XmlElement patchFile in patchFiles)
                {
                    string name = patchFile.GetAttribute("Name");
                    string localPath = Path.Combine(localDirectory, name);
                    Directory.CreateDirectory(Path.GetDirectoryName(localPath));
                    File.Copy(Path.Combine(downloadDirectory, name), localPath, true);

                    XmlElement localFile = findElement(localVersions, "File", name);
                    if (localFile == null)
                    {
                        localFile = localVersions.CreateElement("File");
                        localFile.SetAttribute("Name", name);
                        localVersions.DocumentElement.AppendChild(localFile);
                    }
                    localFile.SetAttribute("Version", patchFile.GetAttribute("Version"));
                    localVersions.Save(Path.Combine(localDirectory, versionFile));

                    OnPatchFileApplyProgressed?.Invoke(name, new UpdateEventArgs { Result = UpdateStatus.PatchFilesApplySucceeded });
                }
            }
            catch (Exception ex)
            {
                OnPatchFilesApplyCompleted?.Invoke(this, new UpdateEventArgs { Result = UpdateStatus.PatchFilesApplyFailed, InnerException = ex });
                return;
            }

            OnPatchFilesApplyCompleted?.Invoke(this, new UpdateEventArgs { Result = UpdateStatus.PatchFilesApplySucceeded });
        }

        /// <summary>
        /// Downloads the installer named by the update location's version file; the completed event's sender is its path.
        /// </summary>
        public async void DownloadAppInstallerAsync()
        {
            string installerPath = null;
            try
            {
                string installerName = findElement(remoteVersions, "App", null).GetAttribute("Installer");
                installerPath = Path.Combine(downloadDirectory, installerName);
                Directory.CreateDirectory(downloadDirectory);

                using (var client = new WebClient())
                {
                    client.DownloadProgressChanged += (s, e) =>
                        OnAppInstallerDownloadProgressed?.Invoke(this, new UpdateEventArgs { Result = UpdateStatus.AppInstallerDownloadProgressChanged, InnerEventArgs = e });
                    await client.DownloadFileTaskAsync(remoteUri(installerName), installerPath);
                }
            }
            catch (Exception ex)
            {
                OnAppInstallerDownloadCompleted?.Invoke(installerPath, new UpdateEventArgs { Result = UpdateStatus.AppInstallerDownloadFailed, InnerException = ex });
                return;
            }

            OnAppInstallerDownloadCompleted?.Invoke(installerPath, new UpdateEventArgs { Result = UpdateStatus.AppInstallerDownloadSucceeded });
        }

        /// <summary>
        /// Runs the installer and waits for it; an exit code other than 0 is a failure.
        /// </summary>
        public async void InstallAppAsync(string installerPath)
        {
            try
            {
                int exitCode = await Task.Run(() =>
                {
                    using (Process installer = Process.Start(new ProcessStartInfo(installerPath) { WorkingDirectory = Path.GetDirectoryName(installerPath) }))
                    {
                        installer.WaitForExit();
                        return installer.ExitCode;
                    }
                });

                if (exitCode != 0)
                    throw new InvalidOperationException("The installer exited with code " + exitCode);
            }
            catch (Exception ex)
            {
                OnAppInstallCompleted?.Invoke(installerPath, new UpdateEventArgs { Result = UpdateStatus.AppInstallFailed, InnerException = ex });
                return;
            }

            OnAppInstallCompleted?.Invoke(installerPath, new UpdateEventArgs { Result = UpdateStatus.AppInstallSucceeded });
        }

        private Uri remoteUri(string name)
        {
            return new Uri(new Uri(remoteUrl.TrimEnd('/') + "/"), name);
        }

        private static IEnumerable<XmlElement> findElements(XmlDocument versions, string tag)
        {
            return versions.DocumentElement.GetElementsByTagName(tag).Cast<XmlElement>();
        }

        private static XmlElement findElement(XmlDocument versions, string tag, string name)
        {
            return findElements(versions, tag).FirstOrDefault(e => name == null || e.GetAttribute("Name") == name);
        }

        private static Version versionOf(XmlElement element)
        {
            Version version;
            return element != null && Version.TryParse(element.GetAttribute("Version"), out version) ? version : new Version(0, 0);
        }
    }
}
