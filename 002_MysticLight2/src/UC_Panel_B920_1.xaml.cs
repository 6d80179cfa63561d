/*
 * Previews effects on two shapes, Path1 and Path2, which always receive the same fill, style and
 * Tag. SetStyleEffect stops the saved storyboard, then either starts the Rainbow storyboard or
 * applies the named style after setting both Tags to "Stop" and pausing 100 ms.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Threading;

namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_B920_1.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_B920_1 : UserControl
    {
        /// <summary>
        /// Holds the Rainbow storyboard from the last call so it can be stopped before a new
        /// effect.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[1];
        private int SleepTime = 100;
        /// <summary>
        /// In_StyleIndex must be 0 to 4; the name chosen here drives both the branch taken and the
        /// resource key looked up.
        /// </summary>
        private string[] ItemStylesName = new string[] { "Animation_Off", "Animation_NoAnimation",
        "Animation_Breathing", "Animations_Rainbow", "Animation_MusicColor"};

        public UC_Panel_B920_1()
        {
            InitializeComponent();
        }

        Style StyleResource;
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            // close all animations
            for (int storyboardIndex = 0; storyboardIndex < Array_Storyboard.Length; storyboardIndex++)
            {
                if (Array_Storyboard[storyboardIndex] != null)
                {
                    Array_Storyboard[storyboardIndex].Stop();
                }
            }

            // Only index 3 takes this branch; both Tags stay "Stop" and the fills are not touched.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                Path1.Tag = "Stop";
                Path2.Tag = "Stop";
                Thread.Sleep(SleepTime);
                Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                if (Array_Storyboard[0] != null)
                {
                    Array_Storyboard[0].Begin();
                }
            }
            else
            {
                // find Style
                this.StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                Path1.Tag = "Stop";
                Path2.Tag = "Stop";
                Thread.Sleep(SleepTime);

                // Index 2 (Breathing) paints both paths red and index 4 (MusicColor) keeps their
                // fills. Indices 0 and 1 use In_ColorValue bytes 0, 1 and 2 as red, green and
                // blue.
                if (ItemStylesName[In_StyleIndex].IndexOf("Breathing") >= 0)
                {
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                }
                else if (ItemStylesName[In_StyleIndex].IndexOf("Music") < 0)
                {
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                // Both paths get the style before either Tag is set to "Start"; if the style is
                // missing, both stay "Stop".
                if (this.StyleResource != null)
                {
                    Path1.Style = this.StyleResource;
                    Path2.Style = this.StyleResource;
                    Path1.Tag = "Start";
                    Path2.Tag = "Start";
                }
            }
        }
    }
}
