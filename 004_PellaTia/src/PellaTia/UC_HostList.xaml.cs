/*
 * A host row whose check box picks the remote host to connect to. Checking it unchecks every
 * sibling row, records this host as the connecting one and sends it a 0301 message. Unchecking
 * sends a 0401 message and clears the connecting host.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PellaTia
{
    /// <summary>
    /// UC_HostList.xaml 的互動邏輯
    /// </summary>
    public partial class UC_HostList : UserControl
    {
        public string RemoteHostID = "";//用來對應User暫存列的FieldID

        public UC_HostList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assumes the parent is a StackPanel whose children are all UC_HostList, since the foreach
        /// cast throws otherwise. Each sibling's Unchecked handler clears ConnectingHostInfo, so
        /// the new host is set only after the loop. Message fields are joined with '%' and
        /// formatted with CultureInfoUS. If the ID is not in the list, no message goes out, but
        /// SyncHostInfo_Changed is still set.
        /// </summary>
        private void CheckBox_SwitchMode_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox_SwitchMode.Tag = "In";

            //將其他模式設為Out
            foreach (UC_HostList item in (this.Parent as StackPanel).Children)
            {
                if (item.RemoteHostID != this.RemoteHostID)
                    item.SetUIRunningMode = false;
            }

            //設定正在連線對象
            CSyncData.ConnectingHostInfo = CSyncData.List_SyncHostInfo.Find(x => x.ID.Equals(RemoteHostID));

            //通知該Host準備畫面接收就緒
            if (CSyncData.ConnectingHostInfo != null)
                CSyncSend.SendData(CSyncData.ConnectingHostInfo.HostIP, string.Format(CBaseData.CultureInfoUS, "0301%{0}%{1}%{2}%{3}%{4}", CSyncData.ID, CSyncData.RunningModeValue, CSyncData.VersionCode, CSyncData.GroupRoomName, CSyncData.MachineName));

            //設定更新Host狀態
            CSyncData.SyncHostInfo_Changed = true;
        }

        /// <summary>
        /// Sends 0401 only if this row's host is still listed. It then clears ConnectingHostInfo
        /// whether or not this row was the connecting host.
        /// </summary>
        private void CheckBox_SwitchMode_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox_SwitchMode.Tag = "Out";

            //通知該Host準備離開連線
            SyncHostInfo Info = CSyncData.List_SyncHostInfo.Find(x => x.ID.Equals(RemoteHostID));
            if (Info != null)
                CSyncSend.SendData(Info.HostIP, string.Format(CBaseData.CultureInfoUS, "0401%{0}%{1}%{2}%{3}%{4}", CSyncData.ID, CSyncData.RunningModeValue, CSyncData.VersionCode, CSyncData.GroupRoomName, CSyncData.MachineName));

            //設定正在連線清空
            CSyncData.ConnectingHostInfo = null;
        }

        /// <summary>
        /// Setting IsChecked raises Checked or Unchecked only when the value changes, so an already
        /// unchecked sibling sends nothing.
        /// </summary>
        private bool SetUIRunningMode
        {
            set { CheckBox_SwitchMode.IsChecked = value; }
        }
    }
}
