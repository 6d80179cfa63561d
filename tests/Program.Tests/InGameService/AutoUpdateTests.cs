/*
 * Drives AutoUpdate against a temporary local install and a remote folder served by FileServer on
 * a free loopback port. The local Versions.xml records app 1.0 and Supports.xml 1.0; publish
 * writes the remote Versions.xml, a new Supports.xml and a 200000-byte Setup.exe. Each step
 * reports through an event, so run subscribes first, then starts the step and waits for the
 * event's sender and arguments. The patch and installer tests check versions first through
 * checkedUpdate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using AutoUpdateLibrary;
using UpdateServer;
using Xunit;

namespace Program.Tests.InGameService
{
    // The updater as the service runs it: the update location comes from the local Versions.xml (UpdateUrl),
    // served by the UpdateServer stand-in on 127.0.0.1.
    public class AutoUpdateTests : IDisposable
    {
        /// <summary>
        /// A Guid in the root's name keeps each test instance's folders apart, and Dispose deletes
        /// the root recursively.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "autoupdate-tests-" + Guid.NewGuid().ToString("N"));
        readonly string localDir;
        readonly string remoteDir;
        readonly FileServer server;

        public AutoUpdateTests()
        {
            localDir = Directory.CreateDirectory(Path.Combine(root, "local")).FullName;
            remoteDir = Directory.CreateDirectory(Path.Combine(root, "remote")).FullName;
            Directory.CreateDirectory(Path.Combine(localDir, "InGame"));
            Directory.CreateDirectory(Path.Combine(remoteDir, "InGame"));

            // Binding port 0 lets the system pick a free port, which is read and then released for
            // FileServer to take.
            var portListener = new TcpListener(IPAddress.Loopback, 0);
            portListener.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)portListener.LocalEndpoint).Port + "/";
            portListener.Stop();

            File.WriteAllText(Path.Combine(localDir, "Versions.xml"),
                "<Versions UpdateUrl=\"" + url + "\"><App Version=\"1.0\"/><File Name=\"InGame/Supports.xml\" Version=\"1.0\"/></Versions>");
            // The content "old" lets the patch test tell whether the file was replaced by the
            // remote "new".
            File.WriteAllText(Path.Combine(localDir, "InGame", "Supports.xml"), "old");

            server = new FileServer(remoteDir, url);
            server.Start();
        }

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(root, true);
        }

        private void publish(string appVersion, string fileVersion)
        {
            File.WriteAllText(Path.Combine(remoteDir, "Versions.xml"),
                "<Versions><App Version=\"" + appVersion + "\" Installer=\"Setup.exe\"/><File Name=\"InGame/Supports.xml\" Version=\"" + fileVersion + "\"/></Versions>");
            File.WriteAllText(Path.Combine(remoteDir, "InGame", "Supports.xml"), "new");
            // 200000 zero bytes give an installer whose length the download test checks.
            File.WriteAllBytes(Path.Combine(remoteDir, "Setup.exe"), new byte[200000]);
        }

        private static (object Sender, UpdateEventArgs Args) run(Action<EventHandler<UpdateEventArgs>> subscribe, Action start)
        {
            // TrySetResult keeps only the first event, so a second raise of the same event does
            // not throw.
            var done = new TaskCompletionSource<(object, UpdateEventArgs)>();
            subscribe((s, e) => done.TrySetResult((s, e)));
            start();
            // A step that never raises its event fails here after 20 seconds instead of blocking
            // the test.
            Assert.True(done.Task.Wait(TimeSpan.FromSeconds(20)), "no event");
            return done.Task.Result;
        }

        private (object Sender, UpdateEventArgs Args) check(AutoUpdate update)
        {
            return run(h => update.OnVersionCheckCompleted += h, update.CheckVersionAsync);
        }

        private AutoUpdate checkedUpdate(string appVersion, string fileVersion)
        {
            publish(appVersion, fileVersion);
            var update = new AutoUpdate(localDir, null, "Versions.xml", false, null);
            check(update);
            return update;
        }

        [Fact]
        public void CheckVersion_ListsPatchAndInstaller_WhenRemoteIsNewer()
        {
            publish("1.1", "1.0.1");

            var result = check(new AutoUpdate(localDir, null, "Versions.xml", false, null));

            Assert.Equal(UpdateStatus.VersionConfigurationXmlDownloadSucceeded, result.Args.Result);
            // The sender's list holds the patch status for Supports.xml 1.0.1 over 1.0, followed
            // by the installer status for app 1.1 over 1.0.
            Assert.Equal(new List<UpdateStatus> { UpdateStatus.RestartToApplyAppPackageRequired, UpdateStatus.AppInstallerAvailable }, result.Sender);
        }

        [Fact]
        public void CheckVersion_ListsNothing_WhenUpToDate()
        {
            publish("1.0", "1.0");

            var result = check(new AutoUpdate(localDir, null, "Versions.xml", false, null));

            Assert.Equal(UpdateStatus.VersionConfigurationXmlDownloadSucceeded, result.Args.Result);
            Assert.Empty((List<UpdateStatus>)result.Sender);
        }

        [Fact]
        public void CheckVersion_Fails_WhenTheUpdateLocationHasNoVersionFile()
        {
            // Nothing is published, so the remote folder has no Versions.xml: the sender is null
            // and the cause is in InnerException.
            var result = check(new AutoUpdate(localDir, null, "Versions.xml", false, null));

            Assert.Equal(UpdateStatus.VersionConfigurationXmlDownloadFailed, result.Args.Result);
            Assert.Null(result.Sender);
            Assert.NotNull(result.Args.InnerException);
        }

        [Fact]
        public void PatchFiles_AreDownloadedAppliedAndRecorded()
        {
            var update = checkedUpdate("1.0", "1.0.1");

            Assert.Equal(UpdateStatus.PatchFilesDownloadSucceeded, run(h => update.OnPatchFilesDownloadCompleted += h, update.DownloadPatchFilesAsync).Args.Result);
            Assert.Equal(UpdateStatus.PatchFilesApplySucceeded, run(h => update.OnPatchFilesApplyCompleted += h, update.ApplyPatchFiles).Args.Result);

            Assert.Equal("new", File.ReadAllText(Path.Combine(localDir, "InGame", "Supports.xml")));
            // A new check finds nothing to do, so applying the patch also recorded Supports.xml's
            // new version in the local Versions.xml.
            Assert.Empty((List<UpdateStatus>)check(new AutoUpdate(localDir, null, "Versions.xml", false, null)).Sender);
        }

        [Fact]
        public void PatchDownload_Fails_WhenTheFileIsMissing()
        {
            var update = checkedUpdate("1.0", "1.0.1");
            // The remote file is deleted after the check, so only the download fails.
            File.Delete(Path.Combine(remoteDir, "InGame", "Supports.xml"));

            var result = run(h => update.OnPatchFilesDownloadCompleted += h, update.DownloadPatchFilesAsync);

            Assert.Equal(UpdateStatus.PatchFilesDownloadFailed, result.Args.Result);
            Assert.NotNull(result.Args.InnerException);
        }

        [Fact]
        public void PatchApply_Fails_WhenTheLocalFileCannotBeReplaced()
        {
            var update = checkedUpdate("1.0", "1.0.1");
            run(h => update.OnPatchFilesDownloadCompleted += h, update.DownloadPatchFilesAsync);
            File.Delete(Path.Combine(localDir, "InGame", "Supports.xml"));
            // A folder now has the file's name and cannot be replaced by a file, so applying
            // fails, and the local Versions.xml must still list 1.0.
            Directory.CreateDirectory(Path.Combine(localDir, "InGame", "Supports.xml"));

            var result = run(h => update.OnPatchFilesApplyCompleted += h, update.ApplyPatchFiles);

            Assert.Equal(UpdateStatus.PatchFilesApplyFailed, result.Args.Result);
            Assert.NotNull(result.Args.InnerException);
            Assert.Contains("<File Name=\"InGame/Supports.xml\" Version=\"1.0\"/>", File.ReadAllText(Path.Combine(localDir, "Versions.xml")));
        }

        [Fact]
        public void AppInstaller_IsDownloadedWithProgress()
        {
            var update = checkedUpdate("1.1", "1.0");
            var progress = new List<UpdateEventArgs>();
            // Progress may be reported on other threads, so the list is locked both when an entry
            // is added and when it is read.
            update.OnAppInstallerDownloadProgressed += (s, e) => { lock (progress) progress.Add(e); };

            var result = run(h => update.OnAppInstallerDownloadCompleted += h, update.DownloadAppInstallerAsync);

            Assert.Equal(UpdateStatus.AppInstallerDownloadSucceeded, result.Args.Result);
            // The sender is the path of the downloaded installer, and its length shows that all
            // 200000 bytes arrived.
            Assert.Equal(200000, new FileInfo((string)result.Sender).Length);
            lock (progress)
                Assert.Contains(progress, e => e.Result == UpdateStatus.AppInstallerDownloadProgressChanged && e.InnerEventArgs is DownloadProgressChangedEventArgs);
        }
    }
}
