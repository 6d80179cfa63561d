using System;
using InGameHostLibrary;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace InGameHost
{
    /// <summary>
    /// HelpWindow.xaml 的互動邏輯
    /// </summary>
    public partial class HelpWindow : Window
    {
        public HelpWindow(ObservableCollection<SupportedGame> supportedGameCollection)
        {
            InitializeComponent();

            this.SupportedGameList.ItemsSource = supportedGameCollection;

            // Any resize is immediately undone, pinning the window to the 933x530 size set in the
            // XAML.
            this.SizeChanged += delegate(object sender, SizeChangedEventArgs e)
            {
                this.Width = 933;
                this.Height = 530;
            };
            // Puts the same fixed size back after a resolution or display change.
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += delegate(object sender, EventArgs e)
            {
                this.Width = 933;
                this.Height = 530;
            };
            this.KeyUp += delegate(object sender, KeyEventArgs e)
            {
                if (e.Key == Key.Escape || e.Key == Key.Return)
                    this.Close();
            };


            // After playback ends, the overlay stays up for one more second before it is hidden.
            DispatcherTimer MediaEndedTimer = new DispatcherTimer();
            MediaEndedTimer.Interval = TimeSpan.FromMilliseconds(1000);
            MediaEndedTimer.Tick += delegate(object sender, EventArgs e)
            {
                MediaEndedTimer.Stop();
                this.TutorialMediaGrid.Visibility = Visibility.Hidden;
            };
            // Play and Stop only take effect in Manual mode, which also keeps the video from
            // starting when the window loads.
            this.TutorialMedia.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            this.TutorialMedia.MediaEnded += delegate(object sender, RoutedEventArgs e)
            {
                MediaEndedTimer.Start();
            };

            this.TutorialPlayButton.Click += delegate(object sender, RoutedEventArgs e)
            {
                // Cancels a hide still pending from the last ending, so a replay started within
                // that second is not hidden.
                MediaEndedTimer.Stop();
                this.TutorialMedia.Source = new Uri(App.CurrentDirectory + @"\Resources\tutorial.wmv", UriKind.RelativeOrAbsolute);
                this.TutorialMedia.Play();
                this.TutorialMediaGrid.Visibility = Visibility.Visible;
            };

            this.ConfirmButton.Click += delegate(object sender, RoutedEventArgs e)
            {
                // While the video shows, Confirm only closes the overlay; a second press closes
                // the window. Escape and Return close the window in both cases.
                if (this.TutorialMediaGrid.IsVisible == true)
                {
                    MediaEndedTimer.Stop();
                    this.TutorialMediaGrid.Visibility = Visibility.Hidden;
                    this.TutorialMedia.Stop();
                }
                else
                {
                    this.Close();
                }
            };
        }
    }
}
