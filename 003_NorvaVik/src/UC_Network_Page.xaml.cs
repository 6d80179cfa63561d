/*
 * Binds the main window's bandwidth limits (c_set.rx_limit and tx_limit) to two text boxes and an
 * enable checkbox, with -1 meaning no limit. Values are shown divided by 1000, and typed values
 * are stored multiplied by 1000. The constructor and the main window's Update_Network_Handler
 * event push c_set into the controls. The checkbox and text box handlers push edits back through
 * c_rx_limit and c_tx_limit, then re-read with refresh. Setting IsChecked from code runs the same
 * Checked or Unchecked handlers, so the text boxes must be filled before the checkbox is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;

namespace NorvaVik
{
    /// <summary>
    /// UC_Network_Page.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Network_Page : UserControl
    {
        /// <summary>
        /// Owner window whose c_set holds the limits that this page reads and writes; every handler
        /// goes through it.
        /// </summary>
        MainWindow ThisMainWindow;
        public UC_Network_Page(MainWindow _MainWindow)
        {
            InitializeComponent();
            ThisMainWindow = _MainWindow;

            // Negative values are not shown, so a -1 limit leaves the box empty; integer division
            // shows 512000 as "512" and 1500 as "1".
            if (ThisMainWindow.c_set.rx_limit >= 0) // 如果數字有意義.
            {
                tb_Net_Download_Speed.Text = (ThisMainWindow.c_set.rx_limit / 1000).ToString();
            }
            if (ThisMainWindow.c_set.tx_limit >= 0) // 如果數字有意義.
            {
                tb_Net_Upload_Speed.Text = (ThisMainWindow.c_set.tx_limit / 1000).ToString();
            }

            // The checkbox is set after both boxes are filled because checking it runs the Checked
            // handler, which parses the boxes back into c_set.
            if (ThisMainWindow.c_set.rx_limit == -1 && ThisMainWindow.c_set.tx_limit == -1)
            {
                ch_Enable_Bandwidth_Control.IsChecked = false;
            }
            else
            {
                ch_Enable_Bandwidth_Control.IsChecked = true;
            }

            // From here on, each raise of this main-window event re-syncs the page from c_set.
            ThisMainWindow.Update_Network_Handler += Update_Network_Handler;
        }

        /// <summary>
        /// Re-reads c_set and mirrors it into the controls; when both limits are -1, only the
        /// checkbox changes and the boxes keep their text.
        /// </summary>
        private void Update_Network_Handler(object sender, EventArgs e)
        {
            ThisMainWindow.c_set.refresh();

            if (ThisMainWindow.c_set.rx_limit == -1 && ThisMainWindow.c_set.tx_limit == -1)
            {
                ch_Enable_Bandwidth_Control.IsChecked = false;
            }
            else
            {
                // The text boxes are synced first because the Checked handler reads them back into c_set.
                tb_Net_Download_Speed.Text = ThisMainWindow.c_set.rx_limit >= 0 ? (ThisMainWindow.c_set.rx_limit / 1000).ToString() : "";
                tb_Net_Upload_Speed.Text = ThisMainWindow.c_set.tx_limit >= 0 ? (ThisMainWindow.c_set.tx_limit / 1000).ToString() : "";
                ch_Enable_Bandwidth_Control.IsChecked = true;
            }
        }

        /// <summary>
        /// Commits each non-empty box scaled by 1000 (for example "256" becomes 256000), then
        /// refreshes; if neither limit ended up set, it warns and unchecks itself, which runs the
        /// Unchecked handler.
        /// </summary>
        private void ch_Enable_Bandwidth_Control_Checked(object sender, RoutedEventArgs e)
        {
            if (tb_Net_Download_Speed.Text != "")
            {
                ThisMainWindow.c_set.c_rx_limit(Convert.ToInt64(tb_Net_Download_Speed.Text) * 1000);
            }
            if (tb_Net_Upload_Speed.Text != "")
            {
                ThisMainWindow.c_set.c_tx_limit(Convert.ToInt64(tb_Net_Upload_Speed.Text) * 1000);
            }
            ThisMainWindow.c_set.refresh();

            if (ThisMainWindow.c_set.rx_limit == -1 && ThisMainWindow.c_set.tx_limit == -1)
            {
                MessageBox.Show((string)FindResource("Str_msg_Enable_Bandwidth_Control"), App.sAppTitleName, MessageBoxButton.OK, MessageBoxImage.Warning);
                ch_Enable_Bandwidth_Control.IsChecked = false;
            }
        }

        /// <summary>
        /// Writing -1 to both limits is how the whole feature is switched off.
        /// </summary>
        private void ch_Enable_Bandwidth_Control_Unchecked(object sender, RoutedEventArgs e)
        {
            ThisMainWindow.c_set.c_rx_limit(-1);
            ThisMainWindow.c_set.c_tx_limit(-1);
        }


        /// <summary>
        /// Commits the download box when it loses focus while the feature is enabled; an empty or
        /// zero entry clears only rx_limit.
        /// </summary>
        private void tb_Net_Download_Speed_LostFocus(object sender, RoutedEventArgs e)
        {
            // 假設勾選啟用.
            if (ch_Enable_Bandwidth_Control.IsChecked.Value)
            {

                if (tb_Net_Download_Speed.Text != "" && Convert.ToInt64(tb_Net_Download_Speed.Text) > 0)
                {
                    ThisMainWindow.c_set.c_rx_limit(Convert.ToInt64(tb_Net_Download_Speed.Text) * 1000);
                }
                else
                {
                    ThisMainWindow.c_set.c_rx_limit(-1);
                    // 不能強制設置為-1; 這時可能只設定了tx_limit.
                    ThisMainWindow.c_set.refresh();

                    // The checkbox is cleared only when the upload limit is also -1, and clearing
                    // it runs the Unchecked handler.
                    if (ThisMainWindow.c_set.rx_limit == -1 && ThisMainWindow.c_set.tx_limit == -1)
                    {
                        ch_Enable_Bandwidth_Control.IsChecked = false;
                    }

                    tb_Net_Download_Speed.Text = "";
                }
            }
            else  // 假設未勾選啟用.
            {

                // While the feature is disabled nothing is stored; a typed 0 is simply blanked.
                if (tb_Net_Download_Speed.Text != "" && Convert.ToInt64(tb_Net_Download_Speed.Text) == 0)
                {
                    tb_Net_Download_Speed.Text = "";
                }
            }
        }
        /// <summary>
        /// Same flow as the download handler, applied to tx_limit and the upload box.
        /// </summary>
        private void tb_Net_Upload_Speed_LostFocus(object sender, RoutedEventArgs e)
        {
            if (ch_Enable_Bandwidth_Control.IsChecked.Value)
            {

                if (tb_Net_Upload_Speed.Text != "" && Convert.ToInt64(tb_Net_Upload_Speed.Text) > 0)
                {
                    ThisMainWindow.c_set.c_tx_limit(Convert.ToInt64(tb_Net_Upload_Speed.Text) * 1000);
                }
                else
                {
                    // 不能強制設置為-1; 這時可能只設定了rx_limit.
                    ThisMainWindow.c_set.c_tx_limit(-1);
                    ThisMainWindow.c_set.refresh();

                    if (ThisMainWindow.c_set.rx_limit == -1 && ThisMainWindow.c_set.tx_limit == -1)
                    {
                        ch_Enable_Bandwidth_Control.IsChecked = false;
                    }

                    tb_Net_Upload_Speed.Text = "";
                }
            }
            else
            {

                if (tb_Net_Upload_Speed.Text != "" && Convert.ToInt64(tb_Net_Upload_Speed.Text) == 0)
                {
                    tb_Net_Upload_Speed.Text = "";
                }
            }
        }


        /// <summary>
        /// Lets through only single characters '0' to '9' and swallows any other input; Enter moves
        /// focus onward, so the box's LostFocus handler commits the value.
        /// </summary>
        private void tb_Net_Upload_Speed_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (e.Text != "")
            {
                // Length is tested first, so char.Parse only ever sees one-character text.
                if (e.Text.Length > 1 || char.Parse(e.Text) < '0' || char.Parse(e.Text) > '9')
                {
                    e.Handled = true;

                    if (e.Text == "\r")
                    {
                        TextBox te = sender as TextBox; //强制转换
                        te.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                    else
                    {
                        tb_Net_Upload_Speed.Text = tb_Net_Upload_Speed.Text.Replace(e.Text, "");
                    }
                }
            }
        }
        /// <summary>
        /// Paste is cancelled so that text can only arrive through the digit filters.
        /// </summary>
        private void textBox_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Paste)
            {
                e.Handled = true;
            }
        }

        private void tb_Net_Download_Speed_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (e.Text != "")
            {
                if (e.Text.Length > 1 || char.Parse(e.Text) < '0' || char.Parse(e.Text) > '9')
                {
                    e.Handled = true;

                    if (e.Text == "\r")
                    {
                        TextBox te = sender as TextBox; //强制转换
                        te.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                    else
                    {
                        tb_Net_Download_Speed.Text = tb_Net_Download_Speed.Text.Replace(e.Text, "");
                    }
                }
            }

        }

        private void bt_Net_Test_Click(object sender, RoutedEventArgs e)
        {
            // UseShellExecute lets the operating system open the web address in its default
            // handler; the main window is disabled only while that call runs.
            ThisMainWindow.IsEnabled = false;
            Process.Start(new ProcessStartInfo("http://www.cfosspeed.de/speed-test/speed-test_en.htm") { UseShellExecute = true });
            ThisMainWindow.IsEnabled = true;
        }
    }
}
