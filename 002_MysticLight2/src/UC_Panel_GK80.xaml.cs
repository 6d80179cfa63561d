/*
 * Switches the keyboard panel's preview to a lighting effect chosen by an EnumStyle value, tinting
 * the relevant Path shapes with an RGB colour. SetStyleEffect first stops whatever storyboard the
 * single-slot Array_Storyboard holds and sets every Path's Tag to "Stop". It then pauses the
 * calling thread briefly and looks up either a Storyboard or a Style resource whose key is built
 * from the style name. Brushes assigned in one call are never reset by later calls, so a path
 * keeps its last colour until some case assigns it again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Threading;

using System.Windows.Threading;

using SyncData;
namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_GK80.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_GK80 : UserControl
    {

        /// <summary>
        /// Holds the storyboard started by the most recent SetStyleEffect call so the next call can
        /// stop it; only index 0 is ever written, and it stays null after Water, Meteor or Marquee.
        /// In those cases the next call's stop loop does nothing.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[1];

        /// <summary>
        /// Last Style resolved for Path_all; it is only assigned in the Water/Meteor/Marquee branch
        /// and is overwritten (possibly with null) on each such call.
        /// </summary>
        private Style StyleResource;

        /// <summary>
        /// Milliseconds SetStyleEffect blocks the calling thread between stopping the old effect
        /// and starting the new one.
        /// </summary>
        private int SleepTime = 100;

        public UC_Panel_GK80()
        {
            // Creates the named path elements from the XAML; SetStyleEffect depends on them, so it
            // must not be called on an instance before this has run.
            InitializeComponent();
        }

        /// <summary>
        /// In_ColorValue is read as red, green and blue at indexes 0 to 2, always with full alpha
        /// 0xFF. Any case that paints a path needs at least three bytes; a shorter array throws
        /// IndexOutOfRangeException and null throws NullReferenceException. The default case never
        /// reads the array. MainDevice is not read here.
        /// </summary>
        public void SetStyleEffect(string MainDevice, EnumStyle style, byte[] In_ColorValue)
        {
            // Stops only what this control itself started. With length 1 this checks just the
            // previous storyboard; null means nothing was started or the last lookup failed.
            for (int i = 0; i < Array_Storyboard.Length; i = i + 1)
            {
                if (Array_Storyboard[i] != null)
                {
                    Array_Storyboard[i].Stop();
                }
            }

            // Every path, including ones no case below recolours, is reset to "Stop", so after
            // this call at most Path_all carries "Start".
            path.Tag = "Stop";
            path1.Tag = "Stop";
            path2.Tag = "Stop";
            path3.Tag = "Stop";
            path4.Tag = "Stop";
            path5.Tag = "Stop";
            path6.Tag = "Stop";
            path7.Tag = "Stop";
            path8.Tag = "Stop";
            path9.Tag = "Stop";
            path10.Tag = "Stop";
            path11.Tag = "Stop";
            path12.Tag = "Stop";
            path13.Tag = "Stop";
            path14.Tag = "Stop";
            path15.Tag = "Stop";
            path16.Tag = "Stop";
            Path_PELRAVEL.Tag = "Stop";
            Path_all.Tag = "Stop";
            Path_snake1.Tag = "Stop";
            Path_snake2.Tag = "Stop";
            Path_snake3.Tag = "Stop";
            Path_snake4.Tag = "Stop";
            Path_snake5.Tag = "Stop";
            Path_snake6.Tag = "Stop";
            Path_cross1.Tag = "Stop";
            Path_cross2.Tag = "Stop";
            Path_cross3.Tag = "Stop";
            Path_cross4.Tag = "Stop";

            // Runs on whatever thread calls SetStyleEffect; on the UI thread rendering and input
            // pause for the full SleepTime.
            Thread.Sleep(SleepTime);

            // The enum's name is appended to the key, so EnumStyle.Cross4 gives
            // "Animations_Cross4". A renamed enum member or resource key will no longer match, and
            // the lookup returns null.
            string StoryboardKey = "Animation" + "s_" + style;
            switch (style)
            {
                // These three styles use a Style resource keyed "Animation_" plus the name (for
                // example "Animation_Water") rather than a storyboard, and they apply it only to
                // Path_all.
                case EnumStyle.Water:
                case EnumStyle.Meteor:
                case EnumStyle.Marquee:
                    StyleResource = this.TryFindResource("Animation" + "_" + style) as Style;
                    // The fill is set even when the Style lookup fails, so Path_all changes colour
                    // without any animation in that case.
                    Path_all.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    // Only a found Style is applied and marked "Start". Path_all.Style is never
                    // cleared, so the Style stays attached after a later call switches to another
                    // effect; only its Tag returns to "Stop".
                    if (StyleResource != null)
                    {
                        Path_all.Style = StyleResource;
                        Path_all.Tag = "Start";
                    }
                    break;
                // Colours the four cross paths plus path2, path7 and both logo paths; the other
                // paths keep whatever fill they had before.
                case EnumStyle.Cross4:
                    Path_cross1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_cross2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_cross3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_cross4.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    path2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path7.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path15.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));   //LOGO
                    path16.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));   //logo
                    // TryFindResource returns null instead of throwing for a missing key, and as
                    // casts a non-Storyboard resource to null. Either way the slot is left null
                    // and the brushes already set stay static.
                    Array_Storyboard[0] = this.TryFindResource(StoryboardKey) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
                // Flashing_Lights_4 colours every key path plus both logo paths and Path_PELRAVEL.
                // Flashing_Lights_3 colours only path to path14.
                case EnumStyle.Flashing_Lights_4:
                    path.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path4.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path5.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path6.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path7.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path8.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path9.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path10.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path11.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path12.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path13.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path14.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path15.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));   //LOGO
                    path16.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));   //logo
                    Path_PELRAVEL.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));  //PELRAVEL
                    // Uses the shared "Animations_" key, giving "Animations_Flashing_Lights_4".
                    Array_Storyboard[0] = this.TryFindResource(StoryboardKey) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
                // Leaves path15, path16 and Path_PELRAVEL with any earlier colour, since only path
                // to path14 are painted here.
                case EnumStyle.Flashing_Lights_3:
                    path.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path4.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path5.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path6.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path7.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path8.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path9.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path10.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path11.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path12.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path13.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path14.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Array_Storyboard[0] = this.TryFindResource(StoryboardKey) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
                // Paints the same four non-cross paths as Cross4 (path2, path7 and the two logo
                // paths) but no cross paths.
                case EnumStyle.Star:
                    path2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path7.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path15.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));   //LOGO
                    path16.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));   //logo
                    Array_Storyboard[0] = this.TryFindResource(StoryboardKey) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
                // Only the six snake paths receive the colour; keyboard and logo paths are
                // untouched.
                case EnumStyle.MysticLightSniper1:
                    Path_snake1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake4.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake5.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake6.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Array_Storyboard[0] = this.TryFindResource(StoryboardKey) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
                // Only Path_PELRAVEL is coloured for this effect.
                case EnumStyle.MysticLightSniper2:
                    Path_PELRAVEL.Fill = new SolidColorBrush(Color.FromArgb(0xFF, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));  //PELRAVEL
                    // Unlike the other cases, "80" is inserted before the style name, giving
                    // "Animations_80MysticLightSniper2", so the shared StoryboardKey is not used
                    // here.
                    Array_Storyboard[0] = this.TryFindResource("Animation" + "s_80" + style) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
                // Any other EnumStyle value starts the storyboard named by StoryboardKey without
                // changing any fill, so the paths show the colours left from earlier calls or the
                // XAML defaults. An unmatched key leaves nothing running.
                default:
                    Array_Storyboard[0] = this.TryFindResource(StoryboardKey) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
            }
        }
    }
}
