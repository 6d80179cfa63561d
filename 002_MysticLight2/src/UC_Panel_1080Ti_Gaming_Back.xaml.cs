/*
 * Previews a lighting effect on one shape, Path1, chosen by an index into ItemStylesName.
 * SetStyleEffect stops the storyboard saved by the previous call. It then either starts a
 * "_rainbow" storyboard, or sets Path1's fill and named style with a 100 ms pause after Path1.Tag
 * is set to "Stop".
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
    /// UC_Panel_1080Ti_Gaming_Back.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_1080Ti_Gaming_Back : UserControl
    {
        /// <summary>
        /// One slot, holding the rainbow storyboard last started so the next call can stop it.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[1];
        Style StyleResource;
        public bool bSingleSide = false;
        private int SleepTime = 100;

        private string[] ItemStylesName = new string[] { "Animation_Off", "Animation_NoAnimation",
        "Animation_Breathing", "Animation_Flashing", "Animation_Doubleflashing", "Animation_Random", "Animation_Music"};

        public UC_Panel_1080Ti_Gaming_Back()
        {
            InitializeComponent();
        }

        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue, bool bRainbowMode = false)
        {
            // Only all-area calls or area 0 reach the code below; other areas return before
            // anything is stopped.
            if (In_AllArea == false && In_Area != 0)
            {
                return;
            }

            // close all animations
            for (int storyboardIndex = 0; storyboardIndex < Array_Storyboard.Length; storyboardIndex++)
            {
                if (Array_Storyboard[storyboardIndex] != null)
                {
                    Array_Storyboard[storyboardIndex].Stop();
                }
            }

            // Off and NoAnimation ignore rainbow mode; for example, index 2 with rainbow on looks
            // up "Animation_Breathing_rainbow".
            if (bRainbowMode == true && !ItemStylesName[In_StyleIndex].Equals("Animation_Off") &&
                !ItemStylesName[In_StyleIndex].Equals("Animation_NoAnimation"))
            {
                Path1.Tag = "Stop";
                Thread.Sleep(SleepTime);
                Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_rainbow") as Storyboard;
                if (Array_Storyboard[0] != null)
                {
                    Array_Storyboard[0].Begin();
                }
            }
            else
            {
                // find Style
                this.StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                // bSingleSide forces opaque white and skips In_ColorValue; otherwise bytes 0, 1
                // and 2 are red, green and blue.
                if (bSingleSide)
                {
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                }
                else
                {
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }
                if (this.StyleResource != null)
                {
                    // If no style is found, Tag and Style stay as they were.
                    Path1.Tag = "Stop";
                    Thread.Sleep(SleepTime);
                    this.Path1.Style = this.StyleResource;
                    Path1.Tag = "Start";
                }
            }
        }
    }
}
