/*
 * Code-behind for a Yes/No dialog that scales itself to the current display and records the user's
 * answer in bSelection. The size is computed on Loaded and again on every display settings change.
 * Both buttons set the flag and hide the window, so the caller reads the answer after the dialog
 * returns.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using Microsoft.Win32;

namespace MysticLight2
{
    /// <summary>
    /// Window_CSDK_warning.xaml 的互動邏輯
    /// </summary>
    /// 
    public partial class Window_CSDK_warning : Window
    {
        /// <summary>
        /// False until Yes is pressed; No resets it, so a reused window does not keep an earlier
        /// answer.
        /// </summary>
        public bool bSelection = false;
        public Window_CSDK_warning()
        {
            InitializeComponent();
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
        }

        /// <summary>
        /// Scales the window against a 2160-pixel reference height. A 1080-high view gives 0.5, and
        /// the aspect ratio is width over height. App.GetResolutionAndDpi receives both values and
        /// sizes the window, and the view box is then set to match.
        /// </summary>
        private void DisplayChangeUpdateUISize()
        {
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

        //======================================================================//
        //
        //[ThumbTop_Move]                                                 
        //
        //========================================================================
        //
        private void ThumbTop_Move(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            bSelection = true;
            // Hide, not Close, keeps the window object usable, so it can be shown again and its
            // flag read afterwards.
            this.Hide();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            bSelection = false;
            this.Hide();
        }
    }
}
