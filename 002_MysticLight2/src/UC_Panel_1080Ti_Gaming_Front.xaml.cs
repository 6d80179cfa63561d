/*
 * Applies an effect to the single front shape, Path1, by looking up a WPF style named after the
 * chosen effect and assigning it between a "Stop" and a "Start" Tag, with a blocking SleepTime
 * pause before the switch. Whenever the method sets the fill, it uses opaque red (ARGB 255, 255,
 * 0, 0) rather than the colour bytes passed in.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MysticLight2
{
    /// <summary>
    /// Interaction logic for UC_Panel_1080Ti_Gaming_Front.xaml
    /// </summary>
    public partial class UC_Panel_1080Ti_Gaming_Front : UserControl
    {
        // 指定樣式的變數與陣列
        Style StyleResource = null;
        /// <summary>
        /// One storyboard slot; SetStyleEffect stops any entry held here before applying a style.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[1];
        int SleepTime = 100;

        /// <summary>
        /// Valid In_StyleIndex values are 0 to 6; any other value throws IndexOutOfRangeException.
        /// </summary>
        string[] ItemStylesName = new string[] { "Animation_Off", 
                                                  "Animation_NoAnimation",
                                                  "Animation_Breathing", 
                                                  "Animation_Flashing", 
                                                  "Animation_Doubleflashing",
                                                  "Animation_Random",
                                                  "Animation_Music"};

        public UC_Panel_1080Ti_Gaming_Front()
        {
            InitializeComponent();
        }

        // 設定樣式與動畫(Thread必須要使用)
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            for (int index = 0; index < Array_Storyboard.Length; index++)
            {
                if (Array_Storyboard[index] != null)
                {
                    Array_Storyboard[index].Stop();     // Join Rainbow Mode 停止所有Storyboard
                }
            }
            // The style is looked up once for both branches. It is null when the key is missing or
            // the resource is not a Style.
            StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
            // 一致性
            if (In_AllArea)
            {
                // In the joint branch the Tag is set to "Stop" and the pause runs even when no
                // style is found, which leaves the Tag at "Stop".
                Path1.Tag = "Stop";
                System.Threading.Thread.Sleep(SleepTime);
                Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 0xff, 0x00, 0x00));     // Background Color(Red)
                if (StyleResource != null)
                {
                    Path1.Style = StyleResource;
                    Path1.Tag = "Start";
                }
            }
            else if (In_Area > -1) // 個別
            {
                // For any In_Area of 0 or more the fill changes, but the stop, pause and style
                // swap happen only when the style exists.
                Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 0xff, 0x00, 0x00));     // Background Color(Red)
                if (StyleResource != null)
                {
                    Path1.Tag = "Stop";
                    System.Threading.Thread.Sleep(SleepTime);
                    Path1.Style = StyleResource;
                    Path1.Tag = "Start";
                }
            }
        }
    }
}
