/*
 * Shows one selectable connection row, placed by its index, and tells the caller which row was
 * picked. The index is stored at construction and passed back as the sender of the caller's
 * handler when the row's button is clicked or its canvas gets a left mouse-up; checking and
 * unchecking the button swap the label's brush between two resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace NorvaVik
{
    /// <summary>
    /// UC_Information_Child.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Information_Child : UserControl
    {
        private delegate void TimerDispatcherDelegate();

        private int index = -1;

        //點選後將index傳回, 代碼為Send_bt_Conn_Item_Click_Handler
        event EventHandler Send_bt_Conn_Item_Click_Handler;

        public UC_Information_Child(int _index, double _dHeight, EventHandler _Conn_List_Handler, string _GroupName = "")
        {
            InitializeComponent();

            index = _index;

            Send_bt_Conn_Item_Click_Handler += _Conn_List_Handler;

            // Rows stack by top margin: index 3 with height 40 sits 40 × 3 = 120 units down.
            this.Margin = new Thickness(0, index * _dHeight, 0, 0);

            bt_Conn_Item.GroupName = _GroupName;
        }

        private void bt_Conn_Item_Checked(object sender, RoutedEventArgs e)
        {
            tk_Conn.Foreground = (SolidColorBrush)this.FindResource("tk_Conn_Foreground_Color_down");
        }

        private void bt_Conn_Item_Unchecked(object sender, RoutedEventArgs e)
        {
            tk_Conn.Foreground = (SolidColorBrush)this.FindResource("tk_Conn_Foreground_Color_default");
        }

        private void Cv_Info_Child_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Checking the button first keeps its state and label colour in step with a click on
            // the canvas.
            bt_Conn_Item.IsChecked = true;

            Send_bt_Conn_Item_Click_Handler(index, e);
        }

        private void bt_Conn_Item_Click(object sender, RoutedEventArgs e)
        {
            Send_bt_Conn_Item_Click_Handler(index, e);
        }
    }
}
