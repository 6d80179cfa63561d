using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using InGameCommonLibrary;
using InGameHost;

namespace InGameHostLibrary
{
    /// <summary>
    /// The host's side of the in game service: starting it, its notifications (window message
    /// 32785), the hotkeys it reads from the registry, and the supported games.
    /// </summary>
    public partial class InGameHostViewModel
    {
        const int WM_INGAME_SERVICE = 32785;
        const int ServiceStartupTimeout = 30000;

        // The registry values under InGameService, in the order of the hotkey=<n> message.
        static readonly string[] HotkeyRegNames = { "OverlayVisibilityHotkey", "OverlayMouseStatusHotkey", "OverlayAlphaDecreaseHotkey" };
        static readonly Native.VirtualKeys[] DefaultHotkeys = { Native.VirtualKeys.F10, Native.VirtualKeys.F9, Native.VirtualKeys.F11 };

        Window hostWindow;

        /// <summary>The sender of each event is the boxed int the service posted as lParam.</summary>
        public event EventHandler OnOverlayTransparencyChangedFromService;
        public event EventHandler OnOverlayVisibleChangedFromService;
        public event EventHandler OnAppUpdateStateChangedFromService;
        public event EventHandler OnEnvironmentNotifyFromService;
        public event EventHandler OnAppShutdownFromService;

        public ObservableCollection<SupportedGame> SupportedGameCollection { get; } = new ObservableCollection<SupportedGame>();

        public string OverlayVisibilityHotkeyText
        {
            get { return hotkeyText((int)HotkeySettingTypes.OverlayVisibility); }
        }

        public string OverlayMouseStatusHotkeyText
        {
            get { return hotkeyText((int)HotkeySettingTypes.OverlayMouseStatus); }
        }

        public string OverlayAlphaDecreaseHotkeyText
        {
            get { return hotkeyText((int)HotkeySettingTypes.OverlayAlphaDecrease); }
        }

        /// <summary>Throws FileNotFoundException or FileLoadException when Supports.xml is missing or unreadable.</summary>
        public void LoadSupportedGameCollection()
        {
            var games = SupportedGame.LoadList(Path.Combine(App.InGameDirectory ?? App.CurrentDirectory, "Supports.xml"));
            SupportedGameCollection.Clear();
            foreach (SupportedGame game in games)
            {
                SupportedGameCollection.Add(game);
            }
        }

        /// <summary>
        /// Starts InGameService.exe elevated; a Win32Exception means the user refused it. A service
        /// that is up already is kept. The handles of a last run are cleared, so neither side
        /// takes a dead window for the other.
        /// </summary>
        public void StartupInGameService(bool allowAppInstallerUpdate)
        {
            if (IsInGameProcessReady())
            {
                return;
            }
            Reg.SetRegKey("Settings", "ServiceWnd", 0);
            Reg.SetRegKey("Settings", "HostWnd", 0);
            Process.Start(new ProcessStartInfo(Path.Combine(App.InGameDirectory, "InGameService.exe"), allowAppInstallerUpdate ? "allowappupdate" : "")
            {
                UseShellExecute = true,
                Verb = "runas",
                WorkingDirectory = App.InGameDirectory
            });
        }

        /// <summary>Hands the saved overlay settings to the service once it is up.</summary>
        public void StartupOverlayWindow()
        {
            WaitInGameProcessStartupAsync().ContinueWith((antecedent) =>
            {
                if (antecedent.Result)
                {
                    SendOverlaySettingsAsync("size", OverlaySize);
                    SendOverlaySettingsAsync("locid", OverlayLocId);
                    SendOverlaySettingsAsync("alpha", OverlayAlpha);
                }
            });
        }

        /// <summary>The service runs and has published its window.</summary>
        public bool IsInGameProcessReady()
        {
            int serviceWnd;
            return Process.GetProcessesByName("InGameService").Length > 0 &&
                   Reg.GetRegKey("Settings", "ServiceWnd", out serviceWnd) && serviceWnd != 0;
        }

        public Task<bool> WaitInGameProcessStartupAsync()
        {
            return Task.Run(() =>
            {
                var watch = Stopwatch.StartNew();
                while (!IsInGameProcessReady() && watch.ElapsedMilliseconds < ServiceStartupTimeout)
                {
                    Thread.Sleep(250);
                }
                return IsInGameProcessReady();
            });
        }

        /// <summary>
        /// Records the hotkey where the service reads it at its start and sends it to the running
        /// service. Returns its text, or null for a key without modifiers.
        /// </summary>
        public Task<string> SendHotkeySettingsAsync(HotkeySettingTypes type, ModifierKeys modifiers, int vk)
        {
            if (modifiers == ModifierKeys.None)
            {
                return Task.FromResult<string>(null);
            }

            int index = type - HotkeySettingTypes.HostOverlayVisibilityHotkey;
            string keys = string.Join(",", new[] {
                    modifiers.HasFlag(ModifierKeys.Control) ? (int)Native.VirtualKeys.CONTROL : 0,
                    modifiers.HasFlag(ModifierKeys.Shift) ? (int)Native.VirtualKeys.SHIFT : 0,
                    modifiers.HasFlag(ModifierKeys.Alt) ? (int)Native.VirtualKeys.MENU : 0,
                    modifiers.HasFlag(ModifierKeys.Windows) ? (int)Native.VirtualKeys.LWIN : 0,
                    vk }.Where(k => k != 0));
            Reg.SetRegKey("InGameService", HotkeyRegNames[index], keys);
            string text = keysText(keys);
            return sendPipeMessageAsync("hotkey=" + index + "," + keys).ContinueWith((antecedent) => text);
        }

        /// <summary>
        /// The window's handle exists from here on: it receives the service's notifications, and
        /// the service finds it in Settings\HostWnd or learns it from hostwnd=.
        /// </summary>
        public void OnInitialized(Window w)
        {
            hostWindow = w;
            HwndSource source = (HwndSource)PresentationSource.FromVisual(w);
            source.AddHook(hostWndProc);
            Reg.SetRegKey("Settings", "HostWnd", source.Handle.ToInt32());
            sendPipeMessageAsync("hostwnd=" + source.Handle.ToInt32());
        }

        /// <summary>Ends the service and withdraws the host window's handle.</summary>
        public void OnClosing()
        {
            if (hostWindow != null)
            {
                Reg.SetRegKey("Settings", "HostWnd", 0);
            }
            sendPipeMessageAsync("shutdown").Wait(3 * PipeConnectTimeout);
        }

        IntPtr hostWndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg != WM_INGAME_SERVICE)
            {
                return IntPtr.Zero;
            }

            int value = lParam.ToInt32();
            EventHandler handler = null;
            switch (wParam.ToInt32())
            {
                case 1:
                    handler = OnOverlayTransparencyChangedFromService;
                    break;
                case 7:
                    handler = OnOverlayVisibleChangedFromService;
                    break;
                case 8:
                    handler = OnAppUpdateStateChangedFromService;
                    if (value == (int)HostUpdateStateType.HostUpdateOnCompleted)
                    {
                        reloadSupportedGames();
                    }
                    break;
                case 9:
                    handler = OnEnvironmentNotifyFromService;
                    break;
                case 255:
                    handler = OnAppShutdownFromService;
                    break;
            }
            // The handlers open dialogs, so they run after this message is answered.
            if (handler != null)
            {
                hostWindow.Dispatcher.BeginInvoke(handler, value, EventArgs.Empty);
            }
            handled = true;
            return IntPtr.Zero;
        }

        /// <summary>The updater replaced the game list: the host and the service load it again.</summary>
        void reloadSupportedGames()
        {
            try
            {
                LoadSupportedGameCollection();
            }
            catch (IOException ex)
            {
                Log.LogMessage("Supports.xml reload failed:" + ex.Message);
            }
            sendPipeMessageAsync("update=" + (int)HostUpdateStateType.HostUpdateOnCompleted);
        }

        string hotkeyText(int index)
        {
            string keys;
            if (!Reg.GetRegKey("InGameService", HotkeyRegNames[index], out keys) || string.IsNullOrWhiteSpace(keys))
            {
                keys = (int)Native.VirtualKeys.MENU + "," + (int)DefaultHotkeys[index];
            }
            return keysText(keys);
        }

        /// <summary>"18,121" reads "Alt + F10".</summary>
        static string keysText(string keys)
        {
            return string.Join(" + ", keys.Split(',').Select(k =>
            {
                int vk;
                int.TryParse(k, out vk);
                switch ((Native.VirtualKeys)vk)
                {
                    case Native.VirtualKeys.CONTROL:
                        return "Ctrl";
                    case Native.VirtualKeys.SHIFT:
                        return "Shift";
                    case Native.VirtualKeys.MENU:
                        return "Alt";
                    case Native.VirtualKeys.LWIN:
                        return "Win";
                    default:
                        return KeyInterop.KeyFromVirtualKey(vk).ToString();
                }
            }));
        }
    }
}
