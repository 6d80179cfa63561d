/*
 * Provides a settings panel that mirrors two values held by the main window: the RWIN expansion
 * flag in c_gset and the first path in the IP list of c_iplist. The constructor fills the controls
 * from those objects, looks up an install directory in the registry to find a setup program, and
 * subscribes to the main window's update event, which reloads both values. The checkbox handlers
 * write changes back to the main window's objects. A button runs the setup program elevated and
 * keeps the main window disabled until the program exits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Diagnostics;

namespace NorvaVik
{
    public partial class UC_Advanced_Page : UserControl
    {
        /// <summary>
        /// The constructor dereferences this at once, so the main window passed in must not be
        /// null.
        /// </summary>
        MainWindow ThisMainWindow;
        /// <summary>
        /// Stays empty when the registry key or its install_dir value is missing or empty, and the
        /// WiFi button then does nothing.
        /// </summary>
        String sWiFiPointAppPath = "";

        /// <summary>
        /// Stays false until the end of the constructor, so Checked or Unchecked raised while the
        /// constructor sets the IP checkbox neither checks the file nor clears the list.
        /// </summary>
        Boolean bEnableEdit;

        public UC_Advanced_Page(MainWindow _MainWindow)
        {
            InitializeComponent();

            ThisMainWindow = _MainWindow;

            // Auto RWIN // check rwin expansion
            ch_Adv_Auto_RWIN.IsChecked = ThisMainWindow.c_gset.expand_rwin;

            // IP blocker // Specified IP range list
            if (ThisMainWindow.c_iplist.sIplists.Count() > 0)
            {
                // Only the first list entry is shown, and the box is ticked whenever the list
                // holds at least one entry.
                tb_Adv_IP_Blocker.Text = ThisMainWindow.c_iplist.sIplists[0];
                ch_Adv_IP_Blocker.IsChecked = true;
            }
            else
            {
                ch_Adv_IP_Blocker.IsChecked = false;
            }

            // Check cFosSpeed WiFi Access Point App.
            String regKey = @"SOFTWARE\cFos\cFosSpeed";
            
            String _path = "";
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;
            // OpenSubKey returns null when the key does not exist, which the next check handles.
            Microsoft.Win32.RegistryKey rkSub = rk.OpenSubKey(regKey);
            
            if(rkSub != null)
                _path = (String)rkSub.GetValue("install_dir");
            
            // The file name is appended by plain concatenation, so the stored directory must end
            // with a separator: for example, C:\Dir\ gives C:\Dir\setup.exe.
            if(_path != "" && _path != null)
                sWiFiPointAppPath = _path + @"setup.exe";

            ThisMainWindow.Update_Advanced_Handler += Update_Advanced_Handler;

            bEnableEdit = true;
        }

        private void Update_Advanced_Handler(object sender, EventArgs e)
        {
            // Reloads the settings object before its flag is read into the checkbox.
            ThisMainWindow.c_gset.refresh();
            ch_Adv_Auto_RWIN.IsChecked = ThisMainWindow.c_gset.expand_rwin;

            if (ThisMainWindow.c_iplist.sIplists.Count() > 0)
            {
                tb_Adv_IP_Blocker.Text = ThisMainWindow.c_iplist.sIplists[0];

                // Here bEnableEdit is already true, so turning the box on from off raises Checked,
                // which checks again that the path just placed in the text box names an existing
                // file.
                ch_Adv_IP_Blocker.IsChecked = true;
            }
            else
            {
                ch_Adv_IP_Blocker.IsChecked = false;
            }
        }

        private void ch_Adv_Auto_RWIN_Unchecked(object sender, RoutedEventArgs e)
        {
            ThisMainWindow.c_gset.c_expand_rwin(false);

            // Reading the flag back keeps the checkbox in step with the stored setting; when they
            // already agree, assigning IsChecked raises no further event.
            ch_Adv_Auto_RWIN.IsChecked = ThisMainWindow.c_gset.expand_rwin;
        }

        private void ch_Adv_Auto_RWIN_Checked(object sender, RoutedEventArgs e)
        {
            ThisMainWindow.c_gset.c_expand_rwin(true);

            ch_Adv_Auto_RWIN.IsChecked = ThisMainWindow.c_gset.expand_rwin;
        }

        private void ch_Adv_IP_Blocker_Checked(object sender, RoutedEventArgs e)
        {
            if (bEnableEdit)
            {
                // An empty path or a path with no file behind it shows a localized message and
                // unticks the box, which raises Unchecked and clears the list.
                if (tb_Adv_IP_Blocker.Text != "" && System.IO.File.Exists(tb_Adv_IP_Blocker.Text))
                {
                    // Replaces the list with a single-element list that holds the chosen path.
                    ThisMainWindow.c_iplist.iplist_ex = new List<string> { tb_Adv_IP_Blocker.Text };
                }
                else
                {
                    MessageBox.Show((String)this.FindResource("Str_msg_File_Not_Found"), App.sAppTitleName, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    ch_Adv_IP_Blocker.IsChecked = false;
                }
            }
        }

        private void ch_Adv_IP_Blocker_Unchecked(object sender, RoutedEventArgs e)
        {
            if (bEnableEdit)
            {
                ThisMainWindow.c_iplist.clear();
            }
        }

        private void bt_Adv_IP_Reset_Click(object sender, RoutedEventArgs e)
        {
            // Unticking first raises Unchecked, which clears the list, and only then is the text
            // emptied.
            ch_Adv_IP_Blocker.IsChecked = false;
            tb_Adv_IP_Blocker.Text = "";
        }

        private void bt_Adv_IP_Search_Click(object sender, RoutedEventArgs e)
        {
            // Set filter for file extension and default file extension
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".txt";
            // ShowDialog returns false or null when the dialog is cancelled, so only a result of
            // true goes on.
            dlg.Filter = "Text documents (.txt)|*.txt|DAT files(*.dat)|*.dat";

            // Display OpenFileDialog by calling ShowDialog method
            Nullable<bool> result = dlg.ShowDialog();

            // Get the selected file name and display in a TextBox
            if (result == true)
            {
                String filename = dlg.FileName;

                tb_Adv_IP_Blocker.Text = filename;

                if (ch_Adv_IP_Blocker.IsChecked.Value)
                {
                    // With the blocker already on, the new file replaces the list at once; with it
                    // off, the path only waits in the text box until ticking the box checks it.
                    ThisMainWindow.c_iplist.clear();
                    ThisMainWindow.c_iplist.iplist_ex = new List<string> { tb_Adv_IP_Blocker.Text };
                }
            }
        }

        private void bt_Adv_WiFi_Point_Click(object sender, RoutedEventArgs e)
        {
            if (sWiFiPointAppPath != "" && sWiFiPointAppPath != null)
            {
                // The main window is re-enabled after the catch, so it comes back even when the
                // launch fails or the elevation prompt is declined.
                ThisMainWindow.IsEnabled = false; // suspend main window

                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = sWiFiPointAppPath;
                psi.Arguments = "-virtual_wifi";
                // The runas verb asks for elevation and works only with UseShellExecute set to
                // true.
                psi.Verb = "runas";
                psi.UseShellExecute = true;
                try
                {
                    Process THISPROCESS = new Process();
                    THISPROCESS.StartInfo = psi;
                    THISPROCESS.Start();
                    // WaitForExit blocks the UI thread, so the whole interface stops responding
                    // until the launched program exits.
                    THISPROCESS.WaitForExit();
                }
                catch (Exception)
                { }

                ThisMainWindow.IsEnabled = true; // resume main window
            }
        }
    }
}
