/*
 * Code-behind for a Save/Cancel dialog that scales itself to the display on Loaded and on every
 * display settings change. Each button records the choice in bSave and hides the window, so the
 * caller reads the flag once the dialog returns.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using Microsoft.Win32;

namespace MysticLight2
{
    /// <summary>
    /// Window_Confirmation.xaml 的互動邏輯
    /// </summary>
    public partial class Window_confirmation : Window
    {
        /// <summary>
        /// Cancel resets it to false, so a reused window does not carry over an earlier Save.
        /// </summary>
        public bool bSave = false;

        public Window_confirmation()
        {
            InitializeComponent();
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
        }

        private void DisplayChangeUpdateUISize()
        {
            // Scales against a 2160-pixel reference height; for example, a 1080-high view gives
            // 0.5, passed to App.GetResolutionAndDpi along with width over height.
            double _ViewSize = (App.WarningWindowViewSize.Height / 2160);
            double _AspectRatio = (App.WarningWindowViewSize.Width / App.WarningWindowViewSize.Height);

            App.GetResolutionAndDpi(this, _ViewSize, _AspectRatio);

            MainViewBox.Width = this.Width;
            MainViewBox.Height = this.Height;
        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            DisplayChangeUpdateUISize();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DisplayChangeUpdateUISize();
        }

        private void ThumbTop_Move(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            this.bSave = true;
            // Hiding rather than closing keeps the window alive so bSave can be read and the
            // window shown again.
            this.Hide();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.bSave = false;
            this.Hide();
        }
    }
}
