/*
 * Previews lighting effects on five shapes, Path1 to Path5, addressed as zones 0 to 4.
 * SetStyleEffect first stops saved storyboards, then branches on the effect name. Keys starting
 * "Animations" run storyboards, while "Animation_" keys apply a Style to one zone or all five,
 * setting Tag to "Stop", pausing 100 ms, then setting "Start". The Animations field carries state
 * between calls: it marks a whole-panel effect, and the next Lighting or style call first resets
 * every path to red. Lighting keeps one storyboard per zone, so zones can change one at a time.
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
    /// UC_Panel_B918_1.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_B918_1 : UserControl
    {
        /// <summary>
        /// Slot i holds the Lighting storyboard for zone i. Slot 0 is also reused for any other
        /// whole-panel storyboard, so after such an effect slots 1 to 4 may still hold stopped
        /// Lighting storyboards.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[5];
        private int SleepTime = 100;
        /// <summary>
        /// Indexed by In_StyleIndex: the plural "Animations" prefix selects a storyboard, and
        /// "Animation_" selects a style. Indices 12 to 16 all share the Music key, and any index
        /// above 16 throws.
        /// </summary>
        private string[] ItemStylesName = new string[] { "Animation_Off", "Animation_NoAnimation",
        "Animation_Breathing", "Animation_Flashing", "Animation_Doubleflashing", "Animations_Marquee",
        "Animations_Meteor", "Animations_Stack", "Animations_Rainbow", "Animations_Lighting",
        "Animation_CPUTemp", "Animation_Random", "Animation_Music", "Animation_Music", "Animation_Music", "Animation_Music", "Animation_Music" };

        public UC_Panel_B918_1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True after a whole-panel storyboard, CPUTemp or Music effect has started. The next
        /// Lighting or style call sees it, resets all five paths to red with Tag "Stop", and clears
        /// it.
        /// </summary>
        bool Animations = false;
        Style StyleResource;
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            // close animations; a one-zone Lighting call leaves other zones' Lighting running
            for (int storyboardIndex = 0; storyboardIndex < Array_Storyboard.Length; storyboardIndex++)
            {
                // Example: zones 0 to 4 run Lighting and Animations is false. A Lighting call for
                // area 2 stops only slot 2, while any non-Lighting or all-area call stops every
                // slot.
                if (Array_Storyboard[storyboardIndex] != null &&
                    (Animations || In_AllArea || storyboardIndex == In_Area ||
                     !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")))
                {
                    Array_Storyboard[storyboardIndex].Stop();
                }
            }

            // IndexOf == 0 tests the prefix, so "Animation_Breathing" does not match while
            // "Animations_Marquee" does.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                // The pause happens on every storyboard call, Lighting included, before any fill
                // or Tag changes.
                Thread.Sleep(SleepTime);
                // Marquee, Meteor and Stack paint all five paths in the chosen colour before
                // starting; Rainbow and Lighting leave the fills as they are here.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_CPUTemp"))
                {
                    this.Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    // Only the first Lighting call after a whole-panel effect does this reset,
                    // since the flag is cleared here.
                    if (Animations == true)
                    {
                        Path1.Tag = "Stop";
                        Path2.Tag = "Stop";
                        Path3.Tag = "Stop";
                        Path4.Tag = "Stop";
                        Path5.Tag = "Stop";
                        Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Animations = false;
                    }
                    if (In_AllArea)
                    {
                        // All-area Lighting looks up "Animations_Lighting_0" through
                        // "Animations_Lighting_4" and starts each one found; a missing key leaves
                        // its slot null.
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            Array_Storyboard[i] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_" + i.ToString()) as Storyboard;
                            if (Array_Storyboard[i] != null)
                            {
                                Array_Storyboard[i].Begin();
                            }
                        }
                    }
                    else
                    {
                        // In_Area must be 0 to 4 here, since it also indexes Array_Storyboard just
                        // below.
                        switch (In_Area)
                        {
                            case 0: Path1.Tag = "Stop"; break;
                            case 1: Path2.Tag = "Stop"; break;
                            case 2: Path3.Tag = "Stop"; break;
                            case 3: Path4.Tag = "Stop"; break;
                            case 4: Path5.Tag = "Stop"; break;
                        }
                        // Only this zone's slot is replaced, so the other zones keep their
                        // Lighting storyboards and keep running.
                        Array_Storyboard[In_Area] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as Storyboard;
                        if (Array_Storyboard[In_Area] != null)
                        {
                            Array_Storyboard[In_Area].Begin();
                        }
                    }
                }
                else
                {
                    // Set before the lookup, so the flag is on even if no storyboard with this
                    // name exists.
                    Animations = true;
                    Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                }
            }
            else
            {
                // find Style
                this.StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

                // This reset runs before the CPUTemp/Music check below, so switching from Music to
                // Music resets all paths to red and then sets the flag again.
                if (Animations == true)
                {
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Animations = false;
                }

                // CPUTemp and Music always cover the whole panel. For example, index 12 with area
                // 3 still styles all five paths, and the flag is set, so the next style call
                // starts with the red reset.
                if (ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp") ||
                    ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {
                    Animations = true;
                    In_AllArea = true;
                }

                // Fills are written even when StyleResource is null; in that case every Tag stays
                // "Stop".
                if (In_AllArea == true)
                {
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Thread.Sleep(SleepTime);
                    this.Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    if (this.StyleResource != null)
                    {
                        this.Path1.Style = this.StyleResource;
                        this.Path2.Style = this.StyleResource;
                        this.Path3.Style = this.StyleResource;
                        this.Path4.Style = this.StyleResource;
                        this.Path5.Style = this.StyleResource;
                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                        Path3.Tag = "Start";
                        Path4.Tag = "Start";
                        Path5.Tag = "Start";
                    }
                }
                else if (In_Area > -1)
                {
                    // Each case fills one path and, only if the style exists, restarts that one
                    // path. In_Area above 4 matches no case and changes nothing, and negative
                    // values skip this block.
                    switch (In_Area)
                    {
                        case 0:
                            this.Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (this.StyleResource != null)
                            {
                                Path1.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                this.Path1.Style = this.StyleResource;
                                Path1.Tag = "Start";
                            }
                            break;
                        case 1:
                            this.Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (this.StyleResource != null)
                            {
                                Path2.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                this.Path2.Style = this.StyleResource;
                                Path2.Tag = "Start";
                            }
                            break;
                        case 2:
                            this.Path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (this.StyleResource != null)
                            {
                                Path3.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                this.Path3.Style = this.StyleResource;
                                Path3.Tag = "Start";
                            }
                            break;
                        case 3:
                            this.Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (this.StyleResource != null)
                            {
                                Path4.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                this.Path4.Style = this.StyleResource;
                                Path4.Tag = "Start";
                            }
                            break;
                        case 4:
                            this.Path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (this.StyleResource != null)
                            {
                                Path5.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                this.Path5.Style = this.StyleResource;
                                Path5.Tag = "Start";
                            }
                            break;
                    }
                }
            }
        }
    }
}
