/*
 * Exercises InGameHostViewModel: loading the default stream list on first start, adding and
 * removing streams by URL, keeping overlay settings and the list in InGameSettings.xml beside the
 * program, and the text written to the service's named pipe. A second view model plays the part of
 * a restart. The tests share one collection because the settings file and the pipe name are the
 * same for all of them.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using InGameHostLibrary;
using Xunit;

namespace Program.Tests.InGameHost
{
    // The settings file beside the program and the service's pipe name are shared by every test here.
    [Collection("RalnemexInGameServicePipe")]
    public class InGameHostViewModelTests : IDisposable
    {
        static readonly string SettingsFile = Path.Combine(AppContext.BaseDirectory, "InGameSettings.xml");

        public InGameHostViewModelTests()
        {
            // The file is deleted in both the constructor and Dispose, so every test starts as a
            // first start whatever an earlier failed test left behind.
            File.Delete(SettingsFile);
        }

        public void Dispose()
        {
            File.Delete(SettingsFile);
        }

        [Fact]
        public void FirstStartLoadsAndSavesTheDefaultList()
        {
            var vm = new InGameHostViewModel();
            // With no settings file, LoadInGameSettings returns false. Loading the default list
            // then returns -1 and leaves it empty when the second argument is true, and returns 0
            // and fills the list when that argument is false.
            Assert.False(vm.LoadInGameSettings());
            Assert.Equal(-1, vm.LoadLiveStreamCollectionFromDefault(null, true));
            Assert.Empty(vm.LiveStreamCollection);
            Assert.Equal(0, vm.LoadLiveStreamCollectionFromDefault(null, false));
            Assert.NotEmpty(vm.LiveStreamCollection);

            // The second load saved the defaults, so a new view model finds the file and reads
            // back the same Ids in the same order.
            var next = new InGameHostViewModel();
            Assert.True(next.LoadInGameSettings());
            Assert.Equal(0, next.LoadLiveStreamCollectionFromUserSaved());
            Assert.Equal(vm.LiveStreamCollection.Select(s => s.Id), next.LiveStreamCollection.Select(s => s.Id));
        }

        [Fact]
        public async Task AddingUrlsReportsNewListedAndInvalid()
        {
            var vm = new InGameHostViewModel();
            Assert.Equal(-1, await vm.AddLiveStreamFromUrlAsync("https://www.twitch.tv/first"));
            Assert.Equal(-1, await vm.AddLiveStreamFromUrlAsync("https://youtu.be/abc"));
            // This URL has the same Id as youtu.be/abc, which sits at index 1, so 1 comes back
            // instead of -1 for a new stream, and the count stays at 2.
            Assert.Equal(1, await vm.AddLiveStreamFromUrlAsync("https://www.youtube.com/watch?v=abc"));
            // A site that is not recognised throws ArgumentException and adds nothing to the list.
            await Assert.ThrowsAsync<ArgumentException>(() => vm.AddLiveStreamFromUrlAsync("https://www.example.com/abc"));
            Assert.Equal(2, vm.LiveStreamCollection.Count);

            // A stream is removed by its Id, the normalised URL.
            vm.RemoveLiveStream("https://www.twitch.tv/first");
            Assert.Null(vm.GetLiveStream("https://www.twitch.tv/first"));
            Assert.Single(vm.LiveStreamCollection);
        }

        [Fact]
        public async Task SettingsAndListSurviveARestart()
        {
            var vm = new InGameHostViewModel();
            await vm.AddLiveStreamFromUrlAsync("https://www.twitch.tv/first");
            await vm.AddLiveStreamFromUrlAsync("https://www.twitch.tv/second");
            // No service listens here: the values are kept although the messages are not delivered.
            Assert.False(await vm.SendOverlaySettingsAsync("size", 2));
            await vm.SendOverlaySettingsAsync("locid", 7);
            await vm.SendOverlaySettingsAsync("alpha", 30);
            // Starting the second stream is what the reload later reports: index 1 from the saved
            // list and ServiceEnabled 1.
            await vm.SendServiceStartAsync(vm.LiveStreamCollection[1]);

            var next = new InGameHostViewModel();
            Assert.True(next.LoadInGameSettings());
            Assert.Equal(1, next.LoadLiveStreamCollectionFromUserSaved());
            Assert.Equal(new[] { "https://www.twitch.tv/first", "https://www.twitch.tv/second" }, next.LiveStreamCollection.Select(s => s.Id));
            Assert.Equal(1, next.ServiceEnabled);
            Assert.Equal(2, next.OverlaySize);
            Assert.Equal(7, next.OverlayLocId);
            Assert.Equal(30, next.OverlayAlpha);
        }

        [Fact]
        public async Task MessagesReachTheServicePipeInItsFormat()
        {
            var vm = new InGameHostViewModel();
            await vm.AddLiveStreamFromUrlAsync("twitch.tv/Channel");
            LiveStream stream = vm.LiveStreamCollection[0];

            Assert.Equal("alpha=30", await receive(() => vm.SendOverlaySettingsAsync("alpha", 30)));
            // A stream start is sent as start|service=Id, stopping the overlay video as service=
            // with no Id, and a setting as name=value.
            Assert.Equal("start|twitch=https://www.twitch.tv/channel", await receive(() => vm.SendServiceStartAsync(stream)));
            Assert.Equal("twitch=", await receive(() => vm.SendOverlayVideoStopAsync()));
            Assert.Equal("stop", await receive(() => vm.SendServiceStopAsync()));
        }

        // Like the service: one message a connection, read to the end.
        static async Task<string> receive(Func<Task<bool>> send)
        {
            // The 10-second token bounds both the wait for a connection and the read, so a view
            // model that never connects fails the test instead of hanging it.
            using var cancel = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            // The server exists before send is called, so the pipe is already there when the view
            // model connects.
            using var pipeServer = new NamedPipeServerStream("RalnemexInGameServicePipe", PipeDirection.In);
            Task<bool> sent = send();
            await pipeServer.WaitForConnectionAsync(cancel.Token);
            using var reader = new StreamReader(pipeServer);
            // ReadToEnd returns once the sender closes its end, so the message is everything
            // written over this one connection.
            string message = await reader.ReadToEndAsync(cancel.Token);
            Assert.True(await sent);
            return message;
        }
    }
}
