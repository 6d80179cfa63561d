/*
 * Interprets one received sync message and updates the host lists, connection state and running
 * mode held in CSyncData and CSyncControl. Each message is text split on '%': a four-digit
 * command, the sender ID, a hexadecimal status, then fields specific to the command. The sender's
 * entry in List_SyncHostInfo is looked up by ID before the command is examined. Several commands
 * act only if the sender is already known there or is the current connection. Some commands answer
 * through CSyncSend, forming request and reply pairs such as 0101→0201, 0301→0302 and 0401→0402.
 */
using System;

namespace PellaTia
{
    public static class CSyncFN
    {
        #region 類別常數定義
        /// <summary>
        /// 類別名稱
        /// </summary>
        private const string ClassName = "CSyncFN";
        #endregion

        #region 供測試除錯用，正式版需遮蔽程式碼
        /// <summary>
        /// Debug 測試用
        /// </summary>
        public static void Debug()
        {
            Console.WriteLine("Debug");
        }
        #endregion

        #region 函式區

        /// <summary>
        /// 同步執行信息函式
        /// </summary>
        /// <param name="In_RequestData_Data"></param>
        internal static void Run_FN(Struct_RequestData In_RequestData_Data)
        {
            try
            {
                // This is the source IP as seen by the socket. It is stored as the peer's address
                // rather than any address the peer reports about itself.
                string RemoteHostIP = In_RequestData_Data.RemoteHostIP;   // 接收數據來源主機IP
                // A message with fewer than six fields is ignored. Commands that read Data[6] need
                // seven fields, and a shorter message throws IndexOutOfRangeException into the
                // catch below.
                string[] Data = In_RequestData_Data.Data.Split('%');  // 接收數據

                // Data[1] : ID
                // Data[2] : Status
                if (Data != null && Data.Length >= 6)
                {
                    string ID = Data[1];
                    EnumRunningMode Status = EnumRunningMode.Sleep;
                    // Status arrives as hex text: "A" becomes 10, then "10", which Enum.TryParse
                    // accepts as numeric value 10 even if no member is defined for it. Text that
                    // is not hex makes Convert.ToInt32 throw into the catch instead of reaching
                    // the return.
                    if (!Enum.TryParse(Convert.ToString(Convert.ToInt32(Data[2], 16)), out Status)) return;
                    SyncHostInfo SyncInfo = null;
                    // Position of the sender in the host list, or -1 if the sender is unknown. The
                    // 0101 and 0501 cases later reuse Index for other lists.
                    int Index = CSyncData.List_SyncHostInfo.FindIndex(x => x.ID.Equals(ID));
                    switch (Data[0])
                    {
                        #region 主機資訊響應 0x0101%ID%Status%GroupRoomName%MachineName%RequirementPVC%RequirementMVC
                        case "0101":
                            // Data[5] is the peer's required partner version. If this program's
                            // VersionCode is lower, the broadcast is ignored and no reply is sent.
                            if (CSyncData.VersionCode < Convert.ToInt32(Data[5])) break;
                            else if (Index == -1)
                            {
                                // A peer seen for the first time is appended with its socket
                                // address, and the list is marked changed.
                                SyncInfo = new SyncHostInfo();
                                SyncInfo.ID = ID;
                                SyncInfo.HostIP = RemoteHostIP;
                                SyncInfo.RunningStatus = Status;
                                SyncInfo.GroupRoomName = Data[3];
                                SyncInfo.MachineName = Data[4];
                                SyncInfo.CheckStatus = 0;
                                CSyncData.List_SyncHostInfo.Add(SyncInfo);
                                CSyncData.SyncHostInfo_Changed = true;
                            }
                            else
                            {
                                // A known peer has CheckStatus reset to 0. The changed flag is set
                                // only when IP, group name or status actually differ, so repeated
                                // identical broadcasts cause no rebuild.
                                CSyncData.List_SyncHostInfo[Index].CheckStatus = 0;
                                if (!CSyncData.List_SyncHostInfo[Index].HostIP.Equals(RemoteHostIP))
                                {
                                    CSyncData.List_SyncHostInfo[Index].HostIP = RemoteHostIP;
                                    CSyncData.SyncHostInfo_Changed = true;
                                }
                                if (!CSyncData.List_SyncHostInfo[Index].GroupRoomName.Equals(Data[3]))
                                {
                                    CSyncData.List_SyncHostInfo[Index].GroupRoomName = Data[3];
                                    CSyncData.SyncHostInfo_Changed = true;
                                }
                                if (!CSyncData.List_SyncHostInfo[Index].RunningStatus.Equals(Status))
                                {
                                    CSyncData.List_SyncHostInfo[Index].RunningStatus = Status;
                                    CSyncData.SyncHostInfo_Changed = true;
                                }
                            }
                            // Replies with 0201 only while this machine is unconnected, or to the
                            // host it is connected to. Other broadcasters get no 0201 from it
                            // while it is connected elsewhere.
                            if (
                                CSyncData.CurrentConnectHostInfo == null
                                || (CSyncData.CurrentConnectHostInfo != null && CSyncData.CurrentConnectHostInfo.ID.Equals(ID))
                                )
                                CSyncSend.SendData(RemoteHostIP, string.Format(CBaseData.CultureInfoUS, "0201%{0}%{1}%{2}%{3}%{4}", CSyncData.ID, CSyncData.RunningModeValue, CSyncData.VersionCode, CSyncData.GroupRoomName, CSyncData.MachineName));
                            // A pending group invite from the same sender is kept fresh by
                            // resetting its CheckStatus.
                            Index = CSyncData.List_SyncGroupInvite_Buffer.FindIndex(x => x.ID.Equals(ID));
                            if (Index > -1) CSyncData.List_SyncGroupInvite_Buffer[Index].CheckStatus = 0;
                            break;
                        #endregion

                        #region 主機資訊傳回 0x0201%ID%Status%VersionCode%GroupRoomName%MachineName
                        case "0201":
                            // Here Data[3] is the replying peer's VersionCode, and it is checked
                            // against this side's RequirementPVC.
                            if (Convert.ToInt32(Data[3]) < CSyncData.RequirementPVC) break;
                            else if (Index == -1)
                            {
                                SyncInfo = new SyncHostInfo();
                                SyncInfo.ID = ID;
                                SyncInfo.HostIP = RemoteHostIP;
                                SyncInfo.RunningStatus = Status;
                                SyncInfo.GroupRoomName = Data[4];
                                SyncInfo.MachineName = Data[5];
                                SyncInfo.CheckStatus = 0;
                                CSyncData.List_SyncHostInfo.Add(SyncInfo);
                                CSyncData.SyncHostInfo_Changed = true;
                            }
                            else
                            {
                                // Unlike the 0101 case, an existing entry only has its status
                                // refreshed here; its IP and group name are left as they were.
                                CSyncData.List_SyncHostInfo[Index].CheckStatus = 0;
                                if (!CSyncData.List_SyncHostInfo[Index].RunningStatus.Equals(Status))
                                {
                                    CSyncData.List_SyncHostInfo[Index].RunningStatus = Status;
                                    CSyncData.SyncHostInfo_Changed = true;
                                }
                            }
                            break;
                        #endregion

                        #region 邀請請求響應 0x0301%ID%Status%VersionCode%GroupRoomName%MachineName
                        case "0301":
                            if (Convert.ToInt32(Data[3]) < CSyncData.RequirementPVC) break;
                            else if (CSyncControl.RunningMode == EnumRunningMode.Master
                                    || CSyncControl.RunningMode == EnumRunningMode.WaitMaster
                                    || CSyncControl.RunningMode == EnumRunningMode.WaitSlave)
                            {
                                // Only a Master, WaitMaster or WaitSlave accepts invitation
                                // requests. The requester joins the user buffer as Connected once,
                                // keyed by ID.
                                if (CSyncData.List_SyncUser_Buffer.FindIndex(x => x.ID.Equals(ID)) == -1)
                                {
                                    SyncInfo = new SyncHostInfo();
                                    SyncInfo.ID = ID;
                                    SyncInfo.HostIP = RemoteHostIP;
                                    SyncInfo.RunningStatus = EnumRunningMode.Connected;
                                    SyncInfo.GroupRoomName = Data[4];
                                    SyncInfo.MachineName = Data[5];
                                    SyncInfo.CheckStatus = 0;
                                    CSyncData.List_SyncUser_Buffer.Add(SyncInfo);
                                }
                                // The 0302 acceptance is sent even when the requester was already
                                // in the buffer, so each repeated request gets its own reply.
                                CSyncSend.SendData(RemoteHostIP, string.Format(CBaseData.CultureInfoUS, "0302%{0}%{1}%{2}%{3}%{4}", CSyncData.ID, CSyncData.RunningModeValue, CSyncData.VersionCode, CSyncData.GroupRoomName, CSyncData.MachineName));
                            }
                            break;
                        #endregion

                        #region 邀請請求傳回 0x0302%ID%Status%VersionCode%GroupRoomName%MachineName
                        case "0302":
                            // The acceptance counts only if the sender is a known host; a message
                            // from an unknown sender is ignored.
                            if (Index > -1)
                            {
                                // The known host entry itself becomes the current connection; it
                                // is the same object, not a copy. The pending ConnectingHostInfo
                                // is cleared.
                                CSyncData.CurrentConnectHostInfo = CSyncData.List_SyncHostInfo[Index];
                                CSyncData.ConnectingHostInfo = null;
                                // WaitMaster becomes WaitSlave, WaitSlave stays as it is, and
                                // every other mode, Master included, becomes Slave.
                                if (CSyncControl.RunningMode == EnumRunningMode.WaitMaster) CSyncControl.RunningMode = EnumRunningMode.WaitSlave;
                                else if (CSyncControl.RunningMode != EnumRunningMode.WaitSlave) CSyncControl.RunningMode = EnumRunningMode.Slave;
                                // Any outstanding group invite from the host just connected to is
                                // removed.
                                if (CSyncData.List_SyncGroupInvite_Buffer.RemoveAll(x => x.ID.Equals(CSyncData.CurrentConnectHostInfo.ID)) > -1)
                                    CSyncData.SyncHostInfo_Changed = true;
                            }
                            break;
                        #endregion

                        #region 取消邀請請求響應 0x0401%ID%Status%VersionCode%GroupRoomName%MachineName
                        case "0401":
                            if (Convert.ToInt32(Data[3]) < CSyncData.RequirementPVC) break;
                            else if (CSyncControl.RunningMode == EnumRunningMode.Master
                                    || CSyncControl.RunningMode == EnumRunningMode.WaitMaster
                                    || CSyncControl.RunningMode == EnumRunningMode.WaitSlave)
                            {
                                // Removes the requester from the user buffer by ID, then confirms
                                // with 0402. Both steps happen only in the three host-side modes
                                // checked above.
                                CSyncData.List_SyncUser_Buffer.RemoveAll(x => x.ID.Equals(ID));
                                CSyncSend.SendData(RemoteHostIP, string.Format(CBaseData.CultureInfoUS, "0402%{0}%{1}%{2}%{3}%{4}", CSyncData.ID, CSyncData.RunningModeValue, CSyncData.VersionCode, CSyncData.GroupRoomName, CSyncData.MachineName));
                            }
                            break;
                        #endregion

                        #region 取消邀請請求與傳回 0x0402%ID%Status%VersionCode%GroupRoomName%MachineName、0x0403%ID%Status%VersionCode%GroupRoomName%MachineName  
                        case "0402":
                        case "0403":
                            // Only a disconnect coming from the current connection is acted on.
                            if (CSyncData.CurrentConnectHostInfo != null && CSyncData.CurrentConnectHostInfo.ID.Equals(ID))
                            {
                                CSyncData.CurrentConnectHostInfo = null;
                                CSyncData.ConnectingHostInfo = null;
                                // WaitSlave falls back to WaitMaster, Master is kept, and any
                                // other mode returns to Native.
                                if (CSyncControl.RunningMode == EnumRunningMode.WaitSlave) CSyncControl.RunningMode = EnumRunningMode.WaitMaster;
                                else if (CSyncControl.RunningMode != EnumRunningMode.Master) CSyncControl.RunningMode = EnumRunningMode.Native;
                                CSyncData.SyncHostInfo_Changed = true;
                            }
                            break;
                        #endregion

                        #region 傳送群組邀請請求 0x0501%ID%Status%VersionCode%GroupRoomName%MachineName
                        case "0501":
                            // Group invitations are accepted only in Native or WaitMaster mode,
                            // and only from a known host that meets the version requirement.
                            if (CSyncControl.RunningMode != EnumRunningMode.Native
                                && CSyncControl.RunningMode != EnumRunningMode.WaitMaster)
                                break;
                            else if (Convert.ToInt32(Data[3]) >= CSyncData.RequirementPVC && Index > -1)
                            {
                                // Index now refers to the invite buffer. A repeated invite only
                                // resets CheckStatus instead of adding a second entry.
                                Index = CSyncData.List_SyncGroupInvite_Buffer.FindIndex(x => x.ID.Equals(ID));
                                if (Index == -1)
                                {
                                    SyncInfo = new SyncHostInfo();
                                    SyncInfo.ID = ID;
                                    SyncInfo.HostIP = RemoteHostIP;
                                    // A receiver in WaitMaster records the invite as
                                    // WaitInvitation; a receiver in Native records it as
                                    // Invitation.
                                    if (CSyncControl.RunningMode == EnumRunningMode.WaitMaster) SyncInfo.RunningStatus = EnumRunningMode.WaitInvitation;
                                    else SyncInfo.RunningStatus = EnumRunningMode.Invitation;
                                    SyncInfo.GroupRoomName = Data[4];
                                    SyncInfo.MachineName = Data[5];
                                    SyncInfo.CheckStatus = 0;
                                    CSyncData.List_SyncGroupInvite_Buffer.Add(SyncInfo);
                                    CSyncData.SyncHostInfo_Changed = true;
                                }
                                else
                                    CSyncData.List_SyncGroupInvite_Buffer[Index].CheckStatus = 0;
                            }
                            break;
                        #endregion

                        #region 觸發同步指令 0x0801%ID%|||||%SyncSettings
                        case "0801":
                            // Only the current connection can trigger a sync. It sets command
                            // 0x0101, which SyncCommand writes to the registry.
                            if (CSyncData.CurrentConnectHostInfo != null && CSyncData.CurrentConnectHostInfo.ID.Equals(ID)) CSyncData.SyncCommand = 0x0101;
                            break;
                        #endregion

                        #region 觸發同步指令回應 0x0802%ID%Mode||||%SettingStatus
                        case "0802":
                            if (Index > -1)
                            {
                                // The sender's user item is found by an ItemID equal to the host
                                // ID. A status of 1 moves to 2; any other value is left unchanged.
                                int SettingIndex = CSyncData.List_BindingData_UserItem.FindIndex(x => x.ItemID.Equals(ID));
                                if (SettingIndex > -1 && CSyncData.List_BindingData_UserItem[SettingIndex].ItemSyncStatus == 1)
                                    CSyncData.List_BindingData_UserItem[SettingIndex].ItemSyncStatus = 2;
                            }
                            break;
                        #endregion

                        #region 傳送控制信息 0x0803%ID%||||%SyncSettings
                        case "0803":
                            // Control data is accepted from the current connection, or from this
                            // instance itself, recognised when both ID and local address match.
                            // CSyncServer drops only self-sent 0101 messages, so a self-sent 0803
                            // arrives here.
                            if (!((CSyncData.CurrentConnectHostInfo != null && CSyncData.CurrentConnectHostInfo.ID.Equals(ID))
                                || (ID.Equals(CSyncData.ID) && RemoteHostIP.Equals(CSyncData.LocalAddress))))
                                break;
                            // Data[6] is stored raw in the registry, then read back through
                            // SyncSettings and split on ','. Field 5 is parsed into
                            // CSyncControl.SyncTriggerTime: "a,b,c,d,e,1500" sets 1500 and starts
                            // the TSExcuteSync thread. A non-number sets 0 and skips the start,
                            // and fewer than six fields throws into the catch.
                            CSyncData.SyncSettings = Data[6];
                            if (int.TryParse(CSyncData.SyncSettings.Split(',')[5], out CSyncControl.SyncTriggerTime))
                                CSyncControl.ControlThread(EnumThreaType.TSExcuteSync, true);
                            break;
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse or processing failure is logged as a crash with code 90010009 and the
                // message is dropped. State changes made before the failure remain in place.
                CLog.PrintLog(LogType.CRASH, ClassName, "Run_FN", ex.Message, 90010009);
            }
        }

        #endregion
    }
}
