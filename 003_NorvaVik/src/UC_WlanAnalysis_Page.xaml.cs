/*
 * Shows the wireless networks seen by a chosen Wi-Fi interface, either as a list sorted by signal
 * strength or as a chart of arcs over a 2.4 GHz or 5 GHz channel axis. The MainWindow enable and
 * disable events start and stop the page. A lazily created Wireless object lists the interfaces
 * and starts scans. Its ScanComplete notification triggers a redraw, marshalled to the UI thread
 * through the Dispatcher. A 25-second timer starts a new scan only while none is pending and the
 * page is visible. TempWirelessInterfaces, CurrentInterfaceGUID and bScanLock carry the state
 * shared between these paths.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Resources;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Timers;

namespace NorvaVik
{
    /// <summary>
    /// UC_WlanAnalysis_Page.xaml 的互動邏輯
    /// </summary>
    public partial class UC_WlanAnalysis_Page : UserControl
    {
        /// <summary>
        /// Maps each interface GUID to its data and is reassigned from WiFis.WirelessInterfaces
        /// after each refresh. Combo box items are added in ElementAt order, so combo index i and
        /// ElementAt(i) refer to the same interface.
        /// </summary>
        public Dictionary<Guid, WirelessInterface> TempWirelessInterfaces = new Dictionary<Guid, WirelessInterface>();

        /// <summary>
        /// Gives each SSID a stable chart colour. Because the class and its fields are static,
        /// every instance of the page shares the same SSID-to-colour assignments.
        /// </summary>
        public static class BaseSafeColor
        {
            /// <summary>
            /// Holds 24 fully opaque colours: 6 pure primaries and secondaries, then two groups of
            /// 9 mixes using 102 and 204 components. Lookups go through this order, so earlier
            /// entries are handed out first.
            /// </summary>
            public static readonly List<Color> BaseColor = new List<Color>()
            {   Color.FromArgb(255, 255, 0, 0),//red
                Color.FromArgb(255, 0, 255, 0),//green
                Color.FromArgb(255, 0, 0, 255),//blue
                Color.FromArgb(255, 255, 255, 0),
                Color.FromArgb(255, 0, 255, 255),
                Color.FromArgb(255, 255, 0, 255),
                
                Color.FromArgb(255, 255, 102, 0),
                Color.FromArgb(255, 255, 0, 102),
                Color.FromArgb(255, 0, 255, 102),
                Color.FromArgb(255, 102, 255, 0),
                Color.FromArgb(255, 102, 0, 255),
                Color.FromArgb(255, 0, 102, 255),
                Color.FromArgb(255, 255, 255, 102),
                Color.FromArgb(255, 102, 255, 255),
                Color.FromArgb(255, 255, 102, 255),

                Color.FromArgb(255, 255, 204, 0),
                Color.FromArgb(255, 255, 0, 204),
                Color.FromArgb(255, 0, 255, 204),
                Color.FromArgb(255, 204, 255, 0),
                Color.FromArgb(255, 204, 0, 255),
                Color.FromArgb(255, 0, 204, 255),
                Color.FromArgb(255, 255, 255, 204),
                Color.FromArgb(255, 204, 255, 255),
                Color.FromArgb(255, 255, 204, 255)
            };
            /// <summary>
            /// Maps SSID to assigned colour. GetBaseColor is the only code that touches it, and it
            /// only adds, so an SSID keeps its colour for the life of the process.
            /// </summary>
            static Dictionary<string, Color> usedColor = new Dictionary<string, Color>();
            /// <summary>
            /// Round-robin position into BaseColor, used only after every palette colour has
            /// already been assigned to some SSID.
            /// </summary>
            static int index = 0;

            /// <summary>
            /// A known SSID returns its stored colour. Otherwise the SSID takes the first palette
            /// colour no other SSID holds. Once all 24 are taken, colours are reused round-robin.
            /// For example, the 25th distinct SSID gets BaseColor[0], the same red as the first,
            /// and the 26th gets BaseColor[1].
            /// </summary>
            public static Color GetBaseColor(String _SSID)
            {
                if (usedColor.ContainsKey(_SSID))
                {
                  return usedColor[_SSID];
                }
                // ContainsValue scans every stored colour for each palette entry, so this loop
                // does up to 24 times the number of SSIDs of comparisons.
                foreach (Color tempColor in BaseColor)
                {
                    if (!usedColor.ContainsValue(tempColor))
                    {
                        usedColor.Add(_SSID, tempColor);
                        return tempColor;
                    }
                }
                
                // Reached only when all 24 colours are in use. index wraps to 0 after reaching
                // BaseColor.Count(), so it stays within the palette.
                Color combinedColor = BaseColor[index];
                index ++;
                if (index >= BaseColor.Count())
                {
                    index = 0;
                }
                usedColor.Add(_SSID, combinedColor);
                return combinedColor;
            }
        }

        /// <summary>
        /// Supplies label positions for the chart. A new instance is created for each redraw.
        /// </summary>
        public class BaseSafePosition
        {
            Dictionary<Point, uint> usedPosition = new Dictionary<Point, uint>();
            /// <summary>
            /// Returns the given point as is, so each label sits exactly where the caller computed
            /// it.
            /// </summary>
            public Point GetBasePosition(Point _point , uint _uSingal)
            {
                return _point;
            }
        }
        /// <summary>
        /// Signature used to run the list and chart redraws for one interface on the UI thread
        /// through Dispatcher.Invoke.
        /// </summary>
        private delegate void TimerDispatcherDelegate(Guid interfaceGUID);
        /// <summary>
        /// Parameterless signature used to run UpdateComboBoxData on the UI thread through
        /// Dispatcher.Invoke.
        /// </summary>
        private delegate void TimerDispatcherDelegateII();
        
        /// <summary>
        /// True while a scan is pending or the page is disabled. ScanComplete or ScanFail for the
        /// current interface sets it back to false. The timer does nothing while it is true.
        /// </summary>
        private bool bScanLock = false;
        /// <summary>
        /// Created on the first enable event only, so the notification handler is subscribed
        /// exactly once.
        /// </summary>
        private Wireless WiFis;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, which is why its handler
        /// reaches the controls only through the Dispatcher.
        /// </summary>
        private System.Timers.Timer UpdateWirelessSignalQuality;

        /// <summary>
        /// Guid.Empty means no interface has been chosen yet. The selection logic then falls back
        /// to the first interface.
        /// </summary>
        private Guid CurrentInterfaceGUID = Guid.Empty;

        /// <summary>
        /// Subscribes to the main window's enable and disable events. The timer is created here but
        /// left disabled; the enable handler switches it on.
        /// </summary>
        public UC_WlanAnalysis_Page(MainWindow _MainWindow)
        {
            InitializeComponent();
            
            _MainWindow.Update_Wlan_Analysis_Enable_Handler += Update_Wlan_Analysis_Enable_Handler;
            _MainWindow.Update_Wlan_Analysis_Disable_Handler += Update_Wlan_Analysis_Disable_Handler;

            // Shows the channel axis labels matching whichever band toggle is checked initially.
            if (bt_Wlan_24.IsChecked.Value == true)
            {
                Show_2_4G_ChannelUnit();
            }
            else
            {
                Show_5G_ChannelUnit();
            }

            UpdateWirelessSignalQuality = new System.Timers.Timer();
            // 25000 ms between background rescans.
            UpdateWirelessSignalQuality.Interval = 25000;
            UpdateWirelessSignalQuality.Elapsed += UpdateWirelessSignalQuality_Elapsed;

            // Clears any items and children present at load, so nothing is shown before the first
            // enable.
            cb_Wlan_Interfaces.Items.Clear();
            Cv_Wlan_List_Childs.Children.Clear();
        }

        /// <summary>
        /// Lists the wireless interfaces and fills the combo box. It keeps the previously chosen
        /// GUID selected if that interface still exists, otherwise it selects the first one. It
        /// then starts the timer and the first scan. Results arrive later through the ScanComplete
        /// notification, not from this call.
        /// </summary>
        private void Update_Wlan_Analysis_Enable_Handler(Object sender, EventArgs e)
        {
            // Lazy creation keeps a repeated enable from attaching a second notification handler.
            if (WiFis == null)
            {
                WiFis = new Wireless();
                WiFis.WirelessNotification += WiFis_WirelessNotification;
            }
            
            WiFis.GetWirelessInterfaces();
            if (WiFis.WirelessInterfaces != null && WiFis.WirelessInterfaces.Count() > 0)
            {
                cb_Wlan_Interfaces.IsEnabled = true;
                TempWirelessInterfaces = WiFis.WirelessInterfaces;
                // With a remembered GUID, the loop both fills the list and finds that interface's
                // index. Example: interfaces [A, B] with B remembered selects index 1; if B is
                // gone, A at index 0 is selected.
                if (CurrentInterfaceGUID.CompareTo(Guid.Empty) != 0)
                {
                    Boolean bFindDevice = false;
                    for (int i = 0; i < TempWirelessInterfaces.Count(); i++)
                    {
                        cb_Wlan_Interfaces.Items.Add(TempWirelessInterfaces.ElementAt(i).Value.sDeviceName);

                        if (CurrentInterfaceGUID.CompareTo(TempWirelessInterfaces.ElementAt(i).Key) == 0)
                        {
                           bFindDevice = true;
                           cb_Wlan_Interfaces.SelectedIndex = i;
                        }
                    }
                    if (!bFindDevice)
                    {
                        CurrentInterfaceGUID = TempWirelessInterfaces.ElementAt(0).Key;
                        cb_Wlan_Interfaces.SelectedIndex = 0;
                    }
                }
                else
                {
                    for (int i = 0; i < TempWirelessInterfaces.Count(); i++)
                    {
                        cb_Wlan_Interfaces.Items.Add(TempWirelessInterfaces.ElementAt(i).Value.sDeviceName);
                    }
                    CurrentInterfaceGUID = TempWirelessInterfaces.ElementAt(0).Key;
                    cb_Wlan_Interfaces.SelectedIndex = 0;
                }
                UpdateWirelessSignalQuality.Enabled = true;
                // Set before the scan starts, so a timer tick arriving meanwhile does not start a
                // second scan.
                bScanLock = true;
                WiFis.ScanWirelessAvailableNetwork(CurrentInterfaceGUID);
            }
            else
            {
                // No interface was found: empties both views, collapses the list height and shows
                // the no-device overlay.
                cb_Wlan_Interfaces.Items.Clear();
                cb_Wlan_Interfaces.IsEnabled = false;

                Cv_Wlan_List_Childs.Children.Clear();
                Cv_Wlan_List_Childs.Height = 0;
                Cv_Wlan_Graphic.Children.Clear();
                Cv_Wlan_No_Device.Visibility = Visibility.Visible;
            }
            
        }
        
        /// <summary>
        /// Stops background refreshes and empties both views. Setting bScanLock also makes any
        /// timer tick that has already fired skip its scan.
        /// </summary>
        private void Update_Wlan_Analysis_Disable_Handler(Object sender, EventArgs e)
        {
            this.bScanLock = true;
            UpdateWirelessSignalQuality.Enabled = false;
            cb_Wlan_Interfaces.Items.Clear();

            Cv_Wlan_List_Childs.Children.Clear();
            Cv_Wlan_List_Childs.Height = 0;
            Cv_Wlan_Graphic.Children.Clear();
            cb_Wlan_Interfaces.IsEnabled = false;
        }

        /// <summary>
        /// Runs on a timer thread. It refreshes the interface list, rebuilds the combo box on the
        /// UI thread, then starts a scan of the current interface. It does nothing while a scan is
        /// pending or the page is not visible.
        /// </summary>
        private void UpdateWirelessSignalQuality_Elapsed(Object sender, ElapsedEventArgs e)
        {
            if (bScanLock == false && this.IsVisible)
            {
                WiFis.GetWirelessInterfaces();
                if (TempWirelessInterfaces != null && TempWirelessInterfaces.Count() > 0)
                {
                    // Invoke blocks until the combo box rebuild finishes, so CurrentInterfaceGUID
                    // may be reassigned there before the scan below reads it.
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegateII(UpdateComboBoxData));
                    UpdateWirelessSignalQuality.Enabled = true;
                }
               
                bScanLock = true;
                WiFis.ScanWirelessAvailableNetwork(CurrentInterfaceGUID);
            }
        }
        /// <summary>
        /// Must run on the UI thread. It rebuilds the combo box from TempWirelessInterfaces, keeps
        /// CurrentInterfaceGUID selected when it is still present, and otherwise falls back to the
        /// first interface. When the map is empty, it clears the views, shows the no-device overlay
        /// and stops the timer.
        /// </summary>
        private void UpdateComboBoxData()
        {
            cb_Wlan_Interfaces.IsEnabled = true;
            cb_Wlan_Interfaces.Items.Clear();
            // Hidden first and shown again only in the branches that find no interface.
            Cv_Wlan_No_Device.Visibility = Visibility.Hidden;

            if (CurrentInterfaceGUID.CompareTo(Guid.Empty) != 0)
            {
                Boolean bFindDevice = false;
                for (int i = 0; i < TempWirelessInterfaces.Count(); i++)
                {
                    cb_Wlan_Interfaces.Items.Add(TempWirelessInterfaces.ElementAt(i).Value.sDeviceName);

                    if (CurrentInterfaceGUID.CompareTo(TempWirelessInterfaces.ElementAt(i).Key) == 0)
                    {
                        bFindDevice = true;
                        cb_Wlan_Interfaces.SelectedIndex = i;
                        cb_Wlan_Interfaces.IsEnabled = true;
                    }
                }
                // The remembered interface disappeared, so the first remaining one is chosen if
                // any exists.
                if (!bFindDevice)
                {
                    if (TempWirelessInterfaces.Count > 0)
                    {
                        CurrentInterfaceGUID = TempWirelessInterfaces.ElementAt(0).Key;
                        cb_Wlan_Interfaces.SelectedIndex = 0;
                        cb_Wlan_Interfaces.IsEnabled = true;
                    }
                    else
                    {
                        cb_Wlan_Interfaces.Items.Clear();
                        cb_Wlan_Interfaces.IsEnabled = false;

                        Cv_Wlan_List_Childs.Children.Clear();
                        Cv_Wlan_List_Childs.Height = 0;
                        Cv_Wlan_Graphic.Children.Clear();
                        Cv_Wlan_No_Device.Visibility = Visibility.Visible;

                        UpdateWirelessSignalQuality.Enabled = false;
                    }
                }
            }
            else
            {
                // No interface chosen yet: lists every interface and selects the first.
                if (TempWirelessInterfaces.Count() > 0)
                {
                    for (int i = 0; i < TempWirelessInterfaces.Count(); i++)
                    {
                        cb_Wlan_Interfaces.Items.Add(TempWirelessInterfaces.ElementAt(i).Value.sDeviceName);
                    }
                    CurrentInterfaceGUID = TempWirelessInterfaces.ElementAt(0).Key;
                    cb_Wlan_Interfaces.SelectedIndex = 0;
                    cb_Wlan_Interfaces.IsEnabled = true;
                }
                else
                {
                    cb_Wlan_Interfaces.Items.Clear();
                    cb_Wlan_Interfaces.IsEnabled = false;

                    Cv_Wlan_List_Childs.Children.Clear();
                    Cv_Wlan_List_Childs.Height = 0;
                    Cv_Wlan_Graphic.Children.Clear();
                    Cv_Wlan_No_Device.Visibility = Visibility.Visible;

                    UpdateWirelessSignalQuality.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Reacts to adapter notifications. Adapter arrival, removal and connection changes rebuild
        /// the interface list. A completed scan on the current interface releases the scan lock and
        /// redraws. A failed scan only releases the lock. Every UI change goes through
        /// Dispatcher.Invoke.
        /// </summary>
        private void WiFis_WirelessNotification(object sender, Wireless.WirelessNotificationEventArgs e)
        {
           // Check the notification source. Should always be ACM.
           if (e.result.notificationSource == Wlan.WlanNotificationSource.ACM)
           {
            
              if ((Wlan.WlanNotificationCodeAcm)e.result.NotificationCode == Wlan.WlanNotificationCodeAcm.InterfaceArrival ||
                  (Wlan.WlanNotificationCodeAcm)e.result.NotificationCode == Wlan.WlanNotificationCodeAcm.InterfaceRemoval ||
                  (Wlan.WlanNotificationCodeAcm)e.result.NotificationCode == Wlan.WlanNotificationCodeAcm.ConnectionComplete ||
                  (Wlan.WlanNotificationCodeAcm)e.result.NotificationCode == Wlan.WlanNotificationCodeAcm.ConnectionAttemptFail ||
                  (Wlan.WlanNotificationCodeAcm)e.result.NotificationCode == Wlan.WlanNotificationCodeAcm.Disconnected)
              {
                  // Update interface list.
                  WiFis.GetWirelessInterfaces();
                  // If adapters remain, the map is refreshed and the combo box is rebuilt.
                  if (WiFis.WirelessInterfaces != null && WiFis.WirelessInterfaces.Count() > 0)
                  {
                      TempWirelessInterfaces = WiFis.WirelessInterfaces;
                      this.Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegateII(UpdateComboBoxData));
                      UpdateWirelessSignalQuality.Enabled = true;
                  }
                  else
                  {
                      // With no adapters left, the map is emptied and the GUID reset, so
                      // UpdateComboBoxData takes its empty branch and shows the no-device overlay.
                      TempWirelessInterfaces.Clear();
                      CurrentInterfaceGUID = Guid.Empty;
                      this.Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegateII(UpdateComboBoxData));
                  }
              }
              else if ((Wlan.WlanNotificationCodeAcm)e.result.NotificationCode == Wlan.WlanNotificationCodeAcm.ScanComplete)
              {
                  // Scans of other interfaces are ignored, so only results for the selected
                  // interface are drawn.
                  Guid srcGUID = e.interfaceGUID;
                  if (srcGUID.CompareTo(CurrentInterfaceGUID) == 0)
                  {
                      bScanLock = false;
                      TempWirelessInterfaces = WiFis.WirelessInterfaces;
                      // Both redraws are invoked, but each one returns at once unless its own view
                      // toggle is checked, so only the visible view is rebuilt.
                      this.Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(BindListWirelessSignalQualityData), CurrentInterfaceGUID);
                      this.Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(DrawWirelessSignalQualityGraphicData), CurrentInterfaceGUID);
                  }
                  

              }
              else if ((Wlan.WlanNotificationCodeAcm)e.result.NotificationCode == Wlan.WlanNotificationCodeAcm.ScanFail)
              {
                  // Releasing the lock lets the next timer tick retry the scan.
                  if (e.interfaceGUID.CompareTo(CurrentInterfaceGUID) == 0)
                  {
                      bScanLock = false;
                  }
              }
              
           }
        }

        /// <summary>
        /// Drops the label back to the normal chart layer once the pointer leaves.
        /// </summary>
        private void tempTextBlock_MouseLeave(object sender, MouseEventArgs e)
        {
          TextBlock tempTextBlock = (TextBlock)sender;
          Panel.SetZIndex(tempTextBlock, 1);
        }

        /// <summary>
        /// Raises the hovered label above the other labels and arcs, so an SSID hidden under
        /// overlapping labels can be read.
        /// </summary>
        private void tempTextBlock_MouseEnter(object sender, MouseEventArgs e)
        {
          TextBlock tempTextBlock = (TextBlock)sender;
          Panel.SetZIndex(tempTextBlock, 99);
        }

        /// <summary>
        /// Switches to the list view and rebuilds it. BindListWirelessSignalQualityData checks
        /// bt_Wlan_List.IsChecked, so it builds the list only when that toggle reads as checked.
        /// </summary>
        private void bt_Wlan_List_Click(object sender, RoutedEventArgs e)
        {
            Cv_Wlan_Lists.Visibility = Visibility.Visible;
            Cv_Wlan_Graphics.Visibility = Visibility.Hidden;

            BindListWirelessSignalQualityData(CurrentInterfaceGUID);
        }
        /// <summary>
        /// Switches to the chart view and redraws it. The redraw depends on
        /// bt_Wlan_Graphic.IsChecked in the same way.
        /// </summary>
        private void bt_Wlan_Graphic_Click(object sender, RoutedEventArgs e)
        {
            Cv_Wlan_Lists.Visibility = Visibility.Hidden;
            Cv_Wlan_Graphics.Visibility = Visibility.Visible;

            DrawWirelessSignalQualityGraphicData(CurrentInterfaceGUID);
        }

        /// <summary>
        /// Clears the chart, swaps to the 2.4 GHz axis labels and redraws. The redraw picks the
        /// band from the toggle states, not from which handler called it.
        /// </summary>
        private void bt_Wlan_24_Click(object sender, RoutedEventArgs e)
        {
            Cv_Wlan_Graphic.Children.Clear();

            Show_2_4G_ChannelUnit();

            DrawWirelessSignalQualityGraphicData(CurrentInterfaceGUID);
        }

        /// <summary>
        /// Same as the 2.4 GHz handler, but switches to the 5 GHz axis labels.
        /// </summary>
        private void bt_Wlan_50_Click(object sender, RoutedEventArgs e)
        {
            Cv_Wlan_Graphic.Children.Clear();

            Show_5G_ChannelUnit();

            DrawWirelessSignalQualityGraphicData(CurrentInterfaceGUID);
        }
        
        /// <summary>
        /// The bands use two separate label sets: tk_CH_14 to tk_CH_22 (9 labels) for 2.4 GHz and
        /// tk_CH_0 to tk_CH_13 (14 labels) for 5 GHz. Each method shows one set and hides the
        /// other.
        /// </summary>
        private void Show_2_4G_ChannelUnit()
        {
            tk_CH_14.Visibility = Visibility.Visible;
            tk_CH_15.Visibility = Visibility.Visible;
            tk_CH_16.Visibility = Visibility.Visible;
            tk_CH_17.Visibility = Visibility.Visible;
            tk_CH_18.Visibility = Visibility.Visible;
            tk_CH_19.Visibility = Visibility.Visible;
            tk_CH_20.Visibility = Visibility.Visible;
            tk_CH_21.Visibility = Visibility.Visible;
            tk_CH_22.Visibility = Visibility.Visible;

            tk_CH_0.Visibility = Visibility.Hidden;
            tk_CH_1.Visibility = Visibility.Hidden;
            tk_CH_2.Visibility = Visibility.Hidden;
            tk_CH_3.Visibility = Visibility.Hidden;
            tk_CH_4.Visibility = Visibility.Hidden;
            tk_CH_5.Visibility = Visibility.Hidden;
            tk_CH_6.Visibility = Visibility.Hidden;
            tk_CH_7.Visibility = Visibility.Hidden;
            tk_CH_8.Visibility = Visibility.Hidden;
            tk_CH_9.Visibility = Visibility.Hidden;
            tk_CH_10.Visibility = Visibility.Hidden;
            tk_CH_11.Visibility = Visibility.Hidden;
            tk_CH_12.Visibility = Visibility.Hidden;
            tk_CH_13.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Shows the 5 GHz axis labels and hides the 2.4 GHz set.
        /// </summary>
        private void Show_5G_ChannelUnit()
        {
            tk_CH_0.Visibility = Visibility.Visible;
            tk_CH_1.Visibility = Visibility.Visible;
            tk_CH_2.Visibility = Visibility.Visible;
            tk_CH_3.Visibility = Visibility.Visible;
            tk_CH_4.Visibility = Visibility.Visible;
            tk_CH_5.Visibility = Visibility.Visible;
            tk_CH_6.Visibility = Visibility.Visible;
            tk_CH_7.Visibility = Visibility.Visible;
            tk_CH_8.Visibility = Visibility.Visible;
            tk_CH_9.Visibility = Visibility.Visible;
            tk_CH_10.Visibility = Visibility.Visible;
            tk_CH_11.Visibility = Visibility.Visible;
            tk_CH_12.Visibility = Visibility.Visible;
            tk_CH_13.Visibility = Visibility.Visible;

            tk_CH_14.Visibility = Visibility.Hidden;
            tk_CH_15.Visibility = Visibility.Hidden;
            tk_CH_16.Visibility = Visibility.Hidden;
            tk_CH_17.Visibility = Visibility.Hidden;
            tk_CH_18.Visibility = Visibility.Hidden;
            tk_CH_19.Visibility = Visibility.Hidden;
            tk_CH_20.Visibility = Visibility.Hidden;
            tk_CH_21.Visibility = Visibility.Hidden;
            tk_CH_22.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Rebuilds the list of networks for one interface, strongest first. Each network becomes a
        /// 50-pixel row. When connected, the network in use is pinned to the top row and
        /// highlighted. It returns at once unless the list toggle is checked, and shows nothing if
        /// the GUID is not in the map.
        /// </summary>
        private void BindListWirelessSignalQualityData(Guid interfaceGUID)
        {
            if (bt_Wlan_List.IsChecked == false)
            {
                return;
            }
            Cv_Wlan_List_Childs.Children.Clear();

            if (TempWirelessInterfaces != null && TempWirelessInterfaces.ContainsKey(interfaceGUID))
            {
                   WirelessInterface tempInterface = TempWirelessInterfaces[interfaceGUID];
                  
                   var itemsSource = from e in tempInterface.ListNetworkInfo
                                  select e;

                   // Sorted by quality descending, with ties ordered by SSID. Example: qualities
                   // 40, 90, 90 for SSIDs C, B, A give the order A, B, C.
                   itemsSource = itemsSource.OrderByDescending(e => e.Value.uSignalQuality)
                                            .ThenBy(e => e.Value.sSsid);
                   int iIndex = 0;
                   for (int i = 0; i < itemsSource.Count(); i++)
                   {
                        WirelessInterface.WirelessNetworkInfo tempNetworkInfo = itemsSource.ElementAt(i).Value;
                 
                        UC_WlanAnalysis_Child tempChild = new UC_WlanAnalysis_Child();
                        tempChild.tb_SSID_Name.Text = tempNetworkInfo.sSsid;
                    
                        // Maps quality 0 to 100 onto -100 to -50 dBm. Example: quality 80 gives
                        // -100 + 40 = -60 dBm. The two endpoints are set explicitly as -100 and
                        // -50.
                        Int32 rssiVal = -100;
                        if (tempNetworkInfo.uSignalQuality == 0)
                        {
                            rssiVal = -100;
                        }
                        else if (tempNetworkInfo.uSignalQuality == 100)
                        {
                            rssiVal = -50;
                        }
                        else
                        {
                            rssiVal = Convert.ToInt32(-100 + (tempNetworkInfo.uSignalQuality / 2));
                        }
                        tempChild.tb_Quality_value.Text = rssiVal.ToString() + " dBm";
                        // Picks one of four icons in 25-point quality steps. Secured networks use
                        // the lock variants. A quality above 100 matches no band and leaves the
                        // icon unset.
                        if (tempNetworkInfo.bSecurityEnable)
                        {
                            if (tempNetworkInfo.uSignalQuality < 25)
                            {
                                tempChild.Cv_Signal_Icon.Background = (ImageBrush)this.FindResource("Cv_SignalLock_icon_1");
                            }
                            else if (tempNetworkInfo.uSignalQuality < 50)
                            {
                                tempChild.Cv_Signal_Icon.Background = (ImageBrush)this.FindResource("Cv_SignalLock_icon_2");
                            }
                            else if (tempNetworkInfo.uSignalQuality < 75)
                            {
                                tempChild.Cv_Signal_Icon.Background = (ImageBrush)this.FindResource("Cv_SignalLock_icon_3");
                            }
                            else if (tempNetworkInfo.uSignalQuality <= 100)
                            {
                                tempChild.Cv_Signal_Icon.Background = (ImageBrush)this.FindResource("Cv_SignalLock_icon_4");
                            }
                        }
                        else
                        {
                            if (tempNetworkInfo.uSignalQuality < 25)
                            {
                                tempChild.Cv_Signal_Icon.Background = (ImageBrush)this.FindResource("Cv_Signal_icon_1");
                            }
                            else if (tempNetworkInfo.uSignalQuality < 50)
                            {
                                tempChild.Cv_Signal_Icon.Background = (ImageBrush)this.FindResource("Cv_Signal_icon_2");
                            }
                            else if (tempNetworkInfo.uSignalQuality < 75)
                            {
                                tempChild.Cv_Signal_Icon.Background = (ImageBrush)this.FindResource("Cv_Signal_icon_3");
                            }
                            else if (tempNetworkInfo.uSignalQuality <= 100)
                            {
                                tempChild.Cv_Signal_Icon.Background = (ImageBrush)this.FindResource("Cv_Signal_icon_4");
                            }
                        }
                        // The bar is 160 px at quality 100. Example: quality 50 gives 80 px.
                        tempChild.Rt_Quality.Width = 160 * (tempNetworkInfo.uSignalQuality / 100.0);

                        // Only the first BSS of each network fills the MAC, channel and frequency
                        // fields. A network with no BSS keeps the row's default margin.
                        if (tempNetworkInfo.ListBSSInfo.Count > 0)
                        {
                            WirelessInterface.WirelessNetworkInfo.WirelessBSSInfo tempBSSInfo = tempNetworkInfo.ListBSSInfo[0];
        
                            // Formats each MAC byte as two uppercase hex digits joined by colons,
                            // for example 0A:1B:2C:3D:4E:5F.
                            tempChild.tb_MacAddress.Text = String.Join(":", (from z in tempBSSInfo.bMacAddress select z.ToString("X2")).ToArray());
                            tempChild.tb_ChannelNumber.Text = "CH " + tempBSSInfo.uChannelNumber.ToString();
                            tempChild.tb_ChannelFreq.Text = tempBSSInfo.uCenterFreq.ToString() +  " MHz";
                            if (tempInterface.bConnected)
                            {
                               // Compares the connected access point's MAC with this network's
                               // first BSS MAC. A match makes this row the pinned, highlighted top
                               // row.
                               if ((new PhysicalAddress(tempInterface.byteCurrentConnectMacAddress)).Equals(new PhysicalAddress(tempBSSInfo.bMacAddress)))
                               {
                                  tempChild.Margin = new Thickness(0, 0, 0, 0);
                                  tempChild.Cv_NowUsing_Icon.Background = (ImageBrush)this.FindResource("Cv_Now_Using_icon");

                                  tempChild.bd_Wlan_Child.BorderThickness = new Thickness(1, 1, 1, 1);
                                  tempChild.Cv_Wlan_Child.Background = (SolidColorBrush)this.FindResource("Cv_Wlan_Child_NowUsing_Background");
                                  tempChild.Rt_Quality_bg.Fill = (SolidColorBrush)this.FindResource("Rt_Quality_bg_NowUsing_Fill");
                                  tempChild.Rt_Quality.Fill = (SolidColorBrush)this.FindResource("Rt_Quality_NowUsing_Fill");
                                  
                                  // Shows the adapter's first IPv4 address. If none is found,
                                  // GetIpAddress returns IPAddress.None, which prints as
                                  // 255.255.255.255.
                                  String inetAddressTemp = GetIpAddress(tempInterface.interfaceGUID).ToString();
                                  tempChild.tb_IPAddress.Text = "IP : " + inetAddressTemp;
                               }
                               else
                               {
                                  // While connected, row 0 is kept for the network in use, so
                                  // other rows start at 50 px. Example: sorted [X, Y connected, Z]
                                  // places Y at 0, X at 50 and Z at 100.
                                  tempChild.Margin = new Thickness(0, (iIndex+1) * 50, 0, 0);
                                  iIndex++;
                               }
                            }
                            else
                            {
                               // Not connected: rows stack from 0, and only the first row gets a
                               // top and bottom border.
                               tempChild.Margin = new Thickness(0, iIndex * 50, 0, 0);
                               if (iIndex == 0)
                               {
                                    tempChild.bd_Wlan_Child.BorderThickness = new Thickness(0, 1, 0, 1);
                               } 
                               iIndex++;
                            }
                        }
                        Cv_Wlan_List_Childs.Children.Add(tempChild);
                    }
                    // Height counts every network, 50 px per row, so the scroll area fits all
                    // rows.
                    Cv_Wlan_List_Childs.Height = 50 * tempInterface.ListNetworkInfo.Count;
            }
        }

        
        /// <summary>
        /// Draws one arc per BSS of every network, not just the first as in the list. The arc's
        /// span comes from the channel width and its height from signal quality, with an SSID label
        /// at its peak. It draws only BSSs in the band whose toggle is checked, and only when the
        /// chart toggle is checked.
        /// </summary>
        private void DrawWirelessSignalQualityGraphicData(Guid interfaceGUID)
        {
            if (bt_Wlan_Graphic.IsChecked == false)
            {
                return;
            }
            
            Cv_Wlan_Graphic.Children.Clear();
             
            if (TempWirelessInterfaces != null && TempWirelessInterfaces.ContainsKey(interfaceGUID))
            {
                   WirelessInterface tempInterface = TempWirelessInterfaces[interfaceGUID];

                   // A new instance for each redraw.
                   BaseSafePosition PositionSafeControl = new BaseSafePosition();

                   for (int i = 0; i < tempInterface.ListNetworkInfo.Count; i++)
                   {
                        WirelessInterface.WirelessNetworkInfo tempNetworkInfo = tempInterface.ListNetworkInfo[i];
                        for (int j = 0; j < tempNetworkInfo.ListBSSInfo.Count; j++)
                        {
                            WirelessInterface.WirelessNetworkInfo.WirelessBSSInfo tempBSSInfo = tempNetworkInfo.ListBSSInfo[j];
                            // 2.4 GHz entries are those centred from 2412 to 2484 MHz inclusive.
                            if (bt_Wlan_24.IsChecked.Value == true &&  tempBSSInfo.uCenterFreq >= 2412 && tempBSSInfo.uCenterFreq <= 2484)
                            {
                                UInt32 uStart_2412 = 2412;
                                UInt32 uCurrentFreq = tempBSSInfo.uCenterFreq;
                                UInt32 uChannelWidth = tempBSSInfo.uChannelWidth;
                                
                                // Horizontal scale is 6 px per MHz above 2412, plus a 12 px left
                                // margin, and the arc spans the width value times 6 px. Example:
                                // 2437 MHz with width 20 gives start 25*6+12 = 162 and stop
                                // 162+120 = 282.
                                UInt32 uCurrent_2412 = (uCurrentFreq - uStart_2412) * 6 + 12;
                  
                                UInt32 stop = uCurrent_2412 + uChannelWidth * 6;

                                if (uCurrentFreq == uStart_2412 || uCurrentFreq == 0)
                                {
                                    uCurrent_2412 = 12;
                                    stop = uCurrent_2412+ uChannelWidth * 6;
                                }

                                // Colour comes from the SSID, so every BSS of the same network is
                                // drawn in the same colour.
                                Color curColor = BaseSafeColor.GetBaseColor(tempNetworkInfo.sSsid);

                                Path tempPath = new Path();
                                tempPath.Stroke = new SolidColorBrush(Color.FromArgb(255, curColor.R, curColor.G, curColor.B));
                                tempPath.StrokeThickness = 2;
                                // The fill uses alpha 32 of 255 while the stroke stays opaque, so
                                // overlapping arcs remain visible through one another.
                                tempPath.Fill = new SolidColorBrush(Color.FromArgb(32, curColor.R, curColor.G, curColor.B));
                                // Path mini-language elliptical arc on the baseline y=280, from
                                // the start x to the stop x. Because the ellipse is rotated 90
                                // degrees, its first radius (quality times 2.5) sets the height
                                // and its second (half the span) sets the half width. Example:
                                // quality 80 with span 120 gives radii 200 and 60.
                                // InvariantCulture keeps a decimal such as 202.5 from being
                                // written with a comma, which the parser would read as a
                                // coordinate separator.
                                tempPath.Data = System.Windows.Media.Geometry.Parse(
                                                       "M "  + 
                                                       uCurrent_2412.ToString() + ",280 " +
                                                       "A "  + 
                                                       (tempNetworkInfo.uSignalQuality * 2.5).ToString(CultureInfo.InvariantCulture) + "," + 
                                                       ((stop - uCurrent_2412)/2.0).ToString(CultureInfo.InvariantCulture) + 
                                                       " 90 0 1 " + 
                                                       stop.ToString() + "," + "280");      // The end: DrawHalfCircle(width/2,height)
                                Cv_Wlan_Graphic.Children.Add(tempPath);

                                TextBlock tempTextBlock = new TextBlock();
                                tempTextBlock.Background = new SolidColorBrush(Color.FromArgb(187, 0x00, 0x00, 0x00));
                                tempTextBlock.Foreground = new SolidColorBrush(Color.FromArgb(255, curColor.R, curColor.G, curColor.B));
                                tempTextBlock.MouseEnter += tempTextBlock_MouseEnter;
                                tempTextBlock.MouseLeave += tempTextBlock_MouseLeave;
                                tempTextBlock.FontSize = 12;
                                // NaN width and height let the label size itself to its text.
                                tempTextBlock.Width = Double.NaN;
                                tempTextBlock.Height = Double.NaN;
                                // A leading asterisk marks networks with security enabled.
                                if (tempNetworkInfo.bSecurityEnable == true)
                                {
                                    tempTextBlock.Text = "*" + tempNetworkInfo.sSsid;
                                }
                                else
                                {
                                    tempTextBlock.Text = tempNetworkInfo.sSsid;
                                }
                                // X is the midpoint of the arc span. Y works out to 280 minus
                                // quality times 2.5, the arc's top. Example: quality 80 with a 120
                                // px span gives X = 162 + 60 = 222 and Y = 280 - 60 * (200/60) =
                                // 80.
                                Point tempPos = PositionSafeControl.GetBasePosition(
                                                new Point(uCurrent_2412 + (stop - uCurrent_2412) / 2.0        ,
                                                                        280  -
                                                         (stop - uCurrent_2412) / 2.0 * 
                                                         ((tempNetworkInfo.uSignalQuality * 2.5) / ((stop - uCurrent_2412) / 2.0))),
                                                                       tempNetworkInfo.uSignalQuality);
                                tempTextBlock.Margin = new Thickness( tempPos.X, tempPos.Y, 0, 0); 
                                // Labels start on layer 1. The mouse-enter handler lifts a label
                                // to 99 while hovered.
                                Panel.SetZIndex(tempTextBlock, 1);
                                Cv_Wlan_Graphic.Children.Add(tempTextBlock);
                            }
                            else if (bt_Wlan_50.IsChecked.Value == true && tempBSSInfo.uCenterFreq > 5000 && tempBSSInfo.uCenterFreq < 6000)
                            {
                                UInt32 uChannelNumber = tempBSSInfo.uChannelNumber;
                                UInt32 uChannelWidth = tempBSSInfo.uChannelWidth;
                                // Skips a BSS when its channel number minus width/5 is not
                                // positive, so the arc cannot start left of the axis origin.
                                if (Convert.ToInt32(uChannelNumber - uChannelWidth / 5) <= 0)
                                {
                                   continue;
                                }
                                // Scale is 2.88 px per channel number, and the arc covers width/5
                                // channel numbers centred on the channel. Example: channel 36 with
                                // width 20 gives start round(34*2.88)+12 = 98+12 = 110 and stop
                                // round(110+11.52) = 122.
                                UInt32 uCurrent_5000 = Convert.ToUInt32((uChannelNumber - uChannelWidth / 10.0) * 2.88) + 12;
                                UInt32 stop = Convert.ToUInt32(uCurrent_5000 + 2.88 * (uChannelWidth / 5.0));

                                Color curColor = BaseSafeColor.GetBaseColor(tempNetworkInfo.sSsid);

                                Path tempPath = new Path();
                                tempPath.Stroke = new SolidColorBrush(Color.FromArgb(255, curColor.R, curColor.G, curColor.B));
                                tempPath.StrokeThickness = 2;
                                tempPath.Fill = new SolidColorBrush(Color.FromArgb(32, curColor.R, curColor.G, curColor.B));
                                tempPath.Data = System.Windows.Media.Geometry.Parse(
                                                       "M "  + 
                                                       uCurrent_5000.ToString() + ",280 " +
                                                       "A "  + 
                                                       (tempNetworkInfo.uSignalQuality * 2.5).ToString(CultureInfo.InvariantCulture) + "," + 
                                                       ((stop - uCurrent_5000) / 2.0).ToString(CultureInfo.InvariantCulture) + 
                                                       " 90 0 1 " + 
                                                       stop.ToString() + "," + "280");      // The end: DrawHalfCircle(width/2,height)
                                Cv_Wlan_Graphic.Children.Add(tempPath);

                                TextBlock tempTextBlock = new TextBlock();
                                tempTextBlock.Background = new SolidColorBrush(Color.FromArgb(187, 0x00, 0x00, 0x00));
                                tempTextBlock.Foreground = new SolidColorBrush(Color.FromArgb(255, curColor.R, curColor.G, curColor.B));
                                tempTextBlock.MouseEnter += tempTextBlock_MouseEnter;
                                tempTextBlock.MouseLeave += tempTextBlock_MouseLeave;
                                tempTextBlock.FontSize = 12;
                                tempTextBlock.Width = Double.NaN;
                                tempTextBlock.Height = Double.NaN;
                                if (tempNetworkInfo.bSecurityEnable == true)
                                {
                                    tempTextBlock.Text = "*" + tempNetworkInfo.sSsid;
                                }
                                else
                                {
                                    tempTextBlock.Text = tempNetworkInfo.sSsid;
                                }
                                // Same peak placement as for 2.4 GHz, but based on 258, so the
                                // label sits 22 px above the arc top. Example: quality 80 gives Y
                                // = 258 - 200 = 58.
                                tempTextBlock.Margin = new Thickness( uCurrent_5000 + (stop - uCurrent_5000) / 2.0        ,
                                                                        258  -
                                                         (stop - uCurrent_5000) / 2.0 * 
                                                         ((tempNetworkInfo.uSignalQuality * 2.5) / ((stop - uCurrent_5000) / 2.0)),
                                                         0, 0);
                                Panel.SetZIndex(tempTextBlock, 1);
                                Cv_Wlan_Graphic.Children.Add(tempTextBlock);
                            }
                        }
                    }
            }
        }

        /// <summary>
        /// Switches the current interface when the user picks another one. It reuses cached
        /// networks if there are any, and otherwise starts a scan whose ScanComplete notification
        /// will do the drawing.
        /// </summary>
        private void cb_Wlan_Interfaces_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Casting SelectedIndex to uint turns -1 (no selection, for example right after
            // Items.Clear) into a very large value, so it fails the range check and nothing
            // happens.
            if (TempWirelessInterfaces != null && TempWirelessInterfaces.Count() > 0 &&
                (uint)((ComboBox)sender).SelectedIndex < TempWirelessInterfaces.Count())
            {     
                CurrentInterfaceGUID = TempWirelessInterfaces.ElementAt(((ComboBox)sender).SelectedIndex).Key;
                
                // Refreshes the network list for the newly chosen interface before deciding
                // whether a scan is needed.
                WiFis.GetWirelessAvailableNetworkList(CurrentInterfaceGUID);
                TempWirelessInterfaces = WiFis.WirelessInterfaces;
                if (TempWirelessInterfaces.ElementAt(((ComboBox)sender).SelectedIndex).Value.ListNetworkInfo.Count() == 0)
                {
                     WiFis.ScanWirelessAvailableNetwork(CurrentInterfaceGUID);
                     bScanLock = true;
                }
                else
                {
                    BindListWirelessSignalQualityData(CurrentInterfaceGUID);
                    DrawWirelessSignalQualityGraphicData(CurrentInterfaceGUID);
                }
            }
        }

        /// <summary>
        /// Returns the first IPv4 unicast address of the wireless adapter whose Id matches the
        /// GUID, or IPAddress.None if no such adapter or address exists.
        /// </summary>
        public IPAddress GetIpAddress(Guid interfaceGUID)
        {
            foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
            {
                // The adapter type test runs first, so the Id is parsed as a Guid only for
                // wireless adapters.
                if (n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211
                    && interfaceGUID.CompareTo(new Guid(n.Id)) == 0)
                {
                    foreach (UnicastIPAddressInformation ip in n.GetIPProperties().UnicastAddresses)
                    {
                        // IPv6 addresses are skipped, and the first IPv4 address in the adapter's
                        // list wins.
                        if (ip.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            return ip.Address;
                    }
                }
            }
            return IPAddress.None;
        }
    }
}
