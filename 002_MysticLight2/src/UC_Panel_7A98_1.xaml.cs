/*
 * Paints and animates 26 Path shapes through SetStyleEffect, which takes a style index, an area
 * index or all-area flag, and an RGB byte triple. The style index picks a name from
 * ItemStylesName. Names starting with Animations are played as Storyboard resources kept in
 * Array_Storyboard. The rest are looked up as Style resources, assigned to paths and started by
 * switching each path's Tag from Stop to Start. Calls past the area check first stop earlier
 * storyboards, and the Animations flag makes a later Lighting or Animation_ call reset every path
 * to red with Tag Stop. Thread.Sleep pauses separate these steps.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using System.Threading;
using System.Collections.Generic;
using PellaTia;

namespace MysticLight2
{
    public partial class UC_Panel_7A98_1 : UserControl
    {
        /// <summary>
        /// One storyboard slot per area, indexed like list_paths. Single-area Lighting writes only
        /// its own slot and all-area Lighting rewrites all 26. The other Animations styles put one
        /// storyboard for the whole control in slot 0, so slot 0 is shared with area A. Whenever a
        /// slot is overwritten, the storyboard it held was already stopped by the stop pass earlier
        /// in the same call. A failed resource lookup stores null there.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[26];
        /// <summary>
        /// Filled in the constructor in the switches' area order: A, B, C, D, E, F1, F2, G,
        /// M2_1–M2_3, PCIE1–PCIE4, FAN1–FAN10, extend. Storyboard resource keys are built from this order.
        /// </summary>
        List<Path> list_paths = new List<Path>();
        /// <summary>
        /// Base pause in milliseconds. Every call past the area check sleeps 2 × 100 = 200 ms after
        /// the stop pass. It sleeps 100 ms more for an Animations style, for the all-area static
        /// branch, or for a single area whose Style was found, so Breathing on all areas waits 300
        /// ms in total. The sleeps block the calling thread.
        /// </summary>
        int SleepTime = 100;

        /// <summary>
        /// Indexed by In_StyleIndex, so valid indexes are 0 to 16; any other index throws before
        /// any Fill, Tag or Style changes, though storyboards may already have been stopped.
        /// Indexes 5 to 9 begin with Animations and take the storyboard branch, and the rest take
        /// the Style branch. Indexes 12 to 16 all name Animation_Music and so behave the same.
        /// </summary>
        string[] ItemStylesName = {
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

        /// <summary>
        /// Set true by Marquee, Meteor, Stack and Rainbow and by CPUTemp and Music, never by
        /// Lighting. While true, the next call's stop pass stops every filled slot. The next
        /// Lighting or Animation_ call also first resets all paths to Tag Stop and a red fill, then
        /// clears the flag.
        /// </summary>
        bool Animations;
        /// <summary>
        /// Style found for the current Animation_ call, or null when no resource has that name.
        /// When null, the paths still take the new fill but keep their old Style.
        /// </summary>
        Style StyleResource;

        public UC_Panel_7A98_1()
        {
            // InitializeComponent creates the named Path elements and assigns the generated
            // fields, so it must run before the list is filled; called later, each entry added
            // would be null.
            this.InitializeComponent();
            // The order added here is the In_Area numbering used by the switch statements below.
            list_paths.Add(this.PathA);
            list_paths.Add(this.PathB);
            list_paths.Add(this.PathC);
            list_paths.Add(this.PathD);
            list_paths.Add(this.PathE);
            list_paths.Add(this.PathF1);
            list_paths.Add(this.PathF2);
            list_paths.Add(this.PathG);
            list_paths.Add(this.Path_M2_1);
            list_paths.Add(this.Path_M2_2);
            list_paths.Add(this.Path_M2_3);
            list_paths.Add(this.Path_PCIE1);
            list_paths.Add(this.Path_PCIE2);
            list_paths.Add(this.Path_PCIE3);
            list_paths.Add(this.Path_PCIE4);
            list_paths.Add(this.Path_FAN1);
            list_paths.Add(this.Path_FAN2);
            list_paths.Add(this.Path_FAN3);
            list_paths.Add(this.Path_FAN4);
            list_paths.Add(this.Path_FAN5);
            list_paths.Add(this.Path_FAN6);
            list_paths.Add(this.Path_FAN7);
            list_paths.Add(this.Path_FAN8);
            list_paths.Add(this.Path_FAN9);
            list_paths.Add(this.Path_FAN10);
            // Path_extend goes in last, at index 25, so list_paths has 26 entries, matching the 26
            // slots of Array_Storyboard. The all-area Lighting loop indexes list_paths with every
            // slot number and relies on this.
            list_paths.Add(this.Path_extend);
        }

        /// <summary>
        /// Applies style In_StyleIndex to one area (0 to 25, in list_paths order) or, when
        /// In_AllArea is true, to all 26 paths. In_ColorValue is read as red, green and blue at
        /// indexes 0, 1 and 2 with full alpha, so it needs at least three bytes whenever the color
        /// is used; Rainbow and Lighting never read it. It sets WPF element properties directly, so
        /// it runs on the thread that owns this control and blocks it for 200 to 300 ms.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            // Any area above 25 returns here, before running storyboards are stopped, so the
            // previous effect keeps playing. Negative areas pass this check.
            if (In_Area > 25)
            {
                return;
            }

            // Stops the storyboards started by earlier calls, but a one-zone Lighting call leaves
            // other zones' Lighting running. Slots are never cleared, so they are stopped again on
            // later calls.
            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                // Animations still holds the value left by the previous call here, because the
                // branches below reset it only after this pass. Example: after a Rainbow call the
                // flag is true, so even a one-area Lighting call stops every filled slot,
                // including the Rainbow storyboard in slot 0.
                if (Array_Storyboard[i] != null && (Animations || In_AllArea || i == In_Area || !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")))
                {
                    Array_Storyboard[i].Stop();
                }
            }

            // This pause comes after the stop pass and before any new fill, style or storyboard is
            // applied.
            Thread.Sleep(SleepTime * 2);

            // IndexOf returning 0 means the name starts with Animations. Animation_Off does not:
            // its tenth character is an underscore, not s. So only indexes 5 to 9 enter this
            // branch.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                // A further 100 ms, so Animations styles wait 300 ms in total before anything
                // changes.
                Thread.Sleep(SleepTime);

                //set color
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    // Marquee, Meteor and Stack put the caller's color on all 26 paths here,
                    // whatever In_AllArea and In_Area say. Each path gets its own new brush.
                    // Rainbow and Lighting skip this block and leave the fills as they were.
                    Path_FAN1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN9.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN10.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_M2_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_M2_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_M2_3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathB.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathC.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathD.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathE.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathF1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathF2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathG.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                //Lighting
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    // This reset runs once when switching to Lighting after a whole-control
                    // effect. Repeated Lighting calls skip it because the flag is cleared at the
                    // end of this block.
                    if (Animations)
                    {
                        //Set initial value
                        Path_FAN1.Tag = "Stop";
                        Path_FAN2.Tag = "Stop";
                        Path_FAN3.Tag = "Stop";
                        Path_FAN4.Tag = "Stop";
                        Path_FAN5.Tag = "Stop";
                        Path_FAN6.Tag = "Stop";
                        Path_FAN7.Tag = "Stop";
                        Path_FAN8.Tag = "Stop";
                        Path_FAN9.Tag = "Stop";
                        Path_FAN10.Tag = "Stop";
                        Path_PCIE1.Tag = "Stop";
                        Path_PCIE2.Tag = "Stop";
                        Path_PCIE3.Tag = "Stop";
                        Path_PCIE4.Tag = "Stop";
                        Path_M2_1.Tag = "Stop";
                        Path_M2_2.Tag = "Stop";
                        Path_M2_3.Tag = "Stop";
                        PathA.Tag = "Stop";
                        PathB.Tag = "Stop";
                        PathC.Tag = "Stop";
                        PathD.Tag = "Stop";
                        PathE.Tag = "Stop";
                        PathF1.Tag = "Stop";
                        PathF2.Tag = "Stop";
                        PathG.Tag = "Stop";
                        Path_extend.Tag = "Stop";
                        // The reset fill is opaque red (alpha 255, red 255, green 0, blue 0) on
                        // all 26 paths, independent of In_ColorValue; the static branch below
                        // resets the same way.
                        Path_FAN1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_FAN2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_FAN3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_FAN4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_FAN5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_FAN6.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_FAN7.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_FAN8.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_FAN9.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_FAN10.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_PCIE1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_PCIE2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_PCIE3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_PCIE4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_M2_1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_M2_2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_M2_3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        PathA.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        PathB.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        PathC.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        PathD.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        PathE.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        PathF1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        PathF2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        PathG.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

                        Animations = false;
                    }

                    // This branch rewrites all 26 slots, one storyboard per path. Slot 0 now holds
                    // area A's Lighting storyboard, replacing any whole-control storyboard. That
                    // one was already stopped in this call, because In_AllArea is true.
                    if (In_AllArea)
                    {
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            // The key is the style name, an underscore and the path's Name minus
                            // its first four characters. For Name PathA that gives
                            // Animations_Lighting_A. For Path_M2_1 the remainder is _M2_1, giving
                            // Animations_Lighting__M2_1 with a double underscore. TryFindResource
                            // returns null for a missing key, so that path simply gets no
                            // storyboard.
                            Array_Storyboard[i] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_" + list_paths[i].Name.Substring(4)) as Storyboard;
                            if (Array_Storyboard[i] != null)
                            {
                                // Each storyboard begins right after its lookup, so the paths
                                // start one after another in list order.
                                Array_Storyboard[i].Begin();
                            }
                        }
                    }
                    else
                    {
                        // Only the chosen path's Tag goes to Stop. The other 25 keep their Tags
                        // and any Lighting storyboards started by earlier one-area calls. A
                        // negative In_Area matches no case here.
                        switch (In_Area)
                        {
                            case 0:
                                PathA.Tag = "Stop";
                                break;

                            case 1:
                                PathB.Tag = "Stop";
                                break;

                            case 2:
                                PathC.Tag = "Stop";
                                break;

                            case 3:
                                PathD.Tag = "Stop";
                                break;

                            case 4:
                                PathE.Tag = "Stop";
                                break;

                            case 5:
                                PathF1.Tag = "Stop";
                                break;

                            case 6:
                                PathF2.Tag = "Stop";
                                break;

                            case 7:
                                PathG.Tag = "Stop";
                                break;

                            case 8:
                                Path_M2_1.Tag = "Stop";
                                break;

                            case 9:
                                Path_M2_2.Tag = "Stop";
                                break;

                            case 10:
                                Path_M2_3.Tag = "Stop";
                                break;

                            case 11:
                                Path_PCIE1.Tag = "Stop";
                                break;

                            case 12:
                                Path_PCIE2.Tag = "Stop";
                                break;

                            case 13:
                                Path_PCIE3.Tag = "Stop";
                                break;

                            case 14:
                                Path_PCIE4.Tag = "Stop";
                                break;

                            case 15:
                                Path_FAN1.Tag = "Stop";
                                break;

                            case 16:
                                Path_FAN2.Tag = "Stop";
                                break;

                            case 17:
                                Path_FAN3.Tag = "Stop";
                                break;

                            case 18:
                                Path_FAN4.Tag = "Stop";
                                break;

                            case 19:
                                Path_FAN5.Tag = "Stop";
                                break;

                            case 20:
                                Path_FAN6.Tag = "Stop";
                                break;

                            case 21:
                                Path_FAN7.Tag = "Stop";
                                break;

                            case 22:
                                Path_FAN8.Tag = "Stop";
                                break;

                            case 23:
                                Path_FAN9.Tag = "Stop";
                                break;

                            case 24:
                                Path_FAN10.Tag = "Stop";
                                break;

                            // Case n always names list_paths[n], so the Tag change and the
                            // storyboard key below refer to the same path. 25 is the highest index
                            // the guard at the method's start lets through.
                            case 25:
                                Path_extend.Tag = "Stop";
                                break;
                        }

                        // Here In_Area indexes Array_Storyboard and list_paths, which follow the
                        // switch numbering above. It must be 0 to 25, or the index throws.
                        Array_Storyboard[In_Area] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_" + list_paths[In_Area].Name.Substring(4)) as Storyboard;
                        // Beginning only slot In_Area lets this area's Lighting run alongside
                        // other areas' Lighting storyboards left from earlier one-area calls.
                        if (Array_Storyboard[In_Area] != null)
                        {
                            Array_Storyboard[In_Area].Begin();
                        }
                    }
                }

                else
                {
                    // Setting the flag makes the next stop pass stop all slots, and makes the next
                    // Lighting or Animation_ call reset every path first.
                    Animations = true;
                    // These styles use a single storyboard keyed by the bare style name, for
                    // example Animations_Rainbow, stored in slot 0; In_AllArea and In_Area do not
                    // change what runs. A missing key leaves slot 0 null.
                    Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                }
            }
            else
            {
                //set color and the style
                StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

                //need stop rainbow or lighting first
                if (Animations)
                {
                    // Reached with the flag true after Marquee, Meteor, Stack, Rainbow, CPUTemp or
                    // Music. After Lighting the flag is already false, so this reset is skipped.
                    // Every path goes to Tag Stop and opaque red, even when the new style targets
                    // a single area.
                    Path_FAN1.Tag = "Stop";
                    Path_FAN2.Tag = "Stop";
                    Path_FAN3.Tag = "Stop";
                    Path_FAN4.Tag = "Stop";
                    Path_FAN5.Tag = "Stop";
                    Path_FAN6.Tag = "Stop";
                    Path_FAN7.Tag = "Stop";
                    Path_FAN8.Tag = "Stop";
                    Path_FAN9.Tag = "Stop";
                    Path_FAN10.Tag = "Stop";
                    Path_PCIE1.Tag = "Stop";
                    Path_PCIE2.Tag = "Stop";
                    Path_PCIE3.Tag = "Stop";
                    Path_PCIE4.Tag = "Stop";
                    Path_M2_1.Tag = "Stop";
                    Path_M2_2.Tag = "Stop";
                    Path_M2_3.Tag = "Stop";
                    PathA.Tag = "Stop";
                    PathB.Tag = "Stop";
                    PathC.Tag = "Stop";
                    PathD.Tag = "Stop";
                    PathE.Tag = "Stop";
                    PathF1.Tag = "Stop";
                    PathF2.Tag = "Stop";
                    PathG.Tag = "Stop";
                    Path_extend.Tag = "Stop";

                    Path_FAN1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_FAN2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_FAN3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_FAN4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_FAN5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_FAN6.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_FAN7.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_FAN8.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_FAN9.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_FAN10.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_PCIE1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_PCIE2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_PCIE3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_PCIE4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_M2_1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_M2_2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_M2_3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    PathA.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    PathB.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    PathC.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    PathD.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    PathE.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    PathF1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    PathF2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    PathG.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

                    Animations = false;
                }

                // CPUTemp (index 10) and Music (indexes 12 to 16) are applied to every path
                // regardless of the caller's area. They also set the flag, so the next call resets
                // the whole control again.
                if (ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp") || ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {
                    Animations = true;
                    // This overwrites only this call's copy of the parameter; it forces the
                    // all-area branch below.
                    In_AllArea = true;
                }


                // Every Tag goes to Stop before the new Style and then to Start. A path whose Tag
                // was already Start therefore still sees Tag change value, since assigning the
                // same value to a dependency property changes nothing. Example: Breathing on all
                // areas sets 26 Tags to Stop, waits 100 ms, fills all 26 with the caller's color,
                // assigns the Breathing Style and then sets the Tags to Start.
                if (In_AllArea)
                {
                    //initial
                    Path_FAN1.Tag = "Stop";
                    Path_FAN2.Tag = "Stop";
                    Path_FAN3.Tag = "Stop";
                    Path_FAN4.Tag = "Stop";
                    Path_FAN5.Tag = "Stop";
                    Path_FAN6.Tag = "Stop";
                    Path_FAN7.Tag = "Stop";
                    Path_FAN8.Tag = "Stop";
                    Path_FAN9.Tag = "Stop";
                    Path_FAN10.Tag = "Stop";
                    Path_PCIE1.Tag = "Stop";
                    Path_PCIE2.Tag = "Stop";
                    Path_PCIE3.Tag = "Stop";
                    Path_PCIE4.Tag = "Stop";
                    Path_M2_1.Tag = "Stop";
                    Path_M2_2.Tag = "Stop";
                    Path_M2_3.Tag = "Stop";
                    PathA.Tag = "Stop";
                    PathB.Tag = "Stop";
                    PathC.Tag = "Stop";
                    PathD.Tag = "Stop";
                    PathE.Tag = "Stop";
                    PathF1.Tag = "Stop";
                    PathF2.Tag = "Stop";
                    PathG.Tag = "Stop";
                    Path_extend.Tag = "Stop";

                    // This pause sits between the Tags going to Stop and the new fill, bringing
                    // the total wait to 300 ms.
                    Thread.Sleep(SleepTime);
                    //color
                    Path_FAN1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN9.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_FAN10.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_M2_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_M2_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_M2_3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathB.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathC.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathD.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathE.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathF1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathF2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathG.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    //write style
                    if (StyleResource != null)
                    {
                        // The Style is assigned before any Tag goes to Start, so Start lands on
                        // paths already carrying the new Style. If the lookup failed, the paths
                        // keep their fill change but stay tagged Stop with their old Style.
                        Path_FAN1.Style = StyleResource;
                        Path_FAN2.Style = StyleResource;
                        Path_FAN3.Style = StyleResource;
                        Path_FAN4.Style = StyleResource;
                        Path_FAN5.Style = StyleResource;
                        Path_FAN6.Style = StyleResource;
                        Path_FAN7.Style = StyleResource;
                        Path_FAN8.Style = StyleResource;
                        Path_FAN9.Style = StyleResource;
                        Path_FAN10.Style = StyleResource;
                        Path_PCIE1.Style = StyleResource;
                        Path_PCIE2.Style = StyleResource;
                        Path_PCIE3.Style = StyleResource;
                        Path_PCIE4.Style = StyleResource;
                        Path_M2_1.Style = StyleResource;
                        Path_M2_2.Style = StyleResource;
                        Path_M2_3.Style = StyleResource;
                        PathA.Style = StyleResource;
                        PathB.Style = StyleResource;
                        PathC.Style = StyleResource;
                        PathD.Style = StyleResource;
                        PathE.Style = StyleResource;
                        PathF1.Style = StyleResource;
                        PathF2.Style = StyleResource;
                        PathG.Style = StyleResource;
                        Path_extend.Style = StyleResource;
                        //start
                        Path_FAN1.Tag = "Start";
                        Path_FAN2.Tag = "Start";
                        Path_FAN3.Tag = "Start";
                        Path_FAN4.Tag = "Start";
                        Path_FAN5.Tag = "Start";
                        Path_FAN6.Tag = "Start";
                        Path_FAN7.Tag = "Start";
                        Path_FAN8.Tag = "Start";
                        Path_FAN9.Tag = "Start";
                        Path_FAN10.Tag = "Start";
                        Path_PCIE1.Tag = "Start";
                        Path_PCIE2.Tag = "Start";
                        Path_PCIE3.Tag = "Start";
                        Path_PCIE4.Tag = "Start";
                        Path_M2_1.Tag = "Start";
                        Path_M2_2.Tag = "Start";
                        Path_M2_3.Tag = "Start";
                        PathA.Tag = "Start";
                        PathB.Tag = "Start";
                        PathC.Tag = "Start";
                        PathD.Tag = "Start";
                        PathE.Tag = "Start";
                        PathF1.Tag = "Start";
                        PathF2.Tag = "Start";
                        PathG.Tag = "Start";
                        Path_extend.Tag = "Start";
                    }
                }
                else
                {
                    // A negative In_Area skips the switch. Such a call only runs the stop pass,
                    // the sleep and, if the flag was set, the red reset.
                    if (In_Area > -1)
                    {
                        switch (In_Area)
                        {
                            case 0:

                                // Every case follows the same order. It fills the one path with
                                // the caller's color. Then, only if the Style was found, it sets
                                // Tag to Stop, waits 100 ms, assigns the Style and sets Tag to
                                // Start. The other 25 paths are left as they are.
                                PathA.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    PathA.Tag = "Stop";
                                    // This sleep is inside the null check, so an area with no
                                    // matching Style waits only the 200 ms from the stop pass.
                                    Thread.Sleep(SleepTime);
                                    PathA.Style = StyleResource;
                                    PathA.Tag = "Start";
                                }
                                break;

                            case 1:

                                PathB.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    PathB.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    PathB.Style = StyleResource;
                                    PathB.Tag = "Start";
                                }
                                break;

                            case 2:

                                PathC.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    PathC.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    PathC.Style = StyleResource;
                                    PathC.Tag = "Start";
                                }
                                break;

                            case 3:

                                PathD.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    PathD.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    PathD.Style = StyleResource;
                                    PathD.Tag = "Start";
                                }
                                break;

                            case 4:

                                PathE.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    PathE.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    PathE.Style = StyleResource;
                                    PathE.Tag = "Start";
                                }
                                break;

                            case 5:

                                PathF1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    PathF1.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    PathF1.Style = StyleResource;
                                    PathF1.Tag = "Start";
                                }
                                break;

                            case 6:

                                PathF2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    PathF2.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    PathF2.Style = StyleResource;
                                    PathF2.Tag = "Start";
                                }
                                break;

                            case 7:

                                PathG.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    PathG.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    PathG.Style = StyleResource;
                                    PathG.Tag = "Start";
                                }
                                break;

                            case 8:

                                // Indexes 8 to 10 are the M2 paths and 11 to 14 the PCIE paths,
                                // matching list_paths. So the same In_Area picks the same path
                                // here as in the Lighting switch above.
                                Path_M2_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_M2_1.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_M2_1.Style = StyleResource;
                                    Path_M2_1.Tag = "Start";
                                }
                                break;

                            case 9:

                                Path_M2_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_M2_2.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_M2_2.Style = StyleResource;
                                    Path_M2_2.Tag = "Start";
                                }
                                break;

                            case 10:

                                Path_M2_3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2])); ;
                                if (StyleResource != null)
                                {
                                    Path_M2_3.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_M2_3.Style = StyleResource;
                                    Path_M2_3.Tag = "Start";
                                }
                                break;

                            case 11:

                                Path_PCIE1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_PCIE1.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_PCIE1.Style = StyleResource;
                                    Path_PCIE1.Tag = "Start";
                                }
                                break;

                            case 12:

                                Path_PCIE2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_PCIE2.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_PCIE2.Style = StyleResource;
                                    Path_PCIE2.Tag = "Start";
                                }
                                break;

                            case 13:

                                Path_PCIE3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_PCIE3.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_PCIE3.Style = StyleResource;
                                    Path_PCIE3.Tag = "Start";
                                }
                                break;

                            case 14:

                                Path_PCIE4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_PCIE4.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_PCIE4.Style = StyleResource;
                                    Path_PCIE4.Tag = "Start";
                                }
                                break;

                            case 15:

                                // Indexes 15 to 24 are FAN1 to FAN10 in order, so FAN n is index
                                // 14 + n; for FAN3 that is 17.
                                Path_FAN1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_FAN1.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_FAN1.Style = StyleResource;
                                    Path_FAN1.Tag = "Start";
                                }
                                break;

                            case 16:

                                Path_FAN2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_FAN2.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_FAN2.Style = StyleResource;
                                    Path_FAN2.Tag = "Start";
                                }
                                break;

                            case 17:

                                Path_FAN3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_FAN3.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_FAN3.Style = StyleResource;
                                    Path_FAN3.Tag = "Start";
                                }
                                break;

                            case 18:

                                Path_FAN4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_FAN4.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_FAN4.Style = StyleResource;
                                    Path_FAN4.Tag = "Start";
                                }
                                break;

                            case 19:

                                Path_FAN5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_FAN5.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_FAN5.Style = StyleResource;
                                    Path_FAN5.Tag = "Start";
                                }
                                break;

                            case 20:

                                Path_FAN6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_FAN6.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_FAN6.Style = StyleResource;
                                    Path_FAN6.Tag = "Start";
                                }
                                break;

                            case 21:

                                Path_FAN7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_FAN7.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_FAN7.Style = StyleResource;
                                    Path_FAN7.Tag = "Start";
                                }
                                break;

                            case 22:

                                Path_FAN8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_FAN8.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_FAN8.Style = StyleResource;
                                    Path_FAN8.Tag = "Start";
                                }
                                break;

                            case 23:

                                Path_FAN9.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_FAN9.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_FAN9.Style = StyleResource;
                                    Path_FAN9.Tag = "Start";
                                }
                                break;

                            case 24:

                                Path_FAN10.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_FAN10.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_FAN10.Style = StyleResource;
                                    Path_FAN10.Tag = "Start";
                                }
                                break;

                            case 25:

                                // Index 25 is the last entry in list_paths and the highest value
                                // the guard at the method's start lets through.
                                Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_extend.Tag = "Stop";
                                    Thread.Sleep(SleepTime);
                                    Path_extend.Style = StyleResource;
                                    Path_extend.Tag = "Start";
                                }
                                break;
                        }
                    }
                }
            }
        }
    }
}
