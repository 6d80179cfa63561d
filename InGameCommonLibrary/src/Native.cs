using System;
using System.Runtime.InteropServices;

namespace InGameCommonLibrary
{
    /// <summary>
    /// The Win32 calls of the host and the service.
    /// </summary>
    public static class Native
    {
        public enum PriorityClass : uint
        {
            HIGH_PRIORITY_CLASS = 0x80
        }

        /// <summary>
        /// Virtual-key codes; hotkeys travel and are stored as lists of these ("18,121" is Alt+F10).
        /// </summary>
        public enum VirtualKeys
        {
            SHIFT = 0x10,
            CONTROL = 0x11,
            MENU = 0x12,
            LWIN = 0x5B,
            F9 = 0x78,
            F10 = 0x79,
            F11 = 0x7A
        }

        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SetPriorityClass(IntPtr hProcess, PriorityClass priorityClass);
    }
}
