/*
 * Drives an on-screen keyboard preview that mirrors a chosen lighting effect by recoloring named
 * Path elements and running animations found in the control's resources. The one public method
 * first halts whatever the previous call started, marks every path as stopped and pauses briefly,
 * then picks a branch by effect. Steady effects swap Style resources onto the paths, while moving
 * effects paint the relevant paths in the given RGB color and begin a Storyboard resource. The
 * Storyboard that was started is kept in a field so the next call can stop it, so calls must come
 * one after another on the thread that owns the control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SyncData;
using System.Threading;

namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_GK50.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_GK50 : UserControl
    {
        /// <summary>
        /// Scratch holder for the last Style looked up. It is reused for the effect style and then
        /// for the off style, so after a call it holds whichever lookup ran last.
        /// </summary>
        Style StyleResource;
        /// <summary>
        /// Holds the Storyboard begun by the last call so the next call can stop it. Only index 0
        /// is ever written, and it becomes null when a lookup finds no Storyboard.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[1];
        /// <summary>
        /// Milliseconds the calling thread sleeps between marking the paths stopped and applying
        /// the new effect.
        /// </summary>
        int SleepTime = 100;
        public UC_Panel_GK50()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Restarts the preview for one effect. In_ColorValue is read as red, green and blue at
        /// indices 0, 1 and 2, with alpha fixed at 255. Every branch except default therefore needs
        /// at least three bytes, or indexing throws. For example, {255, 128, 0} yields opaque
        /// orange on the filled paths. The method must run on the thread that owns the control,
        /// since it sets element properties directly.
        /// </summary>
        public void SetStyleEffect(string MainDevice, SyncData.EnumStyle style, byte[] In_ColorValue)
        {
            // Stops the previous run's Storyboard first, so its animations no longer drive the
            // paths when the new effect begins. Null slots, left by a first call or a failed
            // lookup, are skipped.
            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                if (Array_Storyboard[i] != null)
                {
                    Array_Storyboard[i].Stop();
                }
            }

            // Every numbered key path is reset to "Stop", so that when a branch later writes
            // "Start" the Tag value really changes, even if the same effect is chosen twice in a
            // row.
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
            Path20.Tag = "Stop";
            Path21.Tag = "Stop";
            Path22.Tag = "Stop";

            // The same reset for the whole-board path and the effect-specific overlay paths.
            // Branches that start a Storyboard leave all of these at "Stop".
            Path_all.Tag = "Stop";
            Path_snake1.Tag = "Stop";
            Path_snake2.Tag = "Stop";
            Path_snake3.Tag = "Stop";
            Path_snake4.Tag = "Stop";
            Path_snake5.Tag = "Stop";
            Path_snake6.Tag = "Stop";
            Path_star1.Tag = "Stop";
            Path_star2.Tag = "Stop";
            Path_star3.Tag = "Stop";
            Path_star4.Tag = "Stop";
            Path_crossrange.Tag = "Stop";
            Path_ripple.Tag = "Stop";
            Path_floating.Tag = "Stop";
            Path_color_cycling.Tag = "Stop";

            // Blocks the calling thread, which is the control's UI thread, so the control neither
            // renders nor handles input for SleepTime ms before the new effect is applied.
            Thread.Sleep(SleepTime);

            // Steady effects go through Styles on Path_all. Every other effect, listed or not,
            // looks up a Storyboard keyed "Animations_" plus the enum name.
            switch (style)
            {
                case SyncData.EnumStyle.Breathing:
                case SyncData.EnumStyle.Flashing:
                case SyncData.EnumStyle.Static:
                    // The key is "Animation_" plus the enum name; for example, Breathing gives
                    // "Animation_Breathing". TryFindResource returns null when the key is absent,
                    // and the cast yields null when the resource is not a Style.
                    StyleResource = TryFindResource("Animation_" + style.ToString()) as Style;
                    // The fill is applied whether or not the style lookup succeeded, so a missing
                    // style still leaves Path_all in the new color.
                    Path_all.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    // Only on success does Path_all get the effect style and the "Start" tag.
                    // Otherwise it keeps its earlier Style and stays tagged "Stop".
                    if (StyleResource != null)
                    {
                        Path_all.Style = StyleResource;
                        Path_all.Tag = "Start";
                    }

                    // The "Animation_Off" style is then applied to every other path, so only
                    // Path_all carries the steady effect. If that style is missing, those paths
                    // keep whatever Style they had and stay tagged "Stop".
                    StyleResource = TryFindResource("Animation_Off") as Style;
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
                        Path20.Style = StyleResource;
                        Path21.Style = StyleResource;
                        Path22.Style = StyleResource;

                        // Path_all is left out of this list because it already holds the effect
                        // style assigned above.
                        Path_snake1.Style = StyleResource;
                        Path_snake2.Style = StyleResource;
                        Path_snake3.Style = StyleResource;
                        Path_snake4.Style = StyleResource;
                        Path_snake5.Style = StyleResource;
                        Path_snake6.Style = StyleResource;
                        Path_star1.Style = StyleResource;
                        Path_star2.Style = StyleResource;
                        Path_star3.Style = StyleResource;
                        Path_star4.Style = StyleResource;
                        Path_crossrange.Style = StyleResource;
                        Path_ripple.Style = StyleResource;
                        Path_floating.Style = StyleResource;
                        Path_color_cycling.Style = StyleResource;

                        // Tags switch to "Start" only after the off style is in place on each
                        // path.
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
                        Path20.Tag = "Start";
                        Path21.Tag = "Start";
                        Path22.Tag = "Start";

                        Path_snake1.Tag = "Start";
                        Path_snake2.Tag = "Start";
                        Path_snake3.Tag = "Start";
                        Path_snake4.Tag = "Start";
                        Path_snake5.Tag = "Start";
                        Path_snake6.Tag = "Start";
                        Path_star1.Tag = "Start";
                        Path_star2.Tag = "Start";
                        Path_star3.Tag = "Start";
                        Path_star4.Tag = "Start";
                        Path_crossrange.Tag = "Start";
                        Path_ripple.Tag = "Start";
                        Path_floating.Tag = "Start";
                        Path_color_cycling.Tag = "Start";
                    }
                    break;

                // Meteor and Snake color the same six snake paths and differ only in the
                // Storyboard key they look up.
                case SyncData.EnumStyle.Meteor:
                    Path_snake1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    // The key is "Animations_Meteor". The result, possibly null, replaces the
                    // stored Storyboard, so the next call stops this one.
                    Array_Storyboard[0] = TryFindResource("Animation" + "s_" + style.ToString()) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        // Style values set on the paths by an earlier steady effect are not
                        // cleared in this or the other Storyboard branches, so they remain on the
                        // paths while this animation runs.
                        Array_Storyboard[0].Begin();
                    }
                    break;

                // Cross_Range colors only its single overlay path before starting
                // "Animations_Cross_Range".
                case SyncData.EnumStyle.Cross_Range:
                    Path_crossrange.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Array_Storyboard[0] = TryFindResource("Animation" + "s_" + style.ToString()) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;

                // Floating and Symbol both color paths 19 to 22; the Storyboard resource decides
                // what happens to them next.
                case SyncData.EnumStyle.Floating:
                    Path19.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path20.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path21.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path22.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Array_Storyboard[0] = TryFindResource("Animation" + "s_" + style.ToString()) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;

                // Fill_Color paints numbered paths 1 to 18 and leaves paths 19 to 22 in their
                // previous color.
                case SyncData.EnumStyle.Fill_Color:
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

                    // Looks up "Animations_Fill_Color". Each path above received its own brush
                    // instance, so none of the eighteen fills shares a brush object with another.
                    Array_Storyboard[0] = TryFindResource("Animation" + "s_" + style.ToString()) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;

                // Ripple colors its one overlay path before starting "Animations_Ripple".
                case SyncData.EnumStyle.Ripple:
                    Path_ripple.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Array_Storyboard[0] = TryFindResource("Animation" + "s_" + style.ToString()) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;

                // Uses the same four paths and color as Floating, with a different Storyboard key,
                // "Animations_Symbol".
                case SyncData.EnumStyle.Symbol:
                    Path19.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path20.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path21.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path22.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Array_Storyboard[0] = TryFindResource("Animation" + "s_" + style.ToString()) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;

                // Uses the same six snake paths and color as Meteor; only the "Animations_Snake"
                // key differs.
                case SyncData.EnumStyle.Snake:
                    Path_snake1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Array_Storyboard[0] = TryFindResource("Animation" + "s_" + style.ToString()) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;

                // Effects not listed above change no fill and never index In_ColorValue, so a null
                // or short color array is tolerated here.
                default:
                    // The key is "Animations_" plus the enum name. With no matching Storyboard
                    // nothing starts, the slot holds null, and every path stays tagged "Stop".
                    Array_Storyboard[0] = TryFindResource("Animation" + "s_" + style.ToString()) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
            }
        }
    }
}
