/*
 * Dialog that edits the room name and grid size held in CSyncData and reports the outcome through
 * CSyncUI.CreateRoom. On load it fills its boxes from CSyncData. Key filtering and TextChanged
 * keep the create button disabled until the name has at least 3 characters and the sizes are in
 * range. The create click writes the values back, derives the double copies and the total cell
 * count, and sets CreateRoom to true; exit sets it to false.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace PellaTia
{
    public partial class W_CreateRoom : Window
    {
        public W_CreateRoom()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Reuses the display-settings handler, passing this window as sender and no event
            // arguments.
            CSyncUI.SystemEvents_DisplaySettingsChanged(sender, null);

            TextBox_RoomName.Text = CSyncData.GroupRoomName;
            TextBox_ColsSize.Text = CSyncData.GridCols_I.ToString();
            TextBox_RowsSize.Text = CSyncData.GridRows_I.ToString();
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            CSyncUI.CreateRoom = false;
            Close();
        }

        private void ThumbTop_Move(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Button_CreateRoom_Click(object sender, RoutedEventArgs e)
        {
            int GridCols, GridRows;

            CSyncData.GroupRoomName = TextBox_RoomName.Text;
            if (!int.TryParse(TextBox_ColsSize.Text, out GridCols)) GridCols = 0;
            if (!int.TryParse(TextBox_RowsSize.Text, out GridRows)) GridRows = 0;
            // A box that fails to parse becomes 0, and anything from 0 up to the minimum is
            // raised: "7" becomes 13 columns and "" becomes 5 rows. No upper limit is applied
            // here; the 30 cap is enforced only by TextChanged disabling the button.
            if (GridCols >= 0 && GridCols < 13) GridCols = 13;
            if (GridRows >= 0 && GridRows < 5) GridRows = 5;
            CSyncData.GridCols_I = GridCols;
            CSyncData.GridRows_I = GridRows;

            // The double fields are plain copies of the integer sizes just stored.
            CSyncData.GridCols_D = CSyncData.GridCols_I;
            CSyncData.GridRows_D = CSyncData.GridRows_I;

            // For example, 13 columns by 5 rows gives 65 cells.
            CSyncData.GridTotals = CSyncData.GridCols_I * CSyncData.GridRows_I;

            // W_SyncMain's add-room handler reads this flag after CSyncUI.Show_CreateRoom returns.
            CSyncUI.CreateRoom = true;
            Close();
        }

        private void TextBox_ArraySize_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Drops every key except top-row digits, keypad digits, Backspace, Delete, Left and
            // Right, so keys such as Tab or minus never reach the box.
            if (
                (e.Key < Key.D0 || e.Key > Key.D9) && (e.Key < Key.NumPad0 || e.Key > Key.NumPad9) &&
                (e.Key != Key.Back && e.Key != Key.Delete && e.Key != Key.Left && e.Key != Key.Right)
                   ) e.Handled = true;
        }

        private void TextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Each length test runs before its int.TryParse, so an empty box short-circuits
            // instead of being parsed. Columns need two digits because 13 is the minimum.
            int Cols, Rows;
            // Examples: "12" columns fails Cols >= 13, "30" passes, "31" fails, and a two-letter
            // room name keeps the button disabled.
            Button_CreateRoom.IsEnabled = (TextBox_RoomName.Text.Length >= 3) &&
                                          (TextBox_ColsSize.Text.Length >= 2) && int.TryParse(TextBox_ColsSize.Text, out Cols) && Cols >= 13 && Cols <= 30 &&
                                          (TextBox_RowsSize.Text.Length >= 1) && int.TryParse(TextBox_RowsSize.Text, out Rows) && Rows >= 5 && Rows <= 30;
        }
    }
}
