/*
 * Shows a message window whose close button hides it instead of closing it and clears the public
 * bMsg flag, so the instance can be reused.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorvaVik
{
    /// <summary>
    /// MsgWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MsgWindow : Window
    {
        public bool bMsg = false;

        public MsgWindow()
        {
            InitializeComponent();
        }

        private void bt_InfoClose_Click(object sender, RoutedEventArgs e)
        {
            bMsg = false;
            Hide();
        }
    }
}
