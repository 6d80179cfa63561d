using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using InGameCommonLibrary;

namespace InGameHostLibrary
{
    /// <summary>
    /// The stream list, the overlay settings and the pipe messages to the in game service. The
    /// settings and the list are saved, at each change, in InGameSettings.xml beside the program.
    /// </summary>
    public partial class InGameHostViewModel
    {
        const string PipeName = "RalnemexInGameServicePipe";
        const int PipeConnectTimeout = 1000;

        static readonly string[] DefaultLiveStreamUrls = { "https://www.twitch.tv/twitch" };

        readonly SemaphoreSlim pipeLock = new SemaphoreSlim(1, 1);

        // The stream last sent to the overlay; its index is saved as the selected one.
        LiveStream playingLiveStream;

        string SettingsFilePath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "InGameSettings.xml"); }
        }

        public ObservableCollection<LiveStream> LiveStreamCollection { get; } = new ObservableCollection<LiveStream>();

        /// <summary>1 when the user left the service on.</summary>
        public int ServiceEnabled { get; private set; }

        public int OverlaySize { get; private set; } = (int)HostOverlaySize.HostSizeWQVGA;

        public int OverlayLocId { get; private set; } = (int)HostOverlayLocId.HostRight_top;

        public int OverlayAlpha { get; private set; } = 100;

        /// <summary>False when there is no settings file yet, that is at the first start.</summary>
        public bool LoadInGameSettings()
        {
            XElement settings = loadSettings();
            if (settings == null)
            {
                return false;
            }
            ServiceEnabled = (int?)settings.Attribute("ServiceEnabled") ?? ServiceEnabled;
            OverlaySize = (int?)settings.Attribute("OverlaySize") ?? OverlaySize;
            OverlayLocId = (int?)settings.Attribute("OverlayLocId") ?? OverlayLocId;
            OverlayAlpha = (int?)settings.Attribute("OverlayAlpha") ?? OverlayAlpha;
            return true;
        }

        /// <summary>Loads the given URLs, or the default ones, and saves them. Returns the index to select, or -1.</summary>
        public int LoadLiveStreamCollectionFromDefault(IEnumerable<string> urls, bool isForChina)
        {
            LiveStreamCollection.Clear();
            foreach (string url in urls ?? (isForChina ? new string[0] : DefaultLiveStreamUrls))
            {
                LiveStreamCollection.Add(LiveStream.FromUrl(url));
            }
            playingLiveStream = LiveStreamCollection.FirstOrDefault();
            saveInGameSettings();
            return LiveStreamCollection.IndexOf(playingLiveStream);
        }

        /// <summary>Loads the saved list. Returns the index of the saved selection, or -1.</summary>
        public int LoadLiveStreamCollectionFromUserSaved()
        {
            XElement settings = loadSettings();
            LiveStreamCollection.Clear();
            if (settings == null)
            {
                return -1;
            }
            foreach (XElement item in settings.Elements("LiveStream"))
            {
                LiveStreamCollection.Add(LiveStream.FromUrl(item.Value));
            }
            int index = (int?)settings.Attribute("SelectedIndex") ?? -1;
            playingLiveStream = (index >= 0 && index < LiveStreamCollection.Count) ? LiveStreamCollection[index] : null;
            return LiveStreamCollection.IndexOf(playingLiveStream);
        }

        /// <summary>
        /// Returns -1 when the URL is new and added, else the index of the stream already listed.
        /// Throws ArgumentException when the URL is not a live stream's.
        /// </summary>
        public Task<int> AddLiveStreamFromUrlAsync(string url)
        {
            LiveStream stream = LiveStream.FromUrl(url);
            LiveStream listed = GetLiveStream(stream.Id);
            if (listed != null)
            {
                return Task.FromResult(LiveStreamCollection.IndexOf(listed));
            }
            LiveStreamCollection.Add(stream);
            saveInGameSettings();
            return Task.FromResult(-1);
        }

        public LiveStream GetLiveStream(string id)
        {
            return LiveStreamCollection.FirstOrDefault(s => s.Id == id);
        }

        public void RemoveLiveStream(string id)
        {
            LiveStreamCollection.Remove(GetLiveStream(id));
            saveInGameSettings();
        }

        public Task<bool> SendServiceStartAsync(LiveStream stream)
        {
            ServiceEnabled = 1;
            playingLiveStream = stream;
            saveInGameSettings();
            return sendPipeMessageAsync("start|" + stream.Service + "=" + stream.Id);
        }

        public Task<bool> SendServiceStopAsync()
        {
            if (ServiceEnabled != 0)
            {
                ServiceEnabled = 0;
                saveInGameSettings();
            }
            return sendPipeMessageAsync("stop");
        }

        public Task<bool> SendOverlayVideoUrlAsync(LiveStream stream)
        {
            playingLiveStream = stream;
            saveInGameSettings();
            return sendPipeMessageAsync(stream.Service + "=" + stream.Id);
        }

        /// <summary>An empty URL closes the overlay.</summary>
        public Task<bool> SendOverlayVideoStopAsync()
        {
            string service = playingLiveStream != null ? playingLiveStream.Service : "youtube";
            playingLiveStream = null;
            saveInGameSettings();
            return sendPipeMessageAsync(service + "=");
        }

        /// <summary>Keys "size", "locid" and "alpha"; the value is kept and sent as key=value.</summary>
        public Task<bool> SendOverlaySettingsAsync(string key, int value)
        {
            switch (key)
            {
                case "size":
                    OverlaySize = value;
                    break;
                case "locid":
                    OverlayLocId = value;
                    break;
                case "alpha":
                    OverlayAlpha = value;
                    break;
            }
            saveInGameSettings();
            return sendPipeMessageAsync(key + "=" + value);
        }

        XElement loadSettings()
        {
            if (!File.Exists(SettingsFilePath))
            {
                return null;
            }
            try
            {
                return XDocument.Load(SettingsFilePath).Root;
            }
            catch (XmlException ex)
            {
                Log.LogMessage("InGameSettings.xml reading failed:" + ex.Message);
                return null;
            }
        }

        void saveInGameSettings()
        {
            new XElement("InGameSettings",
                new XAttribute("ServiceEnabled", ServiceEnabled),
                new XAttribute("OverlaySize", OverlaySize),
                new XAttribute("OverlayLocId", OverlayLocId),
                new XAttribute("OverlayAlpha", OverlayAlpha),
                new XAttribute("SelectedIndex", LiveStreamCollection.IndexOf(playingLiveStream)),
                LiveStreamCollection.Select(s => new XElement("LiveStream", s.Id))).Save(SettingsFilePath);
        }

        /// <summary>
        /// One message a connection: the service reads to the end, so the message is written and
        /// the pipe closed. The service sends no reply; false means it could not be reached.
        /// </summary>
        Task<bool> sendPipeMessageAsync(string message)
        {
            return Task.Run(async () =>
            {
                await pipeLock.WaitAsync();
                try
                {
                    using (var pipeClient = new NamedPipeClientStream(".", PipeName, PipeDirection.Out))
                    {
                        pipeClient.Connect(PipeConnectTimeout);
                        byte[] data = Encoding.UTF8.GetBytes(message);
                        pipeClient.Write(data, 0, data.Length);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Log.LogMessage("PipeMessage " + message + " failed:" + ex.Message);
                    return false;
                }
                finally
                {
                    pipeLock.Release();
                }
            });
        }
    }
}
