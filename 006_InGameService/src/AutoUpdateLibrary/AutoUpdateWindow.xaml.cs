using System.Windows;

namespace AutoUpdateLibrary
{
    /// <summary>
    /// The updater's message: one or two lines, an optional progress bar, Confirm (dialog result true) and Cancel (false).
    /// </summary>
    public partial class AutoUpdateWindow : Window
    {
        public AutoUpdateWindow(string message1, string message2 = null)
        {
            InitializeComponent();

            Message1TextBlock.Text = message1;
            Message2TextBlock.Text = message2;
            // Collapsed rather than Hidden, so a single message leaves no empty line.
            Message2TextBlock.Visibility = message2 == null ? Visibility.Collapsed : Visibility.Visible;
        }

        public Visibility ConfirmVisibility
        {
            get { return ConfirmButton.Visibility; }
            set { ConfirmButton.Visibility = value; }
        }

        public Visibility CancelVisibility
        {
            get { return CancelButton.Visibility; }
            set { CancelButton.Visibility = value; }
        }

        public Visibility ProgressVisibility
        {
            get { return DownloadProgressBar.Visibility; }
            set { DownloadProgressBar.Visibility = value; }
        }

        public int ProgressValue
        {
            get { return (int)DownloadProgressBar.Value; }
            // The bar's Value is a double, and reading it back truncates: 42.9 gives 42.
            set { DownloadProgressBar.Value = value; }
        }

        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog and returns this value.
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
