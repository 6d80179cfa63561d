/*
 * Window that lists pending group invitations from CSyncData.List_SyncGroupInvite_Buffer as radio
 * buttons. UpdateGroupInviteList makes the panel's child count match the buffer and rebinds each
 * button to a BindingData_HostItem. Checking a button stores its ItemID in SelectID. The join
 * click looks that ID up in the buffer, sends a 0301 message to the inviting host, removes the
 * invitation, marks host info as changed, and closes the window through CSyncUI.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PellaTia
{
    public partial class W_GroupInviteRoom : Window
    {
        /// <summary>
        /// ID of the last checked invitation. It stays empty until a radio button is checked, so
        /// joining with nothing selected just closes the window.
        /// </summary>
        private string SelectID = "";

        public W_GroupInviteRoom()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            CSyncUI.SystemEvents_DisplaySettingsChanged(sender, null);
            UpdateGroupInviteList();
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            CSyncUI.Close_GroupInviteRoom();
        }

        private void ThumbTop_Move(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void RadioButton_Buffer_Checked(object sender, RoutedEventArgs e)
        {
            // The DataContext is the BindingData_HostItem that UpdateGroupInviteList assigned to
            // this button.
            SelectID = ((sender as RadioButton).DataContext as BindingData_HostItem).ItemID;
        }

        private void Button_JoinInviteGroup_Click(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrWhiteSpace(SelectID))
            {
                // The lookup is by ID, so if the invitation has left the buffer since it was
                // checked, Find returns null and nothing is sent.
                var SelectInfo = CSyncData.List_SyncGroupInvite_Buffer.Find(x => x.ID.Equals(SelectID));

                // The message is "0301" followed by this machine's ID, running mode, version code,
                // room name and machine name, each preceded by '%', and formatted with
                // CultureInfoUS.
                if (SelectInfo != null)
                {
                    /// 加入群組成功
                    CSyncSend.SendData(SelectInfo.HostIP, String.Format(CBaseData.CultureInfoUS, "0301%{0}%{1}%{2}%{3}%{4}",
                                                                        CSyncData.ID,
                                                                        CSyncData.RunningModeValue,
                                                                        CSyncData.VersionCode,
                                                                        CSyncData.GroupRoomName,
                                                                        CSyncData.MachineName
                                                                       )
                                      );
                    
                    // Removing the accepted invitation means the next list rebuild no longer shows
                    // it, and SyncHostInfo_Changed flags the host data for whatever code polls it.
                    CSyncData.List_SyncGroupInvite_Buffer.Remove(SelectInfo);
                    CSyncData.SyncHostInfo_Changed = true;
                }
            }
    
            // The window closes whether or not a join was sent.
            CSyncUI.Close_GroupInviteRoom();
        }

        internal void UpdateGroupInviteList()
        {
            // BeginInvoke queues the rebuild on the panel's UI thread, so this can be called from
            // any thread, but the changes are applied later rather than before the call returns.
            StackPanel_GroupInviteList.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Each entry reserves 176 units of height, for example 528 for three invitations,
                // while each button is 150 high.
                StackPanel_GroupInviteList.Height = CSyncData.List_SyncGroupInvite_Buffer.Count * 176;

                /* 處理 StackPanel's 介面 */
                if (StackPanel_GroupInviteList.Children.Count < CSyncData.List_SyncGroupInvite_Buffer.Count)
                {
                    // Controls are only added or removed at the end, and existing buttons are
                    // reused and rebound below.
                    var NewRadioButtonCount = CSyncData.List_SyncGroupInvite_Buffer.Count - StackPanel_GroupInviteList.Children.Count;
                    for (int i = 0; i < NewRadioButtonCount; i++) StackPanel_GroupInviteList.Children.Add(new RadioButton());
                }
                else if (StackPanel_GroupInviteList.Children.Count > CSyncData.List_SyncGroupInvite_Buffer.Count)
                {
                    // Removes from the end down to the buffer count: with 5 children and 2
                    // invitations it removes indexes 4, 3 and 2.
                    for (int i = StackPanel_GroupInviteList.Children.Count; i > CSyncData.List_SyncGroupInvite_Buffer.Count; i--) StackPanel_GroupInviteList.Children.RemoveAt(i - 1);
                }

                RadioButton _RadioButton_controlButton = null;
                for (int i = 0; i < StackPanel_GroupInviteList.Children.Count; i++)
                {
                    _RadioButton_controlButton = (StackPanel_GroupInviteList.Children[i] as RadioButton);
                    _RadioButton_controlButton.Width = StackPanel_GroupInviteList.Width;
                    _RadioButton_controlButton.Height = 150;
                    // The style is looked up by key from this window's resources, so that key must
                    // exist or the button gets a null style.
                    _RadioButton_controlButton.Style = FindResource("Style_RadioButton_GroupInvite") as Style;
                    _RadioButton_controlButton.Tag = i;
                    _RadioButton_controlButton.Checked += new RoutedEventHandler(RadioButton_Buffer_Checked);

                    // A fresh binding object is built on every update, so each button shows the
                    // buffer entry at its index.
                    var _BindingData = new BindingData_HostItem();
                    _BindingData.ItemID = CSyncData.List_SyncGroupInvite_Buffer[i].ID;
                    _BindingData.ItemDisplayStr = CSyncData.List_SyncGroupInvite_Buffer[i].GroupRoomName;
                    _BindingData.ItemHostIP = CSyncData.List_SyncGroupInvite_Buffer[i].HostIP;
                    _RadioButton_controlButton.DataContext = _BindingData;
                }
            }));
        }
    }
}
