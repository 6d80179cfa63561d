/*
 * Shows one lighting effect on the panel's extension path. SetStyleEffect maps an effect index to
 * a named style resource and tags the path "Stop". It then pauses, fills the path with the
 * requested colour at full opacity, applies the style and tags it "Start".
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_7B40_1.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_7B40_1 : UserControl
    {
        System.Windows.Style StyleResource = null;
        int SleepTime = 100;
        /// <summary>
        /// Valid In_StyleIndex values are 0 to 7, with 7 giving "Animation_CPUTemp"; any other
        /// value throws IndexOutOfRangeException before the path changes.
        /// </summary>
        string[] ItemStylesName = new string[]
        {
            "Animation_Off",
            "Animation_NoAnimation",
            "Animation_Breathing",
            "Animation_Flashing",
            "Animation_Doubleflashing",
            "Animation_Random",
            "Animation_Music",
            "Animation_CPUTemp"
        };
        public UC_Panel_7B40_1()
        {
            InitializeComponent();
        }
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as System.Windows.Style;

            //stop
            Path_extend.Tag = "Stop";

            //wait storyboard
            System.Threading.Thread.Sleep(SleepTime);

            //color
            Path_extend.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));


            // The fill above reads In_ColorValue[0..2] as red, green and blue, so {0x00, 0x80,
            // 0xFF} gives opaque blue-ish. If no Style was found, the path keeps that colour with
            // its old style and the "Stop" Tag.
            if (StyleResource != null)
            {
                //Item Style
                Path_extend.Style = StyleResource;

                //start
                Path_extend.Tag = "Start";
            }

        }
    }
}
