/*
 * Shows a chosen lighting effect and RGB colour on a WPF control whose twenty Path shapes are
 * grouped into eight zones, applied either to the whole panel or to one zone. SetStyleEffect turns
 * the effect index into a resource name through ItemStylesName. Names starting with "Animations"
 * run as Storyboard resources kept in Array_Storyboard, and all other names are applied to the
 * Paths as a Style resource. The Animations flag carries state between calls: after a whole-panel
 * storyboard, Music or CPUTemp, the next Lighting or style call first sets every Path's Tag to
 * "Stop" and its fill to red. All work runs on the calling thread, which sleeps 100 ms in several
 * branches.
 */
using System;
//========================================================//
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
//========================================================//
using System.Threading;
using System.Management;
//========================================================//
namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_7B06_1.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_7B06_1 : UserControl
    {
        /// <summary>
        /// One slot per zone index 0–7. Lighting stores the storyboard for zone N in slot N, while
        /// Marquee, Meteor, Stack and Rainbow use slot 0 only. A slot keeps its last storyboard
        /// after it is stopped, so the stop loop at the top of SetStyleEffect can reach anything an
        /// earlier call started.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[8];
        /// <summary>
        /// Set to true after a whole-panel storyboard (Marquee, Meteor, Stack, Rainbow) or a Music
        /// or CPUTemp style has been applied. While it is true, the next call stops every slot, and
        /// the next Lighting or style call resets all Paths to red with Tag "Stop" and clears the
        /// flag.
        /// </summary>
        bool Animations;
        /// <summary>
        /// Holds the Style found by the last style-branch call, or null when no resource has that
        /// name. With null, Paths get only the new colour and are never tagged "Start".
        /// </summary>
        Style StyleResource;
        /// <summary>
        /// Milliseconds the calling thread blocks: once before any storyboard change, before a
        /// whole-panel style is applied, and before a single-zone Style is applied.
        /// </summary>
        int SleepTime = 100;

        /// <summary>
        /// Indexed directly by In_StyleIndex, so valid indexes are 0–16, and 12–16 all mean Music.
        /// Each entry is both the branch selector and the resource key. The plural "Animations"
        /// prefix sends indexes 5–9 to the storyboard branch; for example,
        /// "Animation_Off".IndexOf("Animations") is -1 because its tenth character is "_", not "s".
        /// Lighting appends "_0" to "_7" to its name to find the per-zone storyboards.
        /// </summary>
        string[] ItemStylesName = new string[]{"Animation_Off", 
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
                                               "Animation_Music" };

        public UC_Panel_7B06_1()
        {
            // Creates Path1–Path19 and Path_extend from the XAML, so SetStyleEffect can run only
            // after construction.
            InitializeComponent();
        }

        /// <summary>
        /// In_AllArea chooses the whole panel over the single zone In_Area. In_ColorValue must hold
        /// at least three bytes, read as red, green and blue with full alpha. The method sets Path
        /// properties directly and calls Thread.Sleep, so it must run on the control's UI thread,
        /// and that thread stays blocked during each sleep.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            // Zones above 7 are ignored before anything is stopped. Negative zones are not
            // rejected here; for single-zone styles they return further down, after the stop loop
            // and any red reset have already run.
            if (In_Area > 7)
                return;

            // Every call first stops the storyboards, including those for areas not named in this
            // call, except that a one-zone Lighting call leaves other zones' Lighting running.
            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                // For example, with Animations false, a single-zone Lighting call for zone 3 stops
                // only slot 3. With Animations true it stops every slot, because a whole-panel
                // storyboard is being replaced. Any non-Lighting style stops all slots.
                if (Array_Storyboard[i] != null && (Animations || In_AllArea || i == In_Area || !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")))
                    Array_Storyboard[i].Stop();
            }

            //Animation
            //Animations_Marquee, Animations_Meteor, Animations_Stack, Animations_Rainbow, Animations_Lighting
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                // Only the storyboard names (indexes 5–9) reach this point. The pause sits between
                // the stop loop above and the fills and Begin calls below, so new storyboards
                // start 100 ms after the old ones were stopped.
                Thread.Sleep(SleepTime);

                // Rainbow and Lighting keep the current fills. Marquee, Meteor and Stack start
                // from all twenty Paths painted in the requested colour.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path9.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path10.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path11.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path12.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path13.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path14.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path15.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path16.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path17.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path18.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path19.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                // Lighting is the only storyboard effect that can be started per zone. Each zone
                // has its own storyboard keyed by the zone index.
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    // Leaving whole-panel mode: every Path is set to "Stop" and painted red before
                    // any Lighting storyboard starts, so zones the call does not start show red
                    // afterwards.
                    if (Animations)
                    {
                        //Reset
                        Path1.Tag = "Stop";
                        Path2.Tag = "Stop";
                        Path3.Tag = "Stop";
                        Path4.Tag = "Stop";
                        Path5.Tag = "Stop";
                        Path6.Tag = "Stop";
                        Path7.Tag = "Stop";
                        Path8.Tag = "Stop";
                        Path9.Tag = "Stop";
                        Path10.Tag = "Stop";
                        Path11.Tag = "Stop";
                        Path12.Tag = "Stop";
                        Path13.Tag = "Stop";
                        Path14.Tag = "Stop";
                        Path15.Tag = "Stop";
                        Path16.Tag = "Stop";
                        Path17.Tag = "Stop";
                        Path18.Tag = "Stop";
                        Path19.Tag = "Stop";
                        Path_extend.Tag = "Stop";

                        Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path6.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path7.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path8.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path9.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path10.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path11.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path12.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path13.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path14.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path15.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path16.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path17.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path18.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path19.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

                        // Cleared so that later single-zone Lighting calls skip this reset and no
                        // longer stop the storyboards of other zones.
                        Animations = false;
                    }

                    if (In_AllArea)
                    {
                        // Keys Animations_Lighting_0 to Animations_Lighting_7 fill slots 0–7. A
                        // missing key stores null, which both the Begin check here and the later
                        // stop loop skip.
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            Array_Storyboard[i] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_" + i.ToString()) as Storyboard;
                            if (Array_Storyboard[i] != null)
                                Array_Storyboard[i].Begin();
                        }
                    }
                    else
                    {
                        //Reset
                        switch (In_Area)
                        {
                            // Zone-to-Path map used throughout the method: 0 = Path18–19, 1 =
                            // Path16–17, 2 = Path14–15, 3 = Path12–13, 4 = Path5–6, 5 = Path1–4, 6
                            // = Path7–11, 7 = Path_extend. Only the zone's Tags are reset here;
                            // its fills stay as they are.
                            case 0:
                                Path18.Tag = Path19.Tag = "Stop";
                                break;
                            case 1:
                                Path16.Tag = Path17.Tag = "Stop";
                                break;
                            case 2:
                                Path14.Tag = Path15.Tag = "Stop";
                                break;
                            case 3:
                                Path12.Tag = Path13.Tag = "Stop";
                                break;
                            case 4:
                                Path5.Tag = Path6.Tag = "Stop";
                                break;
                            case 5:
                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = "Stop";
                                break;
                            case 6:
                                Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag = Path11.Tag = "Stop";
                                break;
                            case 7:
                                Path_extend.Tag = "Stop";
                                break;
                        }

                        // Only this zone's slot is replaced. For example, zone 2 loads
                        // Animations_Lighting_2 into slot 2, while other zones' Lighting
                        // storyboards keep running because the stop loop skipped them.
                        Array_Storyboard[In_Area] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as Storyboard;
                        if (Array_Storyboard[In_Area] != null)
                            Array_Storyboard[In_Area].Begin();
                    }
                }
                else
                {
                    // Marks whole-panel mode, so the next call stops every slot and the next
                    // Lighting or style call resets the Paths to red.
                    Animations = true;

                    // These storyboards are keyed by the bare name and always go into slot 0,
                    // whatever In_AllArea and In_Area say. Slots 1–7 keep their already-stopped
                    // storyboards.
                    Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                    if (Array_Storyboard[0] != null)
                        Array_Storyboard[0].Begin();
                }
            }
            //Style
            //Animation_Off, Animation_NoAnimation, Animation_Breathing, Animation_Flashing, Animation_Doubleflashing
            //Animation_CPUTemp, Animation_Random, Animation_Music
            else
            {
                // Looked up before the reset below. The result is null when no Style has this
                // name, and later steps check for that.
                StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

                // Same red reset as in the Lighting branch. It undoes a previous whole-panel
                // storyboard, Music or CPUTemp before the new style is applied.
                if (Animations == true)
                {
                    //Reset
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path6.Tag = "Stop";
                    Path7.Tag = "Stop";
                    Path8.Tag = "Stop";
                    Path9.Tag = "Stop";
                    Path10.Tag = "Stop";
                    Path11.Tag = "Stop";
                    Path12.Tag = "Stop";
                    Path13.Tag = "Stop";
                    Path14.Tag = "Stop";
                    Path15.Tag = "Stop";
                    Path16.Tag = "Stop";
                    Path17.Tag = "Stop";
                    Path18.Tag = "Stop";
                    Path19.Tag = "Stop";
                    Path_extend.Tag = "Stop";

                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path8.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path9.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path10.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path11.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path12.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path13.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path14.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path15.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path16.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path17.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path18.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path19.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

                    Animations = false;
                }

                // Music (indexes 12–16) and CPUTemp always cover the whole panel and ignore
                // In_Area. They also set Animations, so the call after them performs the red reset
                // again.
                if (ItemStylesName[In_StyleIndex] == "Animation_Music"
                    || ItemStylesName[In_StyleIndex] == "Animation_CPUTemp"
                    )
                {
                    Animations = true;
                    // Overwrites the parameter so that the whole-panel block below runs instead of
                    // the single-zone switch.
                    In_AllArea = true;
                }

                if (In_AllArea)
                {
                    // All Tags go to "Stop" before the pause and change to "Start" only after the
                    // new Style is assigned, so each Path's Tag moves from Stop to Start around
                    // its Style change.
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path6.Tag = "Stop";
                    Path7.Tag = "Stop";
                    Path8.Tag = "Stop";
                    Path9.Tag = "Stop";
                    Path10.Tag = "Stop";
                    Path11.Tag = "Stop";
                    Path12.Tag = "Stop";
                    Path13.Tag = "Stop";
                    Path14.Tag = "Stop";
                    Path15.Tag = "Stop";
                    Path16.Tag = "Stop";
                    Path17.Tag = "Stop";
                    Path18.Tag = "Stop";
                    Path19.Tag = "Stop";
                    Path_extend.Tag = "Stop";

                    // Runs for every whole-panel style, including Off, so each such call blocks
                    // for SleepTime.
                    Thread.Sleep(SleepTime);

                    // Each Path gets its own brush here. In the single-zone cases below, one brush
                    // instance is shared by all Paths of the zone.
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path9.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path10.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path11.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path12.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path13.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path14.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path15.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path16.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path17.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path18.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path19.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    // Without a Style resource, the Paths keep the new colour, their old Style,
                    // and the Tag "Stop".
                    if (StyleResource != null)
                    {
                        Path1.Style = StyleResource;
                        Path2.Style = StyleResource;
                        Path3.Style = StyleResource;
                        Path4.Style = StyleResource;
                        Path5.Style = StyleResource;
                        Path6.Style = StyleResource;
                        Path7.Style = StyleResource;
                        Path8.Style = StyleResource;
                        Path9.Style = StyleResource;
                        Path10.Style = StyleResource;
                        Path11.Style = StyleResource;
                        Path12.Style = StyleResource;
                        Path13.Style = StyleResource;
                        Path14.Style = StyleResource;
                        Path15.Style = StyleResource;
                        Path16.Style = StyleResource;
                        Path17.Style = StyleResource;
                        Path18.Style = StyleResource;
                        Path19.Style = StyleResource;
                        Path_extend.Style = StyleResource;

                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                        Path3.Tag = "Start";
                        Path4.Tag = "Start";
                        Path5.Tag = "Start";
                        Path6.Tag = "Start";
                        Path7.Tag = "Start";
                        Path8.Tag = "Start";
                        Path9.Tag = "Start";
                        Path10.Tag = "Start";
                        Path11.Tag = "Start";
                        Path12.Tag = "Start";
                        Path13.Tag = "Start";
                        Path14.Tag = "Start";
                        Path15.Tag = "Start";
                        Path16.Tag = "Start";
                        Path17.Tag = "Start";
                        Path18.Tag = "Start";
                        Path19.Tag = "Start";
                        Path_extend.Tag = "Start";
                    }
                }
                else
                {
                    // Reached only by non-Music, non-CPUTemp styles on one zone. A negative zone
                    // ends the call here with no colour change, after the stop loop and any red
                    // reset have run.
                    if (In_Area < 0)
                        return;

                    //Update Color
                    switch (In_Area)
                    {
                        case 0:
                            // The chained assignment gives Path18 and Path19 the same
                            // SolidColorBrush instance. The colour is set even when StyleResource
                            // is null, and in that case Tag and Style stay as they were.
                            Path18.Fill = Path19.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            if (StyleResource != null)
                            {
                                Path18.Tag = Path19.Tag = "Stop";

                                // The sleep happens only when a Style will be applied. A zone
                                // whose style name has no resource changes colour without
                                // blocking.
                                Thread.Sleep(SleepTime);

                                Path18.Style = Path19.Style = StyleResource;
                                Path18.Tag = Path19.Tag = "Start";
                            }
                            break;
                        // Cases 1 to 7 repeat case 0 for the Paths of their zones, following the
                        // zone map given in the Lighting branch.
                        case 1:
                            Path16.Fill = Path17.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path16.Tag = Path17.Tag = "Stop";

                                Thread.Sleep(SleepTime);

                                Path16.Style = Path17.Style = StyleResource;
                                Path16.Tag = Path17.Tag = "Start";
                            }
                            break;
                        case 2:
                            Path14.Fill = Path15.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path14.Tag = Path15.Tag = "Stop";

                                Thread.Sleep(SleepTime);

                                Path14.Style = Path15.Style = StyleResource;
                                Path14.Tag = Path15.Tag = "Start";
                            }
                            break;
                        case 3:
                            Path12.Fill = Path13.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            if (StyleResource != null)
                            {
                                Path12.Tag = Path13.Tag = "Stop";

                                Thread.Sleep(SleepTime);

                                Path12.Style = Path13.Style = StyleResource;
                                Path12.Tag = Path13.Tag = "Start";
                            }
                            break;
                        case 4:
                            Path5.Fill = Path6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            if (StyleResource != null)
                            {
                                Path5.Tag = Path6.Tag = "Stop";

                                Thread.Sleep(SleepTime);

                                Path5.Style = Path6.Style = StyleResource;
                                Path5.Tag = Path6.Tag = "Start";
                            }
                            break;
                        case 5:
                            Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = "Stop";

                                Thread.Sleep(SleepTime);

                                Path1.Style = Path2.Style = Path3.Style = Path4.Style = StyleResource;
                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = "Start";
                            }
                            break;
                        case 6:
                            Path7.Fill = Path8.Fill = Path9.Fill = Path10.Fill = Path11.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            if (StyleResource != null)
                            {
                                Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag = Path11.Tag = "Stop";

                                Thread.Sleep(SleepTime);

                                Path7.Style = Path8.Style = Path9.Style = Path10.Style = Path11.Style = StyleResource;
                                Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag = Path11.Tag = "Start";
                            }
                            break;
                        case 7:
                            // Zone 7 consists of the single Path_extend, so no brush is shared
                            // here.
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
