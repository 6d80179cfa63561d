using InGameCommonLibrary;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;

namespace InGameService
{
    /// <summary>
    /// Watches for the games listed in Supports.xml and injects the game hook into them while the service is on.
    /// The hook reports the game's window (SetHookedTempWindowHandle) and then that the game is ready
    /// (SetHookedGameReadyProperties). The overlay is the renderer's window, which the hook lays over the game;
    /// its settings go to the hook, the video to the renderer. Events may come from any thread.
    /// </summary>
    public class OverlayService : IDisposable
    {
        /// <summary>
        /// The window handles the hook reports can outlive their window, so each one is checked
        /// before use.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool IsWindow(IntPtr hWnd);

        public event EventHandler OnLoadingGameListFailed;
        public event EventHandler OnLoadingInjectionLibraryFailed;
        public event EventHandler OnOtherInGameAppsExists;
        /// <summary>sender: the game's client width</summary>
        public event EventHandler OnGameIsReady;
        public event EventHandler OnTempWndCreated;
        public event EventHandler OnTempWndDestoryed;
        public event EventHandler OnProcessAttached;
        public event EventHandler OnProcessDetached;

        List<string> supportGameNames;
        readonly ConcurrentDictionary<int, GameProcess> gameProcesses = new ConcurrentDictionary<int, GameProcess>();
        /// <summary>
        /// The game the overlay is laid over. It is cleared on disable and when that game exits.
        /// </summary>
        GameProcess readyGame;
        Timer monitorTimer;
        /// <summary>
        /// 1 while a monitoring pass runs. Timer callbacks can overlap on the pool, and a tick that
        /// finds a pass running is skipped.
        /// </summary>
        int isMonitoring;
        bool isInjectionEnabled;

        IntPtr overlayWnd = IntPtr.Zero;
        int overlayLocId;
        int overlaySize;
        int overlayMouseStatus;
        readonly BrowserRenderer renderer = new BrowserRenderer();
        static readonly string[] otherOverlayModules = { "fraps", "rtsshooks" };

        public string OverlayVideoUrl { get; set; }
        public string OverlayVideoService { get; set; }
        public int OverlayEnabled { get; private set; }
        public int OverlayAlpha { get; set; } = 100;

        /// <summary>
        /// Loads the game list beside the program, then watches the games every second.
        /// </summary>
        public void LoadInjectionLibrary()
        {
            LoadSupportGameList(Path.Combine(AppContext.BaseDirectory, "Supports.xml"));
            // A list that failed to load leaves this null. No timer starts, because the monitor
            // needs the names.
            if (supportGameNames == null)
                return;

            // The first pass runs at once, then one every second.
            monitorTimer = new Timer(monitorGameProcesses, null, 0, 1000);
        }

        /// <summary>
        /// Supports.xml: &lt;SupportedGameList&gt;&lt;SupportedGame&gt;&lt;FileName x="game.exe" .../&gt;&lt;DisplayName&gt;...
        /// Each attribute of FileName names one executable of the game.
        /// </summary>
        public void LoadSupportGameList(string path)
        {
            try
            {
                var supportsDocument = new XmlDocument();
                supportsDocument.Load(path);

                var names = new List<string>();
                foreach (XmlElement eGame in supportsDocument.GetElementsByTagName("SupportedGame"))
                {
                    // Only the first FileName of each game is read. A game without one throws, and
                    // the whole list fails to load.
                    foreach (XmlAttribute attr in eGame.GetElementsByTagName("FileName")[0].Attributes)
                    {
                        // Stored in lower case without the extension, to match ProcessName:
                        // "Game.exe" becomes "game".
                        names.Add(Path.GetFileNameWithoutExtension(attr.Value).ToLowerInvariant());
                    }
                }
                // The list is replaced only after the whole file has parsed, so a failure keeps
                // the previous list.
                supportGameNames = names;
            }
            catch (Exception ex)
            {
                Log.LogMessage("LoadSupportGameList:" + ex.Message);
                OnLoadingGameListFailed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void InjectionEnable()
        {
            foreach (GameProcess game in gameProcesses.Values)
            {
                // Games marked as failed get another try on the next pass.
                game.IsInjectionFailed = false;
            }
            isInjectionEnabled = true;
        }

        public void InjectionDisable()
        {
            isInjectionEnabled = false;
            // Until a game reports ready again, applyOverlay sends a zero game window.
            readyGame = null;

            foreach (GameProcess game in gameProcesses.Values.Where(g => g.IsInjected))
            {
                DXHook.Eject(game.ProcessId);
                game.IsInjected = false;
                // The handle is forgotten along with the hook, so CheckGameTempWndExist stays
                // false for this game until it is hooked again.
                game.TempWindowHandle = IntPtr.Zero;
            }
        }

        public void SetHookedTempWindowHandle(int processId, int windowHandle)
        {
            GameProcess game;
            // Reports for processes that are not watched are ignored.
            if (gameProcesses.TryGetValue(processId, out game))
            {
                game.TempWindowHandle = new IntPtr(windowHandle);
                OnTempWndCreated?.Invoke(game, EventArgs.Empty);
            }
        }

        /// <summary>
        /// gameready=&lt;process id&gt;,&lt;client width&gt;,&lt;client height&gt;,&lt;DirectX version, not used&gt;,&lt;window&gt;; a 0 leaves the value as it was.
        /// </summary>
        public void SetHookedGameReadyProperties(int processId, int clientWidth, int clientHeight, int directXVersion, int windowHandle)
        {
            GameProcess game;
            if (!gameProcesses.TryGetValue(processId, out game))
                return;

            if (clientWidth != 0)
                game.ClientWindowWidth = clientWidth;
            if (clientHeight != 0)
                game.ClientWindowHeight = clientHeight;
            if (windowHandle != 0)
                game.TempWindowHandle = new IntPtr(windowHandle);

            // Any game that reports ready becomes the overlay's target, replacing the one before.
            readyGame = game;
            // The width arrives as a boxed int in sender.
            OnGameIsReady?.Invoke(game.ClientWindowWidth, EventArgs.Empty);
        }

        public bool CheckGameTempWndExist()
        {
            return gameProcesses.Values.Any(g => g.TempWindowHandle != IntPtr.Zero && IsWindow(g.TempWindowHandle));
        }

        public void SetOverlayWndHandle(int windowHandle)
        {
            overlayWnd = new IntPtr(windowHandle);
            // Every change resends all overlay settings to the hook at once.
            applyOverlay();
        }

        public void ChangeOverlayEnabled(int enabled)
        {
            OverlayEnabled = enabled;
            applyOverlay();
        }

        public void ChangeOverlayAlpha(int alpha)
        {
            OverlayAlpha = alpha;
            applyOverlay();
        }

        public void ChangeOverlayLocId(int locId)
        {
            overlayLocId = locId;
            applyOverlay();
        }

        public void ChangeOverlaySize(int size)
        {
            overlaySize = size;
            applyOverlay();
        }

        public void ChangeOverlayMouseStatus(int mouseStatus)
        {
            overlayMouseStatus = mouseStatus;
            applyOverlay();
        }

        public void ChangeOverlayVolume(int volume)
        {
            renderer.SetVolume(volume);
        }

        public void PlayOverlayVideo(int disableAntiScaling)
        {
            renderer.Play(OverlayVideoService, OverlayVideoUrl, disableAntiScaling);
        }

        public void StopOverlayVideo()
        {
            renderer.Stop();
        }

        public void Dispose()
        {
            monitorTimer?.Dispose();
            InjectionDisable();
            renderer.Stop();
        }

        private void applyOverlay()
        {
            // Read once, so the timer thread cannot clear it between the null test and its use.
            GameProcess game = readyGame;
            DXHook.SetOverlay(game == null ? IntPtr.Zero : game.TempWindowHandle, overlayWnd, OverlayEnabled, OverlayAlpha, overlayLocId, overlaySize, overlayMouseStatus);
        }

        private void monitorGameProcesses(object state)
        {
            if (Interlocked.Exchange(ref isMonitoring, 1) == 1)
                return;

            try
            {
                foreach (Process process in Process.GetProcesses())
                {
                    // A process already watched is not added again.
                    if (supportGameNames.Contains(process.ProcessName.ToLowerInvariant()) && !gameProcesses.ContainsKey(process.Id))
                    {
                        var game = new GameProcess { ProcessId = process.Id, ProcessObject = process, ProcessName = process.ProcessName, IsExisted = true };
                        // The Process object is kept so later passes can check HasExited and its
                        // modules.
                        gameProcesses[process.Id] = game;
                        OnProcessAttached?.Invoke(game, EventArgs.Empty);
                    }
                }

                // The concurrent dictionary allows removal while it is being enumerated.
                foreach (GameProcess game in gameProcesses.Values)
                {
                    if (game.ProcessObject.HasExited)
                    {
                        GameProcess removed;
                        gameProcesses.TryRemove(game.ProcessId, out removed);
                        game.IsExisted = false;
                        if (readyGame == game)
                            readyGame = null;
                        DXHook.Eject(game.ProcessId);
                        OnProcessDetached?.Invoke(game, EventArgs.Empty);
                        continue;
                    }

                    // A game whose window is gone has its handle cleared and reported once.
                    if (game.TempWindowHandle != IntPtr.Zero && !IsWindow(game.TempWindowHandle))
                    {
                        game.TempWindowHandle = IntPtr.Zero;
                        OnTempWndDestoryed?.Invoke(game, EventArgs.Empty);
                    }

                    // A game marked as failed is skipped until InjectionEnable resets it.
                    if (isInjectionEnabled && !game.IsInjected && !game.IsInjectionFailed)
                        injectGame(game);
                }
            }
            catch (Exception ex)
            {
                // An exception ends this pass, and the next tick starts over.
                Log.LogMessage("MonitorGameProcesses:" + ex.Message);
            }
            finally
            {
                // Released in finally, so a failed pass does not block later ticks.
                isMonitoring = 0;
            }
        }

        private void injectGame(GameProcess game)
        {
            try
            {
                // another overlay already hooked into the game (Fraps, AfterBurner's RivaTuner OSD) keeps ours out
                if (game.ProcessObject.Modules.Cast<ProcessModule>().Any(m => otherOverlayModules.Any(o => m.ModuleName.ToLowerInvariant().StartsWith(o))))
                {
                    // Marked as failed so the check and its event are not repeated every second.
                    game.IsInjectionFailed = true;
                    OnOtherInGameAppsExists?.Invoke(game, EventArgs.Empty);
                    return;
                }

                DXHook.Inject(game.ProcessObject);
                game.IsInjected = true;
            }
            catch (Exception ex)
            {
                // Any error here, including unreadable modules, stops retries until
                // InjectionEnable.
                game.IsInjectionFailed = true;
                Log.LogMessage("Inject " + game.ProcessName + ":" + ex.Message);
            }
        }
    }
}
