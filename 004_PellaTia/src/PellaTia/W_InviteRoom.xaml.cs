/*
 * Window that lists hosts from CSyncData.List_SyncCanInvite_Buffer as check boxes, so the user can
 * invite several hosts at once. UpdateInviteList makes the panel's child count match the buffer
 * and rebinds each box by index. The invite click walks the ticked boxes, finds each host by ID,
 * marks it as Invitation and sends it a 0501 message, then closes the window through CSyncUI.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PellaTia
{
    public partial class W_InviteRoom : Window
    {
        public W_InviteRoom()
        {
            InitializeComponent();
        }

        public static void Debug()
        {
            // Writes the fixed text "Debug" to the console.
            Console.WriteLine("Debug");
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            CSyncUI.SystemEvents_DisplaySettingsChanged(sender, null);
            UpdateInviteList();
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            CSyncUI.Close_InviteRoom();
        }

        private void ThumbTop_Move(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Button_InviteUser_Click(object sender, RoutedEventArgs e)
        {
            // Only CheckBox children are considered, and ticked ones are matched back to the
            // buffer through the ItemID in their binding.
            for (int i = 0; i < StackPanel_InviteList.Children.Count; i++)
            {
                if(StackPanel_InviteList.Children[i] is CheckBox)
                {
                    if ((StackPanel_InviteList.Children[i] as CheckBox).IsChecked.Value)
                    {
                        BindingData_HostItem BindingData = (StackPanel_InviteList.Children[i] as CheckBox).DataContext as BindingData_HostItem;
                        // If the host has left the buffer since the list was built, Find returns
                        // null and that box is skipped.
                        var FindHost = CSyncData.List_SyncCanInvite_Buffer.Find(x => x.ID.Equals(BindingData.ItemID));
                        // The host's status is set to Invitation before the send. The 0501 message
                        // carries the same '%'-separated fields as the 0301 join message: ID,
                        // running mode, version code, room name and machine name.
                        if (FindHost != null)
                        {
                            /// 待機處理
                            FindHost.RunningStatus = EnumRunningMode.Invitation;
                            CSyncSend.SendData(FindHost.HostIP, String.Format(CBaseData.CultureInfoUS, "0501%{0}%{1}%{2}%{3}%{4}",
                                                                                CSyncData.ID,
                                                                                CSyncData.RunningModeValue,
                                                                                CSyncData.VersionCode,
                                                                                CSyncData.GroupRoomName,
                                                                                CSyncData.MachineName
                                                                               ));
                        }
                    }
                }
            }

            // The window closes whether or not any host was ticked.
            CSyncUI.Close_InviteRoom();
        }

        internal void UpdateInviteList()
        {
            // The rebuild is queued on the UI thread through BeginInvoke, so it runs later and can
            // be requested from any thread.
            StackPanel_InviteList.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Each host reserves 190 units of height, for example 380 for two hosts, while
                // each box is 150 high.
                StackPanel_InviteList.Height = CSyncData.List_SyncCanInvite_Buffer.Count * 190;

                /* 處理 StackPanel's 介面 */
                if (StackPanel_InviteList.Children.Count < CSyncData.List_SyncCanInvite_Buffer.Count)
                {
                    // New boxes are appended at the end, so earlier boxes keep their positions.
                    var NewCheckBoxCount = CSyncData.List_SyncCanInvite_Buffer.Count - StackPanel_InviteList.Children.Count;
                    for (int i = 0; i < NewCheckBoxCount; i++) StackPanel_InviteList.Children.Add(new CheckBox());
                }
                else if (StackPanel_InviteList.Children.Count > CSyncData.List_SyncCanInvite_Buffer.Count)
                {
                    // Existing boxes are reused and only their DataContext is replaced; a box
                    // keeps its tick only while it still binds the same host.
                    for (int i = StackPanel_InviteList.Children.Count; i > CSyncData.List_SyncCanInvite_Buffer.Count; i--) StackPanel_InviteList.Children.RemoveAt(i - 1);
                }

                CheckBox _CheckBox_controlButton = null;
                for (int i = 0; i < StackPanel_InviteList.Children.Count; i++)
                {
                    _CheckBox_controlButton = (StackPanel_InviteList.Children[i] as CheckBox);
                    _CheckBox_controlButton.Width = StackPanel_InviteList.Width;
                    _CheckBox_controlButton.Height = 150;
                    // The style comes from this window's resources by key, so that key must exist.
                    _CheckBox_controlButton.Style = FindResource("Style_CheckBox_Invite") as Style;
                    _CheckBox_controlButton.Tag = i;

                    var _BindingData = new BindingData_HostItem();
                    _BindingData.ItemID = CSyncData.List_SyncCanInvite_Buffer[i].ID;
                    // Entries are labelled with the machine name, whereas the group-invite list
                    // shows room names.
                    _BindingData.ItemDisplayStr = CSyncData.List_SyncCanInvite_Buffer[i].MachineName;
                    _BindingData.ItemHostIP = CSyncData.List_SyncCanInvite_Buffer[i].HostIP;
                    var _OldBindingData = _CheckBox_controlButton.DataContext as BindingData_HostItem;
                    // A tick survives only while the box at this index still binds the same ID.
                    // For example, if host A at index 0 is replaced by host B, the box is
                    // unticked. A newly added box has no binding, so it also starts unticked.
                    if (_OldBindingData == null || !Object.Equals(_OldBindingData.ItemID, _BindingData.ItemID)) _CheckBox_controlButton.IsChecked = false;
                    _CheckBox_controlButton.DataContext = _BindingData;
                }
            }));
        }
    }
}
