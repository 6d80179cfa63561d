/*
 * Shows network connection details for each entry held by the main window, and runs an update
 * check that can download and launch an installer. The connection list is rebuilt from the main
 * window's stat infos at construction and whenever the main window raises its connection-list
 * event. Clicking an item shows that entry's name, link speed and addresses. The update check
 * starts from the scan button: the UI is locked and animated, a one-shot timer runs the check on a
 * worker thread, and results return to the UI thread through Dispatcher.Invoke. A newer version
 * leads to a Yes/No prompt and a second timer that downloads and starts the installer; other
 * outcomes are recorded in iPELRAVELMsg and reported by UpdateInfoScanUI, which also unlocks the
 * UI.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Timers;
using Forms = System.Windows.Forms;
using System.Xml.Linq;
using cfos_obj;

namespace NorvaVik
{
    /// <summary>
    /// Interaction logic for UC_Information_Page.xaml
    /// </summary>
    public partial class UC_Information_Page : UserControl
    {
        /// <summary>
        /// Parameterless signature used to wrap UI methods so the timer threads can run them on the
        /// dispatcher thread.
        /// </summary>
        private delegate void TimerDispatcherDelegate();

        /// <summary>
        /// 沒有訊息
        /// </summary>
        private const int PELRAVEL_NOTHING = 0;

        /// <summary>
        /// 更新檔下載失敗
        /// </summary>
        private const int PELRAVEL_DOWNLOAD_FAIL = 1;

        /// <summary>
        /// 最新版程式，未更新
        /// </summary>
        private const int PELRAVEL_NO_NEW_VERSION = 2;

        /// <summary>
        /// 網路已連線，但無法取得版本資訊
        /// </summary>
        private const int PELRAVEL_CHECK_VERSION_FAIL = 3;

        /// <summary>
        /// 未連網路
        /// </summary>
        private const int PELRAVEL_CHECK_NETWORK = 4;

        /// <summary>
        /// Owner window; supplies the connection stats, the connection-list event, notifyIcon and
        /// the windows closed after an update starts.
        /// </summary>
        private MainWindow ThisMainWindow;
        /// <summary>
        /// System.Timers timer, so its Elapsed handlers run on a thread-pool thread rather than the
        /// UI thread; a new instance is created for each step of the update flow.
        /// </summary>
        private Timer AppTimer;
        /// <summary>
        /// Parts of the entry assembly's version, compared field by field against the version read
        /// from the update list.
        /// </summary>
        private int iVerMajor;
        private int iVerMinor;
        private int iVerBuild;
        private int iVerRevision;

        /// <summary>
        /// 紀錄Check New Version尚未完成時的訊息順序.
        /// 0為沒事, 1為更新檔下載失敗, 2為沒有新版本, 3為無法取得版本資訊,
        /// 4為網路未連接
        /// </summary>
        private int iPELRAVELMsg = PELRAVEL_NOTHING;

        /// <summary>
        /// Download address of the newer build; empty means no newer item was found. It is written
        /// by the check on the timer thread and read later by the download step.
        /// </summary>
        private string address = "";

        public UC_Information_Page(MainWindow _MainWindow)
        {
            InitializeComponent();

            ThisMainWindow = _MainWindow;

            // Runs before the event subscription below, so the first list comes from this call.
            UpdateConnectListUI();

            // The comparison uses the assembly version, while the text shown comes from
            // App.sAppVersion; the two are read separately.
            iVerMajor = Assembly.GetEntryAssembly().GetName().Version.Major;
            iVerMinor = Assembly.GetEntryAssembly().GetName().Version.Minor;
            iVerBuild = Assembly.GetEntryAssembly().GetName().Version.Build;
            iVerRevision = Assembly.GetEntryAssembly().GetName().Version.Revision;

            string sVer = App.sAppVersion;
            tb_Info_Version.Text = sVer;

            ThisMainWindow.Update_Connection_List_Handler += Update_Conn_List_Handler;
        }

        private void UpdateConnectListUI()
        {
            // Refreshes the stats before reading them, so the count and values used below are
            // current.
            ThisMainWindow.c_stat_infos.refresh();

            // Clearing first makes repeated calls replace the list instead of appending to it.
            Cv_Info_Conn_List.Children.Clear();
            for (int i = 0; i < ThisMainWindow.c_stat_infos.stat_infos.Count(); i++)
            {
                // Each child gets its index and a height of 30, the same 30 that sizes the canvas
                // below; Conn_List_Handler later receives that index back as the sender.
                UC_Information_Child c_Info_Child = new UC_Information_Child(i, 30, Conn_List_Handler, "Conn_Item");

                c_Info_Child.tk_Conn.Text = (String)this.FindResource("Str_tk_Conn") + (i + 1);

                // The first entry and every entry with open equal to 1 are checked, and each of
                // them fills the detail panel in turn, so the last such entry in order is the one
                // left on display.
                if (i == 0 || ThisMainWindow.c_stat_infos.stat_infos[i].open == 1)
                {
                    c_Info_Child.bt_Conn_Item.IsChecked = true;
                    UpdateConnectContentUI(i);
                }

                Cv_Info_Conn_List.Children.Add(c_Info_Child);
            }

            // For example, 3 entries give a canvas 90 high.
            Cv_Info_Conn_List.Height = 30 * ThisMainWindow.c_stat_infos.stat_infos.Count();
        }

        private void UpdateConnectContentUI(int index)
        {
            // Out-of-range indexes leave the panel unchanged.
            if (index >= 0 && ThisMainWindow.c_stat_infos.stat_infos.Count() > index)
            {
                tb_Info_Title.Text = ThisMainWindow.c_stat_infos.stat_infos[index].conn_name;

                long iLimit_Link_Speed_Rx = ThisMainWindow.c_stat_infos.stat_infos[index].link_speed_rx;
                // Integer division picks the unit and truncates: 54000 gives 54Kbps, 1500000 gives
                // 1Mbps, and anything below 1000, negatives included, is shown in bps.
                if ((iLimit_Link_Speed_Rx / 1000) >= 1 && (iLimit_Link_Speed_Rx / 1000000) < 1)
                {
                    tb_Info_Link_Speed.Text = String.Format("{0}{1}Kbps", (String)this.FindResource("Str_tb_Info_Link_Speed"), iLimit_Link_Speed_Rx / 1000);
                }
                else if ((iLimit_Link_Speed_Rx / 1000000) >= 1)
                {
                    tb_Info_Link_Speed.Text = String.Format("{0}{1}Mbps", (String)this.FindResource("Str_tb_Info_Link_Speed"), iLimit_Link_Speed_Rx / 1000000);
                }
                else
                {
                    tb_Info_Link_Speed.Text = String.Format("{0}{1}bps", (String)this.FindResource("Str_tb_Info_Link_Speed"), iLimit_Link_Speed_Rx);
                }

                // The MAC is shown in upper case with dashes, so aa:bb:cc:dd:ee:ff becomes
                // AA-BB-CC-DD-EE-FF.
                tb_Info_MAC_Addr.Text = (String)this.FindResource("Str_tb_Info_MAC_Addr") + ThisMainWindow.c_stat_infos.stat_infos[index].interface_mac.ToUpperInvariant().Replace(':', '-');

                tb_Info_IP_Addr.Text = (String)this.FindResource("Str_tb_Info_IP_Addr") + ThisMainWindow.c_stat_infos.stat_infos[index].ip_addr;

                tb_Info_Net_Mask.Text = (String)this.FindResource("Str_tb_Info_Net_Mask") + ThisMainWindow.c_stat_infos.stat_infos[index].subnet_mask;
                tb_Info_Default_Gateway.Text = (String)this.FindResource("Str_tb_Info_Default_Gateway") + ThisMainWindow.c_stat_infos.stat_infos[index].router_ip;
            }
        }

        private void Update_Conn_List_Handler(object sender, EventArgs e)
        {
            UpdateConnectListUI();
        }

        private void Conn_List_Handler(object sender, EventArgs e)
        {
            // The cast needs the sender to be a boxed int, the index each child was built with.
            UpdateConnectContentUI((int)sender);
        }

        private void bt_Info_Scan_Click(object sender, RoutedEventArgs e)
        {
            // Locks the whole main window until UpdateInfoScanUI or the No branch of
            // AskForDownload enables it again.
            ThisMainWindow.IsEnabled = false;

            bt_Info_Scan.Visibility = Visibility.Hidden;

            // Sweeps the bar's left margin from -160 to 475 every 1.3 s; the large repeat count
            // keeps it running until BeginAnimation with null stops it.
            ThicknessAnimation anim = new ThicknessAnimation();
            anim.From = new Thickness(-160, 2, 0, 0);
            anim.To = new Thickness(475, 2, 0, 0);
            anim.Duration = new Duration(TimeSpan.FromSeconds(1.3));
            anim.AutoReverse = false;
            anim.RepeatBehavior = new RepeatBehavior(999999);
            Rt_Info_Scan.BeginAnimation(Canvas.MarginProperty, anim);

            Cv_Loading_Scan.Visibility = Visibility.Visible;

            // The timer moves the blocking network check off the UI thread, starting it after 100
            // ms.
            AppTimer = new Timer(100);
            AppTimer.Elapsed += OnTimedEvent_CheckNewVersion;
            AppTimer.Interval = 100;
            AppTimer.Enabled = true;
        }

        private void OnTimedEvent_CheckNewVersion(object sender, EventArgs e)
        {
            // Disabled first so the check runs once.
            AppTimer.Enabled = false;

            // With no network reported, the download is skipped and the network message is
            // recorded.
            if (NetworkInterface.GetIsNetworkAvailable() == true)
            {
                try
                {
                    VersionApp.WebDownload webDownload = new VersionApp.WebDownload();
                    if (webDownload.DownloadFile("https://update-server.example/autobios/DataBase/Config/LU_LMU.xml",
                                        string.Format("{0}PELRAVEL_Gaming_Lan_Manager_Update\\LU5_LMU.xml", App.sSystemTempPath)))
                    {
                        String strXmlFileName = string.Format("{0}PELRAVEL_Gaming_Lan_Manager_Update\\LU5_LMU.xml", App.sSystemTempPath);
                        XDocument xDoc = XDocument.Load(strXmlFileName);
                        XElement items = xDoc.Root;

                        // Reset so an address left from an earlier scan cannot trigger a prompt.
                        address = "";

                        // Only Item children whose RegVerPath contains the app title are
                        // considered; the first one newer than the running version sets the
                        // address and ends the loop.
                        foreach (XElement item in items.Elements().Where(xElement => xElement.Name.ToString() == "Item"))
                        {
                            if (item.Element("RegVerPath") != null)
                            {
                                String strXmlRegVerPath = item.Element("RegVerPath").Value.ToString();

                                if (strXmlRegVerPath.IndexOf(App.sAppTitleName) >= 0)
                                {
                                    // Versions without exactly four dot-separated parts are
                                    // skipped; a non-numeric part makes Convert.ToInt32 throw,
                                    // which the catch below reports as a failed version check.
                                    String[] strXmlVer = item.Element("Version").Value.ToString().Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                                    if (strXmlVer.Count() == 4)
                                    {
                                        if (iVerMajor < Convert.ToInt32(strXmlVer[0]))
                                        {
                                            address = String.Format("https://update-server.example/autobios/DVD/UTILITY/{0}/SUtility.exe", item.Element("WebPath").Value.ToString());
                                            break;
                                        }
                                        else if (iVerMajor == Convert.ToInt32(strXmlVer[0]))
                                        {
                                            if (iVerMinor < Convert.ToInt32(strXmlVer[1]))
                                            {
                                                address = String.Format("https://update-server.example/autobios/DVD/UTILITY/{0}/SUtility.exe", item.Element("WebPath").Value.ToString());
                                                break;
                                            }
                                            else if (iVerMinor == Convert.ToInt32(strXmlVer[1]))
                                            {
                                                if (iVerBuild < Convert.ToInt32(strXmlVer[2]))
                                                {
                                                    address = String.Format("https://update-server.example/autobios/DVD/UTILITY/{0}/SUtility.exe", item.Element("WebPath").Value.ToString());
                                                    break;
                                                }
                                                else if (iVerBuild == Convert.ToInt32(strXmlVer[2]) && iVerRevision < Convert.ToInt32(strXmlVer[3]))
                                                {
                                                    address = String.Format("https://update-server.example/autobios/DVD/UTILITY/{0}/SUtility.exe", item.Element("WebPath").Value.ToString());
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Invoke is synchronous, so this thread waits while the prompt is open;
                        // the return skips UpdateInfoScanUI because AskForDownload manages the UI
                        // from here on.
                        if (address != "")
                        {
                            this.Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(AskForDownload));
                            return;
                        }

                        iPELRAVELMsg = PELRAVEL_NO_NEW_VERSION;
                    }
                    else
                    {
                        // A failed download whose exception text is not OK is treated as a network
                        // problem; otherwise the version list is considered unavailable.
                        if (webDownload.sWebException != "OK")
                        {
                            iPELRAVELMsg = PELRAVEL_CHECK_NETWORK;
                        }
                        else
                        {
                            iPELRAVELMsg = PELRAVEL_CHECK_VERSION_FAIL;
                        }
                    }
                }
                catch (Exception)
                {
                    // Covers load, parse and conversion errors, including missing elements.
                    iPELRAVELMsg = PELRAVEL_CHECK_VERSION_FAIL;
                }
            }
            else
            {
                iPELRAVELMsg = PELRAVEL_CHECK_NETWORK;
            }

            // Reports the recorded message and unlocks the UI on the dispatcher thread.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(UpdateInfoScanUI));
        }

        /// <summary>
        /// Second one-shot step, started only after the user accepts the prompt; it downloads from
        /// the address found by the check.
        /// </summary>
        private void OnTimedEvent_AskForDownload(object sender, EventArgs e)
        {
            AppTimer.Enabled = false;

            VersionApp.WebDownload webDownload = new VersionApp.WebDownload();
            if (webDownload.DownloadFile(address,
                                    string.Format("{0}PELRAVEL_Gaming_Lan_Manager_Update\\SUtility.exe", App.sSystemTempPath)))
            {
                // Existence is checked again after a reported success; a missing file counts as a
                // failed download.
                if (File.Exists(string.Format("{0}PELRAVEL_Gaming_Lan_Manager_Update\\SUtility.exe", App.sSystemTempPath)))
                {
                    try
                    {
                        // Starts the downloaded installer, then closes this application on the UI
                        // thread. If starting throws, the message is still nothing, so
                        // UpdateInfoScanUI below only restores the UI.
                        Process.Start(new ProcessStartInfo(string.Format("{0}PELRAVEL_Gaming_Lan_Manager_Update\\SUtility.exe", App.sSystemTempPath)));

                        this.Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(CloseApplication));
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    iPELRAVELMsg = PELRAVEL_DOWNLOAD_FAIL;
                }
            }
            else
            {
                if (webDownload.sWebException != "OK")
                {
                    iPELRAVELMsg = PELRAVEL_CHECK_NETWORK;
                }
                else
                {
                    iPELRAVELMsg = PELRAVEL_DOWNLOAD_FAIL;
                }
            }

            this.Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(UpdateInfoScanUI));
        }

        private void AskForDownload()
        {
            // Runs on the UI thread. Yes starts a new timer for the download and leaves the UI
            // locked; No undoes what the scan click did.
            if (MessageBox.Show((String)this.FindResource("Str_msg_new_version_available"), App.sAppTitleName, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                AppTimer = new Timer(100);
                AppTimer.Elapsed += OnTimedEvent_AskForDownload;
                AppTimer.Interval = 100;
                AppTimer.Enabled = true;
            }
            else
            {
                Rt_Info_Scan.BeginAnimation(Canvas.MarginProperty, null);

                bt_Info_Scan.Visibility = Visibility.Visible;

                Cv_Loading_Scan.Visibility = Visibility.Hidden;

                ThisMainWindow.IsEnabled = true;
            }
        }

        private void UpdateInfoScanUI()
        {
            // Shows the box matching the recorded code, then resets it to nothing so the next scan
            // starts clean.
            if (iPELRAVELMsg != PELRAVEL_NOTHING)
            {
                if (iPELRAVELMsg == PELRAVEL_DOWNLOAD_FAIL)
                {
                    MessageBox.Show((String)this.FindResource("Str_msg_download_failed"), App.sAppTitleName, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else if (iPELRAVELMsg == PELRAVEL_NO_NEW_VERSION)
                {
                    MessageBox.Show((String)this.FindResource("Str_msg_no_new_version"), App.sAppTitleName, MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else if (iPELRAVELMsg == PELRAVEL_CHECK_VERSION_FAIL)
                {
                    MessageBox.Show((String)this.FindResource("Str_msg_check_version_failed"), App.sAppTitleName, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else if (iPELRAVELMsg == PELRAVEL_CHECK_NETWORK)
                {
                    MessageBox.Show((String)this.FindResource("Str_msg_check_the_network_connection"), App.sAppTitleName, MessageBoxButton.OK, MessageBoxImage.Warning);
                }

                iPELRAVELMsg = PELRAVEL_NOTHING;
            }

            // These steps undo the scan click: stop the animation, restore the button, hide the
            // loading canvas and re-enable the main window.
            Rt_Info_Scan.BeginAnimation(Canvas.MarginProperty, null);

            bt_Info_Scan.Visibility = Visibility.Visible;

            Cv_Loading_Scan.Visibility = Visibility.Hidden;

            ThisMainWindow.IsEnabled = true;
        }

        private void CloseApplication()
        {
            // notifyIcon is disposed when set, then the info window and the main window are
            // closed, in that order.
            if (ThisMainWindow.notifyIcon != null)
            {
                ThisMainWindow.notifyIcon.Dispose();
            }

            ThisMainWindow.info.Close();
            ThisMainWindow.Close();
        }
    }
}
