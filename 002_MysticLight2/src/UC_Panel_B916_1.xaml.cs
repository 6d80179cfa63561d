/*
 * Drives this panel's six paths from a style index. Names starting with "Animations" play a
 * Storyboard resource over all paths, and every other name applies a Style resource to each path.
 * Slot 0 of Array_Storyboard keeps the last storyboard begun, so each call stops it before
 * anything new starts. In_AllArea is never read, and only area 0 or a negative area gets past the
 * first check.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MysticLight2
{
    public partial class UC_Panel_B916_1
    {
        /// <summary>
        /// Entries are resource keys, and the prefix picks the branch. "Animation_Music", without
        /// the "s", is applied as a Style, not a Storyboard.
        /// </summary>
        private readonly string[] ItemStylesName = new string[]
        {
            "Animation_Off",
            "Animation_NoAnimation",
            "Animation_Breathing",
            "Animations_Marquee",
            "Animations_Meteor",
            "Animations_Lighting",
            "Animations_ColorShift",
            "Animations_Random",
            "Animation_Music",
            "Animations_Kaleidoscope",
            "Animations_Bricks",
            "Animations_Waterfall",
            "Animations_Pendulum"
        };
        private Style StyleResource;
        /// <summary>
        /// One slot is enough because each storyboard here spans all six paths. Each new lookup
        /// overwrites it.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[1];
        /// <summary>
        /// Milliseconds the calling thread blocks between setting Tags to "Stop" and applying the
        /// next effect.
        /// </summary>
        private int SleepTime = 100;

        public UC_Panel_B916_1()
        {
            this.InitializeComponent();
        }

        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, Byte[] In_ColorValue)
        {
            // Any area above 0 leaves the panel untouched, including a running storyboard. For
            // example, In_Area 1 returns here, while 0 and -1 carry on.
            if (In_Area > 0) { return; }

            for (int i = 0; i < this.Array_Storyboard.Length; i++)
            {
                if (this.Array_Storyboard[i] != null)
                {
                    this.Array_Storyboard[i].Stop();
                }
            }

            // IndexOf returns 0 only when the name begins with "Animations". So "Animation_Off",
            // with no "s", goes to the else branch.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                Path1.Tag = "Stop";
                Path2.Tag = "Stop";
                Path3.Tag = "Stop";
                Path4.Tag = "Stop";
                Path5.Tag = "Stop";
                Path6.Tag = "Stop";

                // All six Tags are already "Stop" when the thread sleeps. This also happens for
                // negative areas.
                Thread.Sleep(SleepTime);

                // Only Random and Waterfall take the caller's colour, read as bytes 0, 1 and 2 for
                // red, green and blue. Other storyboards keep the fills the paths already had.
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Random") ||
                    ItemStylesName[In_StyleIndex].Equals("Animations_Waterfall"))
                {
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                // A key with no Storyboard resource leaves slot 0 null, so nothing plays and the
                // next call has nothing to stop.
                this.Array_Storyboard[0] = (TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard);

                if (this.Array_Storyboard[0] != null)
                {
                    this.Array_Storyboard[0].Begin();
                }
            }
            else
            {
                this.StyleResource = (TryFindResource(ItemStylesName[In_StyleIndex]) as Style);

                // A negative area here only records StyleResource. Fill, opacity, Tag and Style
                // stay as they were, unlike in the storyboard branch.
                if (In_Area > -1)
                {
                    // Breathing ignores In_ColorValue and paints red. Every other style uses the
                    // first three bytes of In_ColorValue.
                    if (ItemStylesName[In_StyleIndex].Equals("Animation_Breathing"))
                    {
                        Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path6.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    }
                    else
                    {
                        Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        Path6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    }

                    if (this.StyleResource != null)
                    {
                        // "Animation_Off" hides the paths with opacity 0. Any other style sets
                        // opacity back to 1, so a style chosen after Off is visible.
                        Path1.Opacity = ItemStylesName[In_StyleIndex].Equals("Animation_Off") ? 0 : 1;
                        Path2.Opacity = ItemStylesName[In_StyleIndex].Equals("Animation_Off") ? 0 : 1;
                        Path3.Opacity = ItemStylesName[In_StyleIndex].Equals("Animation_Off") ? 0 : 1;
                        Path4.Opacity = ItemStylesName[In_StyleIndex].Equals("Animation_Off") ? 0 : 1;
                        Path5.Opacity = ItemStylesName[In_StyleIndex].Equals("Animation_Off") ? 0 : 1;
                        Path6.Opacity = ItemStylesName[In_StyleIndex].Equals("Animation_Off") ? 0 : 1;

                        // Order: Tags go to "Stop", the thread waits SleepTime, the Style is
                        // swapped, then Tags go to "Start". If no Style was found, only the fills
                        // change.
                        Path1.Tag = "Stop";
                        Path2.Tag = "Stop";
                        Path3.Tag = "Stop";
                        Path4.Tag = "Stop";
                        Path5.Tag = "Stop";
                        Path6.Tag = "Stop";

                        Thread.Sleep(SleepTime);
                        Path1.Style = this.StyleResource;
                        Path2.Style = this.StyleResource;
                        Path3.Style = this.StyleResource;
                        Path4.Style = this.StyleResource;
                        Path5.Style = this.StyleResource;
                        Path6.Style = this.StyleResource;

                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                        Path3.Tag = "Start";
                        Path4.Tag = "Start";
                        Path5.Tag = "Start";
                        Path6.Tag = "Start";
                    }
                }
            }
        }
    }
}
