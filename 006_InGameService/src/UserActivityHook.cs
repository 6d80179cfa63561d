using InGameCommonLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;

namespace InGameService
{
    /// <summary>
    /// Global keyboard hook (WH_KEYBOARD_LL). While it runs, pressing the last key of a hotkey whose keys are all held
    /// calls that hotkey's handler on the window's thread; while the keyboard is captured, that key press does not
    /// reach the game.
    /// </summary>
    public class UserActivityHook
    {
        const int WH_KEYBOARD_LL = 13;
        const int WM_KEYDOWN = 0x0100;
        const int WM_KEYUP = 0x0101;
        const int WM_SYSKEYDOWN = 0x0104;
        const int WM_SYSKEYUP = 0x0105;

        delegate IntPtr LowLevelKeyboardProc(int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr SetWindowsHookEx(int idHook, LowLevelKeyboardProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll", SetLastError = true)]
        static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll")]
        static extern IntPtr GetModuleHandle(string lpModuleName);

        readonly Window ownerWindow;
        /// <summary>
        /// Kept in a field so the delegate is not collected while native code holds a pointer to
        /// it.
        /// </summary>
        readonly LowLevelKeyboardProc keyboardProc;
        IntPtr keyboardHook = IntPtr.Zero;

        readonly HashSet<int> pressedKeys = new HashSet<int>();
        readonly Dictionary<HotkeySettingTypes, int[]> hotkeys = new Dictionary<HotkeySettingTypes, int[]>();
        readonly Dictionary<HotkeySettingTypes, EventHandler> hotkeyHandlers = new Dictionary<HotkeySettingTypes, EventHandler>();

        public bool IsKeyboardCaptured { get; set; }

        public UserActivityHook(Window ownerWindow)
        {
            this.ownerWindow = ownerWindow;
            keyboardProc = keyboardHookProc;
        }

        public void StartKeyboardHook()
        {
            // Only one hook is installed; a second start keeps the existing one.
            if (keyboardHook != IntPtr.Zero)
                return;

            // Thread id 0 hooks input from all threads. The callback runs on this thread, which
            // must pump messages.
            keyboardHook = SetWindowsHookEx(WH_KEYBOARD_LL, keyboardProc, GetModuleHandle(null), 0);
            if (keyboardHook == IntPtr.Zero)
                Log.LogMessage("SetWindowsHookEx failed:" + Marshal.GetLastWin32Error());
        }

        public void StopKeyboardHook()
        {
            if (keyboardHook == IntPtr.Zero)
                return;

            UnhookWindowsHookEx(keyboardHook);
            keyboardHook = IntPtr.Zero;
            // Keys held when the hook stops never report their key-up. Clearing them keeps them
            // out of later matches.
            pressedKeys.Clear();
        }

        /// <summary>
        /// keys: comma-separated virtual-key codes ("18,121" is Alt+F10). Without a handler the one set before stays.
        /// </summary>
        public void SetHotkey(HotkeySettingTypes type, string keys, EventHandler onPressed = null)
        {
            // A list that does not parse throws here and keeps the previous keys. Order does not
            // matter, because matching is by set.
            hotkeys[type] = keys.Split(',').Select(k => int.Parse(k.Trim())).ToArray();

            if (onPressed != null)
                hotkeyHandlers[type] = onPressed;
        }

        private IntPtr keyboardHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode >= 0)
            {
                int message = wParam.ToInt32();
                // vkCode is the first field of the structure lParam points to.
                int vk = genericKey(Marshal.ReadInt32(lParam));

                if (message == WM_KEYUP || message == WM_SYSKEYUP)
                {
                    pressedKeys.Remove(vk);
                }
                else if ((message == WM_KEYDOWN || message == WM_SYSKEYDOWN) && pressedKeys.Add(vk))
                {
                    foreach (var hotkey in hotkeys)
                    {
                        EventHandler handler;
                        // Exactly the hotkey's keys must be held, in any order. With "18,121", Alt
                        // then F10 fires, and so does F10 then Alt.
                        if (hotkey.Value.Contains(vk) && pressedKeys.SetEquals(hotkey.Value) && hotkeyHandlers.TryGetValue(hotkey.Key, out handler))
                        {
                            // Queued rather than called, so the hook returns quickly; the handler
                            // runs later on the window's thread.
                            ownerWindow.Dispatcher.BeginInvoke(handler, this, EventArgs.Empty);

                            if (IsKeyboardCaptured)
                                return new IntPtr(1);
                        }
                    }
                }
            }

            return CallNextHookEx(keyboardHook, nCode, wParam, lParam);
        }

        // the hook reports the left or right modifier; hotkeys name the generic one
        private static int genericKey(int vk)
        {
            switch (vk)
            {
                case 0xA0: case 0xA1: return (int)Native.VirtualKeys.SHIFT;
                case 0xA2: case 0xA3: return (int)Native.VirtualKeys.CONTROL;
                case 0xA4: case 0xA5: return (int)Native.VirtualKeys.MENU;
                default: return vk;
            }
        }
    }
}
