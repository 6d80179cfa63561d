// Stand-in for the game hook library: it hooks nothing into the game; it reports the game's window over the service pipe as the injected hook does (htempwnd=, gameready=) and lays the overlay window over the game's window with the overlay settings.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace InGameService
{
    public static class DXHook
    {
        const string ServicePipeName = "RalnemexInGameServicePipe";

        const int GWL_EXSTYLE = -20;
        const int WS_EX_TRANSPARENT = 0x20;
        const int WS_EX_LAYERED = 0x80000;
        const uint LWA_ALPHA = 0x2;
        const int SW_HIDE = 0;
        const uint SWP_NOACTIVATE = 0x10;
        const uint SWP_SHOWWINDOW = 0x40;
        static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

        // overlay sizes 0, 1, 2: WQVGA, HVGA wide, WVGA wide
        static readonly int[][] overlaySizes = { new[] { 400, 240 }, new[] { 480, 270 }, new[] { 854, 480 } };

        [StructLayout(LayoutKind.Sequential)]
        struct RECT { public int Left, Top, Right, Bottom; }

        [StructLayout(LayoutKind.Sequential)]
        struct POINT { public int X, Y; }

        [DllImport("user32.dll")] static extern bool IsWindow(IntPtr hWnd);
        [DllImport("user32.dll")] static extern bool GetClientRect(IntPtr hWnd, out RECT rect);
        [DllImport("user32.dll")] static extern bool ClientToScreen(IntPtr hWnd, ref POINT point);
        [DllImport("user32.dll")] static extern int GetWindowLong(IntPtr hWnd, int index);
        [DllImport("user32.dll")] static extern int SetWindowLong(IntPtr hWnd, int index, int value);
        [DllImport("user32.dll")] static extern bool SetLayeredWindowAttributes(IntPtr hWnd, uint colorKey, byte alpha, uint flags);
        [DllImport("user32.dll")] static extern bool ShowWindow(IntPtr hWnd, int cmdShow);
        [DllImport("user32.dll")] static extern bool SetWindowPos(IntPtr hWnd, IntPtr insertAfter, int x, int y, int cx, int cy, uint flags);

        static readonly ConcurrentDictionary<int, Process> injectedProcesses = new ConcurrentDictionary<int, Process>();

        /// <summary>
        /// Waits for the game's window while the game runs and is not ejected, then reports it and the game as ready.
        /// </summary>
        public static void Inject(Process game)
        {
            injectedProcesses[game.Id] = game;

            Task.Run(() =>
            {
                while (!game.HasExited && injectedProcesses.ContainsKey(game.Id) && game.MainWindowHandle == IntPtr.Zero)
                {
                    Thread.Sleep(1000);
                    game.Refresh();
                }

                IntPtr gameWnd = game.MainWindowHandle;
                if (gameWnd == IntPtr.Zero || !injectedProcesses.ContainsKey(game.Id))
                    return;

                RECT client;
                GetClientRect(gameWnd, out client);

                ReportToService("htempwnd=" + game.Id + "," + gameWnd.ToInt32());
                ReportToService("gameready=" + game.Id + "," + client.Right + "," + client.Bottom + ",0," + gameWnd.ToInt32());
            });
        }

        public static void Eject(int processId)
        {
            Process game;
            injectedProcesses.TryRemove(processId, out game);
        }

        /// <summary>
        /// Hidden unless enabled over a live game window; otherwise placed by locId (0 right-top, 1 center-top, 2 left-top,
        /// 3 left-center, 5 right-center, 6 right-bottom, 7 center-bottom, 8 left-bottom), alpha 0-100, mouse status 2 lets clicks through.
        /// </summary>
        public static void SetOverlay(IntPtr gameWnd, IntPtr overlayWnd, int enabled, int alpha, int locId, int size, int mouseStatus)
        {
            if (overlayWnd == IntPtr.Zero || !IsWindow(overlayWnd))
                return;

            if (enabled == 0 || gameWnd == IntPtr.Zero || !IsWindow(gameWnd))
            {
                ShowWindow(overlayWnd, SW_HIDE);
                return;
            }

            int exStyle = GetWindowLong(overlayWnd, GWL_EXSTYLE) | WS_EX_LAYERED;
            SetWindowLong(overlayWnd, GWL_EXSTYLE, mouseStatus == 2 ? exStyle | WS_EX_TRANSPARENT : exStyle & ~WS_EX_TRANSPARENT);
            SetLayeredWindowAttributes(overlayWnd, 0, (byte)(Math.Clamp(alpha, 0, 100) * 255 / 100), LWA_ALPHA);

            RECT client;
            GetClientRect(gameWnd, out client);
            POINT origin = new POINT();
            ClientToScreen(gameWnd, ref origin);

            int[] overlaySize = overlaySizes[Math.Clamp(size, 0, overlaySizes.Length - 1)];
            int row = locId / 3;
            int column = row == 1 ? locId % 3 : 2 - locId % 3;
            SetWindowPos(overlayWnd, HWND_TOPMOST, origin.X + (client.Right - overlaySize[0]) * column / 2, origin.Y + (client.Bottom - overlaySize[1]) * row / 2,
                         overlaySize[0], overlaySize[1], SWP_NOACTIVATE | SWP_SHOWWINDOW);
        }

        /// <summary>
        /// One message to the service's pipe, as the hook and the renderer send them.
        /// </summary>
        public static void ReportToService(string message)
        {
            using (var pipe = new NamedPipeClientStream(".", ServicePipeName, PipeDirection.Out))
            {
                pipe.Connect(5000);
                byte[] bytes = Encoding.UTF8.GetBytes(message);
                pipe.Write(bytes, 0, bytes.Length);
                pipe.WaitForPipeDrain();
            }
        }
    }
}
