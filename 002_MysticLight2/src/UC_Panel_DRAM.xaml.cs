/*
 * Drives the preview animation of a memory-module panel: SetStyleEffect takes a device name
 * string, a lighting style and an RGB color, and picks how to animate the eight Path elements. It
 * first stops whatever storyboard the previous call started and resets every Path's Tag, then
 * branches by device string and style. Some style cases apply a shared Style found under
 * "Animation_<style>" and mark the Paths "Start"; others begin a Storyboard found under
 * "Animations_<style>" or a fixed key, and that storyboard is kept so the next call can stop it.
 * Calls are expected one after another, each replacing the effect of the last.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SyncData;

namespace MysticLight2
{
    public partial class UC_Panel_DRAM
    {
        /// <summary>
        /// Holds the last Style looked up for a style case; it is overwritten on each such lookup,
        /// even when the lookup returns null, and is only read right after being set.
        /// </summary>
        private Style StyleResource = null;
        /// <summary>
        /// One slot that holds the storyboard begun by the latest call, so the next call can stop
        /// it; only index 0 is ever written.
        /// </summary>
        private Storyboard[] Array_Storyboard = new Storyboard[1];
        /// <summary>
        /// Pause in milliseconds between stopping the old animation and setting up the new one.
        /// </summary>
        private Int32 SleepTime = 100;

        /// <summary>
        /// InitializeComponent builds the element tree that the Paths used below belong to, so
        /// SetStyleEffect cannot run before the constructor finishes.
        /// </summary>
        public UC_Panel_DRAM() { this.InitializeComponent(); }

        /// <summary>
        /// In_ColorValue is read as red, green, blue at indexes 0 to 2 with alpha fixed at 255, so
        /// branches that paint a color need at least three bytes; storyboard-only branches such as
        /// ColorCycle, Rainbow and most defaults never read it. MainDevice is matched by exact,
        /// case-sensitive string comparison.
        /// </summary>
        public void SetStyleEffect(String MainDevice, EnumStyle style, Byte[] In_ColorValue)
        {
            // Stops the storyboard begun by the previous call before anything new starts; null
            // slots, as on the first call or after a failed lookup, are skipped.
            for (Int32 i = 0; i < Array_Storyboard.Length; i++) { if (Array_Storyboard[i] != null) Array_Storyboard[i].Stop(); }


            // Every call resets all eight Tags to "Stop", so only a branch that finds and applies
            // a Style sets them back to "Start"; storyboard branches and unknown devices leave
            // them at "Stop".
            Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = "Stop";
            
            //Stop 後先暫停就不會閃一下
            System.Threading.Thread.Sleep(SleepTime);

            // Style cases look up "Animation_" plus the style name, and storyboard cases add an
            // "s", as in "Animations_" plus the name.
            String strKey = "Animation";
            // Any MainDevice string not listed, including null, falls to the empty default, which
            // leaves the animation stopped and all Tags at "Stop".
            switch (MainDevice)
            {
                case "ZADAK511 SHIELD RGB DDR4":
                    switch (style)
                    {
                        case EnumStyle.ONE:
                        case EnumStyle.TWO:
                        case EnumStyle.MeteorShower:
                        case EnumStyle.Stack:
                            // For EnumStyle.Stack the key becomes "Animation_Stack";
                            // TryFindResource returns null when no resource has that key, or when
                            // the one found is not a Style.
                            StyleResource = this.TryFindResource(strKey + "_" + style.ToString()) as Style;

                            // A chained assignment evaluates the right side once, so all eight
                            // Paths share a single SolidColorBrush; for bytes {255, 0, 0} every
                            // Path gets opaque red.
                            Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            // If the Style lookup failed, the new color is still painted but the
                            // Paths keep whatever Style they had, and their Tags stay "Stop".
                            if (StyleResource != null)
                            {
                                Path1.Style = Path2.Style = Path3.Style = Path4.Style = Path5.Style = Path6.Style = Path7.Style = Path8.Style = StyleResource;

                                // Tags become "Start" only after the Style is assigned, so the
                                // Style is already in place by the time the Tag changes.
                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = "Start";
                            }
                            break;
                        // This case paints the color first and then begins a storyboard instead of
                        // applying a Style, so the Paths keep their previous Style and their Tags
                        // stay "Stop".
                        case EnumStyle.ShootingStar:
                            Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));


                            // For ShootingStar the key becomes "Animations_ShootingStar"; a failed
                            // lookup stores null, so the next call has nothing to stop.
                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_" + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();


                            break;
                        // ColorCycle sets no Fill, so the Paths keep the brush from the previous
                        // call unless the storyboard changes it.
                        case EnumStyle.ColorCycle:

                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_" + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();


                            break;
                        // Any other style gets the storyboard named after it, with no color
                        // applied.
                        default:
                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_" + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();
                            break;
                    }
                    break;

                // This device has Style cases ONE, THREE, FOUR and FIVE; every other style goes to
                // a storyboard named after the style.
                case "HyperX DIMM":
                    switch (style)
                    {
                        case EnumStyle.ONE:
                        case EnumStyle.THREE:
                        case EnumStyle.FOUR:
                        case EnumStyle.FIVE:
                            StyleResource = this.TryFindResource(strKey + "_" + style.ToString()) as Style;


                            Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = Path8.Fill =new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                         


                            if (StyleResource != null)
                            {
                                Path1.Style = Path2.Style = Path3.Style = Path4.Style = Path5.Style = Path6.Style = Path7.Style = Path8.Style = StyleResource;


                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = "Start";
                            }
                            break;
                        default:
                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_" + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();
                            break;
                    }
                    break;

                // Same pattern with SIX added to the Style cases, plus SeventyFive mapped to a
                // fixed storyboard.
                case "HyperX Pradator DDR4 RGB":
                    switch (style)
                    {
                        case EnumStyle.ONE:
                        case EnumStyle.THREE:
                        case EnumStyle.FOUR:
                        case EnumStyle.FIVE:
                        case EnumStyle.SIX:
                            StyleResource = this.TryFindResource(strKey + "_" + style.ToString()) as Style;
                            Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));


                            if (StyleResource != null)
                            {
                                Path1.Style = Path2.Style = Path3.Style = Path4.Style = Path5.Style = Path6.Style = Path7.Style = Path8.Style = StyleResource;

                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = "Start";
                            }
                            break;
                        // SeventyFive does not use its own name as the key: it paints the color
                        // and begins the storyboard under "Animations_Meteorshower".
                        case EnumStyle.SeventyFive:
                            Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));


                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_Meteorshower") as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();


                            break;
                        default:
                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_" + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();
                            break;
                    }
                    break;

                // Here both Rainbow and the default case begin "Animations_ColorShift", so any
                // style outside ONE, THREE, FOUR and FIVE shows the same color-shift storyboard
                // without a color.
                case "CORSAIR VENGEANCE RGB":
                    switch (style)
                    {
                        case EnumStyle.ONE:
                        case EnumStyle.THREE:
                        case EnumStyle.FOUR:
                        case EnumStyle.FIVE:
                            StyleResource = this.TryFindResource(strKey + "_" + style.ToString()) as Style;
                            Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));


                            if (StyleResource != null)
                            {
                                Path1.Style = Path2.Style = Path3.Style = Path4.Style = Path5.Style = Path6.Style = Path7.Style = Path8.Style = StyleResource;


                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = "Start";
                            }
                            break;
                        // Rainbow is spelled out even though the default below does exactly the
                        // same.
                        case EnumStyle.Rainbow:

                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_" + "ColorShift") as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();


                            break;
                        default:
                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_" + "ColorShift") as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();
                            break;
                    }
                    break;

                // Five Style cases, ONE and THREE to SIX, and every other style uses the
                // storyboard named after it.
                case "GALAX GAMER III Aurora RGB":
                    switch (style)
                    {
                        case EnumStyle.ONE:
                        case EnumStyle.THREE:
                        case EnumStyle.FOUR:
                        case EnumStyle.FIVE:
                        case EnumStyle.SIX:

                            StyleResource = this.TryFindResource(strKey + "_" + style.ToString()) as Style;
                            Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            if (StyleResource != null)
                            {
                                Path1.Style = Path2.Style = Path3.Style = Path4.Style = Path5.Style = Path6.Style = Path7.Style = Path8.Style = StyleResource;


                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = "Start";
                            }
                            break;
                        default:
                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_" + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();
                            break;
                    }
                    break;

                // Apart from the four Style cases, Lightning gets its own colored storyboard and
                // every other style falls to ColorShift.
                case "Ballistix Tracer":
                    switch (style)
                    {
                        case EnumStyle.ONE:
                        case EnumStyle.THREE:
                        case EnumStyle.FOUR:
                        case EnumStyle.FIVE:

                            StyleResource = this.TryFindResource(strKey + "_" + style.ToString()) as Style;
                            Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            if (StyleResource != null)
                            {

                                Path1.Style = Path2.Style = Path3.Style = Path4.Style = Path5.Style = Path6.Style = Path7.Style = Path8.Style = StyleResource;

                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = "Start";
                            }
                            break;
                        // Lightning paints the color before starting "Animations_Lightning",
                        // unlike Rainbow and the default, which leave the previous Fill in place.
                        case EnumStyle.Lightning:
                            Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_" + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();

                            break;
                        case EnumStyle.Rainbow:

                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_" + "ColorShift") as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();


                            break;
                        default:
                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_" + "ColorShift") as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();
                            break;
                    }
                    break;

                // Matched only when the caller passes exactly "DRAM"; this branch has the most
                // storyboard special cases.
                case "DRAM":
                    switch (style)
                    {
                        case EnumStyle.ONE:
                        case EnumStyle.THREE:
                        case EnumStyle.FOUR:
                        case EnumStyle.FIVE:

                            StyleResource = this.TryFindResource(strKey + "_" + style.ToString()) as Style;
                            Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            if (StyleResource != null)
                            {
                                Path1.Style = Path2.Style = Path3.Style = Path4.Style = Path5.Style = Path6.Style = Path7.Style = Path8.Style = StyleResource;


                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = "Start";
                            }
                            break;
                        // Meteorshower is a different enum member from MeteorShower in the first
                        // device branch, and its key is built as "Animations_Meteorshower".
                        case EnumStyle.Meteorshower:
                            Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));


                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_" + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();


                            break;
                        // SeventyFive reuses the same storyboard key as Meteorshower, so both
                        // styles play the same animation in the chosen color.
                        case EnumStyle.SeventyFive:
                            Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                            //SPE把x68 的Meteorshower_Animation
                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_Meteorshower") as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();


                            break;
                        // BreathingRainbow starts ColorShift without painting a color; any other
                        // style not listed falls to the storyboard named after itself.
                        case EnumStyle.BreathingRainbow:

                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_" + "ColorShift") as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();


                            break;
                        default:
                            Array_Storyboard[0] = this.TryFindResource(strKey + "s_" + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null) Array_Storyboard[0].Begin();
                            break;
                    }
                    break;

                // No lookups happen for an unknown device, so the panel stays as the stop step at
                // the top left it.
                default:
                    break;
            }
        }
    }
}
