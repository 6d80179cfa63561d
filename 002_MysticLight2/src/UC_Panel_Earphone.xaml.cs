/*
 * Applies a lighting preview to the control's two paths for the two listed device identifiers. It
 * stops any stored storyboard, marks both paths "Stop" and waits. It then fills both paths with
 * the given colour and gives them a Style found under "Animation_" plus the effect name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Threading;
namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_Earphone.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_Earphone : UserControl
    {
        Style StyleResource;
        Storyboard[] Array_Storyboard = new Storyboard[1];
        private int SleepTime = 100;
        public UC_Panel_Earphone()
        {
            InitializeComponent();
        }

        public void SetStyleEffect(string MainDevice, SyncData.EnumStyle style, byte[] In_ColorValue)
        {
            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                if (Array_Storyboard[i] != null)
                {
                    Array_Storyboard[i].Stop();
                }
            }
            // Both paths are tagged "Stop" before the pause, so they stay stopped unless a
            // matching Style is found below.
            Path1.Tag = Path2.Tag = "Stop";
            Thread.Sleep(SleepTime);
            string keyName = "Animation";


            switch (MainDevice)
            {
                case "VID_1532&PID_0510":
                // Either identifier takes the same branch, and any other device only leaves the
                // paths stopped; In_ColorValue must hold at least three bytes, used as red, green
                // and blue.
                case "VID_1B1C&PID_0A17":
                    {
                        //在此設置初始值
                        StyleResource = this.TryFindResource(keyName + "_" + style) as Style;
                        Path1.Fill = Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        if (StyleResource != null)
                        {
                            Path1.Style = Path2.Style = StyleResource;
                            Path1.Tag = Path2.Tag = "Start";
                        }
                    }
                    break;
            }
        }
    }
}
