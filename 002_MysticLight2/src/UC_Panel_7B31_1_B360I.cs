/*
 * Shows one lighting effect on the panel's two shape paths. SetStyleEffect maps an effect index to
 * a named style resource and tags both paths "Stop". It then pauses, paints both in the requested
 * colour at full opacity, applies the style and tags them "Start". Both paths always end up with
 * the same fill, style and Tag.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_7B31_1_B360I.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_7B31_1_B360I : UserControl
    {
        /// <summary>
        /// Holds the result of the latest lookup and is overwritten on every call.
        /// </summary>
        System.Windows.Style StyleResource = null;
        int SleepTime = 100;
        /// <summary>
        /// Resource keys by effect index, so In_StyleIndex must be 0 to 10 (10 gives
        /// "Animation_Flashing_cycle"); any other value throws IndexOutOfRangeException before
        /// either path changes.
        /// </summary>
        string[] ItemStylesName = new string[]
        {
            "Animation_Off", 
            "Animation_NoAnimation", 
            "Animation_Breathing", 
            "Animation_Flashing", 
            "Animation_Doubleflashing",
            "Animation_Random", 
            "Animation_MusicColor", 
            "Animation_CPUTemp",
            "Animation_Rainbow",
            "Animation_Breathing_cycle",
            "Animation_Flashing_cycle"
        };
        public UC_Panel_7B31_1_B360I()
        {
            InitializeComponent();
        }
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            // TryFindResource searches this control, its ancestors and the application resources,
            // and the as-cast gives null when the key is missing or the resource is not a Style.
            StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as System.Windows.Style;

            //stop
            Path_extend.Tag = "Stop";
            Path1.Tag = "Stop";

            //wait storyboard
            System.Threading.Thread.Sleep(SleepTime);

            //color
            Path_extend.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
            // In_ColorValue needs at least three bytes, read as red, green and blue, so {0xFF,
            // 0x00, 0x00} gives opaque red. This local Fill outranks any Fill setter inside the
            // applied style.
            Path1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));


            // When no style is found, both paths keep their previous style with the new colour and
            // stay tagged "Stop".
            if (StyleResource != null)
            {
                //Item Style
                Path1.Style = StyleResource;
                Path_extend.Style = StyleResource;

                //start
                Path_extend.Tag = "Start";
                // The Tag changes only after the style is assigned, so "Start" always meets the
                // new style.
                Path1.Tag = "Start";
            }

        }
    }
}
