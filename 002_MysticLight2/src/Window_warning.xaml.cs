/*
 * Warning dialog that sizes itself from App.WarningWindowViewSize on load and on each
 * display-settings change, moves when its top thumb is dragged, and hides instead of closing on
 * confirm, so the instance held in App.window_warning can be shown again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace MysticLight2
{
    /// <summary>
    /// Window_warning.xaml 的互動邏輯
    /// </summary>
    public partial class Window_warning : Window
    {
        public Window_warning()
        {
            InitializeComponent();

            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
        }

        private void DisplayChangeUpdateUISize()
        {
            // Scale 451/2160 ≈ 0.209 and ratio ≈ 3.62: on a 1040-high work area at 96 DPI, height
            // ≈ 217 and width ≈ 785.
            double dScale = App.WarningWindowViewSize.Height / 2160f;
            double dRatio = App.WarningWindowViewSize.Width / App.WarningWindowViewSize.Height;

            App.GetResolutionAndDpi(this, dScale, dRatio);

            // Update viewbox size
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
            this.DragMove();
        }

        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }
    }
}
