/*
 * Main sync window. On load it runs CSyncData.Init and closes if that fails; on closing it stops
 * CSyncServer and disposes CSyncControl. The add-room button opens the create dialog and, when
 * that confirms valid values, shows the room's name and IP and opens the control group.
 * UpdateHostList rebuilds the room list from CSyncData.List_SyncGroupRoom_Buffer and ticks only
 * the entry whose ID matches CSyncData.CurrentConnectHostInfo. UpdateHostList, SetInviteAlert and
 * ClearAllJoinIn queue their work on the UI dispatcher, so other threads may call them.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace PellaTia
{
    /// <summary>
    /// W_SyncMain.xaml 的互動邏輯
    /// </summary>
    public partial class W_SyncMain : Window
    {
        public W_SyncMain()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            CSyncUI.SystemEvents_DisplaySettingsChanged(sender, null);

            // When Init returns false, the user sees a message and the window closes before any
            // room actions are available.
            if (!CSyncData.Init())
            {
                MessageBox.Show("Not Support!");
                Close();
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The server is stopped before CSyncControl is disposed.
            CSyncServer.Stop();
            CSyncControl.Dispose();
        }

        private void Button_Min_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ThumbTop_Move(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Button_AddRoom_Click(object sender, RoutedEventArgs e)
        {
            CSyncUI.Show_CreateRoom();

            // The dialog sets CreateRoom to true only through its create button, so closing it
            // with exit skips this block.
            if (CSyncUI.CreateRoom)
            {
                // Along with the dialog's clamping, the > 0 checks turn away negative sizes that
                // the dialog leaves unchanged.
                if (!String.IsNullOrWhiteSpace(CSyncData.GroupRoomName) && 
                    CSyncData.GridCols_I > 0 &&
                    CSyncData.GridRows_I > 0)
                {
                    Label_ControlGroup_Name.Content = "Name : " + CSyncData.GroupRoomName;
                    Label_ControlGroup_HostIP.Content = "IP : " + CSyncData.LocalAddress;
                    Canvas_ControlGroup.Visibility = Visibility.Visible;
                    // Adding another room stays disabled until the trash handler enables it again.
                    CSyncUI._SyncMain.Button_AddRoom.IsEnabled = false;
                    /* 初始清除所有加入等待 */
                    ClearAllJoinIn();
                    // ClearAllJoinIn only queues its unticking on the dispatcher, so it has not
                    // run yet when Show_ControlGroup is called here.
                    CSyncUI.Show_ControlGroup();
                }
                else Canvas_ControlGroup.Visibility = Visibility.Collapsed;

                // The flag is reset so that a later dialog closed without confirming is not taken
                // as a new room.
                CSyncUI.CreateRoom = false;
            }
        }

        private void Button_InviteAlert_Click(object sender, RoutedEventArgs e)
        {
            CSyncUI.Show_GroupInviteRoom();
        }

        private void Button_Control_Click(object sender, RoutedEventArgs e)
        {
            /* 初始清除所有加入等待 */
            ClearAllJoinIn();
            CSyncUI.Show_ControlGroup();
        }

        private void Button_Trash_Click(object sender, RoutedEventArgs e)
        {
            // Only WaitMaster falls back to Native; any other running mode is left as it is when
            // the room panel is hidden.
            if (CSyncControl.RunningMode == EnumRunningMode.WaitMaster) CSyncControl.RunningMode = EnumRunningMode.Native;
            Canvas_ControlGroup.Visibility = Visibility.Collapsed; 
            CSyncUI._SyncMain.Button_AddRoom.IsEnabled = true;
        }

        internal void UpdateHostList()
        {
            StackPanel_HostList.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Each room reserves 156 units of height, for example 468 for three rooms.
                StackPanel_HostList.Height = CSyncData.List_SyncGroupRoom_Buffer.Count * 156;

                /* 處理 StackPanel's 介面 */
                if (StackPanel_HostList.Children.Count < CSyncData.List_SyncGroupRoom_Buffer.Count)
                {
                    var NewUCHostListCount = CSyncData.List_SyncGroupRoom_Buffer.Count - StackPanel_HostList.Children.Count;
                    for (int i = 0; i < NewUCHostListCount; i++) StackPanel_HostList.Children.Add(new UC_HostList());
                }
                else if(StackPanel_HostList.Children.Count > CSyncData.List_SyncGroupRoom_Buffer.Count)
                {
                    // Removes from the end: with 4 rows and 1 room it removes indexes 3, 2 and 1.
                    for (int i = StackPanel_HostList.Children.Count; i > CSyncData.List_SyncGroupRoom_Buffer.Count; i--) StackPanel_HostList.Children.RemoveAt(i - 1);

                }

                UC_HostList _UC_HostList = null;
                // After the resize above, the child count equals the buffer count, so the i <
                // Children.Count guard holds for every index.
                for (int i = 0; i < CSyncData.List_SyncGroupRoom_Buffer.Count; i++)
                {
                    if (i < StackPanel_HostList.Children.Count)
                    {
                        _UC_HostList = (StackPanel_HostList.Children[i] as UC_HostList);
                        _UC_HostList.RemoteHostID = CSyncData.List_SyncGroupRoom_Buffer[i].ID;
                        _UC_HostList.Label_PCName.Content = CSyncData.List_SyncGroupRoom_Buffer[i].GroupRoomName;
                        _UC_HostList.Label_PCInfo.Content = CSyncData.List_SyncGroupRoom_Buffer[i].HostIP;

                        // With no current connection every row is unticked. Otherwise only the row
                        // whose RemoteHostID equals the connected host's ID is ticked.
                        if(CSyncData.CurrentConnectHostInfo == null)
                        {
                            _UC_HostList.CheckBox_SwitchMode.IsChecked = false;
                        }
                        else
                        {
                            _UC_HostList.CheckBox_SwitchMode.IsChecked = _UC_HostList.RemoteHostID.Equals(CSyncData.CurrentConnectHostInfo.ID);
                        }
                    }
                }
            }));
        }

        internal void SetInviteAlert(Boolean Status)
        {
            Button_InviteAlert.Dispatcher.BeginInvoke(new Action(() => 
            {
                // True shows the invite alert button and false collapses it, so it takes no layout
                // space.
                Button_InviteAlert.Visibility = Status ? Visibility.Visible : Visibility.Collapsed;
            }));
        }

        public void ClearAllJoinIn()
        {
            StackPanel_HostList.Dispatcher.BeginInvoke(new Action(() => 
            {
                // Each child is cast to UC_HostList, which matches the only control type
                // UpdateHostList adds to this panel.
                foreach (UC_HostList _UC_HostList in StackPanel_HostList.Children)
                {
                    _UC_HostList.CheckBox_SwitchMode.IsChecked = false;
                }
            }));
        }
    }
}
