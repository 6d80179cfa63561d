/*
 * Holds the plain data objects the UI binds to, plus a static helper that opens, closes and
 * rescales the application's windows. CSyncUI keeps one static reference per window. Each Show_
 * method creates a window only when its reference is null. The modal windows have their reference
 * nulled once ShowDialog returns, and the non-modal ones keep theirs until the matching Close_
 * method runs. Show_ControlGroup reads the main window, so it needs Show_SyncMain's window to be
 * open, and SetMouseCursor acts only while the control-group window exists.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Controls;
using SyncData;

namespace PellaTia
{
    /// <summary>
    /// Per-user row for binding; its setters raise no change notification, so a value changed after
    /// a binding has read it is not pushed to the UI.
    /// </summary>
    public class BindingData_UserItem
    {

        private string itemID;

        private string itemHostIP;

        private int itemPosIndex;

        private int itemShowIndex;

        private int itemStyleIndex;

        private Style itemRectStyle;

        private SolidColorBrush itemBrush;

        /// <summary>
        /// The setter stores the caller's array reference, so later writes to that array show
        /// through ItemColor.
        /// </summary>
        private byte[] itemColor;

        private int itemSyncStatus;

        private Visibility itemNetworkError;

        private bool itemPreview;

        public string ItemID
        {
            get
            {
                return itemID;
            }
            set
            {
                itemID = value;
            }
        }

        public string ItemHostIP
        {
            get
            {
                return itemHostIP;
            }
            set
            {
                itemHostIP = value;
            }
        }

        public int ItemPosIndex
        {
            get
            {
                return itemPosIndex;
            }
            set
            {
                itemPosIndex = value;
            }
        }

        public int ItemShowIndex
        {
            get
            {
                return itemShowIndex;
            }
            set
            {
                itemShowIndex = value;
            }
        }

        public int ItemStyleIndex
        {
            get
            {
                return itemStyleIndex;
            }
            set
            {
                itemStyleIndex = value;
            }
        }

        public Style ItemRectStyle
        {
            get
            {
                return itemRectStyle;
            }
            set
            {
                itemRectStyle = value;
            }
        }

        public SolidColorBrush ItemBrush
        {
            get
            {
                return itemBrush;
            }
            set
            {
                itemBrush = value;
            }
        }

        public byte[] ItemColor
        {
            get
            {
                return itemColor;
            }
            set
            {
                itemColor = value;
            }
        }

        public int ItemSyncStatus
        {
            get
            {
                return itemSyncStatus;
            }
            set
            {
                itemSyncStatus = value;
            }
        }

        public Visibility ItemNetworkError
        {
            get
            {
                return itemNetworkError;
            }
            set
            {
                itemNetworkError = value;
            }
        }

        public bool ItemPreview
        {
            get
            {
                return itemPreview;
            }
            set
            {
                itemPreview = value;
            }
        }
    }

    /// <summary>
    /// Host entry with an ID, a display string and an IP; like BindingData_UserItem it has no
    /// change notification.
    /// </summary>
    public class BindingData_HostItem
    {

        private string itemID;

        private string itemDisplayStr;

        private string itemHostIP;

        public string ItemID
        {
            get
            {
                return itemID;
            }
            set
            {
                itemID = value;
            }
        }

        public string ItemDisplayStr
        {
            get
            {
                return itemDisplayStr;
            }
            set
            {
                itemDisplayStr = value;
            }
        }

        public string ItemHostIP
        {
            get
            {
                return itemHostIP;
            }
            set
            {
                itemHostIP = value;
            }
        }
    }

    public static class CSyncUI
    {

        private static string ClassName = "CSyncUI";

        /// <summary>
        /// Set by the Show_ methods and reset to null when a modal window closes or a Close_ method
        /// runs.
        /// </summary>
        internal static W_SyncMain _SyncMain = null;

        internal static W_CreateRoom _CreateRoom = null;

        internal static W_ControlGroup _ControlGroup = null;

        internal static W_InviteRoom _InviteRoom = null;

        internal static W_GroupInviteRoom _GroupInviteRoom = null;

        internal static bool CreateRoom = false;

        /// <summary>
        /// A window sender rescales and repositions only its own tracked field, using the factor
        /// pair tied to that window type. A SystemEvents sender rescales all five fields with the
        /// same pairs but repositions none. Any other sender is ignored. The first branch acts on
        /// CSyncUI._SyncMain rather than on sender.
        /// </summary>
        internal static void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            if (sender is W_SyncMain)
            {
                CAPI.TransferScreenSize(CSyncUI._SyncMain, 0.71520000000000006, 0.6763);
                CAPI.TransferWindowPostion(CSyncUI._SyncMain, 0, 0);
            }
            else if (sender is W_CreateRoom)
            {
                CAPI.TransferScreenSize(CSyncUI._CreateRoom, 0.26039999999999996, 1.4285000000000001);
                CAPI.TransferWindowPostion(CSyncUI._CreateRoom, 0, 0);
            }
            else if (sender is W_ControlGroup)
            {
                CAPI.TransferScreenSize(CSyncUI._ControlGroup, 0.84500000000000008, 1.7588);
                CAPI.TransferWindowPostion(CSyncUI._ControlGroup, 0, 0);
            }
            else if (sender is W_InviteRoom)
            {
                CAPI.TransferScreenSize(CSyncUI._InviteRoom, 0.71520000000000006, 0.6763);
                CAPI.TransferWindowPostion(CSyncUI._InviteRoom, 0, 0);
            }
            else if (sender is W_GroupInviteRoom)
            {
                CAPI.TransferScreenSize(CSyncUI._GroupInviteRoom, 0.71520000000000006, 0.6763);
                CAPI.TransferWindowPostion(CSyncUI._GroupInviteRoom, 0, 0);
            }
            else if (sender is Microsoft.Win32.SystemEvents)
            {
                CAPI.TransferScreenSize(CSyncUI._SyncMain, 0.71520000000000006, 0.6763);
                CAPI.TransferScreenSize(CSyncUI._CreateRoom, 0.26039999999999996, 1.4285000000000001);
                CAPI.TransferScreenSize(CSyncUI._ControlGroup, 0.84500000000000008, 1.7588);
                CAPI.TransferScreenSize(CSyncUI._InviteRoom, 0.71520000000000006, 0.6763);
                CAPI.TransferScreenSize(CSyncUI._GroupInviteRoom, 0.71520000000000006, 0.6763);
            }
        }

        /// <summary>
        /// Blocks until the main window closes. RegEMControl values 1 and 2 become 3 for that time,
        /// and a 3 becomes 2 afterwards: 1 goes 1 → 3 → 2, 2 goes 2 → 3 → 2, and other values such
        /// as 0 are left alone. Always returns true.
        /// </summary>
        public static bool Show_SyncMain()
        {
            if (((CCLED.RegEMControl == 1) | (CCLED.RegEMControl == 2)))
                CCLED.RegEMControl = 3;
            if (CSyncUI._SyncMain == null)
                CSyncUI._SyncMain = new W_SyncMain();
            CSyncUI._SyncMain.ShowDialog();
            // A closed WPF window cannot be shown again, so dropping the reference makes the next
            // call build a new one.
            CSyncUI._SyncMain = null;
            if (CCLED.RegEMControl == 3)
                CCLED.RegEMControl = 2;
            return true;
        }

        /// <summary>
        /// Same modal pattern as Show_SyncMain, without the RegEMControl handling.
        /// </summary>
        internal static void Show_CreateRoom()
        {
            if (CSyncUI._CreateRoom == null)
                CSyncUI._CreateRoom = new W_CreateRoom();
            CSyncUI._CreateRoom.ShowDialog();
            CSyncUI._CreateRoom = null;
        }

        /// <summary>
        /// Dereferences _SyncMain, so the main window must already exist. While the dialog is open
        /// the main window's Canvas_Mask is visible and RunningMode is Master. Afterwards the mask
        /// collapses and RunningMode becomes WaitMaster, whatever it was before.
        /// </summary>
        internal static void Show_ControlGroup()
        {
            if (CSyncUI._ControlGroup == null)
                CSyncUI._ControlGroup = new W_ControlGroup();
            CSyncUI._SyncMain.Canvas_Mask.Visibility = System.Windows.Visibility.Visible;
            CSyncControl.RunningMode = EnumRunningMode.Master;
            CSyncUI._ControlGroup.ShowDialog();
            CSyncUI._SyncMain.Canvas_Mask.Visibility = System.Windows.Visibility.Collapsed;
            CSyncControl.RunningMode = EnumRunningMode.WaitMaster;
            CSyncUI._ControlGroup = null;
        }

        /// <summary>
        /// Non-blocking; a repeated call reuses the tracked instance, which stays set until
        /// Close_InviteRoom runs.
        /// </summary>
        internal static void Show_InviteRoom()
        {
            if (CSyncUI._InviteRoom == null)
                CSyncUI._InviteRoom = new W_InviteRoom();
            CSyncUI._InviteRoom.Show();
        }

        /// <summary>
        /// With no window open this only sets the reference to null.
        /// </summary>
        internal static void Close_InviteRoom()
        {
            if (CSyncUI._InviteRoom != null)
                CSyncUI._InviteRoom.Close();
            CSyncUI._InviteRoom = null;
        }

        /// <summary>
        /// Same non-modal pattern as Show_InviteRoom, paired with Close_GroupInviteRoom.
        /// </summary>
        internal static void Show_GroupInviteRoom()
        {
            if (CSyncUI._GroupInviteRoom == null)
                CSyncUI._GroupInviteRoom = new W_GroupInviteRoom();
            CSyncUI._GroupInviteRoom.Show();
        }

        internal static void Close_GroupInviteRoom()
        {
            if (CSyncUI._GroupInviteRoom != null)
                CSyncUI._GroupInviteRoom.Close();
            CSyncUI._GroupInviteRoom = null;
        }

        /// <summary>
        /// True shows the wait cursor app-wide and disables Polygon_Apply, and false restores both.
        /// The work is queued with BeginInvoke on the control-group window's dispatcher, so the
        /// caller returns at once and may be on another thread. With no control-group window open,
        /// nothing is queued.
        /// </summary>
        internal static void SetMouseCursor(bool In_Status)
        {
            if (CSyncUI._ControlGroup != null)
            {
                CSyncUI._ControlGroup.Dispatcher.BeginInvoke(new Action(delegate ()
           {
               if (In_Status)
               {
                   // Checked again because the window may be closed and the field nulled between
                   // queuing and running.
                   if (_ControlGroup != null)
                       _ControlGroup.Polygon_Apply.IsEnabled = false;
                   System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
               }
               else
               {
                   if (_ControlGroup != null)
                       _ControlGroup.Polygon_Apply.IsEnabled = true;
                   System.Windows.Input.Mouse.OverrideCursor = null;
               }
           }));
            }
        }
    }
}
