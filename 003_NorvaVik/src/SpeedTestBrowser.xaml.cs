/*
 * Shows a web page in an embedded WebBrowser inside a draggable window titled with the application
 * name. Navigation starts when the window has loaded. After each navigation, the control's
 * underlying browser object is put into silent mode so that script error dialogs stay hidden. The
 * close button closes the window for good.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

namespace NorvaVik
{
    /// <summary>
    /// SpeedTestBrowser.xaml 的互動邏輯
    /// </summary>
    public partial class SpeedTestBrowser : Window
    {
        public SpeedTestBrowser()
        {
            InitializeComponent();

            this.Title = App.sAppTitleName;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void bt_Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            wb_Speed_Test_Browser.Navigate("http://www.cfosspeed.de/speed-test/speed-test_en.htm");
        }

        private void wb_Speed_Test_Browser_Navigated(object sender, NavigationEventArgs e)
        {
            HideJsScriptErrors(sender as WebBrowser);
        }

        private void HideJsScriptErrors(WebBrowser wb)
        {
            // The WPF WebBrowser does not expose the Silent setting, so the private field that
            // holds the native browser is read by name; if no such field exists, the method
            // returns without effect.
            System.Reflection.FieldInfo fi = typeof(WebBrowser).GetField(
                "_axIWebBrowser2",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (fi == null)
                return;

            // The field stays null until the native browser has been created, which is why this
            // runs from Navigated and not from the constructor.
            Object browser = fi.GetValue(wb);
            if (browser == null)
                return;

            // Sets Silent to true through a late-bound property call on the native object.
            browser.GetType().InvokeMember(
                "Silent",
                System.Reflection.BindingFlags.SetProperty,
                null,
                browser,
                new object[] { true });
        }

        private void wb_Speed_Test_Browser_LoadCompleted(object sender, NavigationEventArgs e)
        {
        }

        private void bt_test_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
