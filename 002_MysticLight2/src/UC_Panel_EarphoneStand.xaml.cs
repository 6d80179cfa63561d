/*
 * Single-path version of the same preview logic. Stored storyboards are stopped, the path is
 * tagged "Stop" and the thread blocks for SleepTime milliseconds. Only the listed device then gets
 * a colour and a Style named after the effect.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Threading;
namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_EarphoneStand.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_EarphoneStand : UserControl
    {
        Style StyleResource;
        Storyboard[] Array_Storyboard = new Storyboard[1];
        private int SleepTime = 100;
        public UC_Panel_EarphoneStand()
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
            Path1.Tag = "Stop";
            Thread.Sleep(SleepTime);
            string keyName = "Animation";


            switch (MainDevice)
            {
                case "VID_1B1C&PID_0A34":
                    {
                        //在此設置初始值
                        StyleResource = this.TryFindResource(keyName + "_" + style) as Style;
                        Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        // The fill is set even when the lookup fails; a missing or non-Style
                        // resource leaves the previous style in place with the Tag still "Stop",
                        // and a value named X looks up "Animation_X".
                        if (StyleResource != null)
                        {
                            Path1.Style = StyleResource;
                            Path1.Tag = "Start";
                        }
                    }
                    break;
            }
        }
    }
}
