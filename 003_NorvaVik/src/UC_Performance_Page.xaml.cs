/*
 * Drives a network-traffic performance page with three views: a top-five applications bar chart, a
 * per-application upload or download graph, and a total-traffic graph. A one-second
 * System.Timers.Timer fires OnTimedEvent on a thread-pool thread, while the page is active. Each
 * tick it pushes the latest samples into rolling 120-entry histories, picks a vertical scale with
 * CheckBandwidthUnit and builds a path string with CreateGraphicPathData. It then hands that
 * string to UpdateGraphicPathUI on the UI thread. MainWindow events switch sampling on or off and
 * play the top-five grow and shrink animations, and button handlers pick the visible view and
 * traffic direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Threading;
using System.Globalization;
using Microsoft.Win32;


namespace NorvaVik
{
    /// <summary>
    /// UC_Performance_Page.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Performance_Page : UserControl
    {
        /// <summary>
        /// Matches UpdateGraphicPathUI so the timer thread can marshal the redraw through
        /// Dispatcher.Invoke.
        /// </summary>
        private delegate void TimerDispatcherDelegate();

        private MainWindow ThisMainWindow = null;
        /// <summary>
        /// Set by Rectangle_Animation_Handler and cleared by Rectangle_Initialize_Handler; while
        /// false each tick feeds an empty sample set, so histories only age.
        /// </summary>
        private bool bPageActive = false;

        System.Timers.Timer AppTimer;

        /// <summary>
        /// Guards OnTimedEvent so a tick that starts while the previous one is still running is
        /// skipped rather than queued.
        /// </summary>
        private readonly object oTickLock = new object();

        /// <summary>
        /// Per-application upload history keyed by application name, newest sample at index 0, at
        /// most 120 entries; -1 marks a second with no sample.
        /// </summary>
        private Dictionary<string, List<long>> dApp_tx = new Dictionary<string, List<long>>();
        private Dictionary<string, List<long>> dApp_rx = new Dictionary<string, List<long>>();
        /// <summary>
        /// Index of the selected application in its dictionary; recomputed every tick from the
        /// matching name field below, because removals can shift positions.
        /// </summary>
        private int iCurrent_Tx_Index = 0;
        private int iCurrent_Rx_Index = 0;
        private string sCurrent_Tx_App = "";
        private string sCurrent_Rx_App = "";

        /// <summary>
        /// Path markup built on the timer thread and parsed by UpdateGraphicPathUI; empty when
        /// nothing is drawn this tick.
        /// </summary>
        string sPath = "";
        /// <summary>
        /// Full-scale value of the graph axis in millions of sample units; reset to 2.00 at the
        /// start of each tick, then raised by CheckBandwidthUnit.
        /// </summary>
        double dCurrent_Level = 2.00;

        /// <summary>
        /// Total upload per tick across all applications, newest first, capped at 120 entries like
        /// the per-application lists.
        /// </summary>
        List<long> lTotal_tx = new List<long>();
        List<long> lTotal_rx = new List<long>();

        /// <summary>
        /// Direction flags rewritten by bt_Upload_Download_Click; upload is checked before
        /// download, and both graphs start on download.
        /// </summary>
        bool bApp_Upload = false;
        bool bApp_Download = true;
        bool bTotal_Upload = false;
        bool bTotal_Download = true;

        /// <summary>
        /// One grow animation per top-five row; entries stay null for rows that have no
        /// application, and the animation handlers skip null entries.
        /// </summary>
        private DoubleAnimation[] daRt_Top_Start = new DoubleAnimation[5];
        private ThicknessAnimation[] dalb_Per_Top_Value_Start = new ThicknessAnimation[5];

        /// <summary>
        /// Matching shrink animations, played by Rectangle_Initialize_Handler to collapse the bars
        /// back to zero width.
        /// </summary>
        private DoubleAnimation[] daRt_Top_End = new DoubleAnimation[5];
        private ThicknessAnimation[] dalb_Per_Top_Value_End = new ThicknessAnimation[5];

        /// <summary>
        /// Init UI
        /// </summary>
        public UC_Performance_Page(MainWindow _MainWindow)
        {
            // ThisMainWindow must be assigned before UpdateTop5ApplicationUI runs, since that
            // method reads the traffic data through it.
            InitializeComponent();

            this.ThisMainWindow = _MainWindow;

            UpdateTop5ApplicationUI();

            // MainWindow raises these events to start and stop the page; they toggle bPageActive
            // and play the bar animations.
            _MainWindow.Rectangle_Animation_Handler += new EventHandler(Rectangle_Animation_Handler);
            _MainWindow.Rectangle_Initialize_Handler += new EventHandler(Rectangle_Initialize_Handler);

            // Ticks every second on a thread-pool thread; setting Enabled starts it, and sampling
            // stays idle until bPageActive is set.
            AppTimer = new System.Timers.Timer(1000);
            AppTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
            AppTimer.Interval = 1000;
            AppTimer.Enabled = true;
        }

        /// <summary>
        /// Update Top 5
        /// </summary>
        private void UpdateTop5ApplicationUI()
        {
            // Update Traffic Usage Data
            ThisMainWindow.c_trans_data.refresh_transmission_all_data();

            // Holds the combined rx plus tx of the first total-data entry, used as the denominator
            // for every row's share.
            long lTotal = 0;

            // Data has existed.
            if (ThisMainWindow.c_trans_data.dTransTotalData.Count() > 0)
            {
                // Mins the device applications data cycle usage.
                KeyValuePair<string, cfos_obj.cfos_transmission_data.t_data> firstTotal = ThisMainWindow.c_trans_data.dTransTotalData.ElementAt(0);
                lTotal = firstTotal.Value.rx + ThisMainWindow.c_trans_data.dTransTotalData.ElementAt(0).Value.tx;

                // Sorting the application traffic data by cycle.
                var sort_trans_data = ThisMainWindow.c_trans_data.dTransProgramData.OrderByDescending(pair => pair.Value.rx + pair.Value.tx);

                // Walks the sorted programs but stops after five, so only rows 0 to 4 get labels
                // and animations.
                for (int iTop_5_Count = 0; iTop_5_Count < sort_trans_data.Count(); iTop_5_Count++)
                {
                    if (iTop_5_Count == 5)
                    {
                        break;
                    }

                    // Share of the total as a fraction; for example 300 of 1000 units gives 0.3,
                    // shown by the "P" format as 30.00 % in the current culture.
                    double dUsage = (1.0 * (sort_trans_data.ElementAt(iTop_5_Count).Value.rx + sort_trans_data.ElementAt(iTop_5_Count).Value.tx)) / (1.0 * lTotal);

                    switch (iTop_5_Count)
                    {
                        case 0:
                            this.tk_Per_Top_0.Text = "1. " + sort_trans_data.ElementAt(iTop_5_Count).Key;
                            this.lb_Per_Top_0_Value.Content = dUsage.ToString("P");
                            break;
                        case 1:
                            this.tk_Per_Top_1.Text = "2. " + sort_trans_data.ElementAt(iTop_5_Count).Key;
                            this.lb_Per_Top_1_Value.Content = dUsage.ToString("P");
                            break;
                        case 2:
                            this.tk_Per_Top_2.Text = "3. " + sort_trans_data.ElementAt(iTop_5_Count).Key;
                            this.lb_Per_Top_2_Value.Content = dUsage.ToString("P");
                            break;
                        case 3:
                            this.tk_Per_Top_3.Text = "4. " + sort_trans_data.ElementAt(iTop_5_Count).Key;
                            this.lb_Per_Top_3_Value.Content = dUsage.ToString("P");
                            break;
                        case 4:
                            this.tk_Per_Top_4.Text = "5. " + sort_trans_data.ElementAt(iTop_5_Count).Key;
                            this.lb_Per_Top_4_Value.Content = dUsage.ToString("P");
                            break;
                    }

                    // Bar width scales the share onto 550 pixels; a 0.3 share gives 165.
                    double L_W = 550.0 * dUsage;

                    daRt_Top_Start[iTop_5_Count] = new DoubleAnimation();
                    daRt_Top_Start[iTop_5_Count].From = 0;
                    daRt_Top_Start[iTop_5_Count].To = L_W;
                    daRt_Top_Start[iTop_5_Count].Duration = new Duration(TimeSpan.FromSeconds(0.5));
                    daRt_Top_Start[iTop_5_Count].AutoReverse = false;

                    dalb_Per_Top_Value_Start[iTop_5_Count] = new ThicknessAnimation();
                    // The value label slides with the bar end: its left margin goes from 227 to
                    // 227 + width, and each row sits 46 pixels lower, so row 2 is at top 200.
                    dalb_Per_Top_Value_Start[iTop_5_Count].From = new Thickness(227, 108 + iTop_5_Count * 46, 0, 0);
                    dalb_Per_Top_Value_Start[iTop_5_Count].To = new Thickness(227 + L_W, 108 + iTop_5_Count * 46, 0, 0);
                    dalb_Per_Top_Value_Start[iTop_5_Count].Duration = new Duration(TimeSpan.FromSeconds(0.5));
                    dalb_Per_Top_Value_Start[iTop_5_Count].AutoReverse = false;

                    // The end animations reverse the start ones so Rectangle_Initialize_Handler
                    // can shrink each bar from its current width back to zero.
                    daRt_Top_End[iTop_5_Count] = new DoubleAnimation();
                    daRt_Top_End[iTop_5_Count].From = L_W;
                    daRt_Top_End[iTop_5_Count].To = 0;
                    daRt_Top_End[iTop_5_Count].Duration = new Duration(TimeSpan.FromSeconds(0.5));
                    daRt_Top_End[iTop_5_Count].AutoReverse = false;

                    dalb_Per_Top_Value_End[iTop_5_Count] = new ThicknessAnimation();
                    dalb_Per_Top_Value_End[iTop_5_Count].From = new Thickness(227 + L_W, 108 + iTop_5_Count * 46, 0, 0);
                    dalb_Per_Top_Value_End[iTop_5_Count].To = new Thickness(227, 108 + iTop_5_Count * 46, 0, 0);
                    dalb_Per_Top_Value_End[iTop_5_Count].Duration = new Duration(TimeSpan.FromSeconds(0.5));
                    dalb_Per_Top_Value_End[iTop_5_Count].AutoReverse = false;

                }

            }
            else
            {
                //Do Nothing.
            }
        }

        /// <summary>
        /// Update graphic data
        /// </summary>
        private void OnTimedEvent(Object sender, EventArgs e)
        {
            // TryEnter with no timeout returns at once if another tick holds the lock, so at most
            // one tick body runs at a time.
            if (!Monitor.TryEnter(oTickLock))
            {
                return;
            }
            try
            {
            // Resetting the scale here lets CheckBandwidthUnit shrink the axis again after a
            // traffic burst has left the window.
            dCurrent_Level = 2.00;

            // Ages every application by one second: a -1 placeholder becomes the new slot 0, and
            // anything past 120 entries is dropped from the end.
            for (int i = 0; i < dApp_tx.Count(); i++)
            {
                dApp_tx.ElementAt(i).Value.Insert(0, -1);
                if (dApp_tx.ElementAt(i).Value.Count() > 120)
                {
                    dApp_tx.ElementAt(i).Value.RemoveAt(120);
                }
            }

            for (int i = 0; i < dApp_rx.Count(); i++)
            {
                dApp_rx.ElementAt(i).Value.Insert(0, -1);

                if (dApp_rx.ElementAt(i).Value.Count() > 120)
                {
                    dApp_rx.ElementAt(i).Value.RemoveAt(120);
                }
            }

            // Create temp dictionary, can reduce the CPU utilization
            Dictionary<string, cfos_obj.cfos_transmission_data.t_data> tempDictionary = new Dictionary<string, cfos_obj.cfos_transmission_data.t_data>();

            // When the page is inactive the empty dictionary is used, so no new traffic is added
            // but the -1 placeholders still age the histories.
            if (bPageActive)
            {
                tempDictionary = ThisMainWindow.c_trans_data.transmission_data;
            }

            // Total Traffic
            long totalTxTraffic = 0;
            long totalRxTraffic = 0;

            // For each application in this sample, a new name gets a fresh one-entry list, and a
            // known name adds its value onto the placeholder already in slot 0.
            for (int i = 0; i < tempDictionary.Count(); i++)
            {
                // Update Upload data use area interim variable.
                if (!dApp_tx.ContainsKey(tempDictionary.ElementAt(i).Key))
                {
                    var txTemplist = new List<long>();
                    // Raw tx counts are multiplied by 8 before storing, and the same scaled values
                    // feed the total.
                    txTemplist.Insert(0, tempDictionary.ElementAt(i).Value.tx * 8);
                    dApp_tx.Add(tempDictionary.ElementAt(i).Key, txTemplist);
                }
                else
                {
                    dApp_tx[tempDictionary.ElementAt(i).Key][0] += tempDictionary.ElementAt(i).Value.tx * 8;
                }

                // The tick total sums the scaled tx of every application in this sample; it is 0
                // when the page is inactive.
                totalTxTraffic += tempDictionary.ElementAt(i).Value.tx * 8;

                // Update Download data user area interim variable.
                if (!dApp_rx.ContainsKey(tempDictionary.ElementAt(i).Key))
                {
                    var rxTemplist = new List<long>();
                    rxTemplist.Insert(0, tempDictionary.ElementAt(i).Value.rx * 8);
                    dApp_rx.Add(tempDictionary.ElementAt(i).Key, rxTemplist);
                }
                else
                {
                    dApp_rx[tempDictionary.ElementAt(i).Key][0] += tempDictionary.ElementAt(i).Value.rx * 8;
                }

                totalRxTraffic += tempDictionary.ElementAt(i).Value.rx * 8;
            }

            // Save the upload data.
            lTotal_tx.Insert(0, totalTxTraffic);

            // The totals are capped at 120 entries, so the total graph covers the same window as
            // the application graphs.
            if (lTotal_tx.Count() > 120)
            {
                lTotal_tx.RemoveAt(120);
            }

            // Save the download data.
            lTotal_rx.Insert(0, totalRxTraffic);
            if (lTotal_rx.Count() > 120)
            {
                lTotal_rx.RemoveAt(120);
            }

            // Remove applications without traffic
            for (int i = dApp_tx.Count() - 1; i >= 0; i--)
            {
                long ltemp = 0;
                for (int j = 0; j < dApp_tx.ElementAt(i).Value.Count(); j++)
                {
                    ltemp += dApp_tx.ElementAt(i).Value.ElementAt(j);
                }

                // The -1 placeholders pull the sum down, so an application whose recent samples
                // were all zero drops out; for example [0, -1, -1] sums to -2 and is removed.
                if (ltemp <= 0)
                {
                    dApp_tx.Remove(dApp_tx.ElementAt(i).Key);
                }
            }

            for (int i = dApp_rx.Count() - 1; i >= 0; i--)
            {
                long ltemp = 0;
                for (int j = 0; j < dApp_rx.ElementAt(i).Value.Count(); j++)
                {
                    ltemp += dApp_rx.ElementAt(i).Value.ElementAt(j);
                }

                if (ltemp <= 0)
                {
                    dApp_rx.Remove(dApp_rx.ElementAt(i).Key);
                }
            }

            // If the application was deleted, use the first schedule to display.
            iCurrent_Tx_Index = 0;
            iCurrent_Rx_Index = 0;
            for (int i = 0; i < dApp_tx.Count(); i++)
            {
                if (sCurrent_Tx_App == dApp_tx.ElementAt(i).Key)
                {
                    iCurrent_Tx_Index = i;
                }
            }

            for (int i = 0; i < dApp_rx.Count(); i++)
            {
                if (sCurrent_Rx_App == dApp_rx.ElementAt(i).Key)
                {
                    iCurrent_Rx_Index = i;
                }
            }

            // Cleared each tick so that when no graph applies, UpdateGraphicPathUI gets an empty
            // string.
            sPath = "";

            // Only the visible graph is built, and within it upload takes precedence over
            // download; the scale must be computed before the path because the path uses
            // dCurrent_Level.
            if (Cv_Application_Usage.IsVisible)
            {
                // Create application data path
                if (bApp_Upload)
                {
                    if (dApp_tx.Count() > 0)
                    {
                        // Stores the name that is actually drawn, so the next tick can find the
                        // same application again after reordering.
                        sCurrent_Tx_App = dApp_tx.ElementAt(iCurrent_Tx_Index).Key;
                        CheckBandwidthUnit(dApp_tx.ElementAt(iCurrent_Tx_Index).Value);
                        CreateGraphicPathData(dApp_tx.ElementAt(iCurrent_Tx_Index).Value);
                    }
                }
                else if (bApp_Download)
                {
                    if (dApp_rx.Count() > 0)
                    {
                        sCurrent_Rx_App = dApp_rx.ElementAt(iCurrent_Rx_Index).Key;
                        CheckBandwidthUnit(dApp_rx.ElementAt(iCurrent_Rx_Index).Value);
                        CreateGraphicPathData(dApp_rx.ElementAt(iCurrent_Rx_Index).Value);
                    }
                }
            }
            else if (Cv_Total_Usage.IsVisible)
            {
                // Create total usage data path
                if (bTotal_Upload)
                {
                    CheckBandwidthUnit(lTotal_tx);
                    CreateGraphicPathData(lTotal_tx);
                }
                else if (bTotal_Download)
                {
                    CheckBandwidthUnit(lTotal_rx);
                    CreateGraphicPathData(lTotal_rx);
                }
            }

            // Invoke blocks until the UI thread finishes the redraw, and the lock is still held,
            // so no other tick can change sPath or the histories meanwhile.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(UpdateGraphicPathUI));
            }
            finally
            {
                // Released in finally so an exception inside the tick cannot leave every later
                // tick skipped.
                Monitor.Exit(oTickLock);
            }
        }

        /// <summary>
        /// Check Bandwidth Unit.
        /// </summary>
        private void CheckBandwidthUnit(List<long> lTempValue)
        {
            // Raises the level to the smallest step whose limit exceeds every value: a branch can
            // only match at or above the current level, so the level never drops within one call.
            for (int i = 0; i < lTempValue.Count(); i++)
            {
                // Each step N takes values below N million; for [500000, 3000000] the first value
                // keeps 2.00, the second fails 2,000,000 and lands on 10.00.
                if (dCurrent_Level <= 2.00 && lTempValue[i] < 2000000)
                {
                    dCurrent_Level = 2.00;
                }
                else if (dCurrent_Level <= 10.00 && lTempValue[i] < 10000000)
                {
                    dCurrent_Level = 10.00;
                }
                else if (dCurrent_Level <= 50.00 && lTempValue[i] < 50000000)
                {
                    dCurrent_Level = 50.00;
                }
                else if (dCurrent_Level <= 100.00 && lTempValue[i] < 100000000)
                {
                    dCurrent_Level = 100.00;
                }
                else if (dCurrent_Level <= 150.00 && lTempValue[i] < 150000000)
                {
                    dCurrent_Level = 150.00;
                }
                else if (dCurrent_Level <= 500.00 && lTempValue[i] < 500000000)
                {
                    dCurrent_Level = 500.00;
                }
                else if (dCurrent_Level <= 1000.00 && lTempValue[i] < 1000000000)
                {
                    dCurrent_Level = 1000.00;
                }
                else if (dCurrent_Level <= 1500.00 && lTempValue[i] < 1500000000)
                {
                    dCurrent_Level = 1500.00;
                }
                else
                {
                    // Values at or above 1,500,000,000 fall through to the top step of 2000.
                    dCurrent_Level = 2000.00;
                }
            }
        }

        /// <summary>
        /// Create Graphic Path Data
        /// </summary>
        private void CreateGraphicPathData(List<long> lTempValue)
        {
            // en-US formatting keeps a dot as the decimal separator so the numbers remain valid in
            // the path mini-language whatever the user's culture is.
            var cultureInfo = CultureInfo.CreateSpecificCulture("en-US");

            // Starts at the bottom-left corner; 241 is the baseline y, so the finished figure
            // closes back to the baseline and can be filled.
            sPath = "M 0 241";

            for (int i = 0; i < lTempValue.Count(); i++)
            {
                // Slot 0 is plotted as it stands even when it holds the -1 placeholder, which
                // lands just below the baseline.
                if (i == 0)
                {
                    // Maps a value onto 241 pixels of height; at level 10.00 a value of 5,000,000
                    // gives y = 241 - 120.5 = 120.5.
                    double y = 241 - (241 / (dCurrent_Level * 1000000)) * lTempValue[i];
                    // Points are 5.5 pixels apart with the newest sample on the left, so 120
                    // entries span x from 0 to 654.5.
                    sPath += " L " + (i * 5.5).ToString(cultureInfo) + " " + y.ToString(cultureInfo);
                }
                else
                {
                    if (lTempValue[i] >= 0)
                    {
                        double y = 241 - (241 / (dCurrent_Level * 1000000)) * lTempValue[i];
                        sPath += " L " + (i * 5.5).ToString(cultureInfo) + " " + y.ToString(cultureInfo);
                    }
                    else
                    {
                        // Seconds with no sample are drawn on the baseline rather than from their
                        // negative placeholder.
                        sPath += " L " + (i * 5.5).ToString(cultureInfo) + " 241";
                    }
                    
                }
            }

            // Closing segment returns to the baseline one step past the last point, so the filled
            // area is closed on the right; for 120 entries it ends at x 660.
            sPath += " L " + (lTempValue.Count() * 5.5).ToString(cultureInfo) + " 241";
        }

        /// <summary>
        /// Update Graphic PATH
        /// </summary>
        private void UpdateGraphicPathUI()
        {
            if (Cv_Application_Usage.IsVisible)
            {
                // Eleven axis labels run from full scale down in tenths; at level 50.00 they read
                // 50.0, 45.0, … 5.0, 0.0.
                tk_Per_App_Level_0.Text = dCurrent_Level.ToString("N1");
                tk_Per_App_Level_1.Text = (dCurrent_Level / 10.0 * 9.0).ToString("N1");
                tk_Per_App_Level_2.Text = (dCurrent_Level / 10.0 * 8.0).ToString("N1");
                tk_Per_App_Level_3.Text = (dCurrent_Level / 10.0 * 7.0).ToString("N1");
                tk_Per_App_Level_4.Text = (dCurrent_Level / 10.0 * 6.0).ToString("N1");
                tk_Per_App_Level_5.Text = (dCurrent_Level / 10.0 * 5.0).ToString("N1");
                tk_Per_App_Level_6.Text = (dCurrent_Level / 10.0 * 4.0).ToString("N1");
                tk_Per_App_Level_7.Text = (dCurrent_Level / 10.0 * 3.0).ToString("N1");
                tk_Per_App_Level_8.Text = (dCurrent_Level / 10.0 * 2.0).ToString("N1");
                tk_Per_App_Level_9.Text = (dCurrent_Level / 10.0 * 1.0).ToString("N1");
                tk_Per_App_Level_10.Text = 0.0.ToString("N1");

                // The application list is rebuilt from scratch every tick, one 24-pixel row per
                // application, with the selected index checked.
                Cv_Per_App_List.Children.Clear();
                if (bApp_Upload)
                {
                    for (int i = 0; i < dApp_tx.Count(); i++)
                    {
                        // Each row gets its position i and Per_App_Handler, and Per_App_Handler
                        // reads the sender as that same integer index.
                        UC_Performance_Child UC_PE_Child = new UC_Performance_Child(i, 24, new EventHandler(Per_App_Handler), "Per_App");
                        UC_PE_Child.tk_App_Name.Text = dApp_tx.ElementAt(i).Key;
                        if (i == iCurrent_Tx_Index)
                        {
                            UC_PE_Child.bt_Per_App_Item.IsChecked = true;
                        }


                        Cv_Per_App_List.Children.Add(UC_PE_Child);
                    }

                    // The list canvas height is sized to the rows, 24 pixels each, so 7
                    // applications give 168.
                    Cv_Per_App_List.Height = dApp_tx.Count() * 24;
                }
                else if (bApp_Download)
                {
                    for (int i = 0; i < dApp_rx.Count(); i++)
                    {
                        UC_Performance_Child UC_PE_Child = new UC_Performance_Child(i, 24, new EventHandler(Per_App_Handler), "Per_App");
                        UC_PE_Child.tk_App_Name.Text = dApp_rx.ElementAt(i).Key;
                        if (i == iCurrent_Rx_Index)
                        {
                            UC_PE_Child.bt_Per_App_Item.IsChecked = true;
                        }
                        Cv_Per_App_List.Children.Add(UC_PE_Child);
                    }

                    Cv_Per_App_List.Height = dApp_rx.Count() * 24;
                }
            }
            else if (Cv_Total_Usage.IsVisible)
            {
                tk_Per_Total_Level_0.Text = dCurrent_Level.ToString("N1");
                tk_Per_Total_Level_1.Text = (dCurrent_Level / 10.0 * 9.0).ToString("N1");
                tk_Per_Total_Level_2.Text = (dCurrent_Level / 10.0 * 8.0).ToString("N1");
                tk_Per_Total_Level_3.Text = (dCurrent_Level / 10.0 * 7.0).ToString("N1");
                tk_Per_Total_Level_4.Text = (dCurrent_Level / 10.0 * 6.0).ToString("N1");
                tk_Per_Total_Level_5.Text = (dCurrent_Level / 10.0 * 5.0).ToString("N1");
                tk_Per_Total_Level_6.Text = (dCurrent_Level / 10.0 * 4.0).ToString("N1");
                tk_Per_Total_Level_7.Text = (dCurrent_Level / 10.0 * 3.0).ToString("N1");
                tk_Per_Total_Level_8.Text = (dCurrent_Level / 10.0 * 2.0).ToString("N1");
                tk_Per_Total_Level_9.Text = (dCurrent_Level / 10.0 * 1.0).ToString("N1");
                tk_Per_Total_Level_10.Text = 0.0.ToString("N1");
            }

            // Both graph canvases are emptied before a single new path is added to whichever one
            // is visible.
            Cv_App_Graphic.Children.Clear();
            Cv_Total_Graphic.Children.Clear();
            Path graph = new Path();
            if (Cv_Application_Usage.IsVisible)
            {
                graph.Stroke = (SolidColorBrush)this.FindResource("pt_App_Color");
            }
            else if (Cv_Total_Usage.IsVisible)
            {
                graph.Stroke = (SolidColorBrush)this.FindResource("pt_Total_Color");
            }

            // A parse failure is swallowed, and the path is still added with no geometry, so
            // nothing shows for that tick.
            try
            {
                graph.Data = Geometry.Parse(sPath);
            }
            catch (Exception)
            {
            }

            // The -5 left margin shifts the drawing left by five pixels on its canvas.
            graph.Margin = new Thickness(-5, 0, 0, 0);
            // Both views use the application area colours for the fill, running from the start
            // colour to the end colour at 90 degrees.
            graph.Fill = new LinearGradientBrush((Color)this.FindResource("pt_App_Color_Area_Start"), (Color)this.FindResource("pt_App_Color_Area_End"), 90);
            if (Cv_Application_Usage.IsVisible)
            {
                Cv_App_Graphic.Children.Add(graph);
            }
            else if (Cv_Total_Usage.IsVisible)
            {
                Cv_Total_Graphic.Children.Add(graph);
            }
        }

        /// <summary>
        /// Update index Handler
        /// </summary>
        private void Per_App_Handler(object sender, EventArgs e)
        {
            // Turning the timer off and on stops it from raising new ticks while the selection
            // changes, and re-enabling it restarts the one-second interval.
            AppTimer.Enabled = false;

            Cv_App_Graphic.Children.Clear();
            if (bApp_Upload)
            {
                // The sender is cast to the row index; an index past the end of the current list
                // is ignored.
                if (dApp_tx.Count() > (int)sender)
                {
                    iCurrent_Tx_Index = (int)sender;
                    // The name is saved alongside the index because OnTimedEvent re-finds the
                    // selection by name on the next tick.
                    sCurrent_Tx_App = dApp_tx.ElementAt(iCurrent_Tx_Index).Key;
                }
            }
            else if (bApp_Download)
            {
                if (dApp_rx.Count() > (int)sender)
                {
                    iCurrent_Rx_Index = (int)sender;
                    sCurrent_Rx_App = dApp_rx.ElementAt(iCurrent_Rx_Index).Key;
                }
            }

            AppTimer.Enabled = true;
        }

        /// <summary>
        /// Rectangle animation
        /// </summary>
        private void Rectangle_Animation_Handler(object sender, EventArgs e)
        {
            // Rebuilds the top-five labels and animations from fresh data before playing them,
            // then turns sampling on.
            UpdateTop5ApplicationUI();

            bPageActive = true;
            for (int i = 0; i < daRt_Top_Start.Count(); i++)
            {
                // Rows with no application have null animations and are skipped.
                if (daRt_Top_Start[i] != null)
                {
                    switch (i)
                    {
                        case 0:
                            this.Rt_Top_0.BeginAnimation(Rectangle.WidthProperty, daRt_Top_Start[i]);
                            this.lb_Per_Top_0_Value.BeginAnimation(Label.MarginProperty, dalb_Per_Top_Value_Start[i]);
                            break;
                        case 1:
                            this.Rt_Top_1.BeginAnimation(Rectangle.WidthProperty, daRt_Top_Start[i]);
                            this.lb_Per_Top_1_Value.BeginAnimation(Label.MarginProperty, dalb_Per_Top_Value_Start[i]);
                            break;
                        case 2:
                            this.Rt_Top_2.BeginAnimation(Rectangle.WidthProperty, daRt_Top_Start[i]);
                            this.lb_Per_Top_2_Value.BeginAnimation(Label.MarginProperty, dalb_Per_Top_Value_Start[i]);
                            break;
                        case 3:
                            this.Rt_Top_3.BeginAnimation(Rectangle.WidthProperty, daRt_Top_Start[i]);
                            this.lb_Per_Top_3_Value.BeginAnimation(Label.MarginProperty, dalb_Per_Top_Value_Start[i]);
                            break;
                        case 4:
                            this.Rt_Top_4.BeginAnimation(Rectangle.WidthProperty, daRt_Top_Start[i]);
                            this.lb_Per_Top_4_Value.BeginAnimation(Label.MarginProperty, dalb_Per_Top_Value_Start[i]);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Rectangle animation
        /// </summary>
        private void Rectangle_Initialize_Handler(object sender, EventArgs e)
        {
            // Stopping sampling here means the timer only ages the histories until the page is
            // activated again.
            bPageActive = false;
            for (int i = 0; i < daRt_Top_End.Count(); i++)
            {
                if (daRt_Top_End[i] != null)
                {
                    switch (i)
                    {
                        case 0:
                            this.tk_Per_Top_0.Text = "1.";
                            this.lb_Per_Top_0_Value.Content = "";
                            this.Rt_Top_0.BeginAnimation(Rectangle.WidthProperty, daRt_Top_End[i]);
                            this.lb_Per_Top_0_Value.BeginAnimation(Label.MarginProperty, dalb_Per_Top_Value_End[i]);
                            break;
                        case 1:
                            this.tk_Per_Top_1.Text = "2.";
                            this.lb_Per_Top_1_Value.Content = "";
                            this.Rt_Top_1.BeginAnimation(Rectangle.WidthProperty, daRt_Top_End[i]);
                            this.lb_Per_Top_1_Value.BeginAnimation(Label.MarginProperty, dalb_Per_Top_Value_End[i]);
                            break;
                        case 2:
                            this.tk_Per_Top_2.Text = "3.";
                            this.lb_Per_Top_2_Value.Content = "";
                            this.Rt_Top_2.BeginAnimation(Rectangle.WidthProperty, daRt_Top_End[i]);
                            this.lb_Per_Top_2_Value.BeginAnimation(Label.MarginProperty, dalb_Per_Top_Value_End[i]);
                            break;
                        case 3:
                            this.tk_Per_Top_3.Text = "4.";
                            this.lb_Per_Top_3_Value.Content = "";
                            this.Rt_Top_3.BeginAnimation(Rectangle.WidthProperty, daRt_Top_End[i]);
                            this.lb_Per_Top_3_Value.BeginAnimation(Label.MarginProperty, dalb_Per_Top_Value_End[i]);
                            break;
                        case 4:
                            this.tk_Per_Top_4.Text = "5.";
                            this.lb_Per_Top_4_Value.Content = "";
                            this.Rt_Top_4.BeginAnimation(Rectangle.WidthProperty, daRt_Top_End[i]);
                            this.lb_Per_Top_4_Value.BeginAnimation(Label.MarginProperty, dalb_Per_Top_Value_End[i]);
                            break;
                    }
                }
            }

            // Fresh arrays of nulls stop a later, shorter top-five list from replaying stale
            // animations for rows it did not fill.
            daRt_Top_Start = new DoubleAnimation[5];
            dalb_Per_Top_Value_Start = new ThicknessAnimation[5];

            daRt_Top_End = new DoubleAnimation[5];
            dalb_Per_Top_Value_End = new ThicknessAnimation[5];
        }

        /// <summary>
        /// BT Per Click
        /// </summary>
        private void bt_Per_Click(object sender, RoutedEventArgs e)
        {

            // Hides all three views and clears both graphs, then shows the one matching the
            // checked button; the graph reappears on the next tick.
            Cv_App_Graphic.Children.Clear();
            Cv_Total_Graphic.Children.Clear();
            Cv_Top_5_Applications.Visibility = Visibility.Hidden;
            Cv_Application_Usage.Visibility = Visibility.Hidden;
            Cv_Total_Usage.Visibility = Visibility.Hidden;

            if (bt_Per_Top_5.IsChecked == true)
            {
                Cv_Top_5_Applications.Visibility = Visibility.Visible;
                this.Cv_PerformanceMain.Background = (ImageBrush)this.FindResource("Cv_PerformanceTop5Page_bg");
            }
            else if (bt_Per_Usage.IsChecked == true)
            {
                Cv_Application_Usage.Visibility = Visibility.Visible;
                this.Cv_PerformanceMain.Background = (ImageBrush)this.FindResource("Cv_PerformanceAppPage_bg");
            }
            else if (bt_Per_Total_Usage.IsChecked == true)
            {
                Cv_Total_Usage.Visibility = Visibility.Visible;
                this.Cv_PerformanceMain.Background = (ImageBrush)this.FindResource("Cv_PerformanceTotalPage_bg");
            }
        }

        /// <summary>
        /// BT Uload Download Click
        /// </summary>
        private void bt_Upload_Download_Click(object sender, RoutedEventArgs e)
        {
            // All four flags are cleared first, so if neither button of a pair is checked, that
            // graph draws nothing.
            bApp_Upload = false;
            bApp_Download = false;
            bTotal_Upload = false;
            bTotal_Download = false;

            if (bt_App_Upload.IsChecked == true)
            {
                bApp_Upload = true;
            }
            else if (bt_App_Download.IsChecked == true)
            {
                bApp_Download = true;
            }

            // The total direction is chosen independently of the application direction.
            if (bt_Total_Upload.IsChecked == true)
            {
                bTotal_Upload = true;
            }
            else if (bt_Total_Download.IsChecked == true)
            {
                bTotal_Download = true;
            }
        }
    }
}
