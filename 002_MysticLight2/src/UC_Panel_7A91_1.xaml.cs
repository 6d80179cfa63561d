/*
 * Drives a preview panel of fifteen WPF Path zones through one entry point, SetStyleEffect, which
 * applies either storyboard effects or style effects. A style index picks a resource name from a
 * fixed table. Names starting with "Animations" are played as Storyboard resources. The rest are
 * applied as Style resources together with a solid fill built from the first three bytes of the
 * color array. The zone Paths, the list that indexes them and the storyboard slots all line up by
 * zone number 0 to 14. A flag kept between calls records whether a whole-panel effect is running,
 * so the next call can stop it and reset the zones to white before applying anything new; because
 * the method sets element properties, it must run on the thread that owns the Paths.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace MysticLight2
{
    public partial class UC_Panel_7A91_1 : UserControl
    {
        /// <summary>
        /// True while a whole-panel effect is active: any Animations style other than Lighting sets
        /// it, and so do CPUTemp and Music. While true, the next call stops every stored
        /// storyboard. Unless that call starts another non-Lighting Animations style, it also
        /// resets all zones to white with Tag "Stop" and clears the flag.
        /// </summary>
        private bool Animations;
        /// <summary>
        /// Style looked up by name on each non-Animations call and read only within that same call.
        /// It is null when no Style has that name; the zones then get the new fill but no style and
        /// no "Start" tag.
        /// </summary>
        private Style StyleResource;
        /// <summary>
        /// One slot per zone for the Lighting storyboards. Slot 0 also holds the single whole-panel
        /// storyboard of the other Animations styles, so stopping slot 0 stops whichever of the two
        /// was stored last.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[15];
        /// <summary>
        /// Zone Paths in zone order, so listPath[i], Array_Storyboard[i] and case i of each switch
        /// below all refer to the same zone.
        /// </summary>
        private List<Path> listPath = new List<Path>();
        /// <summary>
        /// Milliseconds the calling thread is blocked, either between a zone's "Stop" tag and its
        /// new style, or after stopping storyboards and before new ones start.
        /// </summary>
        private int SleepTime = 100;

        /// <summary>
        /// Resource names indexed by In_StyleIndex, which must lie in 0..21. Entries beginning with
        /// "Animations" (0-4 and 10-14) are looked up as Storyboards; the "Animation_" entries (5-9
        /// and 15-21) are looked up as Styles. Entries 17 through 21 all name the same Music style.
        /// Lighting storyboards are found per zone by appending "_" and the zone number.
        /// </summary>
        private string[] ItemStylesName = new string[]
        {
            "Animations_REACTOR",//0
            "Animations_YOYO",
            "Animations_FIREWHEEL",
            "Animations_HEARTOFSTEEL",
            "Animations_ADDRESSABLE",

            "Animation_Off",//5                        
            "Animation_NoAnimation",
            "Animation_Breathing",
            "Animation_Flashing",
            "Animation_Doubleflashing",

            "Animations_Marquee",//10
            "Animations_Meteor",
            "Animations_Stack",
            "Animations_Rainbow",
            "Animations_Lighting",

            "Animation_CPUTemp",//15
            "Animation_Random",
            "Animation_Music",
            "Animation_Music",
            "Animation_Music",

            "Animation_Music",//20
            "Animation_Music"
        };

        /// <summary>
        /// Builds the zone list once. The storyboard slots start null and Animations starts false,
        /// so the first call stops nothing and resets nothing.
        /// </summary>
        public UC_Panel_7A91_1()
        {
            // Must run first, because it creates the Path fields that are listed next.
            InitializeComponent();

            // The order of the adds fixes the zone numbering: Path1 is zone 0, Path14 is zone 13
            // and Path_extend is zone 14. That gives fifteen entries, matching the storyboard
            // array.
            listPath.Add(Path1);
            listPath.Add(Path2);
            listPath.Add(Path3);
            listPath.Add(Path4);
            listPath.Add(Path5);
            listPath.Add(Path6);
            listPath.Add(Path7);
            listPath.Add(Path8);
            listPath.Add(Path9);
            listPath.Add(Path10);
            listPath.Add(Path11);
            listPath.Add(Path12);
            listPath.Add(Path13);
            listPath.Add(Path14);
            listPath.Add(Path_extend);
        }


        /// <summary>
        /// Applies style In_StyleIndex to all zones or to zone In_Area, using In_ColorValue[0], [1]
        /// and [2] as red, green and blue with alpha fixed at 255. In_AllArea chooses between the
        /// whole panel and one zone, but CPUTemp and Music always act on the whole panel. The
        /// non-Lighting Animations styles ignore both arguments. A zone above 14 returns at once.
        /// For other Style effects, a negative zone with In_AllArea false only runs the stop and
        /// reset steps.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            if (In_Area > 14)
            {
                return;
            }

            // An out-of-range zone has already returned, so it leaves the running preview exactly
            // as it was. Past this point, earlier storyboards are stopped, but a one-zone Lighting
            // call leaves other zones' Lighting running.
            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                // Example: with Animations false and a one-zone Lighting call for zone 4, only
                // slot 4 is stopped. If Animations is true, or In_AllArea is set, or the style is
                // anything but Lighting, every non-null slot is stopped.
                if (Array_Storyboard[i] != null && (Animations || In_AllArea || i == In_Area || !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")))
                {
                    Array_Storyboard[i].Stop();
                }
            }

            //Animations
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                // Pauses for SleepTime (100 ms) after the stops above and before any new fill or
                // storyboard is set. The calling thread is blocked for that time.
                System.Threading.Thread.Sleep(SleepTime);
                //開始播放動態

                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") && !ItemStylesName[In_StyleIndex].Equals("Animations_ADDRESSABLE"))
                {
                    // Every zone gets the chosen color as its base fill before the panel
                    // storyboard starts. Rainbow, Lighting and ADDRESSABLE skip this step: Rainbow
                    // and ADDRESSABLE keep the fills already on the zones, and Lighting sets its
                    // own red fill below. In_ColorValue must hold at least three bytes here.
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
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                // Lighting runs one storyboard per zone instead of one for the whole panel, so
                // zones can be restarted independently and the flag is kept false for it.
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    // When coming from a whole-panel effect, every zone is set to Tag "Stop" and
                    // white and the flag is cleared. The per-zone storyboards then start from a
                    // known state, and later one-zone Lighting calls stop only their own zone.
                    if (Animations == true)
                    {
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
                        Path_extend.Tag = "Stop";
                        Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        Path3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        Path4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        Path5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        Path6.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        Path7.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        Path8.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        Path9.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        Path10.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        Path11.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        Path12.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        Path13.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        Path14.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                        Animations = false;
                    }


                    // Example: zone 3 gets a red fill and the storyboard named
                    // "Animations_Lighting_3". All fifteen slots are overwritten, so a zone with
                    // no such resource ends with a null slot and a red fill.
                    if (In_AllArea)
                    {
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            listPath[i].Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            // TryFindResource returns null instead of throwing when no resource
                            // has the name, and the as-cast also gives null for a resource that is
                            // not a Storyboard. Only non-null slots are started.
                            Array_Storyboard[i] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_" + i) as Storyboard;
                            if (Array_Storyboard[i] != null)
                            {
                                Array_Storyboard[i].Begin();
                            }
                        }
                        return;
                    }
                    else
                    {
                        // Only the chosen zone is tagged Stop and restarted. A one-zone Lighting
                        // call leaves other zones' Lighting running.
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
                            case 7:
                                Path8.Tag = "Stop";
                                break;
                            case 8:
                                Path9.Tag = "Stop";
                                break;
                            case 9:
                                Path10.Tag = "Stop";
                                break;
                            case 10:
                                Path11.Tag = "Stop";
                                break;
                            case 11:
                                Path12.Tag = "Stop";
                                break;
                            case 12:
                                Path13.Tag = "Stop";
                                break;
                            case 13:
                                Path14.Tag = "Stop";
                                break;
                            case 14:
                                Path_extend.Tag = "Stop";
                                break;
                            default:
                                break;
                        }
                        // Example: In_Area 7 fills Path8 red and starts "Animations_Lighting_7",
                        // replacing only slot 7. The other slots and zones are left untouched.
                        listPath[In_Area].Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Array_Storyboard[In_Area] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_" + In_Area) as Storyboard;
                        if (Array_Storyboard[In_Area] != null)
                        {
                            Array_Storyboard[In_Area].Begin();
                        }
                        return;
                    }
                }
                else
                {
                    //0
                    Animations = true;
                    // The panel-wide storyboard is named exactly after the style (index 1 gives
                    // "Animations_YOYO") and always goes in slot 0, whatever In_Area says. The
                    // flag is set so the next call stops this storyboard and, unless that call
                    // starts another one of its kind, resets the zones.
                    Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    return;
                }
            }
            else
            {
                // Example: index 7 looks up the Style "Animation_Breathing", and index 5 looks up
                // "Animation_Off". A name with no matching Style leaves StyleResource null.
                StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

                // A whole-panel effect is being left, so every zone goes back to Tag "Stop" and
                // white and the flag is cleared. This happens before the new style is applied to
                // all zones or to one zone below.
                if (Animations == true)
                {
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
                    Path_extend.Tag = "Stop";
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    Path8.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    Path9.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    Path10.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    Path11.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    Path12.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    Path13.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    Path14.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    Animations = false;
                }

                // CPUTemp and Music always cover the whole panel and set the flag. The next call
                // therefore runs the reset above and stops every slot, even though no storyboard
                // was stored for them.
                if (ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp") || ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {
                    Animations = true;
                    In_AllArea = true;
                }

                // Order for the whole panel: all zones are tagged "Stop", the thread waits, then
                // the new fill is set, then the style is applied and the zones are tagged "Start".
                // Fill is set as a local value, so a Fill setter in the style does not override
                // it; an animation in the style can still change it.
                if (In_AllArea)
                {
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
                    Path_extend.Tag = "Stop";

                    //Wait for Stop
                    System.Threading.Thread.Sleep(SleepTime);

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
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    // With no Style found, the zones keep the new solid fill, their previous Style
                    // and Tag "Stop".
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
                        Path_extend.Style = StyleResource;

                        // "Start" is written only after the style is in place on every zone, so
                        // each zone goes from "Stop" through the style swap to "Start" in that
                        // order.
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
                        Path_extend.Tag = "Start";
                    }
                }
                else if (In_Area > -1)
                {
                    // One zone only: its fill is set at once. Only when a Style was found is the
                    // zone tagged "Stop", paused for SleepTime, restyled and tagged "Start". The
                    // other zones keep their style, fill and tag. Example: In_Area 2 changes Path3
                    // alone.
                    switch (In_Area)
                    {
                        case 0:
                            Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            // Without a Style, this zone's Tag and Style are left as they were and
                            // only its fill changes. The same holds for each case below.
                            if (StyleResource != null)
                            {
                                Path1.Tag = "Stop";
                                //Wait for Stop
                                System.Threading.Thread.Sleep(SleepTime);

                                // Same order as the whole-panel case (Stop, wait, Style, Start),
                                // except that here the fill was set before the "Stop" tag and the
                                // wait covers this zone only.
                                Path1.Style = StyleResource;
                                Path1.Tag = "Start";
                            }
                            break;
                        case 1:
                            Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path2.Tag = "Stop";
                                //Wait for Stop
                                System.Threading.Thread.Sleep(SleepTime);
                                Path2.Style = StyleResource;
                                Path2.Tag = "Start";
                            }
                            break;
                        case 2:
                            Path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path3.Tag = "Stop";
                                //Wait for Stop
                                System.Threading.Thread.Sleep(SleepTime);
                                Path3.Style = StyleResource;
                                Path3.Tag = "Start";
                            }
                            break;
                        case 3:
                            Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path4.Tag = "Stop";
                                //Wait for Stop
                                System.Threading.Thread.Sleep(SleepTime);
                                Path4.Style = StyleResource;
                                Path4.Tag = "Start";
                            }
                            break;
                        case 4:
                            Path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path5.Tag = "Stop";
                                //Wait for Stop
                                System.Threading.Thread.Sleep(SleepTime);
                                Path5.Style = StyleResource;
                                Path5.Tag = "Start";
                            }
                            break;
                        case 5:
                            Path6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path6.Tag = "Stop";
                                //Wait for Stop
                                System.Threading.Thread.Sleep(SleepTime);
                                Path6.Style = StyleResource;
                                Path6.Tag = "Start";
                            }
                            break;
                        case 6:
                            Path7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path7.Tag = "Stop";
                                //Wait for Stop
                                System.Threading.Thread.Sleep(SleepTime);
                                Path7.Style = StyleResource;
                                Path7.Tag = "Start";
                            }
                            break;
                        case 7:
                            Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path8.Tag = "Stop";
                                //Wait for Stop
                                System.Threading.Thread.Sleep(SleepTime);
                                Path8.Style = StyleResource;
                                Path8.Tag = "Start";
                            }
                            break;
                        case 8:
                            Path9.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path9.Tag = "Stop";
                                //Wait for Stop
                                System.Threading.Thread.Sleep(SleepTime);
                                Path9.Style = StyleResource;
                                Path9.Tag = "Start";
                            }
                            break;
                        case 9:
                            Path10.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path10.Tag = "Stop";
                                //Wait for Stop
                                System.Threading.Thread.Sleep(SleepTime);
                                Path10.Style = StyleResource;
                                Path10.Tag = "Start";
                            }
                            break;
                        case 10:
                            Path11.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path11.Tag = "Stop";
                                //Wait for Stop
                                System.Threading.Thread.Sleep(SleepTime);
                                Path11.Style = StyleResource;
                                Path11.Tag = "Start";
                            }
                            break;
                        case 11:
                            Path12.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path12.Tag = "Stop";
                                //Wait for Stop
                                System.Threading.Thread.Sleep(SleepTime);
                                Path12.Style = StyleResource;
                                Path12.Tag = "Start";
                            }
                            break;
                        case 12:
                            Path13.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path13.Tag = "Stop";
                                //Wait for Stop
                                System.Threading.Thread.Sleep(SleepTime);
                                Path13.Style = StyleResource;
                                Path13.Tag = "Start";
                            }
                            break;
                        case 13:
                            Path14.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path14.Tag = "Stop";
                                //Wait for Stop
                                System.Threading.Thread.Sleep(SleepTime);
                                Path14.Style = StyleResource;
                                Path14.Tag = "Start";
                            }
                            break;
                        case 14:
                            // Zone 14 is the Path_extend element, the last entry in the zone list.
                            Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_extend.Tag = "Stop";
                                //Wait for Stop
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_extend.Style = StyleResource;
                                Path_extend.Tag = "Start";
                            }
                            break;
                        default:
                            break;

                    }
                }
            }
        }
    }
}
