// Stand-in for the overlay renderer (the browser_renderer process): it plays no video; its overlay window shows the stream's service, URL and volume, and it reports that window (overlaywnd=) and a click that hides it (overlayenabled=0) to the service as the renderer does.
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;

namespace InGameService
{
    public class BrowserRenderer
    {
        Window overlayWindow;
        TextBlock videoTextBlock;
        string videoText = "";
        int volume = 100;

        public void Play(string service, string url, int disableAntiScaling)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (overlayWindow == null)
                {
                    videoTextBlock = new TextBlock { Foreground = Brushes.White, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(8) };
                    overlayWindow = new Window { WindowStyle = WindowStyle.None, ResizeMode = ResizeMode.NoResize, ShowInTaskbar = false, ShowActivated = false, Topmost = true, Background = Brushes.Black, Content = videoTextBlock };
                    // a click on the overlay hides it, and the service tells the host so (overlayenabled=0)
                    overlayWindow.MouseLeftButtonUp += (s, e) => Task.Run(() => DXHook.ReportToService("overlayenabled=0"));
                    overlayWindow.Show();

                    int overlayWnd = new WindowInteropHelper(overlayWindow).Handle.ToInt32();
                    Task.Run(() => DXHook.ReportToService("overlaywnd=" + overlayWnd));
                }

                RenderOptions.SetBitmapScalingMode(videoTextBlock, disableAntiScaling == 1 ? BitmapScalingMode.NearestNeighbor : BitmapScalingMode.HighQuality);
                videoText = service + ": " + url;
                showText();
            });
        }

        public void SetVolume(int volume)
        {
            this.volume = volume;
            Application.Current.Dispatcher.Invoke(showText);
        }

        public void Stop()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                overlayWindow?.Close();
                overlayWindow = null;
                videoTextBlock = null;
            });
        }

        private void showText()
        {
            if (videoTextBlock != null)
                videoTextBlock.Text = videoText + "\nvolume " + volume;
        }
    }
}
