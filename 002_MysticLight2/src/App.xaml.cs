/*
 * Startup, single-instance handling and session-end cleanup for a desktop app that drives attached
 * boards and HID devices. Application_Startup takes a named mutex or hands off to the running
 * instance over a named pipe. It then probes the board and HID devices, waits for simulation data
 * in the registry, loads language dictionaries and picks one of three UI branches, a sync screen,
 * or an exit with a message. Each UI branch builds the tray icon, creates the shared windows in
 * static fields, calls MainWindow.Initial, starts watchers bound to main-window handlers and shows
 * the window. Other classes read and write the static fields for windows, controllers, colors and
 * selection flags.
 */
using PellaTia;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using Microsoft.Win32;
using SyncData;

namespace MysticLight2
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// Null until Application_Startup creates it after the single-instance check, so code that
        /// runs earlier must not log through it.
        /// </summary>
        public static Class_LogMessage LogMessage = null;
        public static Window_Color_Selection color_selection;
        public static Window_Setting window_setting;
        /// <summary>
        /// Plain bag of the selected item's settings, shared through the static CurrentStatus
        /// instance; nothing in this class checks or clamps the values.
        /// </summary>
        public class CCurrentStatus
        {
            public String ItemType { get; set; }
            public int ControlByMSI { get; set; }
            public bool LEDEffects { get; set; }
            public int StyleIndex { get; set; }
            public int MusicStyleIndex { get; set; }
            public bool ExtendEffects { get; set; }
            public int ExtendIndex { get; set; }
            public int LogoSwitch { get; set; }
            public int DPISwitch { get; set; }
            public int Intensity { get; set; }
            public int LightingEffects { get; set; }
        }
        /// <summary>
        /// Being a struct around an array reference, copying a ColorInfo copies only the reference,
        /// so both copies share and mutate the same bytes.
        /// </summary>
        public struct ColorInfo
        {
            public byte[] Color;
        }

        /// <summary>
        /// Wraps a stream for UTF-8 text; startup uses WriteString to send one command over the
        /// outbound pipe.
        /// </summary>
        public class StreamString
        {
            private Stream ioStream;
            private UTF8Encoding streamEncoding;

            public StreamString(Stream ioStream)
            {
                this.ioStream = ioStream;
                streamEncoding = new UTF8Encoding();
            }

            public string ReadString()
            {
                // A single Read of up to 255 bytes: a longer message is split across calls, and
                // all 255 bytes are decoded whatever Read returned, so a 5-byte message comes back
                // as its text followed by 250 '\0' characters.
                int iBufferLength = 255;
                byte[] byReadBuffer = new byte[iBufferLength];
                ioStream.Read(byReadBuffer, 0, iBufferLength);
                return streamEncoding.GetString(byReadBuffer);
            }

            /// <summary>
            /// Writes at most 65535 bytes but returns the full encoded length, so for an oversized
            /// string the result exceeds what was sent; "SHOWAPP" writes and returns 7.
            /// </summary>
            public int WriteString(string outString)
            {
                byte[] byWriteBuffer = streamEncoding.GetBytes(outString);
                int iWriteLength = byWriteBuffer.Length;
                if (iWriteLength > ushort.MaxValue)
                    iWriteLength = ushort.MaxValue;
                ioStream.Write(byWriteBuffer, 0, iWriteLength);
                ioStream.Flush();
                return byWriteBuffer.Length;
            }
        }

        public static MainWindow main_window;
        public static Window_warning window_warning;
        public static Window_CSDK_warning window_CSDK_warning;
        public static UserControl_Main uc_main;
        public static UserControl_Device uc_device;
        public static UserControl_MobileContact uc_mobilecontact;
        /// <summary>
        /// Design sizes in pixels; windows derive their scale as design height / 2160 and their
        /// aspect ratio as width / height before calling GetResolutionAndDpi.
        /// </summary>
        public static Size MainWindowViewSize = new Size(3245, 1845);
        public static Size ColorSelectionWindowViewSize = new Size(1631, 787);
        public static Size WarningWindowViewSize = new Size(1631, 451);

        /// <summary>
        /// Created only in the UI branches of startup; stays null when startup ends in the sync
        /// screen or an exit.
        /// </summary>
        public static System.Windows.Forms.NotifyIcon notifyIcon = null;

        public static System.Globalization.CultureInfo CultureInfoUS = new System.Globalization.CultureInfo("en-US");

        public static List<ColorInfo> listColorMain = new List<ColorInfo>();
        public static List<ColorInfo> listColorPart = new List<ColorInfo>();
        public static List<ColorInfo> listSevenColorPart = new List<ColorInfo>();

        /// <summary>
        /// Created at type initialization, before startup runs; startup probes and initializes the
        /// board through it, and the session-end handler reads its product info.
        /// </summary>
        public static Class_Fun_MB mb_control = new Class_Fun_MB();

        public static Class_Fun_VGA vga_control = new Class_Fun_VGA();

        public static CCurrentStatus CurrentStatus = new CCurrentStatus();
        public static int CurrentIndex = 0;
        public static int CurrentStyleIndex = 0;
        public static bool bSetAll = true;

        /// <summary>
        /// Set only during startup in the first UI branch, when the first part item's first device
        /// name is MBTOP1: one listed main device name gets the single-white pair, every other one
        /// the seven-color pair.
        /// </summary>
        public static bool bMB_SingleWhite = false;
        public static bool bMB_SingleColor_Selected = false;
        public static bool bMB_7Colors = false;
        public static bool bMB_7Colors_Selected = false;

        /// <summary>
        /// Set in the default board branch; when true, a failed first support check does not exit
        /// and startup takes the T05 branch.
        /// </summary>
        public static bool bT05_Enviroment = false;
        public static bool bB917_Enviroment = false;

        /// <summary>
        /// Also the mutex name for the single-instance check; the [0] index requires the entry
        /// assembly to carry an AssemblyTitle attribute.
        /// </summary>
        public static readonly string sAppTitleName = ((AssemblyTitleAttribute)Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), true)[0]).Title;

        [DllImport("MsiHid.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = false, CharSet = CharSet.Auto)]
        public static extern int IsDeviceConnect(ushort VID, ushort PID, ushort MI, ushort COL);
        /// <summary>
        /// Returns the system LANGID; SetLanguageDictionary turns it into a decimal file name, for
        /// example 1033.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern ushort GetSystemDefaultLangID();

        /// <summary>
        /// Holds the tray menu with the single Exit item; each UI branch rebuilds it.
        /// </summary>
        private ContextMenuStrip contextMenuStrip;
        /// <summary>
        /// Kept in a field so the owned mutex stays reachable for the life of the process, and
        /// later launches find it by name.
        /// </summary>
        private System.Threading.Mutex _mutex;

        public static void GetResolutionAndDpi(System.Windows.Window In_Window, double In_Scale, double In_Ratio)
        {
            // M11 is device pixels per device-independent unit, 1.0 at 96 DPI. Factors such as
            // 1.1, which match no branch, pass through unchanged.
            // A window never shown has no presentation source yet; it is sized when it loads.
            System.Windows.PresentationSource source = System.Windows.PresentationSource.FromVisual(In_Window);
            if (source == null)
                return;
            double dScaleRate = source.CompositionTarget.TransformToDevice.M11;

            if (dScaleRate == 1.0f) { dScaleRate = 1.0f; }
            else if (dScaleRate == 1.25f) { dScaleRate = 1.09; }
            else if (dScaleRate >= 1.5f) { dScaleRate = 1.18; }

            // Example: work area 1000 high, factor 1.25 mapped to 1.09, In_Scale 0.5, In_Ratio 2
            // gives height 545 and width 1090.
            In_Window.Height = System.Windows.SystemParameters.WorkArea.Height * In_Scale * dScaleRate;
            In_Window.Width = In_Window.Height * In_Ratio;

            // Shrinks both sides by the same rate so the ratio holds: ratio 4 and height 545 gives
            // width 2180; on a 1920-wide area the rate is about 0.88, so width becomes 1920 and
            // height 480.
            if (In_Window.Width > System.Windows.SystemParameters.WorkArea.Width)
            {
                double dResizeRateX = System.Windows.SystemParameters.WorkArea.Width / In_Window.Width; ;

                In_Window.Width = In_Window.Width * (dResizeRateX);
                In_Window.Height = In_Window.Width / In_Ratio;
            }
        }

        /// <summary>
        /// Only the left button reacts; before main_window exists the double-click does nothing.
        /// </summary>
        private void notifyIcon_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (main_window != null)
                {
                    main_window.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Ends the process directly rather than through Application.Shutdown, so WPF's Exit
        /// sequence does not run.
        /// </summary>
        private void Menu_CloseAPP(System.Object sender, EventArgs e)
        {
            System.Environment.Exit(0);
        }

        private void WriteInfoLog()
        {
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                // OpenExisting succeeds only when another process already created the mutex; then
                // this instance sends "SHOWAPP" and exits. Only the not-found exception leads to
                // creating and owning the mutex; other exceptions leave Startup.
                _mutex = System.Threading.Mutex.OpenExisting(sAppTitleName);
                using (NamedPipeClientStream pipeClient = new NamedPipeClientStream(".", "mysticlight_pipe", PipeDirection.Out, PipeOptions.Asynchronous))
                {
                    // Connect waits at most 50 ms, and any connect or write failure is swallowed,
                    // so the second instance exits either way.
                    try
                    {
                        if (!pipeClient.IsConnected)
                        {
                            pipeClient.Connect(50);
                        }
                        StreamString pipeReader = new StreamString(pipeClient);
                        pipeReader.WriteString("SHOWAPP");
                    }
                    catch
                    {

                    }
                }
                System.Environment.Exit(0);
            }
            catch (System.Threading.WaitHandleCannotBeOpenedException)
            {
                _mutex = new Mutex(true, sAppTitleName);
            }

            // The logger is created only after the instance check, so a second launch writes
            // nothing to the log.
            LogMessage = new Class_LogMessage(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, AppDomain.CurrentDomain.BaseDirectory);
            LogMessage.WriteErrLog("   ");
            LogMessage.WriteErrLog("=== Start MysticLight ===");
            StringBuilder sbProductList = new StringBuilder();
            // Init_MB runs only when Compare_Support_MB passes, and the product switch below then
            // runs whatever Init_MB returned.
            bool bSupportMB = mb_control.Compare_Support_MB();

            if (bSupportMB)
            {
                bSupportMB = mb_control.Init_MB();

                // These boards get the same Elmerex calls as at session end, with 255 in the
                // eighth argument where the session-end handler passes 0.
                switch (mb_control.MB_Info.Product)
                {
                    case "MS-7A90":
                    case "MS-7A91":
                    case "MS-7A92":
                    case "MS-7A95":
                    case "MS-7B09":
                        MB.ElmerexLEDControlV3(0, 0, 0, 0, 0, 0, 211, 255, 0, 0, 0, 0, 0, 0, 0, 0);
                        break;
                    case "MS-7A98":
                        MB.ElmerexLEDControlV3(0, 0, 0, 0, 0, 0, 208, 255, 0, 0, 0, 0, 0, 0, 0, 0);
                        MB.ElmerexLEDControlV3(0, 0, 0, 0, 0, 0, 209, 255, 0, 0, 0, 0, 0, 0, 0, 0);
                        MB.ElmerexLEDControlV3(0, 0, 0, 0, 0, 0, 210, 255, 0, 0, 0, 0, 0, 0, 0, 0);
                        MB.ElmerexLEDControlV3(0, 0, 0, 0, 0, 0, 211, 255, 0, 0, 0, 0, 0, 0, 0, 0);
                        break;
                    default:
                        {
                            // Market strings are compared exactly; a CheckSupportDevice result of
                            // "T05" or the first literal market sets the T05 flag, and the second
                            // literal sets the B917 flag.
                            String sT05Device = CLEDParser.CheckSupportDevice(mb_control.MB_Info.Market);

                            if (!String.IsNullOrEmpty(sT05Device))
                            {
                                if (sT05Device == "T05")
                                    bT05_Enviroment = true;
                            }
                            if (mb_control.MB_Info.Market == "MS-1T11")
                                bT05_Enviroment = true;
                            if (mb_control.MB_Info.Market == "Z370 Gaming Aegis Ti3")
                                bB917_Enviroment = true;
                        }
                        break;
                }
            }

            // True when any listed HID pair, a GM activation check or the fan count reports a
            // device; || stops at the first hit, so later probes are skipped. The fallback path
            // below probes each one again.
            bool bM731Be10 = false;

            if ((PelravelHid.HID_Basic.IsDeviceConnect(0x0D22, 0x2871, 0, 0) == 1)
                || (GM70.activatingGM70() == true)
                || (GM70.activatingGM70Wireless() == true)
                || (GM70.activatingGM60() == true)
                || (PelravelHid.HID_Basic.IsDeviceConnect(0x0D22, 0x0B70, 0, 0) == 1)
                || (PelravelHid.HID_Basic.IsDeviceConnect(0x0D22, 0x0B80, 0, 0) == 1)
                || (PelravelHid.HID_Basic.IsDeviceConnect(0x0DB0, 0x0B40, 0, 0) == 1)
                || (PelravelHid.HID_Basic.IsDeviceConnect(0x0DB0, 0x0B50, 0, 0) == 1)
                || (PelravelHid.HID_Basic.IsDeviceConnect(0x0DB0, 0x0D20, 0, 0) == 1)
                || (PelravelHid.HID_Basic.IsDeviceConnect(0x1FC9, 0x000B, 0, 0) == 1)
                || (Elmerex_Fan.IsDeviceConnect() > 0)
                || (PelravelHid.HID_Basic.IsDeviceConnect(0x0DB0, 0x48D1, 0, 0) == 1))
            {
                bM731Be10 = true;
            }

            // Get Simulation Data
            String sSimulationData = CRegistry.GetKeyValue("LED", "SSimulationData");
            // Thread.Join on the current thread acts as a 30 ms sleep, blocking startup. On the
            // 200th retry, about 6 s in, LEDKeeper.exe is started from the app folder if no
            // process of that name runs. After 1001 retries the loop gives up and an empty value
            // goes on.
            int iSimulationDataLoop = 0;

            while (sSimulationData == "")
            {
                Thread.CurrentThread.Join(30);
                sSimulationData = CRegistry.GetKeyValue("LED", "SSimulationData");
                iSimulationDataLoop++;
                if (iSimulationDataLoop == 200)
                {
                    System.Diagnostics.Process[] t = System.Diagnostics.Process.GetProcessesByName("LEDKeeper");
                    try
                    {
                        if (t.Length <= 0)
                        {
                            string strAppPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                            System.Diagnostics.Process LEDKeeper = new System.Diagnostics.Process();
                            LEDKeeper.StartInfo.FileName = strAppPath + @"\LEDKeeper.exe";
                            LEDKeeper.Start();
                        }
                    }
                    catch
                    {

                    }
                }

                if (iSimulationDataLoop > 1000)
                    break;
            }
            // This registry text is the product list for the first support check; the fallback
            // path later clears it and rebuilds it from live probes.
            sbProductList.Append(sSimulationData);

            // Apply dictionary by system language
            SetLanguageDictionary();

            // Init fills the dictionaries and starts the phone server, the Web API and the mobile
            // watcher. Without a network address it stops before the dictionaries, which are then
            // filled alone.
            if (CBaseData.Init() || CBaseData.Init_Dictionary())
            {

                // A negative result exits at once unless the T05 flag is set.
                if (CLEDParser.VerifySupportDevice(EnumDeviceAction.Init, sbProductList.ToString()) < 0
                    && (!bT05_Enviroment))
                {
                    System.Windows.MessageBox.Show(App.Current.FindResource("StringSentence1") as string);
                    System.Environment.Exit(0);
                    return;
                }

                // Only the first parsed part item is checked, by substring "M0" or "V0" in its
                // ItemType; no match falls through to the T05 and probe paths.
                if (CLEDParser.List_PartItem.Count > 0)
                {
                    if (CLEDParser.List_PartItem[0].ItemType.IndexOf("M0") > -1 ||
                        CLEDParser.List_PartItem[0].ItemType.IndexOf("V0") > -1)
                    {
                        // Same tray setup in all three UI branches: the Exit item ends the process
                        // and a left double-click restores the main window.
                        ToolStripMenuItem Close_MI = new ToolStripMenuItem(App.Current.FindResource("StringLabelExit") as string, null, new EventHandler(this.Menu_CloseAPP));
                        this.contextMenuStrip = new ContextMenuStrip();
                        this.contextMenuStrip.Items.Add(Close_MI);

                        // Load icon
                        notifyIcon = new System.Windows.Forms.NotifyIcon();
                        notifyIcon.Text = "Corvane Mystic Light";

                        System.IO.Stream iconStream = App.GetResourceStream(new Uri("pack://application:,,,/MysticLight.ico")).Stream;

                        notifyIcon.Icon = new System.Drawing.Icon(iconStream);
                        notifyIcon.Visible = true;
                        notifyIcon.ContextMenuStrip = this.contextMenuStrip;
                        notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);

                        // Special device - Single white and 7 colors
                        if (CLEDParser.List_PartItem[0].DeviceName[0] == EnumDeviceName.MBTOP1)
                        {
                            if (CLEDParser.List_PartItem[0].MainDevice == "Z370-A PRO")
                            {
                                bMB_SingleWhite = true;
                                bMB_SingleColor_Selected = true;
                            }
                            else
                            {
                                bMB_7Colors = true;
                                bMB_7Colors_Selected = true;
                            }
                        }

                        // The shared windows are stored in static fields before MainWindow is
                        // built, and Initial runs before Show.
                        color_selection = new Window_Color_Selection();
                        window_setting = new Window_Setting();
                        window_warning = new Window_warning();
                        window_CSDK_warning = new Window_CSDK_warning();
                        main_window = new MainWindow();
                        main_window.Initial();

                        // The watchers are bound to handlers on this main window instance, so they
                        // can only start after it exists. This branch uses
                        // USBEventWatcher_EventArrived; the other two UI branches use
                        // PELRAVEL_USBEventWatcher_EventArrived.
                        CWatcher.StartWatcher(main_window.RegEvent_LEDWatcher_EventArrived);
                        CWatcher.StartWatcher(main_window.USBEventWatcher_EventArrived);
                        CWatcher.StartWatcher(main_window.RegEvent_MobileWatcher_EventArrived);
                        main_window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        main_window.Show();

                        // Returning here skips the T05 and probe-based paths.
                        return;
                    }
                }

                // T05 Enviroment
                if (bT05_Enviroment)
                {
                    if (bM731Be10)
                    {
                        ToolStripMenuItem Close_MI = new ToolStripMenuItem(App.Current.FindResource("StringLabelExit") as string, null, new EventHandler(this.Menu_CloseAPP));
                        this.contextMenuStrip = new ContextMenuStrip();
                        this.contextMenuStrip.Items.Add(Close_MI);

                        // Load icon
                        notifyIcon = new System.Windows.Forms.NotifyIcon();
                        notifyIcon.Text = "Corvane Mystic Light";

                        System.IO.Stream iconStream = App.GetResourceStream(new Uri("pack://application:,,,/MysticLight.ico")).Stream;

                        notifyIcon.Icon = new System.Drawing.Icon(iconStream);
                        notifyIcon.Visible = true;
                        notifyIcon.ContextMenuStrip = this.contextMenuStrip;
                        notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);

                        color_selection = new Window_Color_Selection();
                        window_setting = new Window_Setting();
                        window_warning = new Window_warning();
                        window_CSDK_warning = new Window_CSDK_warning();
                        main_window = new MainWindow();
                        main_window.Initial();

                        CWatcher.StartWatcher(main_window.RegEvent_LEDWatcher_EventArrived);
                        CWatcher.StartWatcher(main_window.PELRAVEL_USBEventWatcher_EventArrived);
                        CWatcher.StartWatcher(main_window.RegEvent_MobileWatcher_EventArrived);
                        main_window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        main_window.Show();

                        return;
                    }
                    // Show Sync UI
                    CSyncData.SyncCommand = 0xF001;
                    Thread.Sleep(1000);
                    CSyncUI.Show_SyncMain();
                    System.Environment.Exit(0);
                    return;
                }

                // Rebuilds the product list from live probes as comma-ended "VID_xxxx&PID_yyyy,"
                // entries; with two hits it becomes "VID_0D22&PID_2871,VID_0DB0&PID_0B40" once the
                // trailing comma is cut. The fan and activation checks map to fixed entries.
                CLEDParser.ClearPartItem();
                sbProductList.Clear();
                if (PelravelHid.HID_Basic.IsDeviceConnect(0x0D22, 0x2871, 0, 0) == 1)
                    sbProductList.Append("VID_0D22&PID_2871,");
                if (GM70.activatingGM70() == true)
                    sbProductList.Append("VID_0D22&PID_0D7A,");
                if (GM70.activatingGM70Wireless() == true)
                    sbProductList.Append("VID_0D22&PID_0D70,");
                if (GM70.activatingGM60() == true)
                    sbProductList.Append("VID_0D22&PID_0D60,");
                if (PelravelHid.HID_Basic.IsDeviceConnect(0x0D22, 0x0B70, 0, 0) == 1)
                    sbProductList.Append("VID_0D22&PID_0B70,");
                if (PelravelHid.HID_Basic.IsDeviceConnect(0x0D22, 0x0B80, 0, 0) == 1)
                    sbProductList.Append("VID_0D22&PID_0B80,");
                if (PelravelHid.HID_Basic.IsDeviceConnect(0x0DB0, 0x0B40, 0, 0) == 1)
                    sbProductList.Append("VID_0DB0&PID_0B40,");
                if (PelravelHid.HID_Basic.IsDeviceConnect(0x0DB0, 0x0B50, 0, 0) == 1)
                    sbProductList.Append("VID_0DB0&PID_0B50,");
                if (PelravelHid.HID_Basic.IsDeviceConnect(0x0DB0, 0x0D20, 0, 0) == 1)
                    sbProductList.Append("VID_0DB0&PID_0D20,");
                if (PelravelHid.HID_Basic.IsDeviceConnect(0x1FC9, 0x000B, 0, 0) == 1)
                    sbProductList.Append("VID_1FC9&PID_000B,");
                if (Elmerex_Fan.IsDeviceConnect() > 0)
                    sbProductList.Append("VID_0DB0&PID_0537,");
                if (PelravelHid.HID_Basic.IsDeviceConnect(0x0DB0, 0x48D1, 0, 0) == 1)
                    sbProductList.Append("VID_0DB0&PID_48D1,");

                // Trimming only when the list is non-empty avoids Remove(-1, 1); with no device an
                // empty string is verified.
                if (sbProductList.Length > 0)
                    sbProductList = sbProductList.Remove(sbProductList.Length - 1, 1);
                CLEDParser.VerifySupportDevice(EnumDeviceAction.Init, sbProductList.ToString());

                // The return value of the check above is not used; whether any part item was
                // parsed decides between the UI and the exit.
                if (CLEDParser.List_PartItem.Count > 0)
                {
                    ToolStripMenuItem Close_MI = new ToolStripMenuItem(App.Current.FindResource("StringLabelExit") as string, null, new EventHandler(this.Menu_CloseAPP));
                    this.contextMenuStrip = new ContextMenuStrip();
                    this.contextMenuStrip.Items.Add(Close_MI);

                    // Load icon
                    notifyIcon = new System.Windows.Forms.NotifyIcon();
                    notifyIcon.Text = "Corvane Mystic Light";

                    System.IO.Stream iconStream = App.GetResourceStream(new Uri("pack://application:,,,/MysticLight.ico")).Stream;

                    notifyIcon.Icon = new System.Drawing.Icon(iconStream);
                    notifyIcon.Visible = true;
                    notifyIcon.ContextMenuStrip = this.contextMenuStrip;
                    notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);

                    color_selection = new Window_Color_Selection();
                    window_setting = new Window_Setting();
                    window_warning = new Window_warning();
                    window_CSDK_warning = new Window_CSDK_warning();
                    main_window = new MainWindow();
                    main_window.Initial();

                    CWatcher.StartWatcher(main_window.RegEvent_LEDWatcher_EventArrived);
                    CWatcher.StartWatcher(main_window.PELRAVEL_USBEventWatcher_EventArrived);
                    CWatcher.StartWatcher(main_window.RegEvent_MobileWatcher_EventArrived);
                    main_window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    main_window.Show();
                }
                else
                {
                    System.Windows.MessageBox.Show(App.Current.FindResource("StringSentence1") as string + ".");
                    System.Environment.Exit(0);
                }
            }
            else
            {
                // The trailing '!' sets this failure apart from the unsupported-device exits,
                // which end with '.' or nothing.
                System.Windows.MessageBox.Show(App.Current.FindResource("StringSentence1") as string + "!");
                System.Environment.Exit(0);
            }
        }


        private void SetLanguageDictionary()
        {
            // Get sysem language
            uint lang = GetSystemDefaultLangID();
            // Decimal LANGID as a file name, for example 1041 selects Langs\1041.xaml.
            string sLang = lang.ToString();

            ResourceDictionary dict = new ResourceDictionary();
            ResourceDictionary dict2 = new ResourceDictionary();
            try
            {
                dict2.Source = new System.Uri("Langs\\Mobile.xaml", UriKind.Relative);
            }
            catch (Exception) { }

            // Mobile.xaml is merged before the language file, so on a duplicate key the language
            // file's entry wins, since a later merged dictionary takes precedence.
            if (dict2.Source != null)
                this.Resources.MergedDictionaries.Add(dict2);

            try
            {
                // Setting Source loads the file at once; if that throws, US English 1033 is loaded
                // instead, outside any try, so Langs\1033.xaml must exist.
                dict.Source = new System.Uri("Langs\\" + sLang + ".xaml", UriKind.Relative);
            }
            catch (Exception)
            {
                dict.Source = new System.Uri("Langs\\1033.xaml", UriKind.Relative);
            }

            if (dict.Source != null)
                this.Resources.MergedDictionaries.Add(dict);
        }

        /// <summary>
        /// On session end this records the state value, stops the profile-save thread, sends
        /// board-specific Elmerex calls, and restarts the named service when it exists but is
        /// stopped.
        /// </summary>
        private void Application_SessionEnding_1(object sender, SessionEndingCancelEventArgs e)
        {
            // Written first, so the value is recorded even if a later step throws.
            CRegistry.SetKeyValue("LED", "CORSAIR_SDK_STATE", "1", RegistryValueKind.String);
            if (main_window != null && main_window.Thread_Save_Profile != null)
            {
                // Interrupt only raises ThreadInterruptedException when the thread blocks in a
                // wait, sleep or join; the thread is not joined, and the references are cleared at
                // once.
                main_window.Thread_Save_Profile.Interrupt();
                main_window.ThreadStart_Save_Profile = null;
                main_window.Thread_Save_Profile = null;
            }
            if (mb_control != null)
            {
                if (!String.IsNullOrEmpty(mb_control.MB_Info.Product))
                {
                    switch (mb_control.MB_Info.Product)
                    {
                        case "MS-7A90":
                        case "MS-7A91":
                        case "MS-7A92":
                        case "MS-7A95":
                        case "MS-7B09":
                            MB.ElmerexLEDControlV3(0, 0, 0, 0, 0, 0, 211, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            break;
                        case "MS-7A98":
                            MB.ElmerexLEDControlV3(0, 0, 0, 0, 0, 0, 208, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            MB.ElmerexLEDControlV3(0, 0, 0, 0, 0, 0, 209, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            MB.ElmerexLEDControlV3(0, 0, 0, 0, 0, 0, 210, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            MB.ElmerexLEDControlV3(0, 0, 0, 0, 0, 0, 211, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                            break;
                        default:
                            break;
                    }

                    // Sent for every board with a non-empty product name, after any board-specific
                    // calls in the switch.
                    MB.ElmerexLEDControlV3(0, 0, 0, 0, 0, 0, 244, 0x01, 0, 0, 0, 0, 0, 0, 0, 0);
                }

                if (mb_control.Support_ASUS_MB)
                {
                    var serviceController = new ServiceController("AsRogAuraService");

                    // The service is looked up by name first because reading Status on a service
                    // that does not exist throws InvalidOperationException.
                    bool exists = false;
                    ServiceController[] scServices;
                    scServices = ServiceController.GetServices();
                    foreach (ServiceController scTemp in scServices)
                    {
                        if (scTemp.ServiceName == "AsRogAuraService")
                        {
                            exists = true;
                            break;
                        }
                    }

                    if (exists)
                        if (serviceController.Status.Equals(ServiceControllerStatus.Stopped))
                            serviceController.Start();
                }
            }
        }
    }
}
