using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Diagnostics;

namespace NorvaVik
{
    /// <summary>
    /// InfoWindow.xaml 的互動邏輯
    /// </summary>
    public partial class InfoWindow : Window
    {
        public String sTitle = App.sAppTitleName;
        public Boolean bInfo = false;

        public InfoWindow()
        {
            InitializeComponent();

            this.Title = App.sAppTitleName;
            // The title has "PELRAVEL" removed and is trimmed before " Information" is appended to
            // form the heading.
            tk_Information.Inlines.Add(new Run(App.sAppTitleName.Replace("PELRAVEL","").Trim() + " Information"));
            // Two line breaks leave one blank line between the heading and the version line.
            tk_Information.Inlines.Add(new LineBreak());
            tk_Information.Inlines.Add(new LineBreak());
            tk_Information.Inlines.Add(new Run("Version : " + App.sAppVersion));
            tk_Information.Inlines.Add(new LineBreak());
            tk_Information.Inlines.Add(new Run("Copyright © 2015 SyvaNo INT'L CO., LTD."));
            tk_Information.Inlines.Add(new LineBreak());
            tk_Information.Inlines.Add(new Run("All Rights Reserved."));
        }

        private void bt_Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With UseShellExecute set to true, the shell opens the address in the default
                // browser; any launch error is caught and ignored, so the click then does nothing.
                Process.Start(new ProcessStartInfo("http://www.pelravel.example/") { UseShellExecute = true });
            }
            catch (Exception)
            {
            }
        }

        private void bt_InfoClose_Click(object sender, RoutedEventArgs e)
        {
            bInfo = false;
            // Hide keeps the window object usable; after Close, a later Show on the same instance
            // would throw.
            Hide();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button to be held down, which this handler's event
            // guarantees, and it lets the window be moved from any point on it.
            DragMove();
        }


    }
}
