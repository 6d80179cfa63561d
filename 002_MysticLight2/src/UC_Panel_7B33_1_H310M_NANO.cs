/*
 * Applies a lighting effect to the panel's audio path. SetStyleEffect turns the effect index into
 * a style resource key and tags the path "Stop". It then sleeps 100 ms, sets an opaque white fill,
 * and only when the style exists assigns it and tags the path "Start".
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_7B33_1_H310M_NANO.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_7B33_1_H310M_NANO : UserControl
    {
        System.Windows.Style StyleResource = null;
        int SleepTime = 100;
        /// <summary>
        /// Accepted effect indexes are 0 to 5; for example 3 selects "Animation_Flashing", and
        /// anything outside the range throws IndexOutOfRangeException.
        /// </summary>
        string[] ItemStylesName = new string[]
        {
            "Animation_Off", 
            "Animation_NoAnimation", 
            "Animation_Breathing", 
            "Animation_Flashing", 
            "Animation_Doubleflashing",
            "Animation_Random"
        };
        public UC_Panel_7B33_1_H310M_NANO()
        {
            InitializeComponent();
        }
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as System.Windows.Style;

            //stop
            Path_audio.Tag = "Stop";

            //wait storyboard
            System.Threading.Thread.Sleep(SleepTime);

            //color
            Path_audio.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF));


            // A failed lookup skips both the style change and the "Start" Tag, so the path stays
            // stopped in white.
            if (StyleResource != null)
            {
                //Item Style
                Path_audio.Style = StyleResource;

                //start
                Path_audio.Tag = "Start";
            }

        }
    }
}
