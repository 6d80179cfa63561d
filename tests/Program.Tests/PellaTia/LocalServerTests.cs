using System;
using System.IO;
using System.Net.Http;
using System.Runtime.ExceptionServices;
using System.Threading;
using PellaTia;
using Xunit;

namespace Program.Tests.PellaTia
{
    /// <summary>
    /// The Web API and the phone server as CBaseData starts and stops them. The registry is
    /// absent here; the firewall rules go to a netsh that allows everything.
    /// </summary>
    [Collection("PellaTia")]
    public class LocalServerTests
    {
        private static Exception ServerCrash = null;

        static LocalServerTests()
        {
            // CNetwork starts "<system folder>\netsh.exe", which is "\netsh.exe" here and is looked up on PATH.
            string Folder = Path.Combine(Path.GetTempPath(), "PellaTiaNetsh-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, "\\netsh.exe"), "#!/bin/sh\nexit 0\n");
            File.SetUnixFileMode(Path.Combine(Folder, "\\netsh.exe"), UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            Environment.SetEnvironmentVariable("PATH", Folder + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));

            // An exception the phone server's thread leaves unhandled is kept for the test instead of ending the run.
            ExceptionHandling.SetUnhandledExceptionHandler(e =>
            {
                if (!(e.StackTrace ?? "").Contains(nameof(CBaseServer)))
                    return false;
                ServerCrash = e;
                return true;
            });
        }

        [Fact]
        public void WebAPI_SetIsReadBackAndABadValueRefused()
        {
            // The parts of the board in LEDParserTests' device table, with the style names its tests use.
            new LEDParserTests();
            CLEDParser.VerifySupportDevice(EnumDeviceAction.Init, "Z370-A PRO");
            CBaseData.LocalAddress.Add("127.0.0.1");
            CWebAPI.StartHostServer();
            try
            {
                using (HttpClient Client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) })
                {
                    Func<string, string> Get = In_Path =>
                    {
                        // The listener starts on its own thread; connecting is tried for up to 5 s.
                        for (int i = 0; ; i++)
                        {
                            try { return Client.GetStringAsync("http://127.0.0.1:26820/" + In_Path).Result; }
                            catch (AggregateException) when (i < 50) { Thread.Sleep(100); }
                        }
                    };

                    Assert.Equal("{\"MessageID\":0,\"Message\":\"Request is completed.\"}", Get("DeviceType=PELRAVEL_MB&DeviceIndex=1&SetColor=1,2,3"));
                    Assert.Contains("\"CurColor\":[1,2,3]", Get("DeviceType=PELRAVEL_MB&DeviceIndex=1&GetDeviceInfo"));
                    // Brightness above the part's maximum of 10.
                    Assert.Equal("{\"MessageID\":-103,\"Message\":\"Requested feature is not supported in the selected LED.\"}", Get("DeviceType=PELRAVEL_MB&DeviceIndex=1&SetBright=11"));
                }
            }
            finally
            {
                CWebAPI.StopHostServer();
                CBaseData.LocalAddress.Remove("127.0.0.1");
            }
        }

        [Fact]
        public void StoppingThePhoneServer_LeavesTheProcessRunning()
        {
            CBaseData.IsRunning = true;
            CBaseServer.Start();
            // With no registry EMControl reads 0 (remote control off), so the watcher stops the server
            // while it is starting, before it binds; the interrupt sends its thread into its own Stop.
            CBaseData.RegEvent_MobileWatcher_EventArrived(null, null);

            Assert.Null(ServerCrash);
        }

        [Fact]
        public void ResumingWithRemoteControlOff_LeavesThePhoneServerStopped()
        {
            // With no registry EMControl reads 0.
            CBaseData.BasePowerStatus = EnumPowerStatus.RESUMESUSPEND;
            try
            {
                Assert.False(CBaseServer.ServerRunning);
            }
            finally
            {
                // The resume also starts the Web API; it is stopped once it answers, not while it is starting.
                using (HttpClient Client = new HttpClient() { Timeout = TimeSpan.FromSeconds(5) })
                    for (int i = 0; i < 50; i++)
                    {
                        try { Client.GetAsync("http://localhost:26820/").Wait(); break; }
                        catch (AggregateException) { Thread.Sleep(100); }
                    }
                CBaseServer.Stop();
                CWebAPI.StopHostServer();
            }
        }
    }
}
