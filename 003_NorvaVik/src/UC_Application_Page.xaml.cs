/*
 * Lists the running processes of user sessions as rows, each tied to a priority record and to live
 * send and receive rates, and keeps that list current once a second. The constructor takes a
 * process snapshot, merges it with user and default priority settings, and builds one child
 * control per process. A timer thread then refreshes processes, priorities, link speeds and
 * transfer counters under oTickLock. It hands off synchronously to UpdateGraphicPathUI on the UI
 * thread, which adds rows, applies the category filter and sort, and redraws rate bars. Both sides
 * share dTotalPriority, whose entries carry an index naming their child control in
 * Sv_Application_Childs, and bNewProcessFlag, which asks for a relayout.
 */
#pragma warning disable 1591

namespace NorvaVik
{
    using cfos_obj;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using System.Management;
    using MessageBox = System.Windows.MessageBox;
    using System.Runtime.CompilerServices;
    using System.Resources;

    public partial class UC_Application_Page : UserControl
    {
        /// <summary>
        /// Order matters here: the process snapshot must be taken before
        /// CreateTotalPriorityAppData, which reads dicTotalProcess to build priorities and child
        /// rows. The timer is enabled last, after the dictionaries and children exist.
        /// </summary>
        public UC_Application_Page(MainWindow _MainWindow)
        {
            this.InitializeComponent();
            this.ThisMainWindow = _MainWindow;
            this.GetTotalApplicationProcess();
            this.CreateTotalPriorityAppData();
            this.bt_App_Total.IsChecked = true;
            // The resource array must hold at least four names in the order Name, Priority,
            // Download, Upload, because cb_SortBy_SelectionChanged maps indexes 0 to 3 onto those
            // sort buttons.
            string[] sortByNames = (string[])this.FindResource("Str_cb_SortBy");
            this.cb_SortBy.Items.Add(sortByNames[0]);
            this.cb_SortBy.Items.Add(sortByNames[1]);
            this.cb_SortBy.Items.Add(sortByNames[2]);
            this.cb_SortBy.Items.Add(sortByNames[3]);
            this.cb_SortBy.SelectedIndex = 0;
            this.bt_App_Sort_Name.IsChecked = true;
            // Each time the main window raises this event, Update_Application_Handler re-reads the
            // global settings and checks the matching ON or OFF button.
            this.ThisMainWindow.Update_Application_Handler += this.Update_Application_Handler;
            // System.Timers.Timer raises Elapsed on a thread-pool thread every 1000 ms, so
            // OnTimedEvent does its data work off the UI thread and reaches the controls only
            // through the dispatcher.
            this.AppTimer = new global::System.Timers.Timer(1000.0);
            this.AppTimer.Elapsed += this.OnTimedEvent;
            this.AppTimer.Interval = 1000.0;
            this.AppTimer.Enabled = true;
        }

        /// <summary>
        /// Runs once per second on the timer thread and returns at once while the page is hidden.
        /// TryEnter drops a tick while the previous one still holds oTickLock instead of queuing
        /// it, so tick bodies never overlap. Each tick that runs rebuilds the process snapshot,
        /// adds new processes to dTotalPriority, re-syncs levels with settings, reads link speeds
        /// and transfer counters, then runs UpdateGraphicPathUI.
        /// </summary>
        private void OnTimedEvent(object sender, EventArgs e)
        {
            if (!this.IsVisible)
            {
                return;
            }
            if (!global::System.Threading.Monitor.TryEnter(this.oTickLock))
            {
                return;
            }
            try
            {
            this.GetTotalApplicationProcess();
            // Reset per tick so that a relayout is requested only by changes found in this tick.
            this.bNewProcessFlag = false;
            int i = 0;
            // Adds each newly seen process once, taking its record from user settings first, then
            // default settings, else a fresh cType_OTHER record with level 2. Keys already present
            // are left alone, and processes that exited stay in dTotalPriority because nothing
            // here removes them.
            while (i < this.dicTotalProcess.Count<KeyValuePair<string, string>>())
            {
                string key = this.dicTotalProcess.ElementAt(i).Key;
                if (this.ThisMainWindow.c_setting.dUserPriority.ContainsKey(key))
                {
                    if (!this.dTotalPriority.ContainsKey(key))
                    {
                        this.dTotalPriority.Add(key, this.ThisMainWindow.c_setting.dUserPriority[key]);
                        // The new entry's index is its position at the end: with 12 entries, the
                        // 13th gets index 12, which is where UpdateGraphicPathUI appends its
                        // child, since it creates children from Children.Count up to the entry
                        // count.
                        this.dTotalPriority[key].index = this.dTotalPriority.Count<KeyValuePair<string, cfos_setting.priority>>() - 1;
                        this.bNewProcessFlag = true;
                    }
                }
                else if (this.ThisMainWindow.c_setting.dSettingPriority.ContainsKey(key))
                {
                    if (!this.dTotalPriority.ContainsKey(key))
                    {
                        this.dTotalPriority.Add(key, this.ThisMainWindow.c_setting.dSettingPriority[key]);
                        this.dTotalPriority[key].index = this.dTotalPriority.Count<KeyValuePair<string, cfos_setting.priority>>() - 1;
                        this.bNewProcessFlag = true;
                    }
                }
                else if (!this.dTotalPriority.ContainsKey(key))
                {
                    this.dTotalPriority.Add(key, new cfos_setting.priority(key, cfos.cType_OTHER, 2, key));
                    this.dTotalPriority[key].index = this.dTotalPriority.Count<KeyValuePair<string, cfos_setting.priority>>() - 1;
                    this.bNewProcessFlag = true;
                }
                i++;
            }
            // Keeps each entry's level in line with settings, which can change between ticks. A
            // level that differs from the user or default record replaces the entry with that
            // record, and entries found in neither dictionary are pushed back to level 2, the
            // level given to unknown processes.
            for (int j = 0; j < this.dTotalPriority.Count<KeyValuePair<string, cfos_setting.priority>>(); j++)
            {
                string key = this.dTotalPriority.ElementAt(j).Key;
                if (this.ThisMainWindow.c_setting.dUserPriority.ContainsKey(key))
                {
                    int index = this.dTotalPriority[key].index;
                    if (this.dTotalPriority[key].iLevel != this.ThisMainWindow.c_setting.dUserPriority[key].iLevel)
                    {
                        this.dTotalPriority[key] = this.ThisMainWindow.c_setting.dUserPriority[key];
                        // The settings record's own index field can hold any value, so the index
                        // read before the swap is written back; otherwise the entry could point at
                        // another row's child.
                        this.dTotalPriority[key].index = index;
                        this.bNewProcessFlag = true;
                    }
                }
                else if (this.ThisMainWindow.c_setting.dSettingPriority.ContainsKey(key))
                {
                    int index = this.dTotalPriority[key].index;
                    if (this.dTotalPriority[key].iLevel != this.ThisMainWindow.c_setting.dSettingPriority[key].iLevel)
                    {
                        this.dTotalPriority[key] = this.ThisMainWindow.c_setting.dSettingPriority[key];
                        this.dTotalPriority[key].index = index;
                        this.bNewProcessFlag = true;
                    }
                }
                else if (this.dTotalPriority.ElementAt(j).Value.iLevel != 2)
                {
                    this.dTotalPriority.ElementAt(j).Value.iLevel = 2;
                    this.bNewProcessFlag = true;
                }
            }
            // Takes link speeds from entries whose open field is 1, divided by 1,000,000. If
            // several are open the last one wins; if none is open the previous maxima stay,
            // starting at 0.
            for (int k = 0; k < this.ThisMainWindow.c_stat_infos.stat_infos.Count<stat_info>(); k++)
            {
                if (this.ThisMainWindow.c_stat_infos.stat_infos[k].open == 1L)
                {
                    this.dMax_rx = this.ThisMainWindow.c_stat_infos.stat_infos[k].link_speed_rx / 1000000.0;
                    this.dMax_tx = this.ThisMainWindow.c_stat_infos.stat_infos[k].link_speed_tx / 1000000.0;
                }
            }
            this.dTransData_Modify.Clear();
            // UpdateGraphicPathUI looks this dictionary up with dTotalPriority keys to build the
            // rate texts.
            this.dTransData_Modify = this.ThisMainWindow.c_trans_data.transmission_data;
            // Copies each process's rx and tx counters into its entry for the download and upload
            // sorts. Any process with data marks the tick as changed, so every tick re-sorts while
            // traffic flows. A process without data is zeroed and flags a change only if it had
            // non-zero counts before, so idle processes don't force a relayout.
            for (int l = 0; l < this.dTotalPriority.Count<KeyValuePair<string, cfos_setting.priority>>(); l++)
            {
                string key = this.dTotalPriority.ElementAt(l).Key;
                if (this.dTransData_Modify.ContainsKey(key))
                {
                    this.dTotalPriority[key].iRx = this.dTransData_Modify[key].rx;
                    this.dTotalPriority[key].iTx = this.dTransData_Modify[key].tx;
                    this.bNewProcessFlag = true;
                }
                else
                {
                    if (this.dTotalPriority[key].iRx != 0L || this.dTotalPriority[key].iTx != 0L)
                    {
                        this.bNewProcessFlag = true;
                    }
                    this.dTotalPriority[key].iRx = 0L;
                    this.dTotalPriority[key].iTx = 0L;
                }
            }
            // Invoke is synchronous, so oTickLock stays held until the UI update finishes and
            // UpdateGraphicPathUI reads bNewProcessFlag and the dictionaries as this tick left
            // them.
            base.Dispatcher.Invoke(DispatcherPriority.Normal, new UC_Application_Page.TimerDispatcherDelegate(this.UpdateGraphicPathUI));
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this.oTickLock);
            }
        }

        /// <summary>
        /// Runs on the UI thread. New processes, a changed Show All box, a changed category button
        /// or a changed sort button each force a relayout, in which entries are sorted, rows are
        /// shown or hidden and stacked, and the list height is recomputed. The rate texts and bars
        /// are refreshed on every call. Any exception is swallowed and ends the update for that
        /// tick without reaching the caller.
        /// </summary>
        private void UpdateGraphicPathUI()
        {
            try
            {
                bool bRelayout = false;
                if (this.bNewProcessFlag)
                {
                    bRelayout = true;
                    // Appends a hidden child for each entry beyond the current child count,
                    // relying on ElementAt returning entries in the order they were added, so the
                    // child at position i belongs to the entry whose index is i. The relayout
                    // below decides whether it shows.
                    for (int i = this.Sv_Application_Childs.Children.Count; i < this.dTotalPriority.Count<KeyValuePair<string, cfos_setting.priority>>(); i++)
                    {
                        string key = this.dTotalPriority.ElementAt(i).Key;
                        // dicTotalProcess[key] holds the executable path, or "" when the main
                        // module couldn't be read; new entries came from this tick's snapshot, so
                        // the key is present.
                        UC_Application_Child uc_Application_Child = new UC_Application_Child(0, this.ThisMainWindow, key, this.dicTotalProcess[key]);
                        this.Send_App_Reset_Item_Click_Handler += uc_Application_Child.Send_App_Reset_Item_Click_Handler;
                        uc_Application_Child.Visibility = Visibility.Hidden;
                        this.Sv_Application_Childs.Children.Add(uc_Application_Child);
                    }
                }
                // bShowAllFlag starts false, so a box checked at startup forces a relayout on the
                // first call.
                if (this.ch_App_Show_All.IsChecked.Value != this.bShowAllFlag)
                {
                    bRelayout = true;
                    this.bShowAllFlag = this.ch_App_Show_All.IsChecked.Value;
                }
                // These strings are compared with priority.sType, so they must match the category
                // names used in the settings. Only a change of filter sets bRelayout.
                if (this.bt_App_Total.IsChecked.Value && this.sTypeFlag != "Total")
                {
                    this.sTypeFlag = "Total";
                    bRelayout = true;
                }
                else if (this.bt_App_Gaming.IsChecked.Value && this.sTypeFlag != cfos.cType_GAMES)
                {
                    this.sTypeFlag = cfos.cType_GAMES;
                    bRelayout = true;
                }
                else if (this.bt_App_Media_Streaming.IsChecked.Value && this.sTypeFlag != cfos.cType_MULTIMEDIA)
                {
                    this.sTypeFlag = cfos.cType_MULTIMEDIA;
                    bRelayout = true;
                }
                else if (this.bt_App_File_Sharing.IsChecked.Value && this.sTypeFlag != cfos.cType_FILE_SHARING)
                {
                    this.sTypeFlag = cfos.cType_FILE_SHARING;
                    bRelayout = true;
                }
                else if (this.bt_App_Customize.IsChecked.Value && this.sTypeFlag != cfos.cType_OTHER)
                {
                    this.sTypeFlag = cfos.cType_OTHER;
                    bRelayout = true;
                }
                var priorityEntries = from pair in this.dTotalPriority
                            select pair;
                // A re-sort happens only when the chosen sort changed or a relayout is already
                // pending. Otherwise priorityEntries keeps dictionary order and only the rate texts
                // and bars below are refreshed. Ties fall back to sDesc.
                if (this.bt_App_Sort_Name.IsChecked.Value && (this.sSortFlg != "Name" || bRelayout))
                {
                    this.sSortFlg = "Name";
                    bRelayout = true;
                    priorityEntries = from e in this.dTotalPriority
                            orderby e.Value.sDesc
                            select e;
                }
                else if (this.bt_App_Sort_Priority.IsChecked.Value && (this.sSortFlg != "Priority" || bRelayout))
                {
                    this.sSortFlg = "Priority";
                    bRelayout = true;
                    // Ascending iLevel: levels 2, 1, 3 are shown as 1, 2, 3, with names breaking
                    // ties.
                    priorityEntries = from e in this.dTotalPriority
                            orderby e.Value.iLevel, e.Value.sDesc
                            select e;
                }
                else if (this.bt_App_Sort_Download.IsChecked.Value && (this.sSortFlg != "Download" || bRelayout))
                {
                    this.sSortFlg = "Download";
                    bRelayout = true;
                    // Highest download counter first, using the counters the last tick copied into
                    // each entry.
                    priorityEntries = from e in this.dTotalPriority
                            orderby e.Value.iRx descending, e.Value.sDesc
                            select e;
                }
                else if (this.bt_App_Sort_Upload.IsChecked.Value && (this.sSortFlg != "Upload" || bRelayout))
                {
                    this.sSortFlg = "Upload";
                    bRelayout = true;
                    priorityEntries = from e in this.dTotalPriority
                            orderby e.Value.iTx descending, e.Value.sDesc
                            select e;
                }
                int visibleRows = 0;
                // Rows are reached through the entry's stored index, not the loop position,
                // because the sorts reorder entries while the child controls keep their positions;
                // only their margins move.
                for (int j = 0; j < priorityEntries.Count<KeyValuePair<string, cfos_setting.priority>>(); j++)
                {
                    int index = priorityEntries.ElementAt(j).Value.index;
                    string key = priorityEntries.ElementAt(j).Key;
                    // Visibility and position change only on a relayout. Each shown row sits
                    // visibleRows * 70 px down, and hidden rows are parked at index 0 with no margin.
                    if (bRelayout)
                    {
                        string sType = priorityEntries.ElementAt(j).Value.sType;
                        // With Show All checked, every entry matching the category filter is
                        // shown. Without it, only processes listed in user or default settings can
                        // show, and all others are hidden whatever the filter.
                        if (this.ch_App_Show_All.IsChecked.Value)
                        {
                            if (this.sTypeFlag == "Total" || sType == this.sTypeFlag)
                            {
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Visibility = Visibility.Visible;
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).index = visibleRows;
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Margin = new Thickness(0.0, visibleRows * 70, 0.0, 0.0);
                                visibleRows++;
                            }
                            else
                            {
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Visibility = Visibility.Hidden;
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).index = 0;
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
                            }
                        }
                        else if (this.ThisMainWindow.c_setting.dUserPriority.ContainsKey(priorityEntries.ElementAt(j).Key))
                        {
                            if (this.sTypeFlag == "Total" || sType == this.sTypeFlag)
                            {
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Visibility = Visibility.Visible;
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).index = visibleRows;
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Margin = new Thickness(0.0, visibleRows * 70, 0.0, 0.0);
                                visibleRows++;
                            }
                            else
                            {
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Visibility = Visibility.Hidden;
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).index = 0;
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
                            }
                        }
                        else if (this.ThisMainWindow.c_setting.dSettingPriority.ContainsKey(priorityEntries.ElementAt(j).Key))
                        {
                            if (this.sTypeFlag == "Total" || sType == this.sTypeFlag)
                            {
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Visibility = Visibility.Visible;
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).index = visibleRows;
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Margin = new Thickness(0.0, visibleRows * 70, 0.0, 0.0);
                                visibleRows++;
                            }
                            else
                            {
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Visibility = Visibility.Hidden;
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).index = 0;
                                ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
                            }
                        }
                        else
                        {
                            ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Visibility = Visibility.Hidden;
                            ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).index = 0;
                            ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Margin = new Thickness(0.0, 0.0, 0.0, 0.0);
                        }
                    }
                    // Scales each counter by 8 / 1,000,000: tx of 1,250,000 gives 10.00, and with
                    // dMax_tx of 100 the bar is 10 / 100 × 160 = 16 px wide, so 160 px stands for
                    // the full link maximum. Processes without data show 0.00 and an empty bar.
                    if (this.dTransData_Modify.ContainsKey(key))
                    {
                        ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).tk_App_tx.Text = (this.dTransData_Modify[key].tx * 8.0 / 1000000.0).ToString("N2") + " / " + this.dMax_tx.ToString("N2");
                        ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Rt_App_tx.Width = this.dTransData_Modify[key].tx * 8.0 / 1000000.0 / this.dMax_tx * 160.0;
                        ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).tk_App_rx.Text = (this.dTransData_Modify[key].rx * 8.0 / 1000000.0).ToString("N2") + " / " + this.dMax_rx.ToString("N2");
                        ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Rt_App_rx.Width = this.dTransData_Modify[key].rx * 8.0 / 1000000.0 / this.dMax_rx * 160.0;
                    }
                    else
                    {
                        ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).tk_App_tx.Text = 0.0.ToString("N2") + " / " + this.dMax_tx.ToString("N2");
                        ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Rt_App_tx.Width = 0.0;
                        ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).tk_App_rx.Text = 0.0.ToString("N2") + " / " + this.dMax_rx.ToString("N2");
                        ((UC_Application_Child)this.Sv_Application_Childs.Children[index]).Rt_App_rx.Width = 0.0;
                    }
                }
                // Height is recomputed only when rows moved: 3 rows give 70 × 3 = 210, while 4
                // rows give 70 × 4 − 10 = 270, as 10 is subtracted from four rows on.
                if (bRelayout)
                {
                    if (visibleRows >= 4)
                    {
                        this.Sv_Application_Childs.Height = 70 * visibleRows - 10;
                    }
                    else
                    {
                        this.Sv_Application_Childs.Height = 70 * visibleRows;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds the snapshot keyed by lowercase process name plus ".exe", mapped to the main
        /// module's file path. Session 0 processes are skipped, several instances of one name
        /// collapse into one entry, and a process whose SessionId or main module can't be read is
        /// still listed, with an empty path.
        /// </summary>
        private void GetTotalApplicationProcess()
        {
            // Cleared first, so processes that exited since the last call drop out of the
            // snapshot.
            this.dicTotalProcess.Clear();
            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes)
            {
                try
                {
                    if (process.SessionId > 0 && process.MainModule.ModuleName != "" && !this.dicTotalProcess.ContainsKey(process.ProcessName.ToLowerInvariant() + ".exe"))
                    {
                        this.dicTotalProcess.Add(process.ProcessName.ToLowerInvariant() + ".exe", process.MainModule.FileName);
                    }
                }
                catch (Exception)
                {
                    if (!this.dicTotalProcess.ContainsKey(process.ProcessName.ToLowerInvariant() + ".exe"))
                    {
                        this.dicTotalProcess.Add(process.ProcessName.ToLowerInvariant() + ".exe", "");
                    }
                }
            }
        }

        /// <summary>
        /// Builds the starting priority table from the snapshot with the same precedence as the
        /// timer: user settings, then default settings, then a new cType_OTHER record at level 2.
        /// It must follow GetTotalApplicationProcess, and ends by building the child rows.
        /// </summary>
        private void CreateTotalPriorityAppData()
        {
            this.dTotalPriority.Clear();
            for (int i = 0; i < this.dicTotalProcess.Count<KeyValuePair<string, string>>(); i++)
            {
                string key = this.dicTotalProcess.ElementAt(i).Key;
                if (this.ThisMainWindow.c_setting.dUserPriority.ContainsKey(key) && !this.dTotalPriority.ContainsKey(key))
                {
                    this.dTotalPriority.Add(key, this.ThisMainWindow.c_setting.dUserPriority[key]);
                }
                else if (this.ThisMainWindow.c_setting.dSettingPriority.ContainsKey(key) && !this.dTotalPriority.ContainsKey(key))
                {
                    this.dTotalPriority.Add(key, this.ThisMainWindow.c_setting.dSettingPriority[key]);
                }
                else if (!this.dTotalPriority.ContainsKey(key))
                {
                    cfos_setting.priority value = new cfos_setting.priority(key, cfos.cType_OTHER, 2, key);
                    this.dTotalPriority.Add(key, value);
                }
            }
            this.CompareFilterTypeAndSortAppData();
        }

        /// <summary>
        /// Numbers entries in key order, so indexes 0, 1, 2 go to the alphabetically first keys,
        /// and creates children in that same order, which keeps Children[index] on each entry's
        /// row. Processes found in user or default settings are passed a running count starting at
        /// 0 and stay visible; the others are created hidden and passed 0, as in
        /// UpdateGraphicPathUI's hidden layout.
        /// </summary>
        private void CompareFilterTypeAndSortAppData()
        {
            var enumerable = from e in this.dTotalPriority
                             orderby e.Key
                             select e;
            for (int i = 0; i < enumerable.Count<KeyValuePair<string, cfos_setting.priority>>(); i++)
            {
                enumerable.ElementAt(i).Value.index = i;
            }
            // Clearing drops earlier children so positions restart at 0 and match the indexes just
            // assigned.
            this.Sv_Application_Childs.Children.Clear();
            int visibleRows = 0;
            for (int j = 0; j < enumerable.Count<KeyValuePair<string, cfos_setting.priority>>(); j++)
            {
                string key = enumerable.ElementAt(j).Key;
                if (this.ThisMainWindow.c_setting.dUserPriority.ContainsKey(key))
                {
                    UC_Application_Child uc_Application_Child = new UC_Application_Child(visibleRows, this.ThisMainWindow, key, this.dicTotalProcess[key]);
                    this.Send_App_Reset_Item_Click_Handler += uc_Application_Child.Send_App_Reset_Item_Click_Handler;
                    this.Sv_Application_Childs.Children.Add(uc_Application_Child);
                    visibleRows++;
                }
                else if (this.ThisMainWindow.c_setting.dSettingPriority.ContainsKey(key))
                {
                    UC_Application_Child uc_Application_Child = new UC_Application_Child(visibleRows, this.ThisMainWindow, key, this.dicTotalProcess[key]);
                    this.Send_App_Reset_Item_Click_Handler += uc_Application_Child.Send_App_Reset_Item_Click_Handler;
                    this.Sv_Application_Childs.Children.Add(uc_Application_Child);
                    visibleRows++;
                }
                else
                {
                    UC_Application_Child uc_Application_Child = new UC_Application_Child(0, this.ThisMainWindow, key, this.dicTotalProcess[key]);
                    this.Send_App_Reset_Item_Click_Handler += uc_Application_Child.Send_App_Reset_Item_Click_Handler;
                    uc_Application_Child.Visibility = Visibility.Hidden;
                    this.Sv_Application_Childs.Children.Add(uc_Application_Child);
                }
            }
            // Same height rule as UpdateGraphicPathUI: 70 per visible row, less 10 once there are
            // four or more.
            if (visibleRows >= 4)
            {
                this.Sv_Application_Childs.Height = 70 * visibleRows - 10;
                return;
            }
            this.Sv_Application_Childs.Height = 70 * visibleRows;
        }

        /// <summary>
        /// Re-reads the global settings through refresh and checks ON or OFF to match shape.
        /// Checking a button that was unchecked raises its Checked handler, which writes the same
        /// value back through c_shape and c_user1.
        /// </summary>
        private void Update_Application_Handler(object sender, EventArgs e)
        {
            this.ThisMainWindow.c_gset.refresh();
            if (this.ThisMainWindow.c_gset.shape)
            {
                this.bt_App_ON.IsChecked = true;
                return;
            }
            this.bt_App_OFF.IsChecked = true;
        }

        /// <summary>
        /// Looks up the account that owns a process through the WMI Win32_Process class; the id is
        /// an int, so only a number is appended to the query text.
        /// </summary>
        public string GetProcessOwner(int processId)
        {
            string queryString = "Select * From Win32_Process Where ProcessID = " + processId;
            ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(queryString);
            ManagementObjectCollection managementObjectCollection = managementObjectSearcher.Get();
            foreach (ManagementObject managementObject in managementObjectCollection)
            {
                string[] ownerInfo = new string[]
                {
                    string.Empty,
                    string.Empty
                };
                // GetOwner fills ownerInfo[0] with the user name and ownerInfo[1] with the domain,
                // and returns 0 on success. Only the user name is returned; the result is "" when no
                // process matches or no call succeeds.
                int returnValue = global::System.Convert.ToInt32(managementObject.InvokeMethod("GetOwner", ownerInfo));
                if (returnValue == 0)
                {
                    return ownerInfo[0];
                }
            }
            return "";
        }

        /// <summary>
        /// ON passes true to both c_shape and c_user1 on the main window's c_gset; the OFF handler
        /// below passes false to both.
        /// </summary>
        private void bt_App_ON_Checked(object sender, RoutedEventArgs e)
        {
            this.ThisMainWindow.c_gset.c_shape(true);
            this.ThisMainWindow.c_gset.c_user1(true);
        }

        private void bt_App_OFF_Checked(object sender, RoutedEventArgs e)
        {
            this.ThisMainWindow.c_gset.c_shape(false);
            this.ThisMainWindow.c_gset.c_user1(false);
        }

        /// <summary>
        /// The main window is disabled while every row subscribed to the reset event handles it
        /// synchronously, then re-enabled. Each child subscribes when created in
        /// CompareFilterTypeAndSortAppData or UpdateGraphicPathUI; with no subscribers the click
        /// only toggles IsEnabled.
        /// </summary>
        private void bt_App_Reset_Data_Click(object sender, RoutedEventArgs e)
        {
            this.ThisMainWindow.IsEnabled = false;
            EventHandler sendEvent = this.Send_App_Reset_Item_Click_Handler;
            if (sendEvent != null)
            {
                sendEvent(sender, e);
            }
            this.ThisMainWindow.IsEnabled = true;
        }

        /// <summary>
        /// Maps combo positions 0 to 3 onto the Name, Priority, Download and Upload toggles; any
        /// other index, such as -1 with nothing selected, changes nothing. The next
        /// UpdateGraphicPathUI call sees the new toggle and re-sorts.
        /// </summary>
        private void cb_SortBy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int selectedIndex = ((ComboBox)sender).SelectedIndex;
            if (selectedIndex == 0)
            {
                this.bt_App_Sort_Name.IsChecked = true;
                return;
            }
            if (selectedIndex == 1)
            {
                this.bt_App_Sort_Priority.IsChecked = true;
                return;
            }
            if (selectedIndex == 2)
            {
                this.bt_App_Sort_Download.IsChecked = true;
                return;
            }
            if (selectedIndex == 3)
            {
                this.bt_App_Sort_Upload.IsChecked = true;
            }
        }

        private MainWindow ThisMainWindow;

        private global::System.Timers.Timer AppTimer;

        /// <summary>
        /// Held for a whole timer tick including the dispatcher call; ticks that can't take it are
        /// dropped.
        /// </summary>
        private readonly object oTickLock = new object();

        /// <summary>
        /// Key is the lowercase process name plus ".exe"; value is the executable path or "".
        /// </summary>
        private Dictionary<string, string> dicTotalProcess = new Dictionary<string, string>();

        /// <summary>
        /// One entry per process seen since the page was built; each entry's index is the position
        /// of its row in Sv_Application_Childs.Children.
        /// </summary>
        protected Dictionary<string, cfos_setting.priority> dTotalPriority = new Dictionary<string, cfos_setting.priority>();

        /// <summary>
        /// Starts at "Total", matching bt_App_Total being checked in the constructor, so the filter
        /// alone doesn't force a relayout on the first call.
        /// </summary>
        private string sTypeFlag = "Total";

        /// <summary>
        /// Starts at "Name" like the checked name button; the sort is still reapplied on any
        /// relayout.
        /// </summary>
        private string sSortFlg = "Name";

        /// <summary>
        /// Link maxima as link_speed divided by 1,000,000; both stay 0 until an open link is seen.
        /// </summary>
        private double dMax_tx;

        private double dMax_rx;

        /// <summary>
        /// Written by the timer thread and read by UpdateGraphicPathUI during the synchronous
        /// Invoke, both under oTickLock.
        /// </summary>
        private bool bNewProcessFlag;

        /// <summary>
        /// Last seen state of the Show All box, kept to detect a change.
        /// </summary>
        private bool bShowAllFlag;

        /// <summary>
        /// Every created row adds its reset handler here; raised by bt_App_Reset_Data_Click.
        /// </summary>
        private event EventHandler Send_App_Reset_Item_Click_Handler;

        /// <summary>
        /// After the first tick this refers to the main window's transmission_data dictionary
        /// itself, not a private copy.
        /// </summary>
        private Dictionary<string, cfos_transmission_data.t_data> dTransData_Modify = new Dictionary<string, cfos_transmission_data.t_data>();

        /// <summary>
        /// Lets Dispatcher.Invoke call UpdateGraphicPathUI, which takes no arguments.
        /// </summary>
        private delegate void TimerDispatcherDelegate();
    }
}
