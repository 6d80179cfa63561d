/*
 * Hosts the main window, which switches among six page canvases and keeps a tray icon. If startup
 * reported no error, the constructor builds the data objects and pages, adds each page to its
 * canvas, selects the application page and starts a five-second timer. If startup failed,
 * Window_Loaded shows the matching message and closes. On each timer tick while the window is not
 * minimized, the connection list is refreshed. UpdateButtonStatus then runs on the UI thread to
 * enable or disable the four connection-dependent buttons and to swap the not-available canvas in
 * or out. Every later page change goes through UpdateSubPage, which raises the matching update
 * events.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Timers;
using System.Threading;
using System.Drawing;
using System.Management;



using System.ServiceProcess;
using System.Security.Principal;

using System.IO;

using cfos_obj;

using System.Net.NetworkInformation;

namespace NorvaVik
{
    public partial class MainWindow : Window
    {
        //Inherit class definition
        public cfos_transmission_data c_trans_data;
        public cfos_set c_set;
        public cfos_gset c_gset;
        /// <summary>
        /// Its entries' open flag decides whether connections are available; the timer check
        /// refreshes it.
        /// </summary>
        public cfos_stat_infos c_stat_infos;
        public cfos_iplist c_iplist;
        public cfos_setting c_setting;



        //Page definition
        public UC_Application_Page _UC_Application_Page;
        public UC_Performance_Page _UC_Performance_Page;
        public UC_Network_Page _UC_Network_Page;
        public UC_Advanced_Page _UC_Advanced_Page;
        public UC_Information_Page _UC_Information_Page;
        public UC_WlanAnalysis_Page _UC_WlanAnalysis_Page;

        /// <summary>
        /// Each of these events is invoked directly rather than null-checked, so it needs a
        /// subscriber before UpdateSubPage or the constructor raises it.
        /// </summary>
        public event EventHandler Update_Application_Handler;
        public event EventHandler Rectangle_Animation_Handler;
        /// <summary>
        /// UpdateSubPage raises this for every page except performance, and the Wlan disable event
        /// for every page except Wlan analysis, so those pages are reset when another page is
        /// shown.
        /// </summary>
        public event EventHandler Rectangle_Initialize_Handler;
        public event EventHandler Update_Network_Handler;
        public event EventHandler Update_Advanced_Handler;
        public event EventHandler Update_Connection_List_Handler;

        public event EventHandler Update_Wlan_Analysis_Enable_Handler;
        public event EventHandler Update_Wlan_Analysis_Disable_Handler;

        //Extended definition
        public InfoWindow info = new InfoWindow();

        /// <summary>
        /// The tray icon is disposed on every close path before the window closes.
        /// </summary>
        public System.Windows.Forms.NotifyIcon notifyIcon;

        //Setting definition

        private System.Timers.Timer AppTimer;

        /// <summary>
        /// True when any status entry has open equal to 1; written on the timer thread and read on
        /// the UI thread in UpdateButtonStatus.
        /// </summary>
        private bool bConnectionsAvailable;
        /// <summary>
        /// Records that the not-available state was already applied, so the canvases are hidden
        /// once per loss rather than on every tick; cleared when connections return.
        /// </summary>
        private static bool bConnectionsAvailableMsg;

        /// <summary>
        /// A copy of WindowState kept by Window_StateChanged, so the timer thread can test for
        /// minimized without touching the window object.
        /// </summary>
        private System.Windows.WindowState MainWindowStatus;
        //---------------------------------------------------------------------

        public MainWindow()
        {
            InitializeComponent();


            Title = App.sAppTitleName;
            this.Icon = (this.TryFindResource("Icon_Resource") as ImageBrush)?.ImageSource;

            MainWindowStatus = this.WindowState;

            // Nothing is built when startup failed, and these fields stay null; Window_Loaded then
            // reports the error and closes.
            if (App.iStartupError == App.PELRAVEL_ERR_NOTHING)
            {
                c_trans_data = new cfos_transmission_data();
                c_set = new cfos_set();
                c_gset = new cfos_gset();

                c_stat_infos = new cfos_stat_infos();
                c_iplist = new cfos_iplist();
                c_setting = new cfos_setting();

                // Each page receives this window and is created before the first update event is
                // raised below.
                _UC_Application_Page = new UC_Application_Page(this);
                _UC_Performance_Page = new UC_Performance_Page(this);
                _UC_Network_Page = new UC_Network_Page(this);
                _UC_Advanced_Page = new UC_Advanced_Page(this);
                _UC_Information_Page = new UC_Information_Page(this);
                _UC_WlanAnalysis_Page = new UC_WlanAnalysis_Page(this);

                Cv_ApplicationPage.Children.Add(_UC_Application_Page);
                Cv_PerformancePage.Children.Add(_UC_Performance_Page);
                Cv_NetworkPage.Children.Add(_UC_Network_Page);
                Cv_AdvancedPage.Children.Add(_UC_Advanced_Page);
                Cv_InformationPage.Children.Add(_UC_Information_Page);
                Cv_WiFiAnalysisPage.Children.Add(_UC_WlanAnalysis_Page);


                // Selects the application page without calling UpdateSubPage, so App.iPageIndex is
                // not changed here.
                bt_Application.IsChecked = true;
                Update_Application_Handler(new object(), new EventArgs());

                //Notify ICON---------------------------------------

                notifyIcon = new System.Windows.Forms.NotifyIcon();
                notifyIcon.BalloonTipText = App.sAppTitleName;
                notifyIcon.Text = App.sAppTitleName;
                // The balloon timeout is given in milliseconds.
                notifyIcon.ShowBalloonTip(1000);


                // The icon path comes from a resource string and is opened as an application
                // resource stream.
                Uri iconUri = new Uri((string)this.FindResource("Str_Icon_Path"));
                System.IO.Stream iconStream = System.Windows.Application.GetResourceStream(iconUri).Stream;
                notifyIcon.Icon = new Icon(iconStream);

                System.Windows.Forms.ContextMenuStrip notifyIconMenu = new System.Windows.Forms.ContextMenuStrip();

                System.Windows.Forms.ToolStripMenuItem notifyIconMenuItem;

                notifyIconMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                notifyIconMenuItem.Text = (string)this.FindResource("Str_ti_Exit");
                // This is the only menu item, at index 0, which the click handler tests before
                // exiting.
                notifyIconMenuItem.Click += new System.EventHandler(this.notifyIconMenuItem_Click);

                notifyIconMenu.Items.Add(notifyIconMenuItem);

                notifyIcon.ContextMenuStrip = notifyIconMenu;
                notifyIcon.Visible = true;

                //Sets the event handler
                this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDouble_Click);

                // The message hook needs the window handle, and that handle exists only once
                // SourceInitialized fires.
                this.SourceInitialized += MainWindow_SourceInitialized;


                // Sets the initial availability: true if any entry is open, otherwise the field
                // keeps its default false.
                for (int i = 0; i < c_stat_infos.stat_infos.Count(); i++)
                {
                    if (c_stat_infos.stat_infos[i].open == 1)
                    {
                        bConnectionsAvailable = true;
                    }
                }


                // Elapsed fires on a thread pool thread, not the UI thread, hence the dispatcher
                // call in the handler.
                AppTimer = new System.Timers.Timer(5000);
                AppTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent_CheckConnections);

                AppTimer.Interval = 5000;                     //Unit : ms
                AppTimer.Enabled = true;
            }

        }

        private void MainWindow_SourceInitialized(object sender, EventArgs e)
        {
            IntPtr handle = (new WindowInteropHelper(this)).Handle;
            System.Windows.Interop.HwndSource.FromHwnd(handle).AddHook(new System.Windows.Interop.HwndSourceHook(WndProc));
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {

            // Restores the window only if it is minimized, and shows the about window again if it
            // was open.
            if (msg == App.WM_SHOWAPP && this.WindowState == WindowState.Minimized)
            {
                Show();
                this.WindowState = WindowState.Normal;

                if (info.bInfo == true)
                {
                    info.Show();
                }
                info.Topmost = true;
            }

            // handled is left false, so the message still goes on to normal processing.
            return IntPtr.Zero;
        }

        public void OnTimedEvent_CheckConnections(object sender, EventArgs e)
        {
            // Stops the timer for the whole check so ticks cannot overlap; UpdateButtonStatus or
            // the minimized branch restarts it.
            AppTimer.Enabled = false;

            if (MainWindowStatus != WindowState.Minimized)
            {

                bConnectionsAvailable = false;

                // Makes up to five refresh attempts and stops at the first that finds an open
                // entry. Each failing attempt sleeps 500 ms, so a check that finds nothing open
                // takes about 5 × 500 = 2500 ms plus refresh time.
                for (int i = 0; i < 5; i++)
                {
                    c_stat_infos.refresh();

                    for (int j = 0; j < c_stat_infos.stat_infos.Count(); j++)
                    {
                        if (c_stat_infos.stat_infos[j].open == 1)
                        {
                            bConnectionsAvailable = true;
                        }
                    }

                    if (bConnectionsAvailable == true)
                    {
                        break;
                    }

                    Thread.Sleep(500);
                }

                // Invoke blocks this timer thread until the UI update has finished.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(this.UpdateButtonStatus));
            }
            else
            {
                // While minimized, no refresh runs and the timer simply restarts.
                AppTimer.Enabled = true;
            }
        }
        private delegate void TimerDispatcherDelegate();

        private void UpdateButtonStatus()
        {
            // On loss, the four connection pages are hidden once. The not-available canvas appears
            // only if the current page is neither information nor Wlan analysis, which stay shown.
            if (bConnectionsAvailable != true)
            {
                if (bConnectionsAvailableMsg != true)
                {
                    bConnectionsAvailableMsg = true;

                    Cv_ApplicationPage.Visibility = Visibility.Hidden;
                    Cv_PerformancePage.Visibility = Visibility.Hidden;
                    Cv_NetworkPage.Visibility = Visibility.Hidden;
                    Cv_AdvancedPage.Visibility = Visibility.Hidden;

                    if (App.iPageIndex != App.PAGE_INFORMATION && App.iPageIndex != App.PAGE_WLANANALYSIS)
                    {
                        Cv_NetworkNotAvailablePage.Visibility = Visibility.Visible;
                    }
                }
            }
            else
            {
                bConnectionsAvailableMsg = false;

                // Passing the same index goes through only because the not-available canvas is
                // visible; if information or Wlan analysis was current, nothing changes.
                UpdateSubPage(App.iPageIndex);

            }

            // The information and Wlan analysis buttons stay enabled in both states.
            bt_Application.IsEnabled = bConnectionsAvailable;
            bt_Performance.IsEnabled = bConnectionsAvailable;
            bt_Network.IsEnabled = bConnectionsAvailable;
            bt_Advanced.IsEnabled = bConnectionsAvailable;

            // Restarts the timer, so the next check begins 5000 ms after this update finishes.
            AppTimer.Enabled = true;
        }



        private void notifyIconMenuItem_Click(Object sender, EventArgs e)
        {
            System.Windows.Forms.ToolStripMenuItem m = (System.Windows.Forms.ToolStripMenuItem)sender;

            // Index 0 is the exit item added in the constructor.
            if (m.Owner.Items.IndexOf(m) == 0)
            {
                if (notifyIcon != null)
                {
                    notifyIcon.Dispose();
                }
                info.Close();
                this.Close();
            }

        }
        private void notifyIcon_MouseDouble_Click(Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                Show();
                this.WindowState = WindowState.Normal;
            }
        }
        /// <summary>
        /// Clicking network while on application hides all seven canvases, shows the network canvas
        /// and raises Update_Network_Handler, then the rectangle initialize and Wlan disable
        /// events. Clicking the current page again does nothing unless the not-available canvas is
        /// showing.
        /// </summary>
        protected void UpdateSubPage(int _iPageIndex)
        {
            if ((App.iPageIndex != _iPageIndex) || (Cv_NetworkNotAvailablePage.Visibility == Visibility.Visible))
            {
                App.iPageIndex = _iPageIndex;
                Cv_ApplicationPage.Visibility = Visibility.Hidden;
                Cv_PerformancePage.Visibility = Visibility.Hidden;
                Cv_NetworkPage.Visibility = Visibility.Hidden;
                Cv_AdvancedPage.Visibility = Visibility.Hidden;
                Cv_InformationPage.Visibility = Visibility.Hidden;
                Cv_WiFiAnalysisPage.Visibility = Visibility.Hidden;
                Cv_NetworkNotAvailablePage.Visibility = Visibility.Hidden;

                if (App.iPageIndex == App.PAGE_APPLICATION)
                {
                    Cv_ApplicationPage.Visibility = Visibility.Visible;
                    Update_Application_Handler(new object(), new EventArgs());

                }
                else if (App.iPageIndex == App.PAGE_PERFORMANCE)
                {
                    Cv_PerformancePage.Visibility = Visibility.Visible;
                    Rectangle_Animation_Handler(new object(), new EventArgs());

                }
                else if (App.iPageIndex == App.PAGE_NETWORK)
                {
                    Cv_NetworkPage.Visibility = Visibility.Visible;
                    Update_Network_Handler(new object(), new EventArgs());
                }
                else if (App.iPageIndex == App.PAGE_ADVANCED)
                {
                    Cv_AdvancedPage.Visibility = Visibility.Visible;
                    Update_Advanced_Handler(new object(), new EventArgs());
                }
                else if (App.iPageIndex == App.PAGE_INFORMATION)
                {
                    Cv_InformationPage.Visibility = Visibility.Visible;
                    Update_Connection_List_Handler(new object(), new EventArgs());
                }
                else if (App.iPageIndex == App.PAGE_WLANANALYSIS)
                {
                    Cv_WiFiAnalysisPage.Visibility = Visibility.Visible;
                    Update_Wlan_Analysis_Enable_Handler(new object(), new EventArgs());
                }


                if (App.iPageIndex != App.PAGE_PERFORMANCE)
                {
                    Rectangle_Initialize_Handler(new object(), new EventArgs());
                }

                if (App.iPageIndex != App.PAGE_WLANANALYSIS)
                {
                    Update_Wlan_Analysis_Disable_Handler(new object(), new EventArgs());
                }
            }
        }

        private void bt_Application_Click(object sender, RoutedEventArgs e)
        {
            UpdateSubPage(App.PAGE_APPLICATION);
        }

        private void bt_Performance_Click(object sender, RoutedEventArgs e)
        {
            UpdateSubPage(App.PAGE_PERFORMANCE);
        }

        private void bt_Network_Click(object sender, RoutedEventArgs e)
        {
            UpdateSubPage(App.PAGE_NETWORK);
        }

        private void bt_Advanced_Click(object sender, RoutedEventArgs e)
        {
            UpdateSubPage(App.PAGE_ADVANCED);
        }

        private void bt_Information_Click(object sender, RoutedEventArgs e)
        {
            UpdateSubPage(App.PAGE_INFORMATION);
        }

        private void bt_WiFiAnalysis_Click(object sender, RoutedEventArgs e)
        {
            UpdateSubPage(App.PAGE_WLANANALYSIS);
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button to be held, which this handler guarantees.
            this.DragMove();
        }

        private void bt_Close_Click(object sender, RoutedEventArgs e)
        {
            if (notifyIcon != null)
            {
                notifyIcon.Dispose();
            }

            info.Close();


            this.Close();
        }

        private void bt_Minimun_Click(object sender, RoutedEventArgs e)
        {

            this.WindowState = WindowState.Minimized;

        }

        /// <summary>
        /// bInfo toggles the about window and is also read when the main window is restored or
        /// minimized.
        /// </summary>
        private void bt_About_Click(object sender, RoutedEventArgs e)
        {
            if (info.bInfo == false)
            {
                info.Show();
                info.bInfo = true;
                info.Topmost = true;
            }
            else
            {
                info.Hide();
                info.bInfo = false;
            }
        }







        private void Window_StateChanged(object sender, EventArgs e)
        {
            // Kept in step so the timer check can skip refreshes while minimized.
            MainWindowStatus = this.WindowState;

            if (WindowState == System.Windows.WindowState.Minimized)
            {

                // A minimized window is hidden; it comes back through a tray double-click or the
                // show message handled in WndProc.
                Hide();

                if (info.bInfo == true)
                {
                    info.Hide();
                }
            }
            else
            {
                Show();

                if (info.bInfo == true)
                {
                    info.Show();
                    info.Topmost = true;
                }
            }
        }
        private void Window_Activated(object sender, EventArgs e)
        {
            // Makes sure the window is shown whenever it is activated.
            Show();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //check start up error
            if (App.iStartupError != App.PELRAVEL_ERR_NOTHING)
            {
                // The language error uses fixed text rather than a resource lookup.
                if (App.iStartupError == App.PELRAVEL_ERR_LANG_NOT_FIND)
                {
                    System.Windows.MessageBox.Show("The language resource not find.", App.sAppTitleName, MessageBoxButton.OK, MessageBoxImage.Error);
                }

                else if (App.iStartupError == App.PELRAVEL_ERR_RESOURCE_NOT_FIND)
                {
                    System.Windows.MessageBox.Show((string)this.FindResource("Str_msg_Resource_not_find"), App.sAppTitleName, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else if (App.iStartupError == App.PELRAVEL_ERR_SCREEN_RESOLUTION_NOT_SUPPORT)
                {
                    System.Windows.MessageBox.Show((string)this.FindResource("Str_msg_Screen_resolution_not_support"), App.sAppTitleName, MessageBoxButton.OK, MessageBoxImage.Error);

                }
                else if (App.iStartupError == App.PELRAVEL_ERR_OS_NOT_SUPPORT)
                {
                    System.Windows.MessageBox.Show((string)this.FindResource("Str_msg_OS_not_support"), App.sAppTitleName, MessageBoxButton.OK, MessageBoxImage.Error);

                }
                else if (App.iStartupError == App.PELRAVEL_ERR_API_NOT_SUPPORT)
                {
                    System.Windows.MessageBox.Show((string)this.FindResource("Str_msg_API_not_support"), App.sAppTitleName, MessageBoxButton.OK, MessageBoxImage.Error);

                }
                else if (App.iStartupError == App.PELRAVEL_ERR_API_NOT_FIND)
                {
                    System.Windows.MessageBox.Show((string)this.FindResource("Str_msg_API_not_find"), App.sAppTitleName, MessageBoxButton.OK, MessageBoxImage.Error);

                }
                else if (App.iStartupError == App.PELRAVEL_ERR_PLATFORM_NOT_SUPPORT)
                {
                    System.Windows.MessageBox.Show((string)this.FindResource("Str_msg_Platform_not_support"), App.sAppTitleName, MessageBoxButton.OK, MessageBoxImage.Error);

                }
                else if (App.iStartupError == App.PELRAVEL_ERR_UNKNOWN_OS)
                {
                    System.Windows.MessageBox.Show((string)this.FindResource("Str_msg_Unknown_OS"), App.sAppTitleName, MessageBoxButton.OK, MessageBoxImage.Error);

                }
                else if (App.iStartupError == App.PELRAVEL_ERR_NO_CONNECTIONS_AVAILABLE)
                {
                    System.Windows.MessageBox.Show((string)this.FindResource("Str_msg_No_connections_available"), App.sAppTitleName, MessageBoxButton.OK, MessageBoxImage.Error);

                }

                // Every error code ends here: clean up the tray icon and about window, then close.
                if (notifyIcon != null)
                {
                    notifyIcon.Dispose();
                }

                info.Close();

                this.Close();
            }
            else
            {
                // Mini mode starts minimized once and clears the flag; MainWindowStatus is set
                // directly so the first timer tick skips the check.
                if (App.bMiniMode)
                {
                    this.WindowState = WindowState.Minimized;
                    MainWindowStatus = WindowState.Minimized;

                    App.bMiniMode = false;
                }
                else
                {
                    // Applies the initial availability now rather than waiting five seconds for
                    // the first tick.
                    UpdateButtonStatus();
                }
            }

        }
        /// <summary>
        /// Repeats the tray and about window cleanup for closes that did not go through the close
        /// button or the tray menu.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            if (notifyIcon != null)
            {
                notifyIcon.Dispose();
            }

            info.Close();

            this.Close();
        }

    }
}
