/*
 * Drives a nine-zone panel preview, Path1 to Path8 plus Path_extend, from one entry point,
 * SetStyleEffect, which takes a style index, a target zone or all zones, and an RGB triple. The
 * style name picked from ItemStylesName chooses the route: names starting with "Animations" run
 * storyboards looked up from resources, with Lighting doing so per zone, while every other name
 * looks up a Style and applies it with a colour fill to one zone or to all of them. The Animations
 * flag carries state between calls, so after a whole-panel effect the next call resets zones to
 * red before applying its own effect. Earlier storyboards are stopped first, and several repaint
 * steps pause the calling thread for SleepTime milliseconds.
 */
namespace MysticLight2 {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;

    public partial class UC_Panel_7B43_1 : UserControl {
        /// <summary>
        /// Set while a whole-panel effect is active: a single panel-wide storyboard, or CPU
        /// temperature or music. The next call reads it, either to stop every storyboard slot or to
        /// reset all zones to red with Tag "Stop", and then clears it.
        /// </summary>
        private bool Animations;
        /// <summary>
        /// One storyboard slot per zone, indexed 0 to 8 to match Path1 to Path8 and Path_extend;
        /// Lighting can fill every slot, while the other storyboard effects use only slot 0.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[9];
        /// <summary>
        /// Indexed by In_StyleIndex, so valid indices are 0 to 16, and each name doubles as the
        /// resource key. Only indices 5 to 9 begin with "Animations" and take the storyboard route.
        /// Indices 12 to 16 share one name and therefore behave identically.
        /// </summary>
        private string[] ItemStylesName = new string[] { "Animation_Off", "Animation_NoAnimation", "Animation_Breathing", "Animation_Flashing", "Animation_Doubleflashing", "Animations_Marquee", "Animations_Meteor", "Animations_Stack", "Animations_Rainbow", "Animations_Lighting", "Animation_CPUTemp", "Animation_Random", "Animation_Music", "Animation_Music", "Animation_Music", "Animation_Music", "Animation_Music" };
        /// <summary>
        /// Milliseconds that Thread.Sleep blocks the calling thread between stopping the old effect
        /// and painting the new one.
        /// </summary>
        private int SleepTime = 100;
        /// <summary>
        /// Style found on the last Style-route call; it is null when no resource has that key, and
        /// then only the fill colour is applied.
        /// </summary>
        private Style StyleResource;

        /// <summary>
        /// InitializeComponent creates the named XAML elements Path1 to Path_extend, which
        /// SetStyleEffect reads, so it has to run before any effect is set.
        /// </summary>
        public UC_Panel_7B43_1() {
            this.InitializeComponent();
        }

        /// <summary>
        /// In_ColorValue must hold at least three bytes, read as red, green and blue, with alpha
        /// fixed at 0xff. In_Area picks a zone from 0 to 8, and In_AllArea widens the request to
        /// every zone.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue) {
            // A zone above 8 makes the whole call a no-op: no storyboard stops and nothing
            // repaints.
            if (In_Area <= 8) {
                // Storyboards stop, even for a single-zone request, but a one-zone Lighting call
                // leaves other zones' Lighting running.
                for (int i = 0; i < this.Array_Storyboard.Length; i++) {
                    // When Animations is set, every slot stops whatever the request is, so a
                    // panel-wide effect never keeps running under a new one. Example: with
                    // Animations false, Lighting on zone 2 only stops slot 2.
                    if (this.Array_Storyboard[i] != null && (this.Animations || In_AllArea || i == In_Area || !this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))) {
                        this.Array_Storyboard[i].Stop();
                    }
                }
                // IndexOf returning 0 means the name starts with "Animations". That holds for
                // Marquee, Meteor, Stack, Rainbow and Lighting (indices 5 to 9). The "Animation_"
                // names fail because an underscore follows "Animation".
                if (this.ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0) {
                    // Pauses after the stop loop, before the paths are refilled and new
                    // storyboards begin.
                    System.Threading.Thread.Sleep(this.SleepTime);
                    // Marquee, Meteor and Stack get the request colour on all nine paths before
                    // their storyboard begins. Rainbow and Lighting keep whatever fills the paths
                    // already have.
                    if (!(this.ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") || this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") || this.ItemStylesName[In_StyleIndex].Equals("Animations_CPUTemp"))) {
                        this.Path1.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path2.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path3.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path4.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path5.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path6.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path7.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path8.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    }
                    // Lighting runs one storyboard per zone instead of a single panel-wide one.
                    if (this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")) {
                        // Coming from a whole-panel effect, every zone is reset to opaque red with
                        // Tag "Stop" and the flag is cleared, so Lighting starts from a known
                        // state.
                        if (this.Animations) {
                            this.Path1.Tag = "Stop";
                            this.Path2.Tag = "Stop";
                            this.Path3.Tag = "Stop";
                            this.Path4.Tag = "Stop";
                            this.Path5.Tag = "Stop";
                            this.Path6.Tag = "Stop";
                            this.Path7.Tag = "Stop";
                            this.Path8.Tag = "Stop";
                            this.Path_extend.Tag = "Stop";
                            this.Path1.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                            this.Path2.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                            this.Path3.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                            this.Path4.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                            this.Path5.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                            this.Path6.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                            this.Path7.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                            this.Path8.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                            this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                            this.Animations = false;
                        }
                        // For all zones, every slot is reloaded and restarted from its own keyed
                        // storyboard.
                        if (In_AllArea) {
                            for (int j = 0; j < this.Array_Storyboard.Length; j++) {
                                // The key is the name plus the zone number; for example, zone 3
                                // gives "Animations_Lighting_3". A missing key leaves the slot
                                // null, so it is skipped here and in later stop loops.
                                this.Array_Storyboard[j] = base.TryFindResource(this.ItemStylesName[In_StyleIndex] + "_" + j.ToString()) as Storyboard;
                                if (this.Array_Storyboard[j] != null) {
                                    this.Array_Storyboard[j].Begin();
                                }
                            }
                        }
                        else {
                            // For a single zone, only that path's Tag goes to "Stop" and only slot
                            // In_Area is replaced. Lighting storyboards already running in other
                            // zones carry on.
                            switch (In_Area) {
                                case 0:
                                    this.Path1.Tag = "Stop";
                                    break;

                                case 1:
                                    this.Path2.Tag = "Stop";
                                    break;

                                case 2:
                                    this.Path3.Tag = "Stop";
                                    break;

                                case 3:
                                    this.Path4.Tag = "Stop";
                                    break;

                                case 4:
                                    this.Path5.Tag = "Stop";
                                    break;

                                case 5:
                                    this.Path6.Tag = "Stop";
                                    break;

                                case 6:
                                    this.Path7.Tag = "Stop";
                                    break;

                                case 7:
                                    this.Path8.Tag = "Stop";
                                    break;

                                case 8:
                                    this.Path_extend.Tag = "Stop";
                                    break;
                            }
                            // Replaces the slot the stop loop has just halted; for example,
                            // In_Area 8 loads "Animations_Lighting_8", which belongs to
                            // Path_extend.
                            this.Array_Storyboard[In_Area] = base.TryFindResource(this.ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as Storyboard;
                            if (this.Array_Storyboard[In_Area] != null) {
                                this.Array_Storyboard[In_Area].Begin();
                            }
                        }
                    }
                    else {
                        // Marquee, Meteor, Stack and Rainbow use one panel-wide storyboard keyed
                        // by the bare name (index 6 gives "Animations_Meteor"), stored in slot 0.
                        // Setting Animations makes the next call stop every slot. Slots 1 to 8
                        // keep earlier Lighting storyboards, which the stop loop has already
                        // halted because this style is not Lighting.
                        this.Animations = true;
                        this.Array_Storyboard[0] = base.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Storyboard;
                        if (this.Array_Storyboard[0] != null) {
                            this.Array_Storyboard[0].Begin();
                        }
                    }
                }
                else {
                    // The Style route serves indices 0 to 4 and 10 to 16; for example, index 2
                    // looks up "Animation_Breathing". A miss leaves StyleResource null.
                    this.StyleResource = base.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Style;
                    // Applies the same red, stopped reset as the Lighting branch, so what a
                    // whole-panel effect left on the paths is cleared before the new style goes
                    // on.
                    if (this.Animations) {
                        this.Path1.Tag = "Stop";
                        this.Path2.Tag = "Stop";
                        this.Path3.Tag = "Stop";
                        this.Path4.Tag = "Stop";
                        this.Path5.Tag = "Stop";
                        this.Path6.Tag = "Stop";
                        this.Path7.Tag = "Stop";
                        this.Path8.Tag = "Stop";
                        this.Path_extend.Tag = "Stop";
                        this.Path1.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                        this.Path2.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                        this.Path3.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                        this.Path4.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                        this.Path5.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                        this.Path6.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                        this.Path7.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                        this.Path8.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                        this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0, 0));
                        this.Animations = false;
                    }
                    // CPU temperature and music always cover the whole panel, whatever zone was
                    // asked for. They also set Animations, so the next call resets all zones
                    // first.
                    if (this.ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp") || this.ItemStylesName[In_StyleIndex].Equals("Animation_Music")) {
                        this.Animations = true;
                        In_AllArea = true;
                    }
                    // Order matters here: tags go to "Stop", the thread sleeps, the fills change,
                    // and only then is the Style swapped and the tags set back to "Start". Each
                    // path therefore sees its Tag leave "Start" and return to it around the Style
                    // change.
                    if (In_AllArea) {
                        this.Path1.Tag = "Stop";
                        this.Path2.Tag = "Stop";
                        this.Path3.Tag = "Stop";
                        this.Path4.Tag = "Stop";
                        this.Path5.Tag = "Stop";
                        this.Path6.Tag = "Stop";
                        this.Path7.Tag = "Stop";
                        this.Path8.Tag = "Stop";
                        this.Path_extend.Tag = "Stop";
                        System.Threading.Thread.Sleep(this.SleepTime);
                        this.Path1.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path2.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path3.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path4.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path5.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path6.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path7.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path8.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        // Without a Style resource, the paths keep the new fill and stay tagged
                        // "Stop".
                        if (this.StyleResource != null) {
                            this.Path1.Style = this.StyleResource;
                            this.Path2.Style = this.StyleResource;
                            this.Path3.Style = this.StyleResource;
                            this.Path4.Style = this.StyleResource;
                            this.Path5.Style = this.StyleResource;
                            this.Path6.Style = this.StyleResource;
                            this.Path7.Style = this.StyleResource;
                            this.Path8.Style = this.StyleResource;
                            this.Path_extend.Style = this.StyleResource;
                            this.Path1.Tag = "Start";
                            this.Path2.Tag = "Start";
                            this.Path3.Tag = "Start";
                            this.Path4.Tag = "Start";
                            this.Path5.Tag = "Start";
                            this.Path6.Tag = "Start";
                            this.Path7.Tag = "Start";
                            this.Path8.Tag = "Start";
                            this.Path_extend.Tag = "Start";
                        }
                    }
                    else if (In_Area > -1) {
                        // Zones map to paths in order: 0 to 7 go to Path1 to Path8, and 8 goes to
                        // Path_extend. Each case sets the fill even when no Style was found. Only
                        // when one was found does it toggle that path's Tag, sleep and swap the
                        // Style; the other paths are left as they are.
                        switch (In_Area) {
                            case 0:
                                this.Path1.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (this.StyleResource != null) {
                                    this.Path1.Tag = "Stop";
                                    System.Threading.Thread.Sleep(this.SleepTime);
                                    this.Path1.Style = this.StyleResource;
                                    this.Path1.Tag = "Start";
                                }
                                return;

                            case 1:
                                this.Path2.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (this.StyleResource != null) {
                                    this.Path2.Tag = "Stop";
                                    System.Threading.Thread.Sleep(this.SleepTime);
                                    this.Path2.Style = this.StyleResource;
                                    this.Path2.Tag = "Start";
                                }
                                return;

                            case 2:
                                this.Path3.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (this.StyleResource != null) {
                                    this.Path3.Tag = "Stop";
                                    System.Threading.Thread.Sleep(this.SleepTime);
                                    this.Path3.Style = this.StyleResource;
                                    this.Path3.Tag = "Start";
                                }
                                return;

                            case 3:
                                this.Path4.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (this.StyleResource != null) {
                                    this.Path4.Tag = "Stop";
                                    System.Threading.Thread.Sleep(this.SleepTime);
                                    this.Path4.Style = this.StyleResource;
                                    this.Path4.Tag = "Start";
                                }
                                return;

                            case 4:
                                this.Path5.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (this.StyleResource != null) {
                                    this.Path5.Tag = "Stop";
                                    System.Threading.Thread.Sleep(this.SleepTime);
                                    this.Path5.Style = this.StyleResource;
                                    this.Path5.Tag = "Start";
                                }
                                return;

                            case 5:
                                this.Path6.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (this.StyleResource != null) {
                                    this.Path6.Tag = "Stop";
                                    System.Threading.Thread.Sleep(this.SleepTime);
                                    this.Path6.Style = this.StyleResource;
                                    this.Path6.Tag = "Start";
                                }
                                return;

                            case 6:
                                this.Path7.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (this.StyleResource != null) {
                                    this.Path7.Tag = "Stop";
                                    System.Threading.Thread.Sleep(this.SleepTime);
                                    this.Path7.Style = this.StyleResource;
                                    this.Path7.Tag = "Start";
                                }
                                return;

                            case 7:
                                this.Path8.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (this.StyleResource != null) {
                                    this.Path8.Tag = "Stop";
                                    System.Threading.Thread.Sleep(this.SleepTime);
                                    this.Path8.Style = this.StyleResource;
                                    this.Path8.Tag = "Start";
                                }
                                return;

                            case 8:
                                this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(0xff, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (this.StyleResource != null) {
                                    this.Path_extend.Tag = "Stop";
                                    System.Threading.Thread.Sleep(this.SleepTime);
                                    this.Path_extend.Style = this.StyleResource;
                                    this.Path_extend.Tag = "Start";
                                }
                                // Ends the switch the same way the returns above end the method,
                                // since nothing follows it.
                                break;
                        }
                    }
                }
            }
        }
    }
}
