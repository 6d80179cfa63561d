/*
 * Drives an animated lighting preview on a panel built from WPF Path elements declared in its
 * XAML. Each call to SetStyleEffect first stops the storyboard it last started and marks every
 * named path with Tag "Stop". It then waits briefly and picks a lighting style, painting the paths
 * that style uses with the caller's RGB colour. Finally it either applies a named Style to
 * Path_all or starts a named Storyboard resource. The only state carried between calls is the last
 * started storyboard in Array_Storyboard and the last looked-up Style in StyleResource.
 */
using PellaTia;
using SyncData;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Management;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace MysticLight2 {
    /// <summary>
    /// UC_Panel_GK70.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_GK70 : UserControl {
        /// <summary>
        /// Holds the storyboard started by the previous SetStyleEffect call so the next call can
        /// stop it. Only slot 0 is ever written, and it keeps its old, already stopped storyboard
        /// when a Style-based case runs.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[1];
        /// <summary>
        /// Last Style looked up for the ColorPulse, ColorShift and ColorCycle cases; it is null
        /// after a failed lookup, which is why it is checked before use.
        /// </summary>
        private Style StyleResource;
        /// <summary>
        /// Pause in milliseconds between stopping the old effect and starting the new one.
        /// </summary>
        private int SleepTime = 100;
        public UC_Panel_GK70()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Switches the preview to the given style. In_ColorValue is read as red, green and blue at
        /// indices 0 to 2, with alpha fixed at 255, so every branch that paints needs at least
        /// three bytes; the default branch does not read it. A missing resource is not an error:
        /// the paths are still painted but nothing is animated.
        /// </summary>
        public void SetStyleEffect(string MainDevice, EnumStyle style, byte[] In_ColorValue)
        {
            int SBcount;
            // Stops every stored storyboard before anything is repainted; empty slots (null, as on
            // the first call) are skipped.
            for (SBcount = 0; SBcount < Array_Storyboard.Length; SBcount++)
            {
                if (Array_Storyboard[SBcount] != null)
                {
                    Array_Storyboard[SBcount].Stop();
                }
            }

            // Resets the Tag of every path this class names, including those the chosen branch
            // will not touch, so no path keeps the "Start" marker from an earlier call; nothing in
            // this file reads the Tag back.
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

            // Blocks the calling thread for SleepTime (100 ms) after the stop step and before any
            // new resource is looked up or started; on the UI thread this also holds off rendering
            // for that time.
            Thread.Sleep(SleepTime);

            // Prefix of every resource key: Style keys are built as prefix, underscore and style
            // name, while Storyboard keys add an "s" to the prefix.
            string sType = "Animation";
            switch (style)
            {
                //Light Zone
                case EnumStyle.ColorPulse:
                case EnumStyle.ColorShift:
                case EnumStyle.ColorCycle:
                    // For example, ColorCycle looks up "Animation_ColorCycle"; the key uses the
                    // enum member's name as produced by its ToString.
                    StyleResource = this.TryFindResource(sType + "_" + style) as Style;
                    // Path_all is painted whether or not the Style was found, so a missing Style
                    // leaves a static fill in the chosen colour.
                    Path_all.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    if (StyleResource != null)
                    {
                        Path_all.Style = StyleResource;
                        // Only a found Style sets the tag to "Start"; no storyboard is started in
                        // this branch.
                        Path_all.Tag = "Start";
                    }
                    break;
                //Crossfire
                case EnumStyle.CF_Hexagon:
                    // Paints the four cross paths plus path2, path7, path15 and path16, each with
                    // its own fresh brush of the same colour, then starts the storyboard keyed
                    // "Animations_CF_Hexagon".
                    Path_cross1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_cross2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_cross3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_cross4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path15.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path16.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    // The found storyboard replaces slot 0 so the next call can stop it. A failed
                    // lookup stores null there, and the next call's stop loop then skips it.
                    Array_Storyboard[0] = this.TryFindResource(sType + "s_" + style) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
                case EnumStyle.MF_Ellipse:
                    // Paints every numbered path from path through path16, plus Path_PELRAVEL,
                    // before starting "Animations_MF_Ellipse".
                    path.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path9.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path10.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path11.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path12.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path13.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path14.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path15.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path16.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PELRAVEL.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Array_Storyboard[0] = this.TryFindResource(sType + "s_" + style) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
                case EnumStyle.MF_Diagonal:
                    // Same as the ellipse branch, except that path15, path16 and Path_PELRAVEL
                    // keep whatever fill they had from an earlier call.
                    path.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path9.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path10.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path11.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path12.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path13.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path14.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Array_Storyboard[0] = this.TryFindResource(sType + "s_" + style) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
                case EnumStyle.MS_Corner:
                    // Only the same four paths used by CF_Hexagon, without the cross paths, are
                    // recoloured here.
                    path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path15.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    path16.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Array_Storyboard[0] = this.TryFindResource(sType + "s_" + style) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
                //Snake
                case EnumStyle.MS_Snake1:
                    // All six snake paths get the colour; the storyboard decides how they change.
                    Path_snake1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_snake6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Array_Storyboard[0] = this.TryFindResource(sType + "s_" + style) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
                case EnumStyle.MS_Logo:
                    // Only Path_PELRAVEL is recoloured for this style.
                    Path_PELRAVEL.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Array_Storyboard[0] = this.TryFindResource(sType + "s_" + style) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
                //Normal
                case EnumStyle.Breathing:
                case EnumStyle.Flashing:
                case EnumStyle.Meteor:

                case EnumStyle.ColorRepeat:
                default:
                    // Breathing, Flashing, Meteor, ColorRepeat and any value not listed above land
                    // here. No path is painted and the colour argument is ignored; only the
                    // storyboard named after the style, for example "Animations_Breathing", is
                    // started.
                    Array_Storyboard[0] = this.TryFindResource(sType + "s_" + style) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
            }
        }
    }
}
