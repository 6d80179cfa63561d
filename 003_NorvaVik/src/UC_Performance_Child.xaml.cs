/*
 * One selectable row of a list, placed at a vertical offset taken from its index. Clicking the
 * button or the surrounding canvas raises a callback with that index as sender. The button's
 * Checked and Unchecked states swap the name text between two brushes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace NorvaVik
{
    /// <summary>
    /// UC_Performance_Child.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Performance_Child : UserControl
    {
        // 事件.
        event EventHandler Send_bt_Per_App_Item_Click_Handler;

        /// <summary>
        /// Passed as sender so the receiver knows which row was chosen.
        /// </summary>
        int index = -1;
        public UC_Performance_Child(int _index, double _dHeight, EventHandler _Per_App_Handler, string _GroupName = "")
        {
            InitializeComponent();

            index = _index;

            Send_bt_Per_App_Item_Click_Handler += new EventHandler(_Per_App_Handler);

            // A top margin of index × height stacks the rows, so index 3 with height 40 starts at
            // 120.
            this.Margin = new System.Windows.Thickness(0, _index * _dHeight, 0, 0); // 以 StackPanel 方式.

            bt_Per_App_Item.GroupName = _GroupName;
        }

        private void bt_Per_App_Item_Checked(object sender, RoutedEventArgs e)
        {
            tk_App_Name.Foreground = (SolidColorBrush)FindResource("tk_Per_App_Item_Foreground_down");
        }

        private void bt_Per_App_Item_Unchecked(object sender, RoutedEventArgs e)
        {
            tk_App_Name.Foreground = (SolidColorBrush)FindResource("tk_Per_App_Item_Foreground_default");
        }

        private void Cv_Per_Child_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        { // 目的方便滑鼠點擊的時候連其他區域也考慮進來.
            // Checking the button first applies the selected brush, and only then does the
            // callback run.
            bt_Per_App_Item.IsChecked = true;
            Send_bt_Per_App_Item_Click_Handler(index, e);
        }

        private void bt_Per_App_Item_Click(object sender, RoutedEventArgs e)
        {
            Send_bt_Per_App_Item_Click_Handler(index, e);
        }
    }
}
