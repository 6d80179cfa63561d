/*
 * Drives the lighting preview of a panel drawn as seventeen WPF paths in five zones: logo 1, logo
 * 2, Path1–Path7, Path8–Path14 and the extend path. SetStyleEffect maps a style index to a
 * resource key and stops running storyboards. Keys beginning "Animations" then start storyboards
 * found under that key; any other key fills the paths with an RGB colour and applies a Style found
 * under it. The Animations flag carries state between calls: a whole-panel effect sets it, and the
 * next Lighting or static call first sets every path's Tag to "Stop" and repaints all paths red
 * before clearing it. Storyboards and styles are looked up with TryFindResource, so a key that
 * isn't found just skips that step.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Markup;

namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_7B45_1.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_7B45_1 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// One storyboard slot per zone: 0 is Path_logo1, 1 is Path_logo2, 2 is Path1–Path7, 3 is
        /// Path8–Path14 and 4 is Path_extend. Slot 0 also holds the single storyboard of the
        /// whole-panel moving effects. Every call stops the slots first, but a one-zone Lighting
        /// call leaves other zones' Lighting running.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[5];

        /// <summary>
        /// Set when a whole-panel effect last ran: a Marquee, Meteor, Stack or Rainbow storyboard,
        /// or the CPUTemp or Music style. While it is true, the stop loop stops every slot, and the
        /// next Lighting or static-style call resets all tags to "Stop" and all fills to opaque red
        /// (FF,00,00) before clearing it.
        /// </summary>
        bool Animations = false;
        /// <summary>
        /// Style looked up by name on each static-style call; null when the key isn't found, in
        /// which case fills still change but no style or "Start" tag is applied.
        /// </summary>
        Style StyleResource;
        /// <summary>
        /// Milliseconds that Thread.Sleep holds the calling thread between stopping effects and
        /// applying new ones; whatever thread calls SetStyleEffect is blocked for that time.
        /// </summary>
        int SleepTime = 100;

        /// <summary>
        /// Maps In_StyleIndex (0 to 16) to a resource key. Names starting with "Animations" are
        /// storyboard keys; the rest are Style keys, and indices 12 to 16 all resolve to the same
        /// "Animation_Music" style. An index outside 0 to 16 throws IndexOutOfRangeException at the
        /// first lookup.
        /// </summary>
        string[] ItemStylesName = new string[] { "Animation_Off",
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

        /// <summary>
        /// The named paths used below come from the XAML that InitializeComponent loads, so they
        /// are null until it has run.
        /// </summary>
        public UC_Panel_7B45_1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies style In_StyleIndex with colour In_ColorValue to the whole panel (In_AllArea) or
        /// to zone In_Area (0 to 4). In_ColorValue is read as red, green and blue at indices 0 to
        /// 2, with alpha fixed at 0xFF, so it needs at least three bytes whenever the chosen branch
        /// paints with it; Rainbow and Lighting never read it. Example: (false, 2, 2,
        /// {0x00,0x80,0xFF}) fills Path1–Path7 with one 0080FF brush and gives them the
        /// "Animation_Breathing" style.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            // Areas above 4 are rejected before anything stops; negative areas pass here and are
            // screened only in the static-style branch.
            if (In_Area > 4)
                return;

            // Stop running storyboards before anything else, but a one-zone Lighting call leaves
            // other zones' Lighting running.
            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                // A slot is spared only when Animations is false, the call is for one zone, the
                // slot isn't that zone and the style is Lighting. Example: with Lighting running
                // in slots 0, 2 and 4, a Lighting call for area 2 stops only slot 2, while a
                // Breathing call for area 2 stops all three.
                if (Array_Storyboard[i] != null && (Animations || In_AllArea || i == In_Area || !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")))
                    Array_Storyboard[i].Stop();
            }

            // IndexOf == 0 picks only the names beginning "Animations": Marquee, Meteor, Stack,
            // Rainbow and Lighting (indices 5 to 9). "Animation_..." names never contain
            // "Animations", so they fall to the style branch.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                // Pauses SleepTime ms after the stops and before any repaint or new storyboard.
                System.Threading.Thread.Sleep(SleepTime);
                // Marquee, Meteor and Stack start from all seventeen paths filled with the chosen
                // colour, each with its own brush; Rainbow and Lighting leave the current fills as
                // they are.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") && !ItemStylesName[In_StyleIndex].Equals("Animations_CPUTemp"))
                {
                    Path_logo1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_logo2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path8.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path9.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path10.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path11.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path12.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path13.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path14.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }
                // Lighting runs from five storyboards keyed with a zone suffix, so it can run on
                // some zones and not on others.
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    // Coming from a whole-panel effect, every path is first set to tag "Stop" and
                    // opaque red, so the zone storyboards start from red fills, and the flag is
                    // cleared.
                    if (Animations)
                    {
                        Path_logo1.Tag = "Stop"; Path_logo2.Tag = "Stop";
                        Path1.Tag = "Stop"; Path2.Tag = "Stop"; Path3.Tag = "Stop"; Path4.Tag = "Stop"; Path5.Tag = "Stop"; Path6.Tag = "Stop"; Path7.Tag = "Stop";
                        Path8.Tag = "Stop"; Path9.Tag = "Stop"; Path10.Tag = "Stop"; Path11.Tag = "Stop"; Path12.Tag = "Stop"; Path13.Tag = "Stop";
                        Path14.Tag = "Stop";
                        Path_extend.Tag = "Stop";

                        Path_logo1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path_logo2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path4.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path5.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path6.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path7.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path8.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path9.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path10.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path11.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path12.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path13.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path14.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path_extend.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Animations = false;
                    }

                    // All zones: each slot i is reloaded from key "Animations_Lighting_i", e.g.
                    // slot 3 from "Animations_Lighting_3". The return skips the single-zone code
                    // below.
                    if (In_AllArea)
                    {
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            // The as cast turns a key that isn't found, or a resource that isn't a
                            // Storyboard, into null, leaving that slot empty and its zone
                            // unanimated.
                            Array_Storyboard[i] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + i.ToString()) as Storyboard;
                            if (Array_Storyboard[i] != null)
                                Array_Storyboard[i].Begin();
                        }
                        return;
                    }

                    // Only the chosen zone's paths are tagged "Stop" and only its storyboard is
                    // restarted. A one-zone Lighting call leaves other zones' Lighting running.
                    switch (In_Area)
                    {

                        case 0:
                            Path_logo1.Tag = "Stop";
                            break;

                        case 1:
                            Path_logo2.Tag = "Stop";
                            break;

                        case 2:
                            Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = "Stop";
                            break;

                        case 3:
                            Path8.Tag = Path9.Tag = Path10.Tag = Path11.Tag = Path12.Tag = Path13.Tag = Path14.Tag = "Stop";
                            break;

                        case 4:
                            Path_extend.Tag = "Stop";
                            break;

                    }
                    // Reloads only this zone's slot, e.g. area 2 from "Animations_Lighting_2"; the
                    // stop loop has already stopped whatever this slot held before.
                    Array_Storyboard[In_Area] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as Storyboard;
                    if (Array_Storyboard[In_Area] != null)
                        Array_Storyboard[In_Area].Begin();

                }
                else
                {
                    // Marquee, Meteor, Stack and Rainbow are one whole-panel storyboard stored in
                    // slot 0 under the bare style name; slots 1 to 4 were stopped above and keep
                    // their old storyboards. Setting the flag makes the next Lighting or static
                    // call stop every slot and reset the panel to red.
                    Animations = true;
                    Array_Storyboard[0] = TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                    if (Array_Storyboard[0] != null)
                        Array_Storyboard[0].Begin();
                }
            }
            else
            {
                // Static and reactive styles use the bare name as key, e.g. index 2 gives
                // "Animation_Breathing" and index 0 gives "Animation_Off".
                StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

                // The same red reset as in the Lighting branch, clearing the flag left by a
                // whole-panel effect.
                if (Animations)
                {

                    Path_logo1.Tag = "Stop"; Path_logo2.Tag = "Stop";
                    Path1.Tag = "Stop"; Path2.Tag = "Stop"; Path3.Tag = "Stop"; Path4.Tag = "Stop"; Path5.Tag = "Stop"; Path6.Tag = "Stop"; Path7.Tag = "Stop";
                    Path8.Tag = "Stop"; Path9.Tag = "Stop"; Path10.Tag = "Stop"; Path11.Tag = "Stop"; Path12.Tag = "Stop"; Path13.Tag = "Stop";
                    Path14.Tag = "Stop";
                    Path_extend.Tag = "Stop";

                    Path_logo1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path_logo2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path8.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path9.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path10.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path11.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path12.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path13.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path14.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));

                    Animations = false;
                }


                // CPUTemp and the Music indices 12 to 16 always cover the whole panel, whatever
                // In_Area says. They set the flag after the reset above, so the call after them
                // resets the panel to red first.
                if (ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp") || ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {
                    Animations = true;
                    In_AllArea = true;
                }


                // Every tag goes to "Stop" and returns to "Start" only after the sleep, the new
                // fills and the style, so the Tag changes value again even when it already read
                // "Start". With no style found, every path keeps tag "Stop" and its old Style.
                if (In_AllArea) //Set All Area
                {

                    Path_logo1.Tag = "Stop"; Path_logo2.Tag = "Stop";
                    Path1.Tag = "Stop"; Path2.Tag = "Stop"; Path3.Tag = "Stop"; Path4.Tag = "Stop"; Path5.Tag = "Stop"; Path6.Tag = "Stop"; Path7.Tag = "Stop";
                    Path8.Tag = "Stop"; Path9.Tag = "Stop"; Path10.Tag = "Stop"; Path11.Tag = "Stop"; Path12.Tag = "Stop"; Path13.Tag = "Stop";
                    Path14.Tag = "Stop";
                    Path_extend.Tag = "Stop";

                    System.Threading.Thread.Sleep(SleepTime);

                    // Each path gets its own SolidColorBrush here, unlike the PCB zone cases
                    // below, where one brush is shared by every path in the zone.
                    Path_logo1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_logo2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path8.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path9.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path10.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path11.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path12.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path13.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path14.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    if (StyleResource != null)
                    {
                        Path_logo1.Style = StyleResource;
                        Path_logo2.Style = StyleResource;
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

                        Path_logo1.Tag = "Start"; Path_logo2.Tag = "Start";
                        Path1.Tag = "Start"; Path2.Tag = "Start"; Path3.Tag = "Start"; Path4.Tag = "Start"; Path5.Tag = "Start"; Path6.Tag = "Start"; Path7.Tag = "Start";
                        Path8.Tag = "Start"; Path9.Tag = "Start"; Path10.Tag = "Start"; Path11.Tag = "Start"; Path12.Tag = "Start"; Path13.Tag = "Start";
                        Path14.Tag = "Start";
                        Path_extend.Tag = "Start";

                    }

                }
                else //Set Specific Area
                {
                    // A negative In_Area changes nothing here; only the red reset above, if the
                    // flag was set, has any effect on such a call.
                    if (In_Area > -1)
                    {
                        // Each zone repeats the all-area order on its own paths: fill, then, only
                        // when a style was found, Stop, sleep, style and Start.
                        switch (In_Area)
                        {
                            case 0: //logo1

                                Path_logo1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                // The fill changes even when StyleResource is null; only the tag
                                // flip and style swap depend on the lookup.
                                if (StyleResource != null)
                                {
                                    Path_logo1.Tag = "Stop";
                                    System.Threading.Thread.Sleep(SleepTime);
                                    Path_logo1.Style = StyleResource;
                                    Path_logo1.Tag = "Start";
                                }
                                break;

                            case 1: //logo2

                                Path_logo2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_logo2.Tag = "Stop";
                                    System.Threading.Thread.Sleep(SleepTime);
                                    Path_logo2.Style = StyleResource;
                                    Path_logo2.Tag = "Start";
                                }
                                break;

                            case 2: //PCB1
                                // The chained assignment gives all seven PCB1 paths one shared
                                // SolidColorBrush instance, so a change to that brush's colour
                                // would show on all seven.
                                Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = "Stop";
                                    System.Threading.Thread.Sleep(SleepTime);
                                    Path1.Style = Path2.Style = Path3.Style = Path4.Style = Path5.Style = Path6.Style = Path7.Style = StyleResource;
                                    Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = "Start";
                                }
                                break;

                            case 3: //PCB2
                                // PCB2 works like PCB1 on Path8–Path14, again with one brush
                                // shared by the seven paths.
                                Path8.Fill = Path9.Fill = Path10.Fill = Path11.Fill = Path12.Fill = Path13.Fill = Path14.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path8.Tag = Path9.Tag = Path10.Tag = Path11.Tag = Path12.Tag = Path13.Tag = Path14.Tag = "Stop";
                                    System.Threading.Thread.Sleep(SleepTime);
                                    Path8.Style = Path9.Style = Path10.Style = Path11.Style = Path12.Style = Path13.Style = Path14.Style = StyleResource;
                                    Path8.Tag = Path9.Tag = Path10.Tag = Path11.Tag = Path12.Tag = Path13.Tag = Path14.Tag = "Start";
                                }
                                break;

                            case 4: //extend
                                // The extend zone is a single path, handled like the two logo
                                // zones.
                                Path_extend.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_extend.Tag = "Stop";
                                    System.Threading.Thread.Sleep(SleepTime);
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
