/*
 * Coordinates a sync session between this machine and other hosts on the network, with all shared
 * state kept in CSyncData. Init registers a watcher callback, starts the sync server and launches
 * the timer and ping threads. Dispose and the suspend case of SyncPowerStatus clear IsRunning and
 * stop the server and every thread. The timer loop ages host entries every 2 s, drops those past
 * MaxBreakCounts and refreshes the UI lists. The ping loop records round-trip times, which
 * T_CheckSync subtracts from the start delays it sends in "0803" messages. ControlThread is the
 * only code here that creates or stops the background threads.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

using System.Threading.Tasks;

using System.Management;

//Core Audio
using CoreAudioApi;

namespace PellaTia
{
    /// <summary>
    /// Sync 控制 Method
    /// </summary> 
    public static class CSyncControl
    {
        /// <summary>
        /// Passed as the source label in every log entry written by this class.
        /// </summary>
        private static string ClassName = "CSyncControl";
        /// <summary>
        /// One Thread and one ThreadStart per loop kind. ControlThread is the only code that
        /// assigns these, and it stops the old thread before replacing it.
        /// </summary>
        private static Thread Thread_Timer = null;
        private static Thread Thread_CheckSync = null;
        private static Thread Thread_ExecuteSync = null;
        private static Thread Thread_AudioVolume = null;
        private static Thread Thread_Ping = null;
        private static ThreadStart ThreadStart_Timer = null;
        private static ThreadStart ThreadStart_CheckSync = null;
        private static ThreadStart ThreadStart_ExecuteSync = null;
        private static ThreadStart ThreadStart_AudioVolume = null;
        private static ThreadStart ThreadStart_Ping = null;

        /// <summary>
        /// Static scratch reference that T_CheckSync reuses for the host it looks up for each item.
        /// Its value persists after the loop ends.
        /// </summary>
        private static SyncHostInfo SyncHostInfo_Temp = null;

        /// <summary>
        /// Internal, so other code can change it while T_CheckSync is running. The running style
        /// loops compare against it once per round.
        /// </summary>
        internal static int RunStyleIndex = 0;

        /// <summary>
        /// Start delay in milliseconds most recently computed by T_CheckSync and sent to a member
        /// host.
        /// </summary>
        internal static int SyncDelayTime = 0;
        /// <summary>
        /// Countdown in milliseconds that T_ExecuteSync reduces in 50 ms steps before it sets the
        /// ready command.
        /// </summary>
        internal static int SyncTriggerTime = 0;

        /// <summary>
        /// Times the one-second wait in T_CheckSync for items that are still at sync status 1.
        /// </summary>
        private static System.Diagnostics.Stopwatch Stopwatch_CheckSync = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// Set and cleared by the watcher callback on CMD_PLAY_DEBUG and CMD_PLAY_UNDEBUG. While
        /// set, some commands are consumed in the callback itself.
        /// </summary>
        private static bool DebugMode = false;

        /// <summary>
        /// Backing field for SyncPowerStatus. Its starting value is the resumed state.
        /// </summary>
        private static EnumPowerStatus CurrentSyncPowerStatus = EnumPowerStatus.RESUMESUSPEND;

        public static void Debug()
        {
            Console.WriteLine("Debug");
        }

        /// <summary>
        /// Order matters here. The watcher is registered first, then the server is started, and
        /// then the timer and ping threads are launched. Init does not set IsRunning, so those
        /// loops exit at once unless it is already true. The method always returns true.
        /// </summary>
        internal static bool Init()
        {
            CWatcher.StartWatcher(new CWatcher.Delegate_EventWatcher(RegEvent_SyncWatcher_EventArrived));
            CSyncServer.Start();
            ControlThread(EnumThreaType.TSTimer, true);
            ControlThread(EnumThreaType.TSPing, true);
            // Goes through the setter, which writes to entry 0 of List_SyncHostInfo. That list
            // must already hold at least one entry.
            RunningMode = EnumRunningMode.Native;
            return true;
        }

        /// <summary>
        /// IsRunning is cleared first so that every loop ends at its next check and exceptions
        /// raised during shutdown are not logged. The shared sync fields are then reset before the
        /// server and all five threads are stopped.
        /// </summary>
        internal static void Dispose()
        {
            CSyncData.IsRunning = false;
            // The watcher is identified by the handler's name as a string, not by the delegate
            // that Init passed in.
            CWatcher.StopWatcher("RegEvent_SyncWatcher_EventArrived");
            // Sleep matches no case in the setter's switch, so the invite buffer is left as it is.
            RunningMode = EnumRunningMode.Sleep;
            CSyncData.SyncCode = 0;
            CSyncData.SyncSettings = "";
            CSyncData.SyncCommand = (ushort)EnumSyncCommand.CMD_PLAY_UNREADYSETTING;

            CSyncServer.Stop();
            ControlThread(EnumThreaType.TSTimer, false);
            ControlThread(EnumThreaType.TSCheckSync, false);
            ControlThread(EnumThreaType.TSExcuteSync, false);
            ControlThread(EnumThreaType.TSAudioVolume, false);
            ControlThread(EnumThreaType.TSPing, false);
        }

        /// <summary>
        /// The getter reads CSyncData.CurrentRunningMode. The setter also stores the integer form
        /// in RunningModeValue, which every outgoing message carries, and copies the mode onto
        /// entry 0 of the host list. The timer loop never ages or removes that entry.
        /// </summary>
        public static EnumRunningMode RunningMode
        {
            get
            {
                return CSyncData.CurrentRunningMode;
            }
            set
            {
                CSyncData.CurrentRunningMode = value;
                CSyncData.RunningModeValue = (int)CSyncData.CurrentRunningMode;
                CSyncData.List_SyncHostInfo[0].RunningStatus = value;

                // In Native and the invitation modes, entry 0 is kept in the invite buffer, and
                // the Contains check prevents a duplicate. In Master, Slave and WaitSlave, it is
                // removed. WaitMaster and Sleep leave the buffer unchanged. The timer loop also
                // reassigns this buffer whenever the host list changes.
                switch (value)
                {
                    case EnumRunningMode.Native:
                    case EnumRunningMode.Invitation:
                    case EnumRunningMode.WaitInvitation:
                        if (!CSyncData.List_SyncCanInvite_Buffer.Contains(CSyncData.List_SyncHostInfo[0])) CSyncData.List_SyncCanInvite_Buffer.Add(CSyncData.List_SyncHostInfo[0]);
                        break;

                    case EnumRunningMode.Master:
                    case EnumRunningMode.Slave:
                    case EnumRunningMode.WaitSlave:
                        CSyncData.List_SyncCanInvite_Buffer.Remove(CSyncData.List_SyncHostInfo[0]);
                        break;

                }
            }
        }

        #region Thread Control
        /// <summary>
        /// Each case stops any existing thread first: it interrupts the thread and then polls every
        /// 100 ms until the thread is no longer alive. If Status is true, a fresh thread is then
        /// started. So calling with true restarts the loop, and calling with false only stops it.
        /// The caller blocks for the whole wait, and that wait has no time limit.
        /// </summary>
        internal static void ControlThread(EnumThreaType In_EnumThreadMode, bool Status)
        {
            switch (In_EnumThreadMode)
            {
                case EnumThreaType.TSTimer:
                    if (Thread_Timer != null)
                    {
                        // Interrupt only wakes a thread that is sleeping or waiting. The timer and
                        // ping loops end only when IsRunning is false, so callers clear it before
                        // stopping them, as Dispose and the suspend case of SyncPowerStatus do.
                        Thread_Timer.Interrupt();
                        while (Thread_Timer.IsAlive) Thread.Sleep(100);
                        Thread_Timer = null;
                    }

                    if (Status)
                    {
                        ThreadStart_Timer = new ThreadStart(T_Timer);
                        Thread_Timer = new Thread(ThreadStart_Timer);
                        Thread_Timer.Start();
                    }
                    else
                    {
                        ThreadStart_Timer = null;
                        Thread_Timer = null;
                    }
                    break;

                // T_CheckSync does not loop forever, so a dead thread found here only needs to be
                // replaced. A live one is interrupted during its 100 ms or style sleeps.
                case EnumThreaType.TSCheckSync:
                    if (Thread_CheckSync != null)
                    {
                        Thread_CheckSync.Interrupt();
                        while (Thread_CheckSync.IsAlive) Thread.Sleep(100);
                        Thread_CheckSync = null;
                    }

                    if (Status)
                    {
                        ThreadStart_CheckSync = new ThreadStart(T_CheckSync);
                        Thread_CheckSync = new Thread(ThreadStart_CheckSync);
                        Thread_CheckSync.Start();
                    }
                    else
                    {
                        ThreadStart_CheckSync = null;
                        Thread_CheckSync = null;
                    }
                    break;

                // An interrupt that lands during T_ExecuteSync's 50 ms sleep goes to that method's
                // catch block. In that case SyncCommand is not set to the ready value.
                case EnumThreaType.TSExcuteSync:
                    if (Thread_ExecuteSync != null)
                    {
                        Thread_ExecuteSync.Interrupt();
                        while (Thread_ExecuteSync.IsAlive) Thread.Sleep(100);
                        Thread_ExecuteSync = null;
                    }

                    if (Status)
                    {
                        ThreadStart_ExecuteSync = new ThreadStart(T_ExecuteSync);
                        Thread_ExecuteSync = new Thread(ThreadStart_ExecuteSync);
                        Thread_ExecuteSync.Start();
                    }
                    else
                    {
                        ThreadStart_ExecuteSync = null;
                        Thread_ExecuteSync = null;
                    }
                    break;

                case EnumThreaType.TSAudioVolume:
                    if (Status)
                    {
                        // An earlier audio thread that is still alive is interrupted before a
                        // new one is started; it leaves at its next 100 ms pause.
                        if (Thread_AudioVolume != null && Thread_AudioVolume.IsAlive)
                        {
                            Thread_AudioVolume.Interrupt();
                            Thread_AudioVolume = null;
                        }

                        ThreadStart_AudioVolume = new ThreadStart(T_AudioVolume);
                        Thread_AudioVolume = new Thread(ThreadStart_AudioVolume);
                        Thread_AudioVolume.Start();
                    }
                    else
                    {
                        // The stop branch interrupts the thread but does not wait for it to end,
                        // unlike the other cases.
                        if (Thread_AudioVolume != null) Thread_AudioVolume.Interrupt();
                        ThreadStart_AudioVolume = null;
                        Thread_AudioVolume = null;
                    }
                    break;

                case EnumThreaType.TSPing:
                    if (Thread_Ping != null)
                    {
                        Thread_Ping.Interrupt();
                        while (Thread_Ping.IsAlive) Thread.Sleep(100);
                        Thread_Ping = null;
                    }

                    if (Status)
                    {
                        ThreadStart_Ping = new ThreadStart(T_Ping);
                        Thread_Ping = new Thread(ThreadStart_Ping);
                        Thread_Ping.Start();
                    }
                    else
                    {
                        ThreadStart_Ping = null;
                        Thread_Ping = null;
                    }
                    break;
            }
        }
        #endregion

        #region T_Timer (2000ms = 2秒)
        /// <summary>
        /// Runs once every 2 s while IsRunning is true. An entry stays in the host list only while
        /// something else keeps its CheckStatus at or below MaxBreakCounts, because each tick here
        /// raises every count by one.
        /// </summary>
        private static void T_Timer()
        {
            Stopwatch Stopwatch_Buffer = new Stopwatch();
            while (CSyncData.IsRunning)
            {
                try
                {
                    // The stopwatch times this round's work so that the sleep at the end tops the
                    // round up to 2000 ms.
                    Stopwatch_Buffer.Restart();

                    // The group room is broadcast only in Master, WaitMaster and WaitSlave.
                    if (RunningMode == EnumRunningMode.Master || RunningMode == EnumRunningMode.WaitMaster || RunningMode == EnumRunningMode.WaitSlave) CSyncSend.BroadcastGroupRoom();

                    // The loop starts at 1, so entry 0 is never aged and never removed by the
                    // timeout below.
                    for (int i = 1; i < CSyncData.List_SyncHostInfo.Count; i++) CSyncData.List_SyncHostInfo[i].CheckStatus += 1;
                    for (int i = 0; i < CSyncData.List_SyncGroupInvite_Buffer.Count; i++) CSyncData.List_SyncGroupInvite_Buffer[i].CheckStatus += 1;

                    // The connection is dropped only when the connected host is still in the list
                    // and its count has passed the limit. If it is dropped, WaitSlave falls back
                    // to WaitMaster and every other mode falls back to Native.
                    if (CSyncData.CurrentConnectHostInfo != null)
                    {
                        //check current connect host still alive
                        if (CSyncData.List_SyncHostInfo.FindIndex(x => x.ID.Equals(CSyncData.CurrentConnectHostInfo.ID) && x.CheckStatus > CSyncData.MaxBreakCounts) > -1)
                        {
                            CSyncData.CurrentConnectHostInfo = null;
                            if (RunningMode == EnumRunningMode.WaitSlave)
                                RunningMode = EnumRunningMode.WaitMaster;
                            else
                                RunningMode = EnumRunningMode.Native;
                        }
                    }


                    // A host counts as lost once its count passes MaxBreakCounts. With a limit of
                    // 3, that is the fourth tick, about 8 s.
                    List<SyncHostInfo> List_SyncHostInfo_RemoveItem = CSyncData.List_SyncHostInfo.FindAll(x => x.CheckStatus > CSyncData.MaxBreakCounts);

                    // Each timed-out host is sent a "0403" message twice, 50 ms apart, carrying
                    // this machine's ID, mode value, version, room and machine name. Its
                    // member-list entries are then removed.
                    foreach (SyncHostInfo Item in List_SyncHostInfo_RemoveItem)
                    {
                        CSyncSend.SendData(Item.HostIP, string.Format(CBaseData.CultureInfoUS, "0403%{0}%{1}%{2}%{3}%{4}", CSyncData.ID, CSyncData.RunningModeValue, CSyncData.VersionCode, CSyncData.GroupRoomName, CSyncData.MachineName));
                        Thread.Sleep(50);
                        CSyncSend.SendData(Item.HostIP, string.Format(CBaseData.CultureInfoUS, "0403%{0}%{1}%{2}%{3}%{4}", CSyncData.ID, CSyncData.RunningModeValue, CSyncData.VersionCode, CSyncData.GroupRoomName, CSyncData.MachineName));

                        if (Item.CheckStatus > CSyncData.MaxBreakCounts) CSyncData.List_SyncUser_Buffer.RemoveAll(x => x.ID.Equals(Item.ID));
                    }

                    //Remove timeout Item
                    if (CSyncData.List_SyncHostInfo.RemoveAll(x => x.CheckStatus > CSyncData.MaxBreakCounts) > 0 || CSyncData.List_SyncGroupInvite_Buffer.RemoveAll(x => x.CheckStatus > CSyncData.MaxBreakCounts) > 0)
                        CSyncData.SyncHostInfo_Changed = true;

                    // The member list view is refreshed on every tick, whether or not anything
                    // changed.
                    if (CSyncUI._ControlGroup != null) CSyncUI._ControlGroup.UpdateUserList();
                    
                    // When flagged, the group-room list is rebuilt from other hosts in Master,
                    // WaitMaster or WaitSlave, and the can-invite list from other hosts in Native
                    // or WaitMaster. The views and invite alert are then updated and the flag is
                    // cleared.
                    if (CSyncData.SyncHostInfo_Changed)
                    {
                        CSyncData.List_SyncGroupRoom_Buffer = CSyncData.List_SyncHostInfo.FindAll(x => !x.ID.Equals(CSyncData.ID) && (x.RunningStatus == EnumRunningMode.Master || x.RunningStatus == EnumRunningMode.WaitMaster || x.RunningStatus == EnumRunningMode.WaitSlave));

                        //Update HostList
                        CSyncUI._SyncMain.UpdateHostList();
                        CSyncData.List_SyncCanInvite_Buffer = CSyncData.List_SyncHostInfo.FindAll(x => !x.ID.Equals(CSyncData.ID) && (x.RunningStatus == EnumRunningMode.Native || x.RunningStatus == EnumRunningMode.WaitMaster));

                        if (CSyncUI._InviteRoom != null) CSyncUI._InviteRoom.UpdateInviteList();
                        CSyncUI._SyncMain.SetInviteAlert(CSyncData.List_SyncGroupInvite_Buffer.Count > 0);
                        if (CSyncUI._GroupInviteRoom != null) CSyncUI._GroupInviteRoom.UpdateGroupInviteList();

                        CSyncData.SyncHostInfo_Changed = false;
                    }

                    Stopwatch_Buffer.Stop();

                    // Example: if the round took 300 ms, the thread sleeps 1700 ms. A round of
                    // 2000 ms or more gets no sleep and logs an error instead.
                    if (Stopwatch_Buffer.ElapsedMilliseconds < 2000)
                        Thread.Sleep(Convert.ToInt32(2000 - Stopwatch_Buffer.ElapsedMilliseconds));
                    else
                        CLog.PrintLog(LogType.ERROR, ClassName, "Timer", "Stopwatch Timeout : " + Stopwatch_Buffer.ElapsedMilliseconds.ToString(), 0);
                }
                catch (Exception exc)
                {
                    // An exception skips the rest of the round, including its sleep. It is logged
                    // only while IsRunning is true.
                    if (CSyncData.IsRunning)
                        CLog.PrintLog(LogType.WARNING, ClassName, "Timer", "Exception : " + exc.ToString(), 0);
                }
            }
        }
        #endregion

        #region CheckSync (1000ms = 1秒)

        /// <summary>
        /// Runs one sync pass and then ends. Item sync status 1 means a reply to "0801" is still
        /// awaited. Status 0 means the one-second wait ran out. Status 2 is set directly for items
        /// carrying this machine's ID. Status 3 marks items that have been sent a start message.
        /// Once no named item is left at 1, the selected style runs and the thread exits.
        /// </summary>
        private static void T_CheckSync()
        {
            try
            {
                // The style is copied once at the start. The spotlight and music-volume loops
                // below keep running only while RunStyleIndex still matches.
                RunStyleIndex = CSyncData.SelectStyleIndex;

                #region TEST MusicVolume
                // The audio thread runs only while some item uses the volume style. It fills
                // iMusicVolume, which the volume branch below sends.
                if (CSyncData.List_BindingData_UserItem.FindIndex(x => x.ItemStyleIndex == ((int)EnumPowerPointStyle.StyleI_AudioVolume)) > -1)
                    ControlThread(EnumThreaType.TSAudioVolume, true);
                else
                    ControlThread(EnumThreaType.TSAudioVolume, false);
                #endregion

                for (int i = 0; i < CSyncData.List_BindingData_UserItem.Count; i++)
                {
                    // Items with a blank ID are skipped, and so are items not at status 1.
                    if (!String.IsNullOrWhiteSpace(CSyncData.List_BindingData_UserItem[i].ItemID) && CSyncData.List_BindingData_UserItem[i].ItemSyncStatus == 1)
                    {
                        if (CSyncData.List_BindingData_UserItem[i].ItemID.Equals(CSyncData.ID))
                            CSyncData.List_BindingData_UserItem[i].ItemSyncStatus = 2;
                        else
                            CSyncSend.SendData(CSyncData.List_BindingData_UserItem[i].ItemHostIP, string.Format(CBaseData.CultureInfoUS, "0801%{0}%{1}%{2}%{3}%{4}", CSyncData.ID, CSyncData.RunningModeValue, CSyncData.VersionCode, CSyncData.GroupRoomName, CSyncData.MachineName));
                    }
                }

                //檢查傀儡機傳回數量
                Stopwatch_CheckSync.Restart();
                // Polls every 100 ms until the wait condition below is met.
                while (CSyncData.IsRunning)
                {
                    // Stopping the stopwatch makes this reset happen only once. Example: 1000 ms
                    // after the restart, any item still at 1 drops to 0, which then lets the check
                    // below pass.
                    if (Stopwatch_CheckSync.IsRunning && Stopwatch_CheckSync.ElapsedMilliseconds > 1000)
                    {
                        Stopwatch_CheckSync.Stop();
                        for (int i = 0; i < CSyncData.List_BindingData_UserItem.Count; i++)
                        {
                            if (CSyncData.List_BindingData_UserItem[i].ItemSyncStatus == 1) CSyncData.List_BindingData_UserItem[i].ItemSyncStatus = 0;
                        }
                    }

                    // Items with a blank ID do not hold up the start, even if they are at status
                    // 1.
                    if (CSyncData.List_BindingData_UserItem.FindIndex(x => !String.IsNullOrWhiteSpace(x.ItemID) && x.ItemSyncStatus == 1) == -1)
                    {
                        CSyncUI.SetMouseCursor(false);
                        string Send_SyncSettings = "";

                        if (RunStyleIndex == ((int)EnumPowerPointStyle.StyleI_PositionSpotlight))
                        {
                            //定位模式
                            int FindSpotlightOnItemIndex = CSyncData.List_BindingData_UserItem.FindIndex(x => x.ItemSyncStatus == 2 && x.ItemStyleIndex == ((int)EnumPowerPointStyle.StyleI_PositionSpotlight) && !(x.ItemShowIndex < CSyncData.CurrentSNumber));
                            // The start position comes from the first ready spotlight item whose
                            // show index is not below CurrentSNumber. If there is no such item,
                            // nothing is sent for this style.
                            if (FindSpotlightOnItemIndex > -1)
                            {
                                int StartPosIndex = CSyncData.List_BindingData_UserItem[FindSpotlightOnItemIndex].ItemPosIndex;
                                // Items at or after the start position come first, in position
                                // order. The items before it are appended after them, so the run
                                // wraps around. With positions 0 to 4 and a start of 2, the order
                                // is 2, 3, 4, 0, 1. Items with a negative position are left out of
                                // the wrapped part.
                                List<BindingData_UserItem> List_BindingData_UserItem_Sorting = CSyncData.List_BindingData_UserItem.FindAll(x => x.ItemSyncStatus == 2 && x.ItemStyleIndex == (int)EnumPowerPointStyle.StyleI_PositionSpotlight && !(x.ItemPosIndex < StartPosIndex));
                                List_BindingData_UserItem_Sorting.Sort((x, y) => x.ItemPosIndex.CompareTo(y.ItemPosIndex));
                                List<BindingData_UserItem> List_BindingData_Temp_Sorting = CSyncData.List_BindingData_UserItem.FindAll(x => x.ItemSyncStatus == 2 && x.ItemStyleIndex == (int)EnumPowerPointStyle.StyleI_PositionSpotlight && x.ItemPosIndex >= 0 && x.ItemPosIndex < StartPosIndex);
                                List_BindingData_Temp_Sorting.Sort((x, y) => x.ItemPosIndex.CompareTo(y.ItemPosIndex));
                                if (List_BindingData_Temp_Sorting != null) for (int i = 0; i < List_BindingData_Temp_Sorting.Count; i++) List_BindingData_UserItem_Sorting.Add(List_BindingData_Temp_Sorting[i]);
                                List_BindingData_Temp_Sorting.Clear();
                                List_BindingData_Temp_Sorting = null;

                                if (List_BindingData_UserItem_Sorting != null)
                                {

                                    // Gap in milliseconds between the start times of consecutive
                                    // items in one round.
                                    int FlickerTime = 1000;
                                    // Rounds repeat until the style changes or IsRunning is
                                    // cleared. Each round restarts the items in their wrapped
                                    // order.
                                    while (CSyncData.IsRunning)
                                    {
                                        for (int i = 0; i < List_BindingData_UserItem_Sorting.Count; i++)
                                        {
                                            List_BindingData_UserItem_Sorting[i].ItemSyncStatus = 3;
                                            SyncHostInfo_Temp = CSyncData.List_SyncHostInfo.Find(x => x.ID.Equals(List_BindingData_UserItem_Sorting[i].ItemID));
                                            if (SyncHostInfo_Temp != null)
                                            {
                                                // Example: the third item (i = 2) with a 30 ms round
                                                // trip gets 500 + 2000 - 30 = 2470 ms. A first item
                                                // whose ping failed (999) gets 500 - 999, which is
                                                // clamped to 0 on the next line.
                                                SyncDelayTime = 500 + (FlickerTime * i - Convert.ToInt32(SyncHostInfo_Temp.RoundtripTime));
                                                if (SyncDelayTime < 0) SyncDelayTime = 0;
                                                Send_SyncSettings = string.Format(CBaseData.CultureInfoUS, "6,0,{0},{1},{2},{3}", List_BindingData_UserItem_Sorting[i].ItemColor[(int)BindingData_UserItem_ItemColor.R],
                                                    List_BindingData_UserItem_Sorting[i].ItemColor[(int)BindingData_UserItem_ItemColor.G], List_BindingData_UserItem_Sorting[i].ItemColor[(int)BindingData_UserItem_ItemColor.B], SyncDelayTime.ToString());
                                                // These are copied into locals so the task captures
                                                // this iteration's values and not the static fields,
                                                // which later iterations overwrite.
                                                int MarqueeDelayTime = SyncDelayTime; string MarqueeHostID = SyncHostInfo_Temp.ID;
                                                // The marquee update runs on a pool task, so this
                                                // loop does not wait for it.
                                                System.Threading.Tasks.Task.Factory.StartNew(() =>
                                                {
                                                    if (CSyncUI._ControlGroup != null) CSyncUI._ControlGroup.Update_MarqueeEffect(MarqueeDelayTime, MarqueeHostID);
                                                }); //UI Marquee

                                                CSyncSend.SendData(SyncHostInfo_Temp.HostIP, string.Format(CBaseData.CultureInfoUS, "0803%{0}%{1}%{2}%{3}%{4}%{5}", CSyncData.ID, CSyncData.RunningModeValue, CSyncData.VersionCode, CSyncData.GroupRoomName, CSyncData.MachineName, Send_SyncSettings));
                                            }
                                        }

                                        // The style is checked once per round, after sending.
                                        // Example: with 4 items the round sleeps 5000 ms, which is
                                        // one slot more than the items need.
                                        if (RunStyleIndex == ((int)EnumPowerPointStyle.StyleI_PositionSpotlight))
                                        {
                                            Thread.Sleep(FlickerTime * (List_BindingData_UserItem_Sorting.Count + 1));
                                            // With no items, the loop leaves after a single 1000
                                            // ms sleep.
                                            if (List_BindingData_UserItem_Sorting.Count == 0)
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }

                                }
                            }
                        }
                        else if (RunStyleIndex == ((int)EnumPowerPointStyle.StyleI_AudioVolume))
                        {
                            //平均音量
                            while (CSyncData.IsRunning)
                            {
                                // Every 100 ms, each volume item at status 2 or 3 is sent the
                                // current iMusicVolume with its colour. This continues until the
                                // style changes or IsRunning is cleared.
                                for (int i = 0; i < CSyncData.List_BindingData_UserItem.Count; i++)
                                {
                                    if (CSyncData.List_BindingData_UserItem[i].ItemStyleIndex == ((int)EnumPowerPointStyle.StyleI_AudioVolume) && (CSyncData.List_BindingData_UserItem[i].ItemSyncStatus == 2 || CSyncData.List_BindingData_UserItem[i].ItemSyncStatus == 3))
                                    {
                                        CSyncData.List_BindingData_UserItem[i].ItemSyncStatus = 3;
                                        Send_SyncSettings = string.Format(CBaseData.CultureInfoUS, "8,{0},{1},{2},{3},1", CSyncData.iMusicVolume, CSyncData.List_BindingData_UserItem[i].ItemColor[(int)BindingData_UserItem_ItemColor.R],
                                            CSyncData.List_BindingData_UserItem[i].ItemColor[(int)BindingData_UserItem_ItemColor.G], CSyncData.List_BindingData_UserItem[i].ItemColor[(int)BindingData_UserItem_ItemColor.B]);
                                        CSyncSend.SendData(CSyncData.List_BindingData_UserItem[i].ItemHostIP, string.Format(CBaseData.CultureInfoUS, "0803%{0}%{1}%{2}%{3}%{4}%{5}", CSyncData.ID, CSyncData.RunningModeValue, CSyncData.VersionCode, CSyncData.GroupRoomName, CSyncData.MachineName, Send_SyncSettings));
                                    }
                                }
                                if (RunStyleIndex == ((int)EnumPowerPointStyle.StyleI_AudioVolume)) Thread.Sleep(100);
                                else break;
                            }
                        }
                        else
                        {
                            // A single pass. Each item at status 2 is marked 3 and sent its own
                            // style index, colour and delay.
                            for (int i = 0; i < CSyncData.List_BindingData_UserItem.Count; i++)
                            {
                                if (CSyncData.List_BindingData_UserItem[i].ItemSyncStatus == 2)
                                {
                                    CSyncData.List_BindingData_UserItem[i].ItemSyncStatus = 3;

                                    // An item whose host is missing from the host list is still
                                    // marked 3, but nothing is sent to it.
                                    SyncHostInfo_Temp = CSyncData.List_SyncHostInfo.Find(x => x.ID.Equals(CSyncData.List_BindingData_UserItem[i].ItemID));
                                    if (SyncHostInfo_Temp != null)
                                    {
                                        // Example: a 20 ms round trip gives 480. A failed ping
                                        // (999) gives -499, which is sent as is.
                                        SyncDelayTime = 500 - Convert.ToInt32(SyncHostInfo_Temp.RoundtripTime);
                                        Send_SyncSettings = string.Format(CBaseData.CultureInfoUS, "{0},0,{1},{2},{3},{4}", CSyncData.List_BindingData_UserItem[i].ItemStyleIndex, CSyncData.List_BindingData_UserItem[i].ItemColor[(int)BindingData_UserItem_ItemColor.R],
                                            CSyncData.List_BindingData_UserItem[i].ItemColor[(int)BindingData_UserItem_ItemColor.G], CSyncData.List_BindingData_UserItem[i].ItemColor[(int)BindingData_UserItem_ItemColor.B], SyncDelayTime.ToString());
                                        CSyncSend.SendData(SyncHostInfo_Temp.HostIP, string.Format(CBaseData.CultureInfoUS, "0803%{0}%{1}%{2}%{3}%{4}%{5}", CSyncData.ID, CSyncData.RunningModeValue, CSyncData.VersionCode, CSyncData.GroupRoomName, CSyncData.MachineName, Send_SyncSettings));
                                    }
                                }

                            }
                        }

                        // Leaves the wait loop after one style run, so the thread ends.
                        break;
                    }

                    Thread.Sleep(100);
                }
            }
            catch (Exception exc)
            {
                // An interrupt from ControlThread while IsRunning is true ends up here and is
                // logged as a warning.
                if (CSyncData.IsRunning)
                    CLog.PrintLog(LogType.WARNING, ClassName, "T_CheckSync", "Exception : " + exc.ToString(), 0);
            }

        }
        #endregion

        #region ExecuteSync
        /// <summary>
        /// Counts SyncTriggerTime down, then raises the ready command. Example: 120 becomes 70,
        /// then 20, then -30, so there are three 50 ms sleeps, about 150 ms. A value of 0 or less
        /// sets the command at once.
        /// </summary>
        private static void T_ExecuteSync()
        {
            try
            {
                while (SyncTriggerTime > 0)
                {
                    SyncTriggerTime -= 50;
                    Thread.Sleep(50);
                }

                CSyncData.SyncCommand = (ushort)EnumSyncCommand.CMD_PLAY_READYSETTING;
                // The countdown can end below zero, as in the example above, so it is reset to 0
                // here.
                SyncTriggerTime = 0;

            }
            catch (Exception exc)
            {
                if (CSyncData.IsRunning)
                    CLog.PrintLog(LogType.WARNING, ClassName, "T_ExecuteSync", "Exception : " + exc.ToString(), 0);
            }

        }
        #endregion

        #region AudioVolume
        /// <summary>
        /// Samples the default playback device every 100 ms while IsRunning is true. If no device
        /// is held yet, one is looked up, but only when an active render endpoint exists. Otherwise
        /// the lookup is tried again on the next round.
        /// </summary>
        private static void T_AudioVolume()
        {
            try
            {
                Int32 BufferCount = 0;
                MMDevice defaultDevice = null;
                MMDeviceEnumerator enumer = null;

                while (CSyncData.IsRunning)
                {
                    if (defaultDevice == null)
                    {
                        enumer = new MMDeviceEnumerator();
                        if (enumer.EnumerateAudioEndPoints(EDataFlow.eRender, EDeviceState.DEVICE_STATE_ACTIVE).Count > 0)
                            defaultDevice = enumer.GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia);
                    }
                    else
                    {
                        // While the device is muted, the volume values keep their last readings
                        // and the silence counter does not move.
                        if (!defaultDevice.AudioEndpointVolume.Mute)
                        {
                            // The peak meter reports 0.0 to 1.0, so these values are scaled to 0
                            // to 100. Left and right are read from the first two channel peaks.
                            CSyncData.iMusicVolume = Convert.ToInt32(defaultDevice.AudioMeterInformation.MasterPeakValue * 100);
                            CSyncData.iMusicVolumeL = Convert.ToInt32(defaultDevice.AudioMeterInformation.PeakValues[0] * 100);
                            CSyncData.iMusicVolumeR = Convert.ToInt32(defaultDevice.AudioMeterInformation.PeakValues[1] * 100);

                            if (CSyncData.iMusicVolume == 0)
                                BufferCount++;
                            else
                                BufferCount = 0;

                            // After 31 zero readings in a row, about 3.1 s, the device is dropped.
                            // The default endpoint is then looked up again on the next round.
                            if (BufferCount > 30)
                            {
                                BufferCount = 0;
                                defaultDevice = null;
                            }
                        }
                    }
                    Thread.Sleep(100);
                }
            }
            catch (Exception exc)
            {
                if (CSyncData.IsRunning)
                    CLog.PrintLog(LogType.WARNING, ClassName, "AudioVolume", "Exception : " + exc.ToString(), 0);
            }

        }
        #endregion

        #region Ping
        /// <summary>
        /// Every 2 s, pings every host that is not in Master mode. The pings run in parallel with a
        /// 200 ms timeout, and Parallel.ForEach waits for all of them. FindAll hands the loop a
        /// separate list, so the shared list is not iterated directly.
        /// </summary>
        private static void T_Ping()
        {
            while (CSyncData.IsRunning)
            {
                try
                {
                    Parallel.ForEach(CSyncData.List_SyncHostInfo.FindAll(x => x.RunningStatus != EnumRunningMode.Master), Item =>
                    {
                        try
                        {
                            using (Ping Ping_Buffer = new Ping())
                            {
                                // IPAddress.Parse throws on a malformed HostIP. The inner catch
                                // logs that error, and the other hosts are still pinged.
                                PingReply PR = Ping_Buffer.Send(IPAddress.Parse(Item.HostIP), 200);
                                // A failed ping stores 999, and T_CheckSync subtracts that value
                                // when it computes start delays.
                                if (PR.Status.Equals(IPStatus.Success))
                                    Item.RoundtripTime = PR.RoundtripTime;
                                else
                                    Item.RoundtripTime = 999;
                                // The member tiles read the round trip from their own entries.
                                CSyncData.List_SyncUser_Buffer.FindAll(x => x.ID.Equals(Item.ID)).ForEach(x => x.RoundtripTime = Item.RoundtripTime);
                            }
                        }
                        catch (Exception exc)
                        {
                            CLog.PrintLog(LogType.WARNING, ClassName, "PingServer", "Exception : " + exc.ToString(), 0);
                        }

                    });
                    // The 2 s pause comes after all pings finish, so one cycle can take up to
                    // about 2200 ms.
                    Thread.Sleep(2000);
                }
                catch (Exception exc)
                {
                    // As in the timer loop, exceptions are logged only while IsRunning is true.
                    if (CSyncData.IsRunning)
                        CLog.PrintLog(LogType.WARNING, ClassName, "PingServer", "Exception : " + exc.ToString(), 0);
                }

            }
        }
        #endregion

        #region Watcher
        /// <summary>
        /// Invoked by the WMI watcher that Init registered. NotifyChange runs first, and then
        /// SyncCommand and SyncMode are interpreted.
        /// </summary>
        internal static void RegEvent_SyncWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            CSyncData.NotifyChange();

            //Other Live Room
            if (CSyncData.SyncCommand == 0 && CSyncData.SyncMode == 18)
            {
                // The "0802" message goes only to the connected host, and only when one is set.
                // This check runs before the debug handling, so a debug command that sets mode 18
                // sends nothing until the next event.
                if (CSyncData.CurrentConnectHostInfo != null) CSyncSend.SendData(CSyncData.CurrentConnectHostInfo.HostIP, string.Format(CBaseData.CultureInfoUS, "0802%{0}%{1}%{2}%{3}%{4}", CSyncData.ID, CSyncData.RunningModeValue, CSyncData.VersionCode, CSyncData.GroupRoomName, CSyncData.MachineName));
            }
            else if (CSyncData.SyncCommand == (ushort)EnumSyncCommand.CMD_PLAY_DEBUG)
            {
                // The command is cleared here, so the debug switch below does not match it in this
                // same call.
                DebugMode = true;
                CSyncData.SyncCommand = 0;
                CSyncData.SyncMode = 18;
            }
            else if (CSyncData.SyncCommand == (ushort)EnumSyncCommand.CMD_PLAY_UNDEBUG)
            {
                DebugMode = false;
                CSyncData.SyncCommand = 0;
            }

            if (DebugMode)
            {
                // While debug mode is on, the stop command clears the command and restores mode
                // 18, and the ready command is just cleared.
                switch (CSyncData.SyncCommand)
                {
                    case (ushort)EnumSyncCommand.CMD_PLAY_ST_STOP:
                        CSyncData.SyncCommand = 0;
                        CSyncData.SyncMode = 18;
                        break;

                    case (ushort)EnumSyncCommand.CMD_PLAY_READYSETTING:
                        CSyncData.SyncCommand = 0;
                        break;
                }
            }
        }
        #endregion

        #region 偵測電源狀態
        /// <summary>
        /// 偵測系統電源狀態
        /// </summary>
        public static EnumPowerStatus SyncPowerStatus
        {
            get { return CurrentSyncPowerStatus; }
            set
            {
                // The value is stored even when the main view is absent. The getter always
                // reflects the latest value, but no action is taken in that case.
                CurrentSyncPowerStatus = value;

                if (CSyncUI._SyncMain != null)
                {
                    switch (value)
                    {
                        case (EnumPowerStatus.ENTERSUSPEND):
                            // Suspend clears IsRunning before stopping the server and threads, just
                            // as Dispose does.
                            CSyncData.IsRunning = false;
                            CSyncServer.Stop();
                            ControlThread(EnumThreaType.TSTimer, false);
                            ControlThread(EnumThreaType.TSCheckSync, false);
                            ControlThread(EnumThreaType.TSExcuteSync, false);
                            ControlThread(EnumThreaType.TSAudioVolume, false);
                            ControlThread(EnumThreaType.TSPing, false);
                            break;

                        case (EnumPowerStatus.RESUMESUSPEND):
                            // IsRunning must be true before the threads are started, because the
                            // timer and ping loops would otherwise exit on their first check.
                            CSyncData.IsRunning = true;
                            // Resume restarts the server and the timer and ping threads. The other
                            // threads are started again when they are needed.
                            CSyncServer.Start();
                            ControlThread(EnumThreaType.TSTimer, true);
                            ControlThread(EnumThreaType.TSPing, true);
                            break;
                    }
                }
            }
        }
        #endregion
    }
}
