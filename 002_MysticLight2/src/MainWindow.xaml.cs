/*
 * Runs the main lighting window: it reads the active profile from a HID device, starts registry
 * watchers and a named-pipe listener, then builds the main, device and mobile-contact pages and
 * restores the last saved all-device settings. Apply and Save handlers copy the chosen effect,
 * colour, brightness and speed into the shared CLEDParser.List_PartItem entries and write flags
 * and profile strings under the LED registry key. Saves from the device page are written by a
 * worker thread that first waits for ML_UI_WaitSync to clear. USB, registry, display and power
 * events from other threads update the pages through the dispatcher. App statics hold the pages,
 * colour lists and the set-all or device-page mode that every handler branches on.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using MysticLight2;
using System.Threading;
using Microsoft.Win32;
using System.IO;
using System.Windows.Controls;
using System.ServiceProcess;

namespace MysticLight2
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Holds the request and response buffers for GM20_UILoadDataFromProfile and the values it
        /// derives from them; GK50_profile_data and LED_Data are each overwritten and reused for a
        /// set-then-get feature report pair.
        /// </summary>
        public GM20 GM20_ProfileData = new GM20();
		/// <summary>
		/// Full-canvas overlay added to CanvasMain by Initial; it starts hidden, and its fill has
		/// an alpha of 1 out of 255, so when shown it takes mouse hits while staying close to
		/// invisible.
		/// </summary>
		public System.Windows.Shapes.Rectangle MainMask = new System.Windows.Shapes.Rectangle();
		/// <summary>
		/// iSpeed and iBright are zero-based UI levels that the apply code stores plus one, so the
		/// default iBright 4 becomes Brightness[1] = 5; iColorSelect indexes the seven-entry colour
		/// lists, so it must stay within 0..6.
		/// </summary>
		public int iSpeed = 1, iBright = 4, iColorSelect = 0;
		/// <summary>
		/// Comma-joined List_PartItem indexes that handlers build before writing ML_UI_Switch or
		/// ML_UI_ApplyProfile, e.g. three items give "0,1,2".
		/// </summary>
		public string List_SwitchIndex = "", List_ProfileIndex = "";
        /// <summary>
        /// Created once in the constructor and pointing at TimerSaveProfile; each device-page save
        /// starts a new Thread from it and keeps that thread in Thread_Save_Profile so the next
        /// save can interrupt it.
        /// </summary>
        public ThreadStart ThreadStart_Save_Profile;
        public Thread Thread_Save_Profile;
        #region KeyFunction
        /// <summary>
        /// Set Key & Key Value,if key not exist,create the key
        /// </summary>
        private Boolean SetExternalKeyValue(String ExternalKeyPath, string KeyName, object KeyValue, RegistryValueKind Kind)
        {			
            // The key opened or created here is kept in the shared Registry_Path field, which
            // GetExternalKeyValue also replaces. CreateSubKey also creates any missing parent
            // keys, so a first run on a clean machine still gets the full path under HKLM. Any
            // exception, such as missing write access to HKLM, is turned into a false result.
            try
            {
                Registry_Path = Registry_Base.OpenSubKey(ExternalKeyPath, true);
                if (Registry_Path == null)
                    Registry_Path = Registry_Base.CreateSubKey(ExternalKeyPath);
                if (Registry_Path != null)
                {
                    // The value is written with the given kind; an object that does not suit that
                    // kind throws and ends in the catch below, which returns false.
                    Registry_Path.SetValue(KeyName, KeyValue, Kind);
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
        ///<summary>
        /// Get Key Value From Registry
        ///</summary>
        private string GetExternalKeyValue(String ExternalKeyPath, string KeyName)
        {
            // Opens the key read-only. A missing key, a missing value and any exception all come
            // back as "", so callers test the result with IndexOf or equality and cannot tell an
            // absent value from an empty one.
            try
            {
                Registry_Path = Registry_Base.OpenSubKey(ExternalKeyPath);
                if (Registry_Path != null)
                    return Registry_Path.GetValue(KeyName, "").ToString();
                else
                    return "";
            }
            catch
            {            
                return "";
            }
        }
        #endregion
        #region PipeServer
        /// <summary>
        /// Shares the parameter list of EventArrivedEventHandler, so StartWatcher can wrap a method
        /// of this type in that handler, and the method's own name is what picks the watcher to
        /// start.
        /// </summary>
        public delegate void Delegate_EventWatcher(object sender, System.Management.EventArrivedEventArgs e);

        /// <summary>
        /// Callback type raised by PipeServer with the text of each message read from the pipe.
        /// </summary>
        public delegate void DelegateMessage(string Reply);
        /// <summary>
        /// Wraps a pipe stream for a single fixed-size read or a single write; PipeServer uses only
        /// the read side.
        /// </summary>
        public class StreamString
        {
            private Stream ioStream;
            private System.Text.UnicodeEncoding streamEncoding;

            public StreamString(Stream ioStream)
            {
                this.ioStream = ioStream;
                streamEncoding = new System.Text.UnicodeEncoding();
            }

            /// <summary>
            /// A single Read into a 255-byte buffer, then the whole buffer is decoded as UTF-8.
            /// Bytes the sender didn't fill stay zero and decode to NUL characters, which
            /// WaitForConnectionCallBack trims off at the first "\0". Content past 255 bytes is not
            /// read.
            /// </summary>
            public string ReadString()
            {
                int len = 255;
                byte[] inBuffer = new byte[len];
                ioStream.Read(inBuffer, 0, len);
                return System.Text.Encoding.UTF8.GetString(inBuffer);
            }

            /// <summary>
            /// Encodes as UTF-16 through UnicodeEncoding, so "SHOWAPP" becomes 14 bytes. At most
            /// 65535 bytes are written, but the full encoded length is returned.
            /// </summary>
            public int WriteString(string outString)
            {
                byte[] outBuffer = streamEncoding.GetBytes(outString);
                int len = outBuffer.Length;
                if (len > UInt16.MaxValue)
                {
                    len = UInt16.MaxValue;
                }
                ioStream.Write(outBuffer, 0, len);
                ioStream.Flush();
                return outBuffer.Length;
            }
        }
        /// <summary>
        /// Listens on one pipe name with a single inbound instance. Each connection delivers one
        /// message to PipeMessage, after which the instance is closed and a new one with the same
        /// name begins waiting, so clients are served one after another.
        /// </summary>
        public class PipeServer
        {
            private DelegateMessage evtMessage;

            /// <summary>
            /// Add and remove rebuild the delegate chain and publish it with CompareExchange. If
            /// another thread changed evtMessage between the read and the swap, the returned
            /// handler differs from the comparand and the loop retries on the newer chain, so no
            /// concurrent subscription is lost.
            /// </summary>
            public event DelegateMessage PipeMessage
            {
                add
                {
                    DelegateMessage handler = this.evtMessage;
                    DelegateMessage comparand;
                    do
                    {
                        comparand = handler;
                        handler = System.Threading.Interlocked.CompareExchange<DelegateMessage>(ref this.evtMessage, (DelegateMessage)System.Delegate.Combine(comparand, value), comparand);
                    }
                    while (handler != comparand);
                }
                remove
                {
                    DelegateMessage handler = this.evtMessage;
                    DelegateMessage comparand;
                    do
                    {
                        comparand = handler;
                        handler = System.Threading.Interlocked.CompareExchange<DelegateMessage>(ref this.evtMessage, (DelegateMessage)System.Delegate.Remove(comparand, value), comparand);
                    }
                    while (handler != comparand);
                }
            }
            /// <summary>
            /// The instance Listen created; Relese disposes it and sets it to null, so a second
            /// Relese call does nothing.
            /// </summary>
            private System.IO.Pipes.NamedPipeServerStream pipeServer = null;
            private string _pipeName;
            /// <summary>
            /// maxNumberOfServerInstances is 1, so a second server on the same name cannot be
            /// created while this one exists; that failure, like any other here, is swallowed and
            /// leaves no listener.
            /// </summary>
            public void Listen(string PipeName)
            {
                try
                {
                    _pipeName = PipeName;
                    pipeServer = new System.IO.Pipes.NamedPipeServerStream(_pipeName, System.IO.Pipes.PipeDirection.In, 1, System.IO.Pipes.PipeTransmissionMode.Byte, System.IO.Pipes.PipeOptions.Asynchronous);
                    pipeServer.BeginWaitForConnection(WaitForConnectionCallBack, pipeServer);
                }
                catch (Exception )
                { }
            }

            public void Relese()
            {
                if (pipeServer != null)
                {
                    pipeServer.Dispose();
                    pipeServer.Close();
                    pipeServer = null;
                }
            }
            /// <summary>
            /// Runs on a thread-pool thread once a client connects. The local pipeServer taken from
            /// AsyncState hides the field of the same name, so the rest of this method works only
            /// with the instance that completed the wait.
            /// </summary>
            private void WaitForConnectionCallBack(IAsyncResult iar)
            {
                try
                {
                    // Get the pipe
                    System.IO.Pipes.NamedPipeServerStream pipeServer = (System.IO.Pipes.NamedPipeServerStream)iar.AsyncState;
                    // End waiting for the connection
                    pipeServer.EndWaitForConnection(iar);

                    // Read data
                    StreamString ss = new StreamString(pipeServer);
                    // Reads the message once; see StreamString.ReadString for the 255-byte limit
                    // and the NUL padding.
                    string requestMessage = ss.ReadString();
                    // Cuts the zero padding: "SHOWAPP" sent as 7 UTF-8 bytes leaves 248 zero
                    // bytes, and the decoded string is cut back to "SHOWAPP".
                    if (requestMessage.IndexOf("\0") > -1)
                        requestMessage = requestMessage.Remove(requestMessage.IndexOf("\0"));
                    // The handler runs on this pool thread. The constructor subscribes
                    // PipesMessageHandler before calling Listen, and this call depends on that
                    // order: with no subscriber evtMessage is null, Invoke throws, and the catch
                    // ends the method before a new wait is begun.
                    evtMessage.Invoke(requestMessage);                
                    // Each connection gets its own instance: this one is closed, then a new
                    // instance with the saved _pipeName starts an asynchronous wait with this same
                    // callback, which keeps the listen loop going.
                    pipeServer.Close();
                    pipeServer = null;

                    // Recreate the Pipe & Start the async connection wait again
                    pipeServer = new System.IO.Pipes.NamedPipeServerStream(_pipeName, System.IO.Pipes.PipeDirection.In, 1, System.IO.Pipes.PipeTransmissionMode.Byte, System.IO.Pipes.PipeOptions.Asynchronous);
                    pipeServer.BeginWaitForConnection(WaitForConnectionCallBack, pipeServer);
                }
                catch (Exception)
                { }
            }
        }
        #endregion
        #region PublicDevice
        private static string Project_Name = "MysticLight2";
        /// <summary>
        /// The Wow6432Node segment is written into the path string itself. On a 64-bit OS this
        /// yields SOFTWARE\Wow6432Node\PELRAVEL\MysticLight2, otherwise
        /// SOFTWARE\PELRAVEL\MysticLight2. StartWatcher builds a WQL KeyPath from this value.
        /// </summary>
        public static string PELRAVEL_Project_Path
        {
            get
            {
                if (System.Environment.Is64BitOperatingSystem)
                    return "SOFTWARE\\Wow6432Node\\PELRAVEL\\" + Project_Name;
                else
                    return "SOFTWARE\\PELRAVEL\\" + Project_Name;
            }
        }
        /// <summary>
        /// At most one watcher of each kind exists at a time: StartWatcher stops and disposes the
        /// old one before it creates a new one. The fields are static, so every window instance
        /// shares them.
        /// </summary>
        private static System.Management.ManagementEventWatcher RegEvent_Corsair_SDK_Watcher = null;
        private static System.Management.ManagementEventWatcher RegEvent_MultiDevice_Watcher = null;
        /// <summary>
        /// Start Watcher
        /// </summary>
        public void StartWatcher(Delegate_EventWatcher In_CallbackFun)
        {
            // MethodInfo.ToString gives the signature text, e.g. "Void
            // RegEvent_MultiDeviceWatcher_EventArrived(System.Object,
            // System.Management.EventArrivedEventArgs)". The substring tests below look for the
            // handler's name in that text, and a handler whose name contains neither marker starts
            // no watcher.
            string MethodName = System.Convert.ToString(In_CallbackFun.Method);
            // Stops a watcher of the same kind first, so calling this twice replaces the watcher
            // instead of leaving two queries raising the same handler.
            StopWatcher(MethodName);

            if (MethodName.IndexOf("RegEvent_CorsairSDKWatcher") > -1)
            {
                // WQL string literals treat backslash as an escape, so every backslash is doubled.
                // "SOFTWARE\PELRAVEL\MysticLight2\LED" becomes
                // "SOFTWARE\\PELRAVEL\\MysticLight2\\LED".
                RegEvent_Corsair_SDK_Watcher = new System.Management.ManagementEventWatcher(new System.Management.WqlEventQuery("SELECT * FROM RegistryValueChangeEvent " +
                         "WHERE Hive = 'HKEY_LOCAL_MACHINE' " +
                         @"AND KeyPath = '" + (PELRAVEL_Project_Path + @"\LED").Replace("\\", "\\\\") + @"' AND ValueName = 'CORSAIR_SDK_FLAG'"));
                // EventArrived is raised on a WMI thread, not the UI thread, which is why the
                // handlers that touch controls go through the dispatcher.
                RegEvent_Corsair_SDK_Watcher.EventArrived += new System.Management.EventArrivedEventHandler(In_CallbackFun);
                RegEvent_Corsair_SDK_Watcher.Start();
            }
            else if (MethodName.IndexOf("RegEvent_MultiDeviceWatcher") > -1)
            {
                // The same backslash doubling as above, applied to MultiDeviceKey; on a 64-bit OS
                // the KeyPath becomes SOFTWARE\\Wow6432Node\\PELRAVEL\\LED_Sync, and only changes
                // to the LED_Sync value are reported.
                RegEvent_MultiDevice_Watcher = new System.Management.ManagementEventWatcher(new System.Management.WqlEventQuery("SELECT * FROM RegistryValueChangeEvent " +
                         "WHERE Hive = 'HKEY_LOCAL_MACHINE' " +
                         @"AND KeyPath = '" + MultiDeviceKey.Replace("\\", "\\\\") + @"' AND ValueName = 'LED_Sync'"));
                RegEvent_MultiDevice_Watcher.EventArrived += new System.Management.EventArrivedEventHandler(In_CallbackFun);
                RegEvent_MultiDevice_Watcher.Start();
            }
        }

        /// <summary>
        /// Stop Watcher
        /// </summary>
        public void StopWatcher(String MethodName)
        {
            // Picks the watcher by the same substring test StartWatcher uses. It stops the watcher
            // before disposing it and then nulls the field, so a later stop with nothing running
            // does nothing.
            if (MethodName.IndexOf("RegEvent_CorsairSDKWatcher") > -1)
            {
                if (RegEvent_Corsair_SDK_Watcher != null)
                {
                    RegEvent_Corsair_SDK_Watcher.Stop();
                    RegEvent_Corsair_SDK_Watcher.Dispose();
                    RegEvent_Corsair_SDK_Watcher = null;
                }
            }
            else if (MethodName.IndexOf("RegEvent_MultiDeviceWatcher") > -1)
            {
                if (RegEvent_MultiDevice_Watcher != null)
                {
                    RegEvent_MultiDevice_Watcher.Stop();
                    RegEvent_MultiDevice_Watcher.Dispose();
                    RegEvent_MultiDevice_Watcher = null;
                }
            }
        }
        #endregion
        /// <summary>
        /// A snapshot of the device-page selections, taken on the UI thread in Button_Save_Click,
        /// so the save thread reads these copies instead of the combo boxes.
        /// </summary>
        private string deviceComboBox_ProfileText;
        private int deviceComboBox_AeraSelectedIndex, deviceComboBox_EffectSelectedIndex, deviceComboBox_ProfileSelectedIndex;
        /// <summary>
        /// Kept as a field so the server object stays referenced while its asynchronous wait is
        /// pending.
        /// </summary>
        PipeServer _pipeServer;
        /// <summary>
        /// Every external key path in this class is relative to HKLM, so writing through it needs
        /// write access to that hive.
        /// </summary>
        private RegistryKey Registry_Base = Microsoft.Win32.Registry.LocalMachine;
        /// <summary>
        /// Follows the same Wow6432Node rule as PELRAVEL_Project_Path, but the key sits beside the
        /// project key, not under it.
        /// </summary>
        private String MultiDeviceKey = String.Format(@"SOFTWARE{0}\PELRAVEL\LED_Sync", System.Environment.Is64BitOperatingSystem ? @"\Wow6432Node" : "");
        /// <summary>
        /// Last key opened by SetExternalKeyValue or GetExternalKeyValue; each call replaces it.
        /// </summary>
        private RegistryKey Registry_Path;
        /// <summary>
        /// Value names emptied by SynchronizeApplyData before each apply; Initial fills the list,
        /// so an apply before Initial has run clears none of them.
        /// </summary>
        public List<String> List_DeviceProfile = new List<string>();
        public MainWindow()
        {
            // Subscribes to display and power changes first. HID_Basic.IsDeviceConnect returning 1
            // for vendor 0x0DB0 and product 0x0D20, the pair written as VID_0DB0&PID_0D20
            // elsewhere, is what triggers reading that device's stored profile.
            InitializeComponent();
            SystemEvents.DisplaySettingsChanged += new EventHandler(SystemEvents_DisplaySettingsChanged);
            SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
            if (PelravelHid.HID_Basic.IsDeviceConnect(0x0DB0, 0x0D20, 0, 0) == 1)
                GM20_UILoadDataFromProfile();

            // LED_Sync is emptied before the watcher starts, so this write is not reported and
            // RegEvent_MultiDeviceWatcher_EventArrived sees only values written afterwards.
            SetExternalKeyValue(MultiDeviceKey, "LED_Sync", "", RegistryValueKind.String);
            StartWatcher(RegEvent_MultiDeviceWatcher_EventArrived);
            _pipeServer = new MainWindow.PipeServer();
            // Subscribing before Listen matters: the pipe callback invokes the event without a
            // null check.
            _pipeServer.PipeMessage += new DelegateMessage(PipesMessageHandler);
            _pipeServer.Listen("mysticlight_pipe");
            // Only the ThreadStart is made here; Button_Save_Click creates a new thread from it on
            // each device-page save.
            ThreadStart_Save_Profile = new ThreadStart(TimerSaveProfile);            

        }

        /// <summary>
        /// Builds the pages and shared state after construction. The colour lists,
        /// List_DeviceProfile and App.window_setting exist only after this runs, and the Apply,
        /// Save, Setting and Loaded handlers all use them. Each call adds seven more entries to
        /// each colour list.
        /// </summary>
        public void Initial()
        {
            // The three pages are kept in App statics, which is how the rest of the program
            // reaches them; their events are wired to this window's handlers below.
            App.uc_main = new UserControl_Main();
            App.uc_device = new UserControl_Device();
            App.uc_mobilecontact = new UserControl_MobileContact();

			#region MainPage
            Canvas.SetLeft(App.uc_main, 0);
			Canvas.SetTop(App.uc_main, 315);
            CanvasMain.Children.Add(App.uc_main);
            App.uc_main.Button_DeviceSetting.Click += Button_DeviceSetting_Click;//導至裝置設定
            App.uc_main.Button_Apply.Click += Button_Apply_Click_All;
            App.uc_main.Button_Save.Click += Button_Save_Click;
            App.uc_main.CheckBox_EnableSwitch.Checked += CheckBox_EnableSwitch_All_Checked;
            App.uc_main.CheckBox_EnableSwitch.Unchecked += CheckBox_EnableSwitch_All_Unchecked;
            App.uc_main.Button_Party.Click += Button_Party_Click;
			#endregion
			#region DevicePage
            Canvas.SetLeft(App.uc_device, 100);
			Canvas.SetTop(App.uc_device, 300);
            CanvasMain.Children.Add(App.uc_device);
            // The device page starts hidden. Button_DeviceSetting_Click swaps it in, and
            // Button_BackHome_Click and the device-removal handlers swap it back out.
            App.uc_device.Visibility = Visibility.Hidden;
            App.uc_device.Button_BackHome.Click += new RoutedEventHandler(Button_BackHome_Click);
            App.uc_device.Button_Apply.Click += Button_Apply_Click_Part;
            App.uc_device.Button_Save.Click += Button_Save_Click;
            App.uc_device.CheckBox_EnableSwitch.Checked += CheckBox_EnableSwitch_Part_Checked;
            App.uc_device.CheckBox_EnableSwitch.Unchecked += CheckBox_EnableSwitch_Part_Unchecked;
			#endregion
			#region MobileContactPage
            Canvas.SetLeft(App.uc_mobilecontact, 0);
			Canvas.SetTop(App.uc_mobilecontact, 200);
            CanvasMain.Children.Add(App.uc_mobilecontact);
            string reg_corsair_state = PellaTia.CRegistry.GetKeyValue("LED", "CORSAIR_SDK_STATE");
            // The state and flag values are reset before their watcher starts, so these writes are
            // not reported. From then on RegEvent_CorsairSDKWatcher_EventArrived writes "0" back
            // whenever the flag becomes "1".
            PellaTia.CRegistry.SetKeyValue("LED", "CORSAIR_SDK_STATE", "3", RegistryValueKind.String);//New CCL
            PellaTia.CRegistry.SetKeyValue("LED", "CORSAIR_SDK_FLAG", "0", RegistryValueKind.String);
            StartWatcher(RegEvent_CorsairSDKWatcher_EventArrived);
            // The same RegEMControl rule is applied later by RegEvent_MobileWatcher_EventArrived:
            // 1 shows the contact page, and any other value here hides it.
            if (PellaTia.CCLED.RegEMControl == 1)
                App.uc_mobilecontact.Visibility = Visibility.Visible;                
            else
                App.uc_mobilecontact.Visibility = Visibility.Hidden;

            #endregion


            // Added after the pages so it lies above them in the canvas's child order and covers
            // them when shown.
            MainMask.Width = 3200;
            MainMask.Height = 1800;
            MainMask.Margin = new Thickness(2, 2, 0, 0);
            MainMask.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0x01, 0x00, 0x00, 0x00));
            MainMask.Visibility = Visibility.Hidden;
            CanvasMain.Children.Add(MainMask);
			//初始化色號
			for (int i = 0; i < 7; i++)
			{
				// tempColorInfo_part is added to both listColorPart and listSevenColorPart, so
				// those two lists hold the same object at each index. Entries 1 to 6 of the
				// seven-colour list are replaced just below, which leaves only index 0 shared:
				// changing App.listSevenColorPart[0].Color also changes listColorPart[0]. Every
				// entry starts as red, 255,0,0.
				App.ColorInfo tempColorInfo_main = new App.ColorInfo(), tempColorInfo_part = new App.ColorInfo();
				tempColorInfo_main.Color = new byte[] { 0xFF, 0x00, 0x00 };
				tempColorInfo_part.Color = new byte[] { 0xFF, 0x00, 0x00 };
				App.listColorMain.Add(tempColorInfo_main);
				App.listColorPart.Add(tempColorInfo_part);
				App.listSevenColorPart.Add(tempColorInfo_part);
			}
			//initial 7 color for part
			App.listSevenColorPart[1] = new App.ColorInfo() { Color = new byte[] { 0xFF, 0xFF, 0x00 } };//yellow
			// Index 0 keeps the red entry shared with listColorPart; the fresh objects at indexes
			// 1 to 6 give the seven-colour list its own fixed palette.
			App.listSevenColorPart[2] = new App.ColorInfo() { Color = new byte[] { 0x00, 0xFF, 0x00 } };//green
			App.listSevenColorPart[3] = new App.ColorInfo() { Color = new byte[] { 0x00, 0xFF, 0xFF } };//cyan
			App.listSevenColorPart[4] = new App.ColorInfo() { Color = new byte[] { 0x00, 0x00, 0xFF } };//blue
			App.listSevenColorPart[5] = new App.ColorInfo() { Color = new byte[] { 0xFF, 0x00, 0xFF } };//pink
			App.listSevenColorPart[6] = new App.ColorInfo() { Color = new byte[] { 0xFF, 0xFF, 0xFF } };//white
            //For SetAll setting
            List_DeviceProfile.Add("Current_MB_Profile");
            // Each name is a value under the LED key. SynchronizeApplyData empties any that hold
            // text, and TimerSaveProfile builds names in the same Current_<type>_Profile form.
            List_DeviceProfile.Add("Current_SPB_Profile");
            List_DeviceProfile.Add("Current_VGA_Profile");
            List_DeviceProfile.Add("Current_SLI_Profile");
            List_DeviceProfile.Add("Current_KeyBoard_Profile");
            List_DeviceProfile.Add("Current_Mouse_Profile");
            List_DeviceProfile.Add("Current_DRAM_Profile");
            List_DeviceProfile.Add("Current_Earphone_Profile");
            List_DeviceProfile.Add("Current_EarphoneStand_Profile");
            List_DeviceProfile.Add("Current_Fan_Profile");
            List_DeviceProfile.Add("Current_SSD_Profile");
            List_DeviceProfile.Add("Current_Mousemat_Profile");
            //Load SetAll setting
            string Current_Main_Profile = PellaTia.CRegistry.GetKeyValue("LED", "Current_Main_Profile");
            // Button_Save_Click stores ComboBox_Profile.SelectedIndex here as text. A value that
            // is not a number falls back to index 0.
            if (Current_Main_Profile != "")
            {
                int index = 0;
                try
                {
                    index = Convert.ToInt32(Current_Main_Profile);
                }
                catch
                {
                    index = 0;
                }

                // Maps the saved index to the value name that holds that profile's string; e.g.
                // index 3 reads "All_Profile 02". For an index outside 0 to 4 no case matches, and
                // the numeric text stays in Current_Main_Profile and reaches ParseProfile as it
                // is.
                switch (index)
                {
                    case 0://原色
                        Current_Main_Profile = PellaTia.CRegistry.GetKeyValue("LED", "All Sync");
                        break;
                    case 1://Customer
                        Current_Main_Profile = PellaTia.CRegistry.GetKeyValue("LED", "Individual");
                        break;
                    case 2://All Profile 01
                        Current_Main_Profile = PellaTia.CRegistry.GetKeyValue("LED", "All_Profile 01");
                        break;
                    case 3://All Profile 02
                        Current_Main_Profile = PellaTia.CRegistry.GetKeyValue("LED", "All_Profile 02");
                        break;
                    case 4://All Profile 03
                        Current_Main_Profile = PellaTia.CRegistry.GetKeyValue("LED", "All_Profile 03");
                        break;

                    default:
                        break;
                }

                if (Current_Main_Profile != "")
                {
					// bChangeBySync is true only while SelectedIndex is assigned, so the page's
					// own selection handling can tell this programmatic change from a user's.
					App.uc_main.bChangeBySync = true;
					App.uc_main.ComboBox_Profile.SelectedIndex = index;
					App.uc_main.bChangeBySync = false;
					App.uc_main.ParseProfile(Current_Main_Profile);
                }
            }
            else
            {
                // With no saved main profile, the effect and first colour are inferred: they are
                // shown only if every counted part item has the same style name and RGB. This
                // branch indexes List_PartItem[0], so it needs at least one parsed item.
                int startindex = 0;

                //Skip V0
                if (PellaTia.CLEDParser.List_PartItem[0].ItemType.IndexOf("V0") > -1 && PellaTia.CLEDParser.List_PartItem.Count > 1 && PellaTia.CLEDParser.List_PartItem[1].ItemType.IndexOf("SV") > -1)
                    startindex = 1;

                // The first counted item is the reference. For item types V0 followed by SV,
                // startindex is 1, so the SV item is the reference and the V0 item is left out.
                var tempstylename = PellaTia.CLEDParser.List_PartItem[startindex].Style[PellaTia.CLEDParser.List_PartItem[startindex].StyleSelectIndex].ToString();
                byte temp_0, temp_1, temp_2;
                temp_0 = PellaTia.CLEDParser.List_PartItem[startindex].RGBValue[0];
                temp_1 = PellaTia.CLEDParser.List_PartItem[startindex].RGBValue[1];
                temp_2 = PellaTia.CLEDParser.List_PartItem[startindex].RGBValue[2];

                // The same V0-then-SV rule skips an item inside the loop. The first difference in
                // style name or in any RGB channel clears tempstylename and ends the loop; that
                // empty string then means "not uniform".
                for (int i = startindex + 1; i < PellaTia.CLEDParser.List_PartItem.Count; i++)
                {
                    if (PellaTia.CLEDParser.List_PartItem[i].ItemType.IndexOf("V0") > -1 && i + 1 < PellaTia.CLEDParser.List_PartItem.Count && PellaTia.CLEDParser.List_PartItem[i + 1].ItemType.IndexOf("SV") > -1)
                        continue;

                    if (tempstylename != PellaTia.CLEDParser.List_PartItem[i].Style[PellaTia.CLEDParser.List_PartItem[i].StyleSelectIndex].ToString() || temp_0 != PellaTia.CLEDParser.List_PartItem[i].RGBValue[0] || temp_1 != PellaTia.CLEDParser.List_PartItem[i].RGBValue[1] || temp_2 != PellaTia.CLEDParser.List_PartItem[i].RGBValue[2])
                    {
                        tempstylename = "";
                        break;
                    }
                }

                // Shows the shared effect only if its text is one of the main effect combo's
                // items. The shared colour goes into listColorMain[0] and the first swatch.
                if (tempstylename != "" && App.uc_main.ComboBox_Effect.Items.IndexOf(PellaTia.CLEDParser.List_PartItem[startindex].StyleText[PellaTia.CLEDParser.List_PartItem[startindex].StyleSelectIndex]) > -1)
                {
                    App.uc_main.ComboBox_Effect.SelectedIndex = App.uc_main.ComboBox_Effect.Items.IndexOf(PellaTia.CLEDParser.List_PartItem[startindex].StyleText[PellaTia.CLEDParser.List_PartItem[startindex].StyleSelectIndex]);
                    temp_0 = PellaTia.CLEDParser.List_PartItem[startindex].RGBValue[0];
                    temp_1 = PellaTia.CLEDParser.List_PartItem[startindex].RGBValue[1];
                    temp_2 = PellaTia.CLEDParser.List_PartItem[startindex].RGBValue[2];

                    App.listColorMain[0].Color[0] = temp_0;
                    App.listColorMain[0].Color[1] = temp_1;
                    App.listColorMain[0].Color[2] = temp_2;
                    App.uc_main.listColor[0].Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(temp_0, temp_1, temp_2));
                }


                // With App.bMB_7Colors the swatches show the fixed seven-colour palette, and
                // iColorSelect is derived from item 0's colour by which channels are non-zero.
                if (App.bMB_7Colors)
                {
                    for (int i = 0; i < App.listSevenColorPart.Count; i++)
                        App.uc_main.listColor[i].Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(App.listSevenColorPart[i].Color[0], App.listSevenColorPart[i].Color[1], App.listSevenColorPart[i].Color[2]));

					// The listed boards start at 6, but the channel test below overwrites it
					// unless all three channels are zero. So RGB 0,0,0 gives 6 on a listed board
					// and otherwise keeps the previous iColorSelect, 0 at startup.
					switch (PellaTia.CLEDParser.List_PartItem[0].MainDevice)
                    {
						case "X299M-A PRO":
						case "Z370 PC PRO":
						case "Z370-S01":
						case "Z370-A PRO":
						case "Z370-OC PRO":
							iColorSelect = 6;
							break;
					}
					//燈效色號
					if (PellaTia.CLEDParser.List_PartItem[0].RGBValue[0] > 0)
					{
						if (PellaTia.CLEDParser.List_PartItem[0].RGBValue[1] > 0)
						{
							if (PellaTia.CLEDParser.List_PartItem[0].RGBValue[2] > 0)
								iColorSelect = 6;//White
							else
								iColorSelect = 1;//Yellow
						}
						else
						{
							if (PellaTia.CLEDParser.List_PartItem[0].RGBValue[2] > 0)
								iColorSelect = 5;//Pink
							else
								iColorSelect = 0;//Red	
						}
					}
					else if (PellaTia.CLEDParser.List_PartItem[0].RGBValue[1] > 0)
					{
						if (PellaTia.CLEDParser.List_PartItem[0].RGBValue[2] > 0)
							iColorSelect = 3;//Cyan
						else
							iColorSelect = 2;//Green
					}
					else if (PellaTia.CLEDParser.List_PartItem[0].RGBValue[2] > 0)
					{
						iColorSelect = 4;//Blue
					}
					// Only the chosen swatch gets a black stroke. E.g. item 0 with RGB 200,0,50
					// has red and blue non-zero and green zero, which gives 5, so swatch 5 is
					// outlined and the other six get a transparent stroke.
					for (int i = 0; i < 7; i++)
					{
						if (i == iColorSelect)
							App.uc_main.listColor[i].Stroke = System.Windows.Media.Brushes.Black;
						else
							App.uc_main.listColor[i].Stroke = System.Windows.Media.Brushes.Transparent;
					}
					App.uc_main.SetAnimation();
				}

            }

            App.uc_main.SetAnimation();
            App.uc_main.CheckAllSwitch();
			// App.window_setting exists only from here on; Window_Loaded and Button_Setting_Click
			// use it, and its transparency combo is wired to this window.
			App.window_setting = new Window_Setting();
			App.window_setting.ComboBox_Transparency.SelectionChanged += ComboBox_Transparency_SelectionChanged;
        }

        /// <summary>
        /// Reads the device's active LED settings in two feature-report round trips. The first
        /// pair, 0xA1 then 0xA2 in byte 1, returns a block whose byte 52 is the profile index. The
        /// second pair sends an offset derived from that index and returns the LED bytes, which are
        /// decoded into the part item whose MainDevice is VID_0DB0&amp;PID_0D20.
        /// </summary>
        public void GM20_UILoadDataFromProfile()
        {
            GM20_ProfileData.GK50_profile_data[0] = 0x04;
            GM20_ProfileData.GK50_profile_data[1] = 0xA1;
            GM20_ProfileData.GK50_profile_data[2] = 0x00;
            GM20_ProfileData.GK50_profile_data[3] = 0x00;
            GM20_ProfileData.GK50_profile_data[4] = 0x40;
            GM20_ProfileData.GK50_profile_data[5] = 0x00;
            GM20_ProfileData.GK50_profile_data[6] = 0x00;
            GM20_ProfileData.GK50_profile_data[7] = 0x00;

			// Both requests go through the 256-byte buffers on GM20_ProfileData. The handle opened
			// before the second request is also used for the LED round trip.
			IntPtr Device_Handle = PelravelHid.HID_Basic.openMyDevice(0x0DB0, 0x0D20, 0x02, 0x02, 1);
			PelravelHid.HID_Basic.SetFeature(Device_Handle, GM20_ProfileData.GK50_profile_data, 256);
			GM20_ProfileData.GK50_profile_data[0] = 0x04;
            GM20_ProfileData.GK50_profile_data[1] = 0xA2;
            GM20_ProfileData.GK50_profile_data[2] = 0x00;
            GM20_ProfileData.GK50_profile_data[3] = 0x00;
            GM20_ProfileData.GK50_profile_data[4] = 0x40;
            GM20_ProfileData.GK50_profile_data[5] = 0x00;
            GM20_ProfileData.GK50_profile_data[6] = 0x00;
            GM20_ProfileData.GK50_profile_data[7] = 0x00;

			Device_Handle = PelravelHid.HID_Basic.openMyDevice(0x0DB0, 0x0D20, 0x02, 0x02, 1);
			PelravelHid.HID_Basic.GetFeature(Device_Handle, GM20_ProfileData.GK50_profile_data, 256);
			GM20_ProfileData.ProfileIndex = Convert.ToInt32(GM20_ProfileData.GK50_profile_data[52]);
            // Each profile takes 8 bytes after a base of 1096, and the sum is split into low and
            // high bytes. E.g. ProfileIndex 2 gives 16, then 1112, so low = 1112 % 256 = 88 and
            // high = 4. Byte 52 is at most 255, so the sum is at most 3136 and the high byte at
            // most 12; Convert.ToByte cannot overflow here.
            GM20_ProfileData.LED_StartIndex = GM20_ProfileData.ProfileIndex * 8;
            GM20_ProfileData.LEDData_StartIndex_Low = Convert.ToByte(((GM20_ProfileData.LED_StartIndex + 1096) % 256));
            GM20_ProfileData.LEDData_StartIndex_High = Convert.ToByte(((GM20_ProfileData.LED_StartIndex + 1096) / 256));

            GM20_ProfileData.LED_Data[0] = 0x04;
            GM20_ProfileData.LED_Data[1] = 0xA1;
            GM20_ProfileData.LED_Data[2] = GM20_ProfileData.LEDData_StartIndex_Low;
            GM20_ProfileData.LED_Data[3] = GM20_ProfileData.LEDData_StartIndex_High;
            GM20_ProfileData.LED_Data[4] = 0x30;
            GM20_ProfileData.LED_Data[5] = 0x00;
            GM20_ProfileData.LED_Data[6] = 0x00;
            GM20_ProfileData.LED_Data[7] = 0x00;

			PelravelHid.HID_Basic.SetFeature(Device_Handle, GM20_ProfileData.LED_Data, 256);
            GM20_ProfileData.LED_Data[0] = 0x04;
            GM20_ProfileData.LED_Data[1] = 0xA2;
            GM20_ProfileData.LED_Data[2] = GM20_ProfileData.LEDData_StartIndex_Low;
            GM20_ProfileData.LED_Data[3] = GM20_ProfileData.LEDData_StartIndex_High;
            GM20_ProfileData.LED_Data[4] = 0x30;
            GM20_ProfileData.LED_Data[5] = 0x00;
            GM20_ProfileData.LED_Data[6] = 0x00;
            GM20_ProfileData.LED_Data[7] = 0x00;

			// The response comes back in LED_Data. Bytes 9 to 11 are read as red, green and blue,
			// 12 as mode, 13 as speed, 14 as sub-mode and 15 as brightness.
			PelravelHid.HID_Basic.GetFeature(Device_Handle, GM20_ProfileData.LED_Data, 256);
			byte iRed, iGreen, iBlue;
            // These locals hide the window's iSpeed and iBright fields, so nothing in this method
            // changes the UI speed or brightness selection.
            byte iSpeed = 3;
            byte iBright;
            int iLED_Type = 0;
            iRed = GM20_ProfileData.LED_Data[9];
            iGreen = GM20_ProfileData.LED_Data[10];
            iBlue = GM20_ProfileData.LED_Data[11];
            // Set Device LED Type
            if (GM20_ProfileData.LED_Data[12] == 0)
            {
                iLED_Type = 0;
            }
            else if (GM20_ProfileData.LED_Data[12] == 1)
            {
                // For mode 1 the style comes from byte 14: 1→3, 2→1, 4→2, 8→4, 16→5; any other
                // value leaves type 0. Mode 2 gives 6, 6 gives 7 and 7 gives 8, and an unlisted
                // mode such as 3 also leaves 0.
                if (GM20_ProfileData.LED_Data[14] == 1)
                {
                    iLED_Type = 3;
                }
                else if (GM20_ProfileData.LED_Data[14] == 2)
                {
                    iLED_Type = 1;
                }
                else if (GM20_ProfileData.LED_Data[14] == 4)
                {
                    iLED_Type = 2;
                }
                else if (GM20_ProfileData.LED_Data[14] == 8)
                {
                    iLED_Type = 4;
                }
                else if (GM20_ProfileData.LED_Data[14] == 16)
                {
                    iLED_Type = 5;
                }
            }
            else if (GM20_ProfileData.LED_Data[12] == 2)
            {
                iLED_Type = 6;
            }
            else if (GM20_ProfileData.LED_Data[12] == 6)
            {
                iLED_Type = 7;
            }

            else if (GM20_ProfileData.LED_Data[12] == 7)
            {
                iLED_Type = 8;
            }

            // Set Device LED Speed
            switch (GM20_ProfileData.LED_Data[13])
            {
                // Device speed codes 1 to 8 map the other way round onto UI levels 5 to 1, e.g. 1
                // or 2 → 5, 5 → 3, 8 → 1. Code 0 or anything above 8 keeps the default 3.
                case 1:
                case 2:
                    iSpeed = 5;
                    break;
                case 3:
                case 4:
                    iSpeed = 4;
                    break;
                case 5:
                    iSpeed = 3;
                    break;
                case 6:
                case 7:
                    iSpeed = 2;
                    break;
                case 8:
                    iSpeed = 1;
                    break;
            }

            iBright = GM20_ProfileData.LED_Data[15];
            // If the parser lists no item for this device id, i is -1 and the decoded values are
            // dropped. Otherwise Speed[1] gets the 1 to 5 level directly and Brightness[1] gets
            // the raw byte 15.
            int i = PellaTia.CLEDParser.List_PartItem.FindIndex((x) => { return x.MainDevice == "VID_0DB0&PID_0D20"; });
            if (i > -1)
            {
                PellaTia.CLEDParser.List_PartItem[i].StyleSelectIndex = iLED_Type;

                PellaTia.CLEDParser.List_PartItem[i].RGBValue[0] = iRed;
                PellaTia.CLEDParser.List_PartItem[i].RGBValue[1] = iGreen;
                PellaTia.CLEDParser.List_PartItem[i].RGBValue[2] = iBlue;
                PellaTia.CLEDParser.List_PartItem[i].Speed[1] = iSpeed;
                PellaTia.CLEDParser.List_PartItem[i].Brightness[1] = iBright;
            }         
        }
        #region Event        
        /// <summary>
        /// Runs on the UI thread, so every Thread.Sleep here freezes the interface while the window
        /// and tray icon are hidden. With App.bT05_Enviroment set, SyncCommand 0xF001 is written
        /// first, followed by a one-second pause.
        /// </summary>
        private void Button_Party_Click(object sender, RoutedEventArgs e)
        {
            if (App.bT05_Enviroment)
            {
                PellaTia.CSyncData.SyncCommand = 0xF001;
                Thread.Sleep(1000);
            }
            Visibility = Visibility.Hidden;
            App.notifyIcon.Visible = false;
            PellaTia.CSyncUI.Show_SyncMain();//啟動Sync主頁面
            byte[] array = new byte[3];
            array = PellaTia.CRegistry.GetKeyBinraryValue("SYNC", "SyncStatus");
            int count = 0;
            // Polls SyncStatus once a second, writing SyncCommand 0x0102 before each wait, until
            // the third byte is 0x11 or the count passes 4. E.g. if 0x11 never appears, there are
            // five writes and about five seconds of waiting.
            while (array[2] != 0x11)
            {
                PellaTia.CSyncData.SyncCommand = 0x0102;
                Thread.Sleep(1000);
                array = PellaTia.CRegistry.GetKeyBinraryValue("SYNC", "SyncStatus");
                count++;
                if (count > 4)
                    break;
            }
            // The window and tray icon come back in both cases, whether the status byte matched or
            // the poll count ran out.
            Visibility = Visibility.Visible;
            App.notifyIcon.Visible = true;
        }
        /// <summary>
        /// Applies first, so the hardware state and registry flags match what is saved. On the main
        /// page the profile string is written here on the UI thread; on the device page a worker
        /// thread writes it once ML_UI_WaitSync clears.
        /// </summary>
        private void Button_Save_Click(object sender, RoutedEventArgs e)
        {
            //儲存設定
            SynchronizeApplyData();
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Clear();
            string KeyName = "", SwitchName = "";
            //儲存檔案
            if (App.bSetAll)
            {
                // Counts only non-null buttons. With no buttons at all, both flags stay true.
                bool checked_all = true, nonchecked_all = true;

                for (int i = 0; i < App.uc_main.StackButtonArray.Length; i++)
                {
                    if (App.uc_main.StackButtonArray[i] != null)
                    {
                        if (App.uc_main.StackButtonArray[i].stack_button.IsChecked == true)
                            nonchecked_all = false;
                        else
                            checked_all = false;
                    }
                }
                switch (App.uc_main.ComboBox_Profile.Text)
                {
                    case "All Sync":
                    case "Individual":
                        KeyName = App.uc_main.ComboBox_Profile.Text;
                        SwitchName = KeyName == "All Sync" ? "All" : "Ind";
                        // "All Sync" may be saved only when every button is checked and
                        // "Individual" only when none is. Otherwise a warning is shown and nothing
                        // is written, although the apply above has already taken effect.
                        if (KeyName == "All Sync" ? !checked_all : !nonchecked_all)
                        {
                            App.window_warning.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                            App.window_warning.ShowDialog();
                            return;
                        }
                        break;
                    default:
                        // Other profile names get the "All_" prefix, e.g. "Profile 01" becomes
                        // "All_Profile 01", which is the name Initial reads back for index 2. The
                        // switch list takes "Tag+IsChecked," for each button up to the first empty
                        // slot, then drops the last comma, e.g. "tagA+True,tagB+False".
                        KeyName = "All_" + App.uc_main.ComboBox_Profile.Text;
                        for (int i = 0; i < App.uc_main.StackButtonArray.Length; i++)
                        {
                            if (App.uc_main.StackButtonArray[i] == null)
                                break;
                            SwitchName += App.uc_main.StackButtonArray[i].stack_button.Tag + "+" + App.uc_main.StackButtonArray[i].stack_button.IsChecked + ",";
                        }
                        SwitchName = SwitchName.Remove(SwitchName.Length - 1);
                        break;
                }
                s.Append(SwitchName + ";");
                // The effect text comes from App.CurrentStyleIndex, not from the combo's current
                // selection, so it is the effect that was last applied.
                s.Append(string.Format("{0};{1};", App.uc_main.ComboBox_Effect.Items[App.CurrentStyleIndex].ToString(), App.main_window.iColorSelect.ToString()));   //儲存風柔選擇狀態                    
                // Each colour becomes "r,g,b|", e.g. seven entries starting red then yellow give
                // "255,0,0|255,255,0|...|". The seven-colour list is used when
                // App.bMB_7Colors_Selected is set.
                string color_value = "";
                if (App.bMB_7Colors_Selected)
                {
                    for (int i = 0; i < App.listSevenColorPart.Count; i++)
                        color_value += App.listSevenColorPart[i].Color[0] + "," + App.listSevenColorPart[i].Color[1] + "," + App.listSevenColorPart[i].Color[2] + "|";
                }
                else
                {
                    for (int i = 0; i < App.listColorMain.Count; i++)
                        color_value += App.listColorMain[i].Color[0] + "," + App.listColorMain[i].Color[1] + "," + App.listColorMain[i].Color[2] + "|";
                }
                s.Append(color_value + ";");   //儲存色號選擇狀態 
                App.uc_main.SetAnimation();
                PellaTia.CRegistry.SetKeyValue("LED", "Current_Main_Profile", App.uc_main.ComboBox_Profile.SelectedIndex.ToString(), RegistryValueKind.String);
                // The stored string is switches;effect;colour index;colours with the final ';'
                // removed, e.g. "All;<effect>;3;255,0,0|...|". Current_Main_Profile is written
                // again here after SynchronizeApplyData emptied it.
                PellaTia.CRegistry.SetKeyValue("LED", KeyName, Convert.ToString(s).Remove(s.Length - 1), RegistryValueKind.String);
            }
            else
            {
                // The combo values are copied now on the UI thread because the worker thread reads
                // them later.
                App.uc_device.SetAnimation();
                deviceComboBox_ProfileText = App.uc_device.ComboBox_Profile.Text;
                deviceComboBox_AeraSelectedIndex = App.uc_device.ComboBox_Aera.SelectedIndex;
                deviceComboBox_EffectSelectedIndex = App.uc_device.ComboBox_Effect.SelectedIndex;
                deviceComboBox_ProfileSelectedIndex = App.uc_device.ComboBox_Profile.SelectedIndex;
                // Sets the wait flag to "True" unless it currently reads "False"; an empty or
                // missing value also becomes "True". TimerSaveProfile waits while the flag reads
                // "True".
                if ((PellaTia.CRegistry.GetKeyValue("LED", "ML_UI_WaitSync")) != "False")
                    PellaTia.CRegistry.SetKeyValue("LED", "ML_UI_WaitSync", "True", RegistryValueKind.String);
                // A previous save thread still waiting in Join is woken by
                // ThreadInterruptedException, which its catch absorbs, so it goes on to write at
                // once using the snapshot fields as they stand after this click.
                if (Thread_Save_Profile != null)
                    Thread_Save_Profile.Interrupt();
                Thread_Save_Profile = new Thread(ThreadStart_Save_Profile);
                Thread_Save_Profile.Start();
            }
        }
        /// <summary>
        /// Runs on its own thread. It waits for ML_UI_WaitSync to stop reading "True", then builds
        /// the device profile string and writes three values, in order: the Current_ index, the
        /// cleared wait flag and the profile string.
        /// </summary>
        private void TimerSaveProfile()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Clear();
            string KeyName = "", SwitchName = "";
            //等待"ML_UI_WaitSync"解除,約1.5秒內沒動作就解除卡點
            try
            {
                int ContinueCount = 0;
                while (PellaTia.CRegistry.GetKeyValue("LED", "ML_UI_WaitSync") == "True")
                {
                    // Joining the current thread cannot complete, so Join(50) is a 50 ms wait that
                    // Interrupt can break. The count must pass 30, so at most 31 waits, about 1.55
                    // s, happen before the thread goes on anyway.
                    Thread.CurrentThread.Join(50);
                    ContinueCount++;
                    if (ContinueCount > 30)
                        break;
                }
            }
            catch { }
            // Substring(13) drops the 13-character "Style_Button_" prefix, so "Style_Button_Mouse"
            // with profile text "Profile 01" gives the key name "Mouse_Profile 01".
            KeyName = App.uc_main.SyncSelectStyle.Substring(13) + "_";
            KeyName += deviceComboBox_ProfileText;
            // Area index and the all-sync flag, e.g. "2+True".
            SwitchName = deviceComboBox_AeraSelectedIndex.ToString() + "+" + App.uc_device.bAllSync.ToString();
            s.Append(string.Format("{0};{1};{2};", SwitchName, deviceComboBox_EffectSelectedIndex.ToString(), App.main_window.iColorSelect.ToString()));
            //儲存色號選擇狀態    
            string color_value = "";
            if (App.uc_device.bSevenColor)
            {
                for (int i = 0; i < App.listSevenColorPart.Count; i++)
                    color_value += App.listSevenColorPart[i].Color[0] + "," + App.listSevenColorPart[i].Color[1] + "," + App.listSevenColorPart[i].Color[2] + "|";
            }
            else
            {
                for (int i = 0; i < App.listColorPart.Count; i++)
                    color_value += App.listColorPart[i].Color[0] + "," + App.listColorPart[i].Color[1] + "," + App.listColorPart[i].Color[2] + "|";
            }
            s.Append(color_value + ";");

            string value = "";            
			// One "style,r,g,b,mode,brightness,speed|" entry per device-page item, where mode is 1
			// for RGBMode and 0 otherwise, e.g. "3,255,0,0,0,5,2|".
			for (int i = 0; i < App.uc_device.tempList.Count; i++)
				value += App.uc_device.tempList[i].StyleSelectIndex + "," + App.uc_device.tempList[i].RGBValue[0] + "," + App.uc_device.tempList[i].RGBValue[1] + "," + App.uc_device.tempList[i].RGBValue[2] + "," + (App.uc_device.tempList[i].RGBMode ? "1" : "0") + "," + App.uc_device.tempList[i].Brightness[1] + "," + App.uc_device.tempList[i].Speed[1] + "|";
			s.Append(value + ";");
            // Cutting the last three characters turns "Mouse_Profile 01" into "Mouse_Profile",
            // which gives "Current_Mouse_Profile", one of the names in List_DeviceProfile. This
            // needs profile text ending in a three-character suffix such as " 01".
            PellaTia.CRegistry.SetKeyValue("LED", "Current_" + KeyName.Substring(0, KeyName.Length - 3), deviceComboBox_ProfileSelectedIndex.ToString(), RegistryValueKind.String);
            PellaTia.CRegistry.SetKeyValue("LED", "ML_UI_WaitSync", "", RegistryValueKind.String);
            // The trailing ';' is removed, as on the main page; the profile is written after the
            // wait flag is emptied.
            PellaTia.CRegistry.SetKeyValue("LED", KeyName, Convert.ToString(s).Remove(s.Length - 1), RegistryValueKind.String);
        }
        /// <summary>
        /// Plays the main page's preview animation, then pushes the settings to the part items.
        /// </summary>
        private void Button_Apply_Click_All(object sender, RoutedEventArgs e)
        {
            App.uc_main.SetAnimation();
            SynchronizeApplyData();
        }
        /// <summary>
        /// Turning the main switch off disables every part item. It writes all of their indexes to
        /// ML_UI_Switch, e.g. "0,1,2" for three items, and saves the parser data.
        /// </summary>
        private void CheckBox_EnableSwitch_All_Unchecked(object sender, RoutedEventArgs e)
        {
            MainSwitchMask.Visibility = Visibility.Visible;
            App.uc_main.SetAnimationOff();
            List_SwitchIndex = "";
            for (int i = 0; i < PellaTia.CLEDParser.List_PartItem.Count; i++)
            {
                List_SwitchIndex = List_SwitchIndex + i.ToString() + ",";
                PellaTia.CLEDParser.List_PartItem[i].LEDEffect = false;
            }
			List_SwitchIndex = List_SwitchIndex.Substring(0, List_SwitchIndex.Length - 1);
			PellaTia.CRegistry.SetKeyValue("LED", "ML_UI_Switch", List_SwitchIndex, RegistryValueKind.String);
			PellaTia.CLEDParser.SaveData(false);
            // With the motherboard support flag on App.mb_control set, MB.AuraNoanimation is also
            // called with 0,0,0.
            if (App.mb_control.Support_ASUS_MB)
                MB.AuraNoanimation(0, 0, 0);
        }
        /// <summary>
        /// Re-enables every part item the same way. With motherboard support, only the first item
        /// whose ItemType contains V0 is handled: the break at the end of the if block ends the
        /// loop after it.
        /// </summary>
        private void CheckBox_EnableSwitch_All_Checked(object sender, RoutedEventArgs e)
        {            
            //開啟模式
            MainSwitchMask.Visibility = Visibility.Hidden;
            App.uc_main.SetAnimation();
            List_SwitchIndex = "";
            for (int i = 0; i < PellaTia.CLEDParser.List_PartItem.Count; i++)
            {
                List_SwitchIndex = List_SwitchIndex + i.ToString() + ",";
                PellaTia.CLEDParser.List_PartItem[i].LEDEffect = true;
            }
			List_SwitchIndex = List_SwitchIndex.Substring(0, List_SwitchIndex.Length - 1);
			PellaTia.CRegistry.SetKeyValue("LED", "ML_UI_Switch", List_SwitchIndex, RegistryValueKind.String);
			PellaTia.CLEDParser.SaveData(false);
            if (App.mb_control.Support_ASUS_MB)
            {
                for (int i = 0; i < PellaTia.CLEDParser.List_PartItem.Count; i++)
                {
                    if (PellaTia.CLEDParser.List_PartItem[i].ItemType.IndexOf("V0") > -1)
                    {
                        // Stops the named Windows service if it is running. Reading Status throws
                        // when the service isn't installed, and Stop throws without sufficient
                        // rights; both are absorbed by the empty catch.
                        ServiceController sc1 = new ServiceController("AsRogAuraService");
                        try
                        {
                            if (sc1.Status.Equals(ServiceControllerStatus.Running))
                            {
                                sc1.Stop();
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // The item's style at StyleSelectIndex selects the MB call. FullOFF and
                        // any unlisted style make no call, and FullOn passes zeros rather than the
                        // item's colour.
                        switch (PellaTia.CLEDParser.List_PartItem[i].Style[PellaTia.CLEDParser.List_PartItem[i].StyleSelectIndex])
                        {
                            case SyncData.EnumStyle.FullOFF:
                                break;
                            //因為asus api有cube裝置，為了解決drm_dx2下靜態切換問題，所以要把靜態的api換兩次，模仿透過介面切換靜態的流程
                            case SyncData.EnumStyle.FullOn:
                                MB.AuraNoanimation(0, 0, 0);
                                break;
                            case SyncData.EnumStyle.Stream://asus raibow effect
                                MB.AuraNoanimation(PellaTia.CLEDParser.List_PartItem[i].RGBValue[0], PellaTia.CLEDParser.List_PartItem[i].RGBValue[1], PellaTia.CLEDParser.List_PartItem[i].RGBValue[2]);
                                break;
                            case SyncData.EnumStyle.Breathing:
                                MB.AuraBreathing(PellaTia.CLEDParser.List_PartItem[i].RGBValue[0], PellaTia.CLEDParser.List_PartItem[i].RGBValue[1], PellaTia.CLEDParser.List_PartItem[i].RGBValue[2]);
                                break;
                            case SyncData.EnumStyle.Strobing:
                                MB.AuraFlashing(PellaTia.CLEDParser.List_PartItem[i].RGBValue[0], PellaTia.CLEDParser.List_PartItem[i].RGBValue[1], PellaTia.CLEDParser.List_PartItem[i].RGBValue[2]);
                                break;
                            default:
                                break;
                        }
                        break;
                    }
                }
            }
        }
        //part
        private void Button_Apply_Click_Part(object sender, RoutedEventArgs e)
        {
            // Same as the main Apply, but it animates the device page; SynchronizeApplyData then
            // takes its device-page branch because App.bSetAll is false.
            App.uc_device.SetAnimation();
            SynchronizeApplyData();
        }
        private void CheckBox_EnableSwitch_Part_Unchecked(object sender, RoutedEventArgs e)
        { 
            //關閉模式
            App.uc_device.PartSwitchMask.Visibility = Visibility.Visible;
            // Turns off only the items shown on the device page. Each tempList entry's Index is
            // its position in List_PartItem, and those indexes are what ML_UI_Switch receives.
            App.uc_device.SetAnimationOff();
            List_SwitchIndex = "";
            for (int i = 0; i < App.uc_device.tempList.Count; i++)
            {
                List_SwitchIndex = List_SwitchIndex + App.uc_device.tempList[i].Index.ToString() + ",";
                PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].LEDEffect = false;
            }
            // When the first page item is an SV item, the item just before it in List_PartItem is
            // switched too, e.g. tempList[0].Index 5 also turns off item 4. That extra index is
            // not added to List_SwitchIndex.
            if (App.uc_device.tempList[0].ItemType.IndexOf("SV") > -1)
            {
                //搜尋母版索引值以關閉母板母版
                PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].LEDEffect = false;
            }
			List_SwitchIndex = List_SwitchIndex.Substring(0, List_SwitchIndex.Length - 1);
			PellaTia.CRegistry.SetKeyValue("LED", "ML_UI_Switch", List_SwitchIndex, RegistryValueKind.String);
			PellaTia.CLEDParser.SaveData(false);
            // The MB call depends on ExtendParameter1[0] of the item just before the page's first
            // item being 0; this check reads Index - 1 whether or not the first item is SV.
            if (App.mb_control.Support_ASUS_MB)
                if (PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].ExtendParameter1[0] == 0)
                    MB.AuraNoanimation(0, 0, 0);
        }
        private void CheckBox_EnableSwitch_Part_Checked(object sender, RoutedEventArgs e)
        {
            //開啟模式
            App.uc_device.PartSwitchMask.Visibility = Visibility.Hidden;
            // Mirrors the off handler: the page items, and for an SV first item the item before
            // it, get LEDEffect true, their indexes go to ML_UI_Switch and the parser data is
            // saved.
            App.uc_device.SetAnimationOn();
            List_SwitchIndex = "";       
			for (int i = 0; i < App.uc_device.tempList.Count; i++)
            {
                List_SwitchIndex = List_SwitchIndex + App.uc_device.tempList[i].Index.ToString() + ",";
                PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].LEDEffect = true;
            }
            if (App.uc_device.tempList[0].ItemType.IndexOf("SV") > -1)
            {
                //搜尋母版索引值以開啟母板母版
                PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].LEDEffect = true;
            }
			List_SwitchIndex = List_SwitchIndex.Substring(0, List_SwitchIndex.Length - 1);
			PellaTia.CRegistry.SetKeyValue("LED", "ML_UI_Switch", List_SwitchIndex, RegistryValueKind.String);
			PellaTia.CLEDParser.SaveData(false);
            if (App.mb_control.Support_ASUS_MB)
            {
                if (PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].ExtendParameter1[0] == 0)
                {
                    ServiceController sc1 = new ServiceController("AsRogAuraService");
                    try
                    {
                        if (sc1.Status.Equals(ServiceControllerStatus.Running))
                        {
                            sc1.Stop();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // The style lookup and the colour passed to MB both come from the item before
                    // the page's first item, not from the page items themselves.
                    switch (PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Style[PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].StyleSelectIndex])
                    {
                        case SyncData.EnumStyle.FullOFF:
                            break;
                        //因為asus api有cube裝置，為了解決drm_dx2下靜態切換問題，所以要把靜態的api換兩次，模仿透過介面切換靜態的流程
                        case SyncData.EnumStyle.FullOn:
                            MB.AuraNoanimation(0, 0, 0);
                            break;
                        case SyncData.EnumStyle.Stream://asus raibow effect
                            MB.AuraNoanimation(PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[0], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[1], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[2]);
                            break;
                        case SyncData.EnumStyle.Breathing:
                            MB.AuraBreathing(PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[0], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[1], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[2]);
                            break;
                        case SyncData.EnumStyle.Strobing:
                            MB.AuraFlashing(PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[0], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[1], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[2]);
                            break;
                        default:
                            break;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Opens the device page only for a selected device that is not sync-checked and whose five
        /// SyncSelect strings are all filled; otherwise the click does nothing. If building the
        /// page throws, the handler returns to the main page.
        /// </summary>
        private void Button_DeviceSetting_Click(object sender, RoutedEventArgs e)
        {
            if (App.uc_main.SyncSelectChecked == false &&
                !String.IsNullOrEmpty(App.uc_main.SyncSelectStyle) &&
                !String.IsNullOrEmpty(App.uc_main.SyncSelectName) &&
                !String.IsNullOrEmpty(App.uc_main.SyncSelectStartIndex) &&
                !String.IsNullOrEmpty(App.uc_main.SyncSelectCount) &&
                !String.IsNullOrEmpty(App.uc_main.SyncSelectTag)
                )
            {
                try
                {
                    App.bSetAll = false;
                    App.uc_main.Visibility = Visibility.Hidden;
                    ImgLine.Visibility = Visibility.Hidden;
                    App.uc_device.Visibility = Visibility.Visible;
					ImgDeviceLine.Visibility = Visibility.Visible;
					App.uc_device.InitialDevicePage();
                }
                catch
                {
                    Button_BackHome_Click(null, null);
                }
            }
        }
        /// <summary>
        /// Going back restores set-all mode and takes the effect index from the main combo. Save
        /// and apply read App.CurrentStyleIndex for the effect text.
        /// </summary>
        private void Button_BackHome_Click(object sender, RoutedEventArgs e)
        {
            App.bSetAll = true;
            App.CurrentStyleIndex = App.uc_main.ComboBox_Effect.SelectedIndex;
            App.uc_device.SetAnimationOff();
            App.uc_main.Visibility = Visibility.Visible;
            ImgLine.Visibility = Visibility.Visible;
			ImgDeviceLine.Visibility = Visibility.Hidden;
			App.uc_device.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Set UI If Use Multi Display
        /// </summary>
        private void DisplayChangeUpdateUISize()
        {
            // Scales against a 2160-pixel height: a 1080-high view gives iRate 0.5, and 1920 by
            // 1080 gives a ratio of about 1.78. The view box then takes the window's Width and
            // Height as they stand after GetResolutionAndDpi.
            double iRate = App.MainWindowViewSize.Height / 2160d;
            double iLengthtWidthRatio = App.MainWindowViewSize.Width / App.MainWindowViewSize.Height;
            App.GetResolutionAndDpi(this, iRate, iLengthtWidthRatio);
            MainViewBox.Width = this.Width;
            MainViewBox.Height = this.Height;
            
        }
		/// <summary>
		/// Re-runs the size calculation whenever the display settings change.
		/// </summary>
		private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
		{
			DisplayChangeUpdateUISize();
		}
		/// <summary>
		/// PellaTia stops its servers and the party sync on suspend and starts them again on resume.
		/// </summary>
		private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
		{
			// Only Suspend and Resume change state; other power modes such as StatusChange leave
			// both status values as they are.
			if (e.Mode == PowerModes.Suspend)
			{
				PellaTia.CBaseData.BasePowerStatus = PellaTia.EnumPowerStatus.ENTERSUSPEND;
				PellaTia.CSyncControl.SyncPowerStatus = PellaTia.EnumPowerStatus.ENTERSUSPEND;
			}
			else if (e.Mode == PowerModes.Resume)
			{
				PellaTia.CBaseData.BasePowerStatus = PellaTia.EnumPowerStatus.RESUMESUSPEND;
				PellaTia.CSyncControl.SyncPowerStatus = PellaTia.EnumPowerStatus.RESUMESUSPEND;
			}
		}
		#endregion
		#region TopButton
		/// <summary>
		/// The saved transparency index maps 0→1.0, 1→0.7 and 2→0.5; any other index keeps the
		/// background's existing opacity. ComboBox_Transparency_SelectionChanged uses the same
		/// mapping, and this needs App.window_setting, which Initial creates.
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Resize maximum sizes
            DisplayChangeUpdateUISize(); // Set init size of UI components.

            //Set Opacity Level
            switch (App.window_setting.iTransIndex)
            {
                case 0:
                    ImgBG.Opacity = 1.0;
                    break;
                case 1:
                    ImgBG.Opacity = 0.7;
                    break;
                case 2:
                    ImgBG.Opacity = 0.5;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Ends the whole process from inside the closing event, which also ends the pipe listener,
        /// the watchers and any save thread still running.
        /// </summary>
        private void Window_Closing_1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Environment.Exit(0);
        }
        private void Canvas_Loaded(object sender, RoutedEventArgs e)
        {
            
        }
        private void ThumbTop_Move(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Lets the window be dragged from the top strip. DragMove works only while the left
            // mouse button is pressed.
            DragMove();
        }
        private void Button_Setting_Click(object sender, RoutedEventArgs e)
        {
			App.window_setting.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			App.window_setting.ShowDialog();

		}
		/// <summary>
		/// Applies a new transparency at once, with the same index-to-opacity mapping that
		/// Window_Loaded uses at startup.
		/// </summary>
		private void ComboBox_Transparency_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ComboBox CB_Opacity = sender as ComboBox;
			switch (CB_Opacity.SelectedIndex)
			{
				case 0:
					ImgBG.Opacity = 1.0;
					break;
				case 1:
					ImgBG.Opacity = 0.7;
					break;
				case 2:
					ImgBG.Opacity = 0.5;
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Hides instead of minimizing, along with the colour picker and settings windows if they
		/// exist. A "SHOWAPP" message on the pipe makes the main window visible again.
		/// </summary>
		private void Button_Min_Click(object sender, RoutedEventArgs e)
        {

            Visibility = Visibility.Hidden;
			if (App.color_selection != null)
				App.color_selection.Visibility = Visibility.Hidden;
			if (App.window_setting != null)
				App.window_setting.Visibility = Visibility.Hidden;
		}
        private void Button_Close_Click(object sender, RoutedEventArgs e)
        {
            // The tray icon is disposed before the process exits so it does not stay behind in the
            // notification area.
            App.notifyIcon.Dispose();
            Environment.Exit(0);
        }

		#endregion
		/// <summary>
		/// Apply 下去套用
		/// </summary>
		private void SynchronizeApplyData()
		{
			//清除相關設定避免衝突           
			for (int i = 0; i < List_DeviceProfile.Count; i++)
			{
				// Every Current_<type>_Profile that holds text is emptied, along with
				// Current_Main_Profile, so a reload finds no saved profile unless a save writes
				// one again. Button_Save_Click calls this first and writes its values afterwards,
				// and that order keeps the save.
				if (!String.IsNullOrEmpty(PellaTia.CRegistry.GetKeyValue("LED", List_DeviceProfile[i])))
					PellaTia.CRegistry.SetKeyValue("LED", List_DeviceProfile[i], "", RegistryValueKind.String);
			}
			PellaTia.CRegistry.SetKeyValue("LED", "Current_Main_Profile", "", RegistryValueKind.String);
			// Marks an apply in the registry before the part items are changed.
			PellaTia.CRegistry.SetKeyValue("LED", "ML_UI_Apply", "True", RegistryValueKind.String);
			// Set-all mode: for each non-null main-page button, the device id, start index and a 1
			// or 0 sync mode go into three parallel lists. Only checked buttons have their iCount
			// items, starting at iStartIndex, updated.
			if (App.bSetAll)
			{
				List<string> Type_List = new List<string>();
				List<int> _SyncMode = new List<int>();
				List<int> StartIndex_List = new List<int>();
				//並且回寫入Regedit內
				for (int i = 0; i < App.uc_main.StackButtonArray.Length; i++)
				{
					if (App.uc_main.StackButtonArray[i] != null)
					{
						Type_List.Add(App.uc_main.StackButtonArray[i].sMainDevice);
						StartIndex_List.Add(App.uc_main.StackButtonArray[i].iStartIndex);
						if (App.uc_main.StackButtonArray[i].stack_button.IsChecked == true)
						{
							_SyncMode.Add(1);
							//開始設定燈效
							int tempIndex = App.uc_main.StackButtonArray[i].iStartIndex;
							// tempIndex walks the button's consecutive items, e.g. iStartIndex 4
							// and iCount 3 update items 4, 5 and 6.
							for (int j = 0; j < App.uc_main.StackButtonArray[i].iCount; j++, tempIndex++)
							{
								if (PellaTia.CLEDParser.List_PartItem[tempIndex].ItemType.IndexOf("SV") > -1)//不處理多屏幕
									continue;
								PellaTia.CLEDParser.List_PartItem[tempIndex].LEDEffect = true;
								// The applied effect is matched by its text against the item's own
								// StyleText. If the item lacks that text, it gets style index 1
								// and keeps its colour, brightness and speed.
								if (PellaTia.CLEDParser.List_PartItem[tempIndex].StyleText.FindIndex(x => x == App.uc_main.ComboBox_Effect.Items[App.CurrentStyleIndex].ToString()) >= 0)
									PellaTia.CLEDParser.List_PartItem[tempIndex].StyleSelectIndex = PellaTia.CLEDParser.List_PartItem[tempIndex].StyleText.FindIndex(x => x == App.uc_main.ComboBox_Effect.Items[App.CurrentStyleIndex].ToString());
								else
								{
									PellaTia.CLEDParser.List_PartItem[tempIndex].StyleSelectIndex = 1;
									continue;
								}
								byte _Red, _Green, _Blue;
								// Colour source in order of priority: the seven-colour palette,
								// then fixed white, then the main colour list, each at
								// iColorSelect.
								if (App.bMB_7Colors_Selected)
								{
									_Red = App.listSevenColorPart[App.main_window.iColorSelect].Color[0];
									_Green = App.listSevenColorPart[App.main_window.iColorSelect].Color[1];
									_Blue = App.listSevenColorPart[App.main_window.iColorSelect].Color[2];
								}
								else if (App.bMB_SingleColor_Selected)
								{
									//白光，顏色固定為白色
									_Red = 255;
									_Green = 255;
									_Blue = 255;
								}
								else
								{
									_Red = App.listColorMain[App.main_window.iColorSelect].Color[0];
									_Green = App.listColorMain[App.main_window.iColorSelect].Color[1];
									_Blue = App.listColorMain[App.main_window.iColorSelect].Color[2];
								}
								PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[0] = _Red;
								PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[1] = _Green;
								PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[2] = _Blue;
								// An enabled first level control means the UI value plus one, e.g.
								// iBright 4 → 5. A disabled one copies the item's own
								// Brightness[0] into Brightness[1]; speed below follows the same
								// rule.
								if (App.uc_main.listBrightLevel[0].IsEnabled == true)
									PellaTia.CLEDParser.List_PartItem[tempIndex].Brightness[1] = App.main_window.iBright + 1;
								else
									PellaTia.CLEDParser.List_PartItem[tempIndex].Brightness[1] = PellaTia.CLEDParser.List_PartItem[tempIndex].Brightness[0];
								if (App.uc_main.listSpeedLevel[0].IsEnabled == true)
									PellaTia.CLEDParser.List_PartItem[tempIndex].Speed[1] = App.main_window.iSpeed + 1;
								else
									PellaTia.CLEDParser.List_PartItem[tempIndex].Speed[1] = PellaTia.CLEDParser.List_PartItem[tempIndex].Speed[0];
								// With motherboard support, V0 items drive MB directly. The first
								// switch stops the named service for the six animated or lit
								// styles, and the second picks the MB call; FullOFF and other
								// styles make no call.
								if (App.mb_control.Support_ASUS_MB)
								{
									if (PellaTia.CLEDParser.List_PartItem[tempIndex].ItemType.IndexOf("V0") > -1)//不處理多屏幕
									{
										switch (PellaTia.CLEDParser.List_PartItem[tempIndex].Style[PellaTia.CLEDParser.List_PartItem[tempIndex].StyleSelectIndex])
										{
											case SyncData.EnumStyle.FullOn:
											case SyncData.EnumStyle.Stream:
											case SyncData.EnumStyle.彩虹瞬變:
											case SyncData.EnumStyle.Breathing:
											case SyncData.EnumStyle.CMRGB_爆閃模式:
											case SyncData.EnumStyle.Strobing:
											//停掉asus的aura service
											ServiceController sc1 = new ServiceController("AsRogAuraService");
											try
											{
												if (sc1.Status.Equals(ServiceControllerStatus.Running))
												{
													sc1.Stop();
												}
											}
											catch (Exception)
											{
											}
											break;
										}

										switch (PellaTia.CLEDParser.List_PartItem[tempIndex].Style[PellaTia.CLEDParser.List_PartItem[tempIndex].StyleSelectIndex])
										{
											case SyncData.EnumStyle.FullOFF:
												break;
											//因為asus api有cube裝置，為了解決drm_dx2下靜態切換問題，所以要把靜態的api換兩次，模仿透過介面切換靜態的流程
											case SyncData.EnumStyle.FullOn:
												MB.AuraNoanimation(0, 0, 0);
												break;
											case SyncData.EnumStyle.Stream://asus raibow effect
											case SyncData.EnumStyle.彩虹瞬變:
												MB.AuraNoanimation(PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[0], PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[1], PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[2]);
												break;
											case SyncData.EnumStyle.Breathing:
												MB.AuraBreathing(PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[0], PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[1], PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[2]);
												break;
											case SyncData.EnumStyle.Strobing:
											case SyncData.EnumStyle.CMRGB_爆閃模式:
												MB.AuraFlashing(PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[0], PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[1], PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[2]);
												break;
											default:
												break;
										}
									}
								}
							}
						}
						else
						{
							_SyncMode.Add(0);
						}
					}
				}
				// Only the first button's mode is logged. SetMainSyncStatus receives all three
				// lists, e.g. two buttons with the second unchecked give modes [1,0].
				PellaTia.CRegistry.SetKeyValue("LED", "LOG_SyncMode", _SyncMode[0].ToString(), RegistryValueKind.String);
				PellaTia.CLEDParser.SetMainSyncStatus(Type_List, _SyncMode, StartIndex_List);
			}
			else
			{
				//重置SetAll
				PellaTia.CRegistry.SetKeyValue("LED", "Current_" + App.uc_main.SyncSelectStyle.Substring(13) + "_Profile", "", RegistryValueKind.String);
				// The Current_ value for this device type has just been emptied, named with the
				// same Substring(13) rule as TimerSaveProfile, e.g. "Style_Button_Fan" gives
				// "Current_Fan_Profile". The page's selected colour is refreshed before it is read
				// below.
				App.uc_device.SetSelectColor();
				if (App.uc_device.bAllSync)
				{
					// In all-sync mode with an SV first item, the settings go to the item just
					// before it (Index - 1) rather than to the page items, and that item is
					// reported with sync mode 3.
					if (App.uc_device.tempList[0].ItemType.IndexOf("SV") > -1)//不處理多屏幕
					{
						PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].LEDEffect = true;
						PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].StyleSelectIndex = App.CurrentStatus.StyleIndex;
						// Colour index 0 with the rainbow option means RGB 0,0,0 with RGBMode
						// true; any other choice uses listColorPart and clears RGBMode.
						if (App.uc_device.bRainbowColor && App.main_window.iColorSelect == 0)
						{
							PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[0] = 0;
							PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[1] = 0;
							PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[2] = 0;
							PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBMode = true;
						}
						else
						{
							byte _Red, _Green, _Blue;
							_Red = App.listColorPart[App.main_window.iColorSelect].Color[0];
							_Green = App.listColorPart[App.main_window.iColorSelect].Color[1];
							_Blue = App.listColorPart[App.main_window.iColorSelect].Color[2];
							PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[0] = _Red;
							PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[1] = _Green;
							PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[2] = _Blue;
							PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBMode = false;
						}						
						// In this branch a disabled level control gives fixed values, brightness 5
						// and speed 2, instead of copying Brightness[0] and Speed[0] as the other
						// branches do.
						if (App.uc_device.listBrightLevel[0].IsEnabled == true)
							PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Brightness[1] = App.main_window.iBright + 1;
						else
							PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Brightness[1] = 5;
						if (App.uc_device.listSpeedLevel[0].IsEnabled == true)
							PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Speed[1] = App.main_window.iSpeed + 1;
						else
							PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Speed[1] = 2;
						PellaTia.CLEDParser.SetSubSyncStatus(PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].MainDevice, 3, PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Index);
						// Indexes Style with App.CurrentStatus.StyleIndex, which equals the
						// StyleSelectIndex set above. The service is stopped and MB is driven only
						// for the six listed styles.
						if (App.mb_control.Support_ASUS_MB && (PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Style[App.CurrentStatus.StyleIndex] == SyncData.EnumStyle.Stream
							|| PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Style[App.CurrentStatus.StyleIndex] == SyncData.EnumStyle.彩虹瞬變
							|| PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Style[App.CurrentStatus.StyleIndex] == SyncData.EnumStyle.FullOn
							|| PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Style[App.CurrentStatus.StyleIndex] == SyncData.EnumStyle.Breathing
							|| PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Style[App.CurrentStatus.StyleIndex] == SyncData.EnumStyle.Strobing
							|| PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Style[App.CurrentStatus.StyleIndex] == SyncData.EnumStyle.CMRGB_爆閃模式))
						{

							//停掉asus的aura service
							ServiceController sc1 = new ServiceController("AsRogAuraService");
							try
							{
								if (sc1.Status.Equals(ServiceControllerStatus.Running))
								{
									sc1.Stop();
								}
							}
							catch (Exception)
							{
							}
							switch (PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Style[App.CurrentStatus.StyleIndex])
							{
								case SyncData.EnumStyle.FullOFF:
									break;
								//因為asus api有cube裝置，為了解決drm_dx2下靜態切換問題，所以要把靜態的api換兩次，模仿透過介面切換靜態的流程
								case SyncData.EnumStyle.FullOn:
									MB.AuraNoanimation(0, 0, 0);
									break;
								case SyncData.EnumStyle.Stream://asus raibow effect
								case SyncData.EnumStyle.彩虹瞬變:
									MB.AuraNoanimation(PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[0], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[1], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[2]);
									break;
								case SyncData.EnumStyle.Breathing:
									MB.AuraBreathing(PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[0], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[1], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[2]);
									break;
								case SyncData.EnumStyle.Strobing:
								case SyncData.EnumStyle.CMRGB_爆閃模式:
									MB.AuraFlashing(PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[0], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[1], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[2]);
									break;
							}
						}
					}
					else
					{
						for (int i = 0; i < App.uc_device.tempList.Count; i++)
						{
							// Items that offer fewer styles than the chosen index are skipped and
							// left as they are, e.g. style index 6 on an item with five styles.
							if (App.CurrentStatus.StyleIndex < PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].Style.Count)
							{
								// Skips an item only when its first chipset is GPIO, PWM or ICED
								// and its first device name is also one of the listed names;
								// either condition alone does not skip it.
								if ((PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].Chipest[0] == SyncData.EnumChipest.GPIO || PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].Chipest[0] == SyncData.EnumChipest.PWM || PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].Chipest[0] == SyncData.EnumChipest.ICED) &&
									(PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].DeviceName[0] == SyncData.EnumDeviceName.T05_Right || PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].DeviceName[0] == SyncData.EnumDeviceName.T05_Left || PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].DeviceName[0] == SyncData.EnumDeviceName.T05_Rear
									//新增Cube以及如意扣也先略過，因為Cube與如意扣在SyncAPI不一定會發燈效（原地吸奈）。
									|| PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].DeviceName[0] == SyncData.EnumDeviceName.cube
									|| PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].DeviceName[0] == SyncData.EnumDeviceName.ai_buckle_3_0))
									continue;

								PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].LEDEffect = true;
								// A mouse item given a style index above 4 is set to style 1
								// instead; every other item takes the chosen index.
								if (PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].DeviceName[0] == SyncData.EnumDeviceName.mouse && App.CurrentStatus.StyleIndex > 4)
									PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].StyleSelectIndex = 1;//滑鼠換成亮燈
								else
									PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].StyleSelectIndex = App.CurrentStatus.StyleIndex;
								byte _Red, _Green, _Blue;
								// A mousemat_7color item takes fixed white when
								// App.bMB_SingleWhite is set and otherwise the seven-colour
								// palette; every other item takes listColorPart.
								switch (PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].DeviceName[0])
								{
									case SyncData.EnumDeviceName.mousemat_7color:
										if (App.bMB_SingleWhite)
										{
											_Red = 255;
											_Green = 255;
											_Blue = 255;
										}
										else
										{
											_Red = App.listSevenColorPart[App.main_window.iColorSelect].Color[0];
											_Green = App.listSevenColorPart[App.main_window.iColorSelect].Color[1];
											_Blue = App.listSevenColorPart[App.main_window.iColorSelect].Color[2];
										}
										break;
									default:
										_Red = App.listColorPart[App.main_window.iColorSelect].Color[0];
										_Green = App.listColorPart[App.main_window.iColorSelect].Color[1];
										_Blue = App.listColorPart[App.main_window.iColorSelect].Color[2];
										break;
								}
								PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].RGBValue[0] = _Red;
								PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].RGBValue[1] = _Green;
								PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].RGBValue[2] = _Blue;
								if (App.uc_device.listBrightLevel[0].IsEnabled == true)
									PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].Brightness[1] = App.main_window.iBright + 1;
								else
									PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].Brightness[1] = PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].Brightness[0];
								if (App.uc_device.listSpeedLevel[0].IsEnabled == true)
									PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].Speed[1] = App.main_window.iSpeed + 1;
								else
									PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].Speed[1] = PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].Speed[0];
							}
						}
						// All page items are reported together under the first item's MainDevice
						// with sync mode 3.
						PellaTia.CLEDParser.SetSubSyncStatus(PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index].MainDevice, 3, PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index].Index);

					}
				}
				else
				{
					//Set Current LED Style
					PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].LEDEffect = true;
					// A single-device apply changes only the item at App.CurrentIndex. RGBMode is
					// cleared first, and only the rainbow case below sets it again.
					PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].StyleSelectIndex = App.CurrentStatus.StyleIndex;
					PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].RGBMode = false;
					byte _Red, _Green, _Blue;
					switch (PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].DeviceName[0])
					{
						case SyncData.EnumDeviceName.mousemat_7color:
							if (App.bMB_SingleWhite)
							{
								//白光，顏色固定為白色
								_Red = 255;
								_Green = 255;
								_Blue = 255;
							}
							else
							{
								_Red = App.listSevenColorPart[App.main_window.iColorSelect].Color[0];
								_Green = App.listSevenColorPart[App.main_window.iColorSelect].Color[1];
								_Blue = App.listSevenColorPart[App.main_window.iColorSelect].Color[2];
							}
							break;
						default:
							// Colour index 0 with the rainbow option stores 0,0,0 and RGBMode
							// true, the same convention as the all-sync SV branch.
							if (App.uc_device.bRainbowColor && App.main_window.iColorSelect == 0)
							{
								PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].RGBMode = true;
								_Red = 0;
								_Green = 0;
								_Blue = 0;
							}
							else
							{
								_Red = App.listColorPart[App.main_window.iColorSelect].Color[0];
								_Green = App.listColorPart[App.main_window.iColorSelect].Color[1];
								_Blue = App.listColorPart[App.main_window.iColorSelect].Color[2];
							}
							break;
					}
					PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].RGBValue[0] = _Red;
					PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].RGBValue[1] = _Green;
					PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].RGBValue[2] = _Blue;
					if (App.uc_device.listBrightLevel[0].IsEnabled == true)
						PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].Brightness[1] = App.main_window.iBright + 1;
					else
						PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].Brightness[1] = PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].Brightness[0];
					if (App.uc_device.listSpeedLevel[0].IsEnabled == true)
						PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].Speed[1] = App.main_window.iSpeed + 1;
					else
						PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].Speed[1] = PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].Speed[0];
					// A mousemat_7color item is reported with sync mode 3 and every other single
					// item with mode 2.
					if (PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].DeviceName[0] == SyncData.EnumDeviceName.mousemat_7color)
						PellaTia.CLEDParser.SetSubSyncStatus(PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].MainDevice, 3, PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].Index);
					else
						PellaTia.CLEDParser.SetSubSyncStatus(PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].MainDevice, 2, PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].Index);
				}
			}
		}
        /// <summary>
        /// Re-sends the current settings. In set-all mode it repeats the item walk of
        /// SynchronizeApplyData, but it neither empties the Current_ values nor writes
        /// LOG_SyncMode. On the device page it changes no item fields: it records the page's item
        /// indexes in ML_UI_ApplyProfile and reports the sync status again.
        /// </summary>
        public void ApplyProfile()
        {
            
            if (App.bSetAll)
            {
				PellaTia.CRegistry.SetKeyValue("LED", "ML_UI_Apply", "True", RegistryValueKind.String);
                List<string> Type_List = new List<string>();
                List<int> _SyncMode = new List<int>();
                List<int> StartIndex_List = new List<int>();
                for (int i = 0; i < App.uc_main.StackButtonArray.Length; i++)
                {
                    if (App.uc_main.StackButtonArray[i] != null)
                    {
                        Type_List.Add(App.uc_main.StackButtonArray[i].sMainDevice);
                        StartIndex_List.Add(App.uc_main.StackButtonArray[i].iStartIndex);
                        if (App.uc_main.StackButtonArray[i].stack_button.IsChecked == true)
                        {
                            _SyncMode.Add(1);
                            //開始設定燈效
                            int tempIndex = App.uc_main.StackButtonArray[i].iStartIndex;
                            for (int j = 0; j < App.uc_main.StackButtonArray[i].iCount; j++, tempIndex++)
                            {
                                if (PellaTia.CLEDParser.List_PartItem[tempIndex].ItemType.IndexOf("SV") > -1)//不處理多屏幕
                                    continue;
                                PellaTia.CLEDParser.List_PartItem[tempIndex].LEDEffect = true;
                                if (PellaTia.CLEDParser.List_PartItem[tempIndex].StyleText.FindIndex(x => x == App.uc_main.ComboBox_Effect.Items[App.CurrentStyleIndex].ToString()) >= 0)
                                    PellaTia.CLEDParser.List_PartItem[tempIndex].StyleSelectIndex = PellaTia.CLEDParser.List_PartItem[tempIndex].StyleText.FindIndex(x => x == App.uc_main.ComboBox_Effect.Items[App.CurrentStyleIndex].ToString());
                                else
                                {
                                    PellaTia.CLEDParser.List_PartItem[tempIndex].StyleSelectIndex = 1;
                                    continue;
                                }
                                byte _Red, _Green, _Blue;
                                if (App.bMB_7Colors_Selected)
                                {
                                    _Red = App.listSevenColorPart[App.main_window.iColorSelect].Color[0];
                                    _Green = App.listSevenColorPart[App.main_window.iColorSelect].Color[1];
                                    _Blue = App.listSevenColorPart[App.main_window.iColorSelect].Color[2];
                                }
                                else if (App.bMB_SingleColor_Selected)
                                {
                                    //白光，顏色固定為白色
                                    _Red = 255;
                                    _Green = 255;
                                    _Blue = 255;
                                }
                                else
                                {
                                    _Red = App.listColorMain[App.main_window.iColorSelect].Color[0];
                                    _Green = App.listColorMain[App.main_window.iColorSelect].Color[1];
                                    _Blue = App.listColorMain[App.main_window.iColorSelect].Color[2];
                                }
                                PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[0] = _Red;
                                PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[1] = _Green;
                                PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[2] = _Blue;
                                if (App.uc_main.listBrightLevel[0].IsEnabled == true)
                                    PellaTia.CLEDParser.List_PartItem[tempIndex].Brightness[1] = App.main_window.iBright + 1;
                                else
                                    PellaTia.CLEDParser.List_PartItem[tempIndex].Brightness[1] = PellaTia.CLEDParser.List_PartItem[tempIndex].Brightness[0];
                                if (App.uc_main.listSpeedLevel[0].IsEnabled == true)
                                    PellaTia.CLEDParser.List_PartItem[tempIndex].Speed[1] = App.main_window.iSpeed + 1;
                                else
                                    PellaTia.CLEDParser.List_PartItem[tempIndex].Speed[1] = PellaTia.CLEDParser.List_PartItem[tempIndex].Speed[0];
                                if (App.mb_control.Support_ASUS_MB)
                                {
                                    if (PellaTia.CLEDParser.List_PartItem[tempIndex].ItemType.IndexOf("V0") > -1)//不處理多屏幕
                                    {
                                        switch (PellaTia.CLEDParser.List_PartItem[tempIndex].Style[PellaTia.CLEDParser.List_PartItem[tempIndex].StyleSelectIndex])
                                        {
                                            case SyncData.EnumStyle.FullOn:
                                            case SyncData.EnumStyle.Stream:
                                            case SyncData.EnumStyle.彩虹瞬變:
                                            case SyncData.EnumStyle.Breathing:
                                            case SyncData.EnumStyle.CMRGB_爆閃模式:
                                            case SyncData.EnumStyle.Strobing:
                                                //停掉asus的aura service
                                                ServiceController sc1 = new ServiceController("AsRogAuraService");
                                                try
                                                {
                                                    if (sc1.Status.Equals(ServiceControllerStatus.Running))
                                                    {
                                                        sc1.Stop();
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                }
                                                break;
                                        }
                                            switch (PellaTia.CLEDParser.List_PartItem[tempIndex].Style[PellaTia.CLEDParser.List_PartItem[tempIndex].StyleSelectIndex])
                                        {
                                            case SyncData.EnumStyle.FullOFF:
                                                break;
                                            //因為asus api有cube裝置，為了解決drm_dx2下靜態切換問題，所以要把靜態的api換兩次，模仿透過介面切換靜態的流程
                                            case SyncData.EnumStyle.FullOn:
                                                MB.AuraNoanimation(0, 0, 0);
                                                break;
                                            case SyncData.EnumStyle.Stream://asus raibow effect
                                            case SyncData.EnumStyle.彩虹瞬變:
                                                MB.AuraNoanimation(PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[0], PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[1], PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[2]);
                                                break;
                                            case SyncData.EnumStyle.Breathing:
                                                MB.AuraBreathing(PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[0], PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[1], PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[2]);
                                                break;
                                            case SyncData.EnumStyle.Strobing:
                                            case SyncData.EnumStyle.CMRGB_爆閃模式:
                                                MB.AuraFlashing(PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[0], PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[1], PellaTia.CLEDParser.List_PartItem[tempIndex].RGBValue[2]);
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            _SyncMode.Add(0);
                        }
                    }
                }
                // The three parallel lists are built exactly as in SynchronizeApplyData.
                PellaTia.CLEDParser.SetMainSyncStatus(Type_List, _SyncMode, StartIndex_List);
            }
            else
            {
                // Joins the List_PartItem Index of each page item, e.g. items 3 and 4 give "3,4".
                List_ProfileIndex = "";
				for (int i = 0; i < App.uc_device.tempList.Count; i++)
					List_ProfileIndex += PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[i].Index].Index.ToString() + ",";
				List_ProfileIndex = List_ProfileIndex.Substring(0, List_ProfileIndex.Length - 1);
				PellaTia.CRegistry.SetKeyValue("LED", "ML_UI_ApplyProfile", List_ProfileIndex, RegistryValueKind.String);
                // An all-sync page whose first item is SV is reported through the item before it,
                // and with motherboard support MB is driven from that item's style and colour.
                if (App.uc_device.tempList[0].ItemType.IndexOf("SV") > -1 && App.uc_device.bAllSync)
                {
                    PellaTia.CLEDParser.SetSubSyncStatus(PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].MainDevice, 3, PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Index);
                    if (App.mb_control.Support_ASUS_MB && (PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Style[App.CurrentStatus.StyleIndex] == SyncData.EnumStyle.Stream
                        || PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Style[App.CurrentStatus.StyleIndex] == SyncData.EnumStyle.彩虹瞬變
						|| PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Style[App.CurrentStatus.StyleIndex] == SyncData.EnumStyle.FullOn
						|| PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Style[App.CurrentStatus.StyleIndex] == SyncData.EnumStyle.Breathing
						|| PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Style[App.CurrentStatus.StyleIndex] == SyncData.EnumStyle.Strobing
						|| PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Style[App.CurrentStatus.StyleIndex] == SyncData.EnumStyle.CMRGB_爆閃模式))
                    {
                        //停掉asus的aura service
                        ServiceController sc1 = new ServiceController("AsRogAuraService");
                        try
                        {
                            if (sc1.Status.Equals(ServiceControllerStatus.Running))
                            {
                                sc1.Stop();
                            }
                        }
                        catch (Exception)
                        {
                        }
                        switch (PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].Style[App.CurrentStatus.StyleIndex])
                        {
                            case SyncData.EnumStyle.FullOFF:
                                break;
                            //因為asus api有cube裝置，為了解決drm_dx2下靜態切換問題，所以要把靜態的api換兩次，模仿透過介面切換靜態的流程
                            case SyncData.EnumStyle.FullOn:
                                MB.AuraNoanimation(0, 0, 0);
                                break;
                            case SyncData.EnumStyle.Stream://asus raibow effect
                            case SyncData.EnumStyle.彩虹瞬變:
                                MB.AuraNoanimation(PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[0], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[1], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[2]);
                                break;
                            case SyncData.EnumStyle.Breathing:
                                MB.AuraBreathing(PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[0], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[1], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[2]);
                                break;
                            case SyncData.EnumStyle.Strobing:
                            case SyncData.EnumStyle.CMRGB_爆閃模式:
                                MB.AuraFlashing(PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[0], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[1], PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index - 1].RGBValue[2]);
                                break;
                            default:
                                break;
                        }

                    }
                }
                else
                {
                    // Otherwise all-sync reports the first page item with mode 3, and a single
                    // item uses mode 3 for mousemat_7color and 2 for anything else, matching
                    // SynchronizeApplyData.
                    if (App.uc_device.bAllSync)
                    {
                        PellaTia.CLEDParser.SetSubSyncStatus(PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index].MainDevice, 3, PellaTia.CLEDParser.List_PartItem[App.uc_device.tempList[0].Index].Index);
                    }
                    else
                    {
                        if (PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].DeviceName[0] == SyncData.EnumDeviceName.mousemat_7color)
                            PellaTia.CLEDParser.SetSubSyncStatus(PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].MainDevice, 3, PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].Index);
                        else
                            PellaTia.CLEDParser.SetSubSyncStatus(PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].MainDevice, 2, PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].Index);
                    }
                }
            }
        }
        /// <summary>
        /// Music,AllEffect的APPLY設定
        /// </summary>
        private void SynchronizeApplyMusicData()
        {
            
        }
        /// <summary>
        /// Music,AllEffect的APPLY設定
        /// </summary>
        private void SynchronizeApplyAllEffectData()
        {
        }

		public void LoadDataPlugIn()
		{
			
		}
		public void SaveDataPlugIn()
		{
			if (!App.bSetAll)
			{
				if (PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].Chipest[0] == SyncData.EnumChipest.I2C || PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].Chipest[0] == SyncData.EnumChipest.GPIO || PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].Chipest[0] == SyncData.EnumChipest.PWM)
					SynchronizeApplyAllEffectData();
			}
		}
		/// <summary>
		/// Runs on the watcher's thread and reloads the parser data there without going through the
		/// dispatcher.
		/// </summary>
		internal void RegEvent_LEDWatcher_EventArrived(object sender, System.Management.EventArrivedEventArgs e)
		{
            Console.WriteLine("RegEvent_LEDWatcher_EventArrived");
			PellaTia.CLEDParser.LoadData();
		}
		/// <summary>
		/// Handles USB arrival and removal reported by WMI. The parser's VerifySupportDevice
		/// decides whether the device counts; only a result above -1 schedules button changes on
		/// the UI thread.
		/// </summary>
		internal void USBEventWatcher_EventArrived(object sender, System.Management.EventArrivedEventArgs e)
		{
			switch (e.NewEvent.ClassPath.ClassName)
			{
				case "__InstanceCreationEvent":
					if (PellaTia.CLEDParser.VerifySupportDevice(PellaTia.EnumDeviceAction.AddDevice, PellaTia.CWatcher.GetUSBPNPDeviceID(e)) > -1)
					{
						App.Current.Dispatcher.BeginInvoke(
								(Action)(
								() =>
								{
									// The device id is read again from the event inside the
									// dispatched action. It selects the button style: keyboard,
									// mouse, earphone, earphone stand, fan or mousemat.
									switch (PellaTia.CWatcher.GetUSBPNPDeviceID(e))
									{
										case "VID_2516&PID_003B"://CoolerMaster V6V2
										case "VID_28DA&PID_1101"://CORSAIR K65_LUX
										case "VID_1B1C&PID_1B20"://CORSAIR K65_RGB
										case "VID_1532&PID_0221"://Razer Cynosa Chroma
										case "VID_0D22&PID_0B70"://Redragon Kumara
										case "VID_0D22&PID_0B80"://redragon_surara~
										case "VID_0DB0&PID_0B40"://GS65_KB
										case "VID_0DB0&PID_0B50"://StealthZ_KB
                                        case "VID_1B1C&PID_1B2D"://CORSAIR K55
											// The new button's tag is "id|index|1", using the last
											// List_PartItem index; e.g. with 9 items an arrival is
											// tagged "VID_...&PID_...|8|1". IconCount goes up by
											// one and the zone layout, animation, styles and
											// colours are then refreshed.
											App.uc_main.ModifyButtonArray(0, PellaTia.CWatcher.GetUSBPNPDeviceID(e) + "|" + (PellaTia.CLEDParser.List_PartItem.Count - 1).ToString() + "|1", "Style_Button_KeyBoard");
											App.uc_main.IconCount++;
											App.uc_main.ChangeZone(App.uc_main.IconCount, App.uc_main.StackButtonArray);
											App.uc_main.SetAnimation();
											App.uc_main.ReloadStyles();
											App.uc_main.ReloadColor();
											break;
										case "VID_28DA&PID_3101"://CORSAIR Aura M65
										case "VID_1B1C&PID_1B1E"://CORSAIR QIXS gaming mouse 
										case "VID_0D22&PID_0D60"://Redragon Pegasus
										case "VID_0D22&PID_0D7A"://redragon_stormrage_1DPI
										case "VID_0D22&PID_0D70"://redragon_stormrage_16000DPI
										case "VID_1532&PID_0060"://RazerABYSSUSEssential
										case "VID_0DB0&PID_0D20"://GS65_Mouse
										case "VID_1B1C&PID_1B34":// CORSAIR M45
											App.uc_main.ModifyButtonArray(0, PellaTia.CWatcher.GetUSBPNPDeviceID(e) + "|" + (PellaTia.CLEDParser.List_PartItem.Count - 1).ToString() + "|1", "Style_Button_Mouse");
											App.uc_main.IconCount++;
											App.uc_main.ChangeZone(App.uc_main.IconCount, App.uc_main.StackButtonArray);
											App.uc_main.SetAnimation();
											App.uc_main.ReloadStyles();
											App.uc_main.ReloadColor();
											break;
										case "VID_0D22&PID_2871"://ABYSSUSV2中高階款
										case "VID_1532&PID_0510"://ABYSSUSV2低階款
										case "VID_1B1C&PID_0A17":// CORSAIR headphone
											App.uc_main.ModifyButtonArray(0, PellaTia.CWatcher.GetUSBPNPDeviceID(e) + "|" + (PellaTia.CLEDParser.List_PartItem.Count - 1).ToString() + "|1", "Style_Button_Earphone");
											App.uc_main.IconCount++;
											App.uc_main.ChangeZone(App.uc_main.IconCount, App.uc_main.StackButtonArray);
											App.uc_main.SetAnimation();
											App.uc_main.ReloadStyles();
											App.uc_main.ReloadColor();
											break;
										case "VID_1B1C&PID_0A34"://CORSAIR headphone stand
											App.uc_main.ModifyButtonArray(0, PellaTia.CWatcher.GetUSBPNPDeviceID(e) + "|" + (PellaTia.CLEDParser.List_PartItem.Count - 1).ToString() + "|1", "Style_Button_EarphoneStand");
											App.uc_main.IconCount++;
											App.uc_main.ChangeZone(App.uc_main.IconCount, App.uc_main.StackButtonArray);
											App.uc_main.SetAnimation();
											App.uc_main.ReloadStyles();
											App.uc_main.ReloadColor();
											break;
										case "VID_2516&PID_0053"://Cooler_Master_Fan
										case "VID_1FC9&PID_000B"://NXP_SSD
										case "VID_0DB0&PID_0537":
										case "VID_0DB0&PID_48D1":
											App.uc_main.ModifyButtonArray(0, PellaTia.CWatcher.GetUSBPNPDeviceID(e) + "|" + (PellaTia.CLEDParser.List_PartItem.Count - 1).ToString() + "|1", "Style_Button_Fan");
											App.uc_main.IconCount++;
											App.uc_main.ChangeZone(App.uc_main.IconCount, App.uc_main.StackButtonArray);
											App.uc_main.SetAnimation();
											App.uc_main.ReloadStyles();
											App.uc_main.ReloadColor();
											break;
										case "VID_1B1C&PID_1B3B":
										case "VID_1038&PID_1507":
										case "VID_1532&PID_0C00"://Mousemat
											App.uc_main.ModifyButtonArray(0, PellaTia.CWatcher.GetUSBPNPDeviceID(e) + "|" + (PellaTia.CLEDParser.List_PartItem.Count - 1).ToString() + "|1", "Style_Button_Mousemat");
											App.uc_main.IconCount++;
											App.uc_main.ChangeZone(App.uc_main.IconCount, App.uc_main.StackButtonArray);
											App.uc_main.SetAnimation();
											App.uc_main.ReloadStyles();
											App.uc_main.ReloadColor();
											break;
										default:
											break;
									}
								}));
					}
					break;
				case "__InstanceDeletionEvent":
					int Uindex = -1;
					// For a removal, VerifySupportDevice returns the index used in the button tag;
					// that index is captured for the dispatched action.
					Uindex = PellaTia.CLEDParser.VerifySupportDevice(PellaTia.EnumDeviceAction.RemoveDevice, PellaTia.CWatcher.GetUSBPNPDeviceID(e));
					if (Uindex > -1)
					{
						App.Current.Dispatcher.BeginInvoke(
								(Action)(
								() =>
								{
									App.uc_main.ModifyButtonArray(1, PellaTia.CWatcher.GetUSBPNPDeviceID(e) + "|" + Uindex.ToString() + "|1", "");
									App.uc_main.IconCount--;
									App.uc_main.ChangeZone(App.uc_main.IconCount, App.uc_main.StackButtonArray);
									//重認定button index
									if (App.uc_main.SyncSelectTag.IndexOf(PellaTia.CWatcher.GetUSBPNPDeviceID(e) + "|" + Uindex.ToString() + "|1") > -1)
									{
										// If the removed device was the selected one, the
										// selection strings are cleared, so
										// Button_DeviceSetting_Click refuses to open a page until
										// a new device is selected.
										App.uc_main.SyncSelectStyle = "";
										App.uc_main.SyncSelectName = "";
										App.uc_main.SyncSelectStartIndex = "";
										App.uc_main.SyncSelectCount = "";
										App.uc_main.SyncSelectTag = "";
										App.uc_main.Image_Device.Source = null;
									}

									// If the device page is showing the removed device, the window
									// returns to set-all mode with the same steps as
									// Button_BackHome_Click, except for the animation switch-off.
									if (!App.bSetAll && PellaTia.CWatcher.GetUSBPNPDeviceID(e) == App.uc_device.tempList[0].MainDevice)
									{
										App.bSetAll = true;
										App.CurrentStyleIndex = App.uc_main.ComboBox_Effect.SelectedIndex;
										App.uc_main.Visibility = Visibility.Visible;
										ImgLine.Visibility = Visibility.Visible;
										ImgDeviceLine.Visibility = Visibility.Hidden;
										App.uc_device.Visibility = Visibility.Hidden;
									}
									App.uc_main.SetAnimationClear();
									App.uc_main.SetAnimation();

								}));
					}
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// A narrower arrival and removal handler that recognises fewer device ids. It refreshes
		/// only the zone and animation, not styles or colours, and closes the application once the
		/// last part item has been removed.
		/// </summary>
		internal void PELRAVEL_USBEventWatcher_EventArrived(object sender, System.Management.EventArrivedEventArgs e)
		{
			switch (e.NewEvent.ClassPath.ClassName)
			{
				case "__InstanceCreationEvent":
					if (PellaTia.CLEDParser.VerifySupportDevice(PellaTia.EnumDeviceAction.AddDevice, PellaTia.CWatcher.GetUSBPNPDeviceID(e)) > -1)
                    {
						App.Current.Dispatcher.BeginInvoke(
								(Action)(
								() =>
								{
									switch (PellaTia.CWatcher.GetUSBPNPDeviceID(e))
									{
                                        case "VID_0D22&PID_0D60"://Redragon Pegasus
										case "VID_0D22&PID_0D7A"://redragon_stormrage_1DPI
										case "VID_0D22&PID_0D70"://redragon_stormrage_16000DPI
										case "VID_0DB0&PID_0D20"://GS65_Mouse
											App.uc_main.ModifyButtonArray(0, PellaTia.CWatcher.GetUSBPNPDeviceID(e) + "|" + (PellaTia.CLEDParser.List_PartItem.Count - 1).ToString() + "|1", "Style_Button_Mouse");
											App.uc_main.IconCount++;
											App.uc_main.ChangeZone(App.uc_main.IconCount, App.uc_main.StackButtonArray);
											App.uc_main.SetAnimation();
											break;
										case "VID_0D22&PID_2871":
											App.uc_main.ModifyButtonArray(0, PellaTia.CWatcher.GetUSBPNPDeviceID(e) + "|" + (PellaTia.CLEDParser.List_PartItem.Count - 1).ToString() + "|1", "Style_Button_Earphone");
											App.uc_main.IconCount++;
											App.uc_main.ChangeZone(App.uc_main.IconCount, App.uc_main.StackButtonArray);
											App.uc_main.SetAnimation();
											break;
										case "VID_0D22&PID_0B70":
										case "VID_0D22&PID_0B80":
										case "VID_0DB0&PID_0B40":
										case "VID_0DB0&PID_0B50":
											App.uc_main.ModifyButtonArray(0, PellaTia.CWatcher.GetUSBPNPDeviceID(e) + "|" + (PellaTia.CLEDParser.List_PartItem.Count - 1).ToString() + "|1", "Style_Button_KeyBoard");
											App.uc_main.IconCount++;
											App.uc_main.ChangeZone(App.uc_main.IconCount, App.uc_main.StackButtonArray);
											App.uc_main.SetAnimation();
											break;
                                        default:
                                            // An id the parser accepted but this list does not
                                            // name is passed straight back to VerifySupportDevice
                                            // as a removal, and no button is added for it.
                                            PellaTia.CLEDParser.VerifySupportDevice(PellaTia.EnumDeviceAction.RemoveDevice, PellaTia.CWatcher.GetUSBPNPDeviceID(e));
											break;
									}
								}));
					}					
					break;
				case "__InstanceDeletionEvent":
					int Uindex = -1;
					Uindex = PellaTia.CLEDParser.VerifySupportDevice(PellaTia.EnumDeviceAction.RemoveDevice, PellaTia.CWatcher.GetUSBPNPDeviceID(e));
					if (Uindex > -1)
					{
						App.Current.Dispatcher.BeginInvoke(
								(Action)(
								() =>
								{
									// If removal leaves List_PartItem empty, Button_Close_Click
									// disposes the tray icon and exits the process.
									if (PellaTia.CLEDParser.List_PartItem.Count > 0)
									{
										App.uc_main.ModifyButtonArray(1, PellaTia.CWatcher.GetUSBPNPDeviceID(e) + "|" + Uindex.ToString() + "|1", "");
										App.uc_main.IconCount--;
										App.uc_main.ChangeZone(App.uc_main.IconCount, App.uc_main.StackButtonArray);
										//重認定button index
										if (App.uc_main.SyncSelectTag.IndexOf(PellaTia.CWatcher.GetUSBPNPDeviceID(e) + "|" + Uindex.ToString() + "|1") > -1)
										{
											App.uc_main.SyncSelectStyle = "";
											App.uc_main.SyncSelectName = "";
											App.uc_main.SyncSelectStartIndex = "";
											App.uc_main.SyncSelectCount = "";
											App.uc_main.SyncSelectTag = "";
											App.uc_main.Image_Device.Source = null;
										}

										if (!App.bSetAll && PellaTia.CWatcher.GetUSBPNPDeviceID(e) == App.uc_device.tempList[0].MainDevice)
										{
											App.bSetAll = true;
											App.CurrentStyleIndex = App.uc_main.ComboBox_Effect.SelectedIndex;
											App.uc_main.Visibility = Visibility.Visible;
											ImgLine.Visibility = Visibility.Visible;
											ImgDeviceLine.Visibility = Visibility.Hidden;
											App.uc_device.Visibility = Visibility.Hidden;
										}
										App.uc_main.SetAnimationClear();
										App.uc_main.SetAnimation();
									}
									else
										Button_Close_Click(null, null);
								}));
					}
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Mirrors the rule applied in Initial: RegEMControl 1 shows the contact page, 0 and 2 hide
		/// it, and any other value leaves it as it is.
		/// </summary>
		internal void RegEvent_MobileWatcher_EventArrived(object sender, System.Management.EventArrivedEventArgs e)
		{
			App.Current.Dispatcher.BeginInvoke(
						(Action)(
						() =>
						{
							switch (PellaTia.CCLED.RegEMControl)
							{
								case 1:
									App.uc_mobilecontact.Visibility = Visibility.Visible;
									break;
								case 0:
								case 2:
									App.uc_mobilecontact.Visibility = Visibility.Hidden;
									break;
								default:
									break;
							}
						}));
		}
        internal void RegEvent_CorsairSDKWatcher_EventArrived(object sender, System.Management.EventArrivedEventArgs e)
        {
            // Writing "0" back changes the watched value again, so this handler runs once more,
            // reads "0" and does nothing.
            if (PellaTia.CRegistry.GetKeyValue("LED", "CORSAIR_SDK_FLAG") == "1")//CLE call ML to close
            {
                PellaTia.CRegistry.SetKeyValue("LED", "CORSAIR_SDK_FLAG", "0", RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Runs on the WMI thread whenever the external LED_Sync value changes. It acts only when
        /// that value contains "0D20" and the LED value MultiDeviceGM20 reads "0".
        /// </summary>
        internal void RegEvent_MultiDeviceWatcher_EventArrived(object sender, System.Management.EventArrivedEventArgs e)
        {
            Action uiAction = null;
            if (GetExternalKeyValue(MultiDeviceKey, "LED_Sync").IndexOf("0D20") > -1 && PellaTia.CRegistry.GetKeyValue("LED", "MultiDeviceGM20") == "0")
            {
                App.Current.Dispatcher.BeginInvoke(uiAction = new Action(() => 
                {
                    // On the UI thread the device's profile is read again, and LED_Sync is
                    // emptied. That write fires the watcher once more, but the empty value
                    // contains no "0D20", so nothing further happens.
                    GM20_UILoadDataFromProfile();
                    SetExternalKeyValue(MultiDeviceKey, "LED_Sync", "", RegistryValueKind.String);
                    if (!App.bSetAll)
                    {
                        App.bSetAll = true;
                        App.CurrentStyleIndex = App.uc_main.ComboBox_Effect.SelectedIndex;
                        App.uc_main.Visibility = Visibility.Visible;
                        ImgLine.Visibility = Visibility.Visible;
                        ImgDeviceLine.Visibility = Visibility.Hidden;
                        App.uc_device.Visibility = Visibility.Hidden;
                    }
                    // The window returns to set-all mode first; then each button for
                    // VID_0DB0&PID_0D20 is unchecked and has its sync state updated, the device
                    // page is opened, and the page's first item is reported with sync mode 2.
                    for (int i = 0; i < App.uc_main.StackButtonArray.Length; i++)
                    {
                        if (App.uc_main.StackButtonArray[i] != null)
                        {
                            if (App.uc_main.StackButtonArray[i].sMainDevice == "VID_0DB0&PID_0D20")
                            {
                                App.uc_main.StackButtonArray[i].stack_button.IsChecked = false; App.uc_main.SetSyncState(App.uc_main.StackButtonArray[i].stack_button);
                                Button_DeviceSetting_Click(null, null);
                                PellaTia.CLEDParser.SetSubSyncStatus(App.uc_device.tempList[0].MainDevice, 2, App.uc_device.tempList[0].Index);
                            }
                        }
                    }

                }));
                
                
            }
        }

        /// <summary>
        /// Called on the pipe's pool thread and queued to the UI at SystemIdle priority. Only the
        /// exact, case-sensitive text "SHOWAPP" shows the window again, undoing Button_Min_Click;
        /// any other message is ignored.
        /// </summary>
        private void PipesMessageHandler(string message)
        {

            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (message.Equals(@"SHOWAPP"))
                {
                    this.Visibility = Visibility.Visible;
                }
            }),System.Windows.Threading.DispatcherPriority.SystemIdle
                );

        }
    }
}
