/*
 * Previews effects on a single shape, Path1. SetStyleEffect stops the one saved storyboard, then
 * either starts the Rainbow storyboard or applies a named style. The style path sets Tag to
 * "Stop", pauses 100 ms, and sets "Start" only if the style was found.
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
    /// UC_Panel_B919_1.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_B919_1 : UserControl
    {
        /// <summary>
        /// Single slot holding the Rainbow storyboard so the next call can stop it.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[1];
        private int SleepTime = 100;
        private string[] ItemStylesName = new string[] { "Animation_Off", "Animation_NoAnimation",
        "Animation_Breathing", "Animations_Rainbow", "Animation_MusicColor"};

        public UC_Panel_B919_1()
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

            // Only index 3, "Animations_Rainbow", has the plural prefix; this branch leaves
            // Path1.Tag at "Stop" and the fill unchanged.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                Path1.Tag = "Stop";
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
                Thread.Sleep(SleepTime);

                // Breathing (index 2) forces red regardless of In_ColorValue, and MusicColor
                // (index 4) keeps the current fill. Off and NoAnimation use bytes 0, 1 and 2 as
                // red, green and blue.
                if (ItemStylesName[In_StyleIndex].IndexOf("Breathing") >= 0)
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                else if (ItemStylesName[In_StyleIndex].IndexOf("Music") < 0)
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                // Without a matching style, Tag stays "Stop" and the old style remains.
                if (this.StyleResource != null)
                {
                    Path1.Style = this.StyleResource;
                    Path1.Tag = "Start";
                }
            }
        }
    }
}
