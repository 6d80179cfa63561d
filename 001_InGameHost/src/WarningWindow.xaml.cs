using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;
using InGameCommonLibrary;

namespace InGameHost
{
    /// <summary>
    /// A notice (isNotice true) or a warning to the user, with an optional link opened through the
    /// shell.
    /// </summary>
    public partial class WarningWindow : Window
    {
        public WarningWindow(string message, bool isNotice)
        {
            InitializeComponent();
            this.TitleTextBlock.Text = isNotice ? "Notice" : "Warning";
            this.MessageTextBlock.Text = message;
        }

        public WarningWindow(string message, bool isNotice, string linkText, Uri link) : this(message, isNotice)
        {
            this.LinkRun.Text = linkText;
            this.LinkHyperlink.NavigateUri = link;
            this.LinkTextBlock.Visibility = Visibility.Visible;
        }

        private void LinkHyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo(e.Uri.OriginalString) { UseShellExecute = true });
            }
            catch (Win32Exception ex)
            {
                Log.LogMessage("Link " + e.Uri.OriginalString + ":" + ex.Message);
            }
            e.Handled = true;
        }

        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
