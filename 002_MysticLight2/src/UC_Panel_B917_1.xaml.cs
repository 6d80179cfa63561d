/*
 * Drives this panel's seven paths from a style index and an area, with one Array_Storyboard slot
 * per path. Names starting with "Animations" play Storyboard resources. Lighting runs one
 * storyboard per path so zones can be set one at a time, and the others run a single storyboard in
 * slot 0. The remaining names apply a Style resource to all paths or to the path chosen by
 * In_Area. The Animations flag carries state between calls: after a whole-panel effect, the next
 * Lighting or Style call first resets every path to red with Tag "Stop".
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MysticLight2
{
    public partial class UC_Panel_B917_1
    {
        /// <summary>
        /// Indices 12 to 16 all name "Animation_Music", so those five behave alike. Names without
        /// the "s" in "Animations" take the Style branch.
        /// </summary>
        private readonly string[] ItemStylesName = new string[]
        {
            "Animation_Off",
            "Animation_NoAnimation",
            "Animation_Breathing",
            "Animation_Flashing",
            "Animation_Doubleflashing",
            "Animations_Marquee",
            "Animations_Meteor",
            "Animations_Stack",
            "Animations_Rainbow",
            "Animations_Lighting",
            "Animation_CPUTemp",
            "Animation_Random",
            "Animation_Music",
            "Animation_Music",
            "Animation_Music",
            "Animation_Music",
            "Animation_Music"
        };
        private Style StyleResource;
        /// <summary>
        /// Slot i belongs to Path(i+1) for per-zone Lighting, so slot 3 holds
        /// "Animations_Lighting_3" for Path4. Other storyboard effects use slot 0 only.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[7];
        private int SleepTime = 100;
        /// <summary>
        /// While true, the next call stops every storyboard slot regardless of area.
        /// </summary>
        private bool Animations = false;

        public UC_Panel_B917_1()
        {
            this.InitializeComponent();
        }

        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, Byte[] In_ColorValue)
        {
            // Storyboards are stopped on every call, but a one-zone Lighting call leaves other
            // zones' Lighting running.
            for (int i = 0; i < this.Array_Storyboard.Length; i++)
            {
                // Example: slots 0 to 6 hold running Lighting storyboards, Animations is false,
                // and a Lighting call comes for area 2 with In_AllArea false. Only i = 2 passes
                // the test, so the other six keep playing.
                if (this.Array_Storyboard[i] != null &&
                    (this.Animations || In_AllArea || i == In_Area || !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")))
                {
                    this.Array_Storyboard[i].Stop();
                }
            }

            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                // The pause comes before any Tag is touched. Tags change only in the Lighting
                // paths below.
                Thread.Sleep(SleepTime);

                // Marquee, Meteor and Stack repaint all seven paths with the caller's colour,
                // which needs three bytes in In_ColorValue. Rainbow and Lighting keep the current
                // fills.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_CPUTemp"))
                {
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    // After a whole-panel effect, every Tag goes to "Stop" and every fill to red
                    // before the first Lighting zone starts. The flag is then cleared, so later
                    // zone calls skip this reset.
                    if (this.Animations)
                    {
                        Path1.Tag = "Stop";
                        Path2.Tag = "Stop";
                        Path3.Tag = "Stop";
                        Path4.Tag = "Stop";
                        Path5.Tag = "Stop";
                        Path6.Tag = "Stop";
                        Path7.Tag = "Stop";

                        Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path6.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path7.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

                        this.Animations = false;
                    }

                    if (In_AllArea)
                    {
                        for (int i = 0; i < this.Array_Storyboard.Length; i++)
                        {
                            // Keys are built per index, from "Animations_Lighting_0" to
                            // "Animations_Lighting_6". A missing key leaves that slot null and
                            // that path without a storyboard.
                            this.Array_Storyboard[i] = (TryFindResource(ItemStylesName[In_StyleIndex] + "_" + i.ToString()) as Storyboard);

                            if (this.Array_Storyboard[i] != null)
                            {
                                this.Array_Storyboard[i].Begin();
                            }
                        }
                    }
                    else
                    {
                        // Only the target path's Tag is set to "Stop", and no "Start" follows in
                        // this branch.
                        switch (In_Area)
                        {
                            case 0:
                                Path1.Tag = "Stop";
                                break;
                            case 1:
                                Path2.Tag = "Stop";
                                break;
                            case 2:
                                Path3.Tag = "Stop";
                                break;
                            case 3:
                                Path4.Tag = "Stop";
                                break;
                            case 4:
                                Path5.Tag = "Stop";
                                break;
                            case 5:
                                Path6.Tag = "Stop";
                                break;
                            case 6:
                                Path7.Tag = "Stop";
                                break;
                        }

                        // In_Area must be 0 to 6 here. The switch ignores other values, but this
                        // index then throws IndexOutOfRangeException, for example with -1.
                        this.Array_Storyboard[In_Area] = (TryFindResource(ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as Storyboard);

                        if (this.Array_Storyboard[In_Area] != null)
                        {
                            this.Array_Storyboard[In_Area].Begin();
                        }
                    }
                }
                else
                {
                    // The flag is set before the lookup, so it is true even if no Storyboard
                    // exists under this key.
                    this.Animations = true;

                    // Whole-panel storyboards reuse slot 0, replacing Path1's Lighting storyboard.
                    // The stop loop has already stopped every slot for a non-Lighting name.
                    this.Array_Storyboard[0] = (TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard);

                    if (this.Array_Storyboard[0] != null)
                    {
                        this.Array_Storyboard[0].Begin();
                    }
                }
            }
            else
            {
                // A null lookup is stored too. Fills and Tags still change below, but Style and
                // the "Start" Tags are set only when a Style was found.
                this.StyleResource = (TryFindResource(ItemStylesName[In_StyleIndex]) as Style);

                // This is the same reset as in the Lighting branch, so paths left by a whole-panel
                // effect start from red with Tag "Stop".
                if (this.Animations)
                {
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path6.Tag = "Stop";
                    Path7.Tag = "Stop";

                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

                    this.Animations = false;
                }

                // CPUTemp and Music always cover the whole panel, whatever In_AllArea says. They
                // also set the flag, so the next call resets the paths first. The override changes
                // only the local parameter.
                if (ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp") ||
                    ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {
                    this.Animations = true;
                    In_AllArea = true;
                }

                // Whole-panel order: all Tags go to "Stop", wait SleepTime, repaint all seven
                // paths with the caller's colour, then apply the Style and set every Tag to
                // "Start".
                if (In_AllArea)
                {
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path6.Tag = "Stop";
                    Path7.Tag = "Stop";

                    Thread.Sleep(SleepTime);
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    if (this.StyleResource != null)
                    {
                        Path1.Style = this.StyleResource;
                        Path2.Style = this.StyleResource;
                        Path3.Style = this.StyleResource;
                        Path4.Style = this.StyleResource;
                        Path5.Style = this.StyleResource;
                        Path6.Style = this.StyleResource;
                        Path7.Style = this.StyleResource;

                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                        Path3.Tag = "Start";
                        Path4.Tag = "Start";
                        Path5.Tag = "Start";
                        Path6.Tag = "Start";
                        Path7.Tag = "Start";
                    }
                }
                else if (In_Area > -1)
                {
                    switch (In_Area)
                    {
                        case 0:
                            // The fill is set before the Style check. With no Style found, the
                            // path still takes the new colour and keeps its old Style and Tag.
                            Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            if (this.StyleResource != null)
                            {
                                Path1.Tag = "Stop";
                                // Only this path pauses and is restyled; the other six keep their
                                // Style, fill and Tag.
                                Thread.Sleep(SleepTime);
                                Path1.Style = this.StyleResource;
                                Path1.Tag = "Start";
                            }
                            break;
                        case 1:
                            Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            if (this.StyleResource != null)
                            {
                                Path2.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path2.Style = this.StyleResource;
                                Path2.Tag = "Start";
                            }
                            break;
                        case 2:
                            Path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            if (this.StyleResource != null)
                            {
                                Path3.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path3.Style = this.StyleResource;
                                Path3.Tag = "Start";
                            }
                            break;
                        case 3:
                            Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            if (this.StyleResource != null)
                            {
                                Path4.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path4.Style = this.StyleResource;
                                Path4.Tag = "Start";
                            }
                            break;
                        case 4:
                            Path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            if (this.StyleResource != null)
                            {
                                Path5.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path5.Style = this.StyleResource;
                                Path5.Tag = "Start";
                            }
                            break;
                        case 5:
                            Path6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            if (this.StyleResource != null)
                            {
                                Path6.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path6.Style = this.StyleResource;
                                Path6.Tag = "Start";
                            }
                            break;
                        case 6:
                            // Same sequence as area 0, for the last path, Path7.
                            Path7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            if (this.StyleResource != null)
                            {
                                Path7.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path7.Style = this.StyleResource;
                                Path7.Tag = "Start";
                            }
                            break;
                    }
                }
            }
        }
    }
}
