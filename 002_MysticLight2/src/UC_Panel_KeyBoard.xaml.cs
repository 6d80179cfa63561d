/*
 * Previews an effect on the single shape Path_all, with the rules chosen first by the MainDevice
 * id string and then by EnumStyle. Each call stops the last storyboard, tags Path_all "Stop" and
 * pauses for SleepTime ms. For the listed ids it then either applies a Style keyed "Animation_"
 * plus the style name, or begins a storyboard keyed "Animations_" plus that name. An id that is
 * not listed gets only the stop and the pause.
 */
#pragma warning disable 1591

namespace MysticLight2 {
    using System;
    using System.ServiceProcess;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using SyncData;


    /// <summary>
    /// UC_Panel_KeyBoard
    /// </summary>
    public partial class UC_Panel_KeyBoard : UserControl {

        private System.Windows.Style StyleResource;

        /// <summary>
        /// Only slot 0 is used. It holds the storyboard to stop on the next call, even when
        /// MainDevice changes between calls.
        /// </summary>
        private System.Windows.Media.Animation.Storyboard[] Array_Storyboard = new System.Windows.Media.Animation.Storyboard[1];

        /// <summary>
        /// Milliseconds the calling thread blocks after Path_all is tagged "Stop".
        /// </summary>
        private int SleepTime = 100;

        public UC_Panel_KeyBoard() {
            this.InitializeComponent();
        }

        /// <summary>
        /// In_ColorValue needs at least three bytes whenever a branch reads the given color.
        /// </summary>
        public void SetStyleEffect(string MainDevice, SyncData.EnumStyle style, byte[] In_ColorValue) {
            int Index = 0;

            for (Index = 0; Index < Array_Storyboard.Length; Index++) {
                if (Array_Storyboard[Index] != null)
                    Array_Storyboard[Index].Stop();
            }

            //Stop Previous Style
            this.Path_all.Tag = "Stop";
            Thread.Sleep(SleepTime);


            string Style_Prefix = "Animation";

            // Ids are matched as exact strings, so any difference in case or format falls through
            // with no effect applied.
            switch (MainDevice) {
                case "VID_2516&PID_003B":

                    //change styles
                    switch (style) {
                        case EnumStyle.NoAnimation:
                        case EnumStyle.Marquee_Forward:
                        case EnumStyle.Marquee_Repeat:
                            StyleResource = this.TryFindResource(Style_Prefix + "_" + style.ToString()) as Style;
                            // For this id, Marquee_Repeat is always shown white (255, 255, 255)
                            // and ignores In_ColorValue. NoAnimation and Marquee_Forward use the
                            // given color.
                            if (style == EnumStyle.Marquee_Repeat)
                                this.Path_all.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                            else
                                this.Path_all.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null) {
                                this.Path_all.Style = StyleResource;
                                this.Path_all.Tag = "Start";
                            }
                            break;

                        default:

                            // Other styles only begin a storyboard. Path_all keeps its previous
                            // Style and fill and stays tagged "Stop".
                            Array_Storyboard[0] = this.TryFindResource(Style_Prefix + "s_" + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null)
                                Array_Storyboard[0].Begin();
                            break;
                    }

                    break;
                // These two ids share one rule set. All three Style cases take the given color,
                // with no white override.
                case "VID_28DA&PID_1101":
                case "VID_1532&PID_0221":

                    switch (style) {
                        case EnumStyle.NoAnimation:
                        case EnumStyle.Marquee_Forward:
                        case EnumStyle.Marquee_Repeat:
                            StyleResource = this.TryFindResource(Style_Prefix + "_" + style.ToString()) as Style;
                            this.Path_all.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null) {
                                this.Path_all.Style = StyleResource;
                                this.Path_all.Tag = "Start";
                            }
                            break;

                        default:

                            Array_Storyboard[0] = this.TryFindResource(Style_Prefix + "s_" + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null)
                                Array_Storyboard[0].Begin();
                            break;
                    }

                    break;
                // These two ids match the previous rule set except for LED_Voice, handled below.
                case "VID_1B1C&PID_1B20":
                case "VID_1B1C&PID_1B2D":

                    switch (style) {
                        case EnumStyle.NoAnimation:
                        case EnumStyle.Marquee_Forward:
                        case EnumStyle.Marquee_Repeat:
                            StyleResource = this.TryFindResource(Style_Prefix + "_" + style.ToString()) as Style;
                            this.Path_all.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null) {
                                this.Path_all.Style = StyleResource;
                                this.Path_all.Tag = "Start";
                            }
                            break;
                        default:
                            // LED_Voice is the only storyboard case here that repaints Path_all
                            // with the given color. Its key is "Animations_LED_Voice" with an
                            // extra device-specific suffix, so that resource must exist under the
                            // longer name.
                            if (style == EnumStyle.LED_Voice) {
                                this.Path_all.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                Array_Storyboard[0] = this.TryFindResource(Style_Prefix + "s_" + style.ToString() + "_Corsair") as Storyboard;
                            } else {
                                Array_Storyboard[0] = this.TryFindResource(Style_Prefix + "s_" + style.ToString()) as Storyboard;
                            }
                            // A missing resource leaves slot 0 null, so the next call has nothing
                            // to stop, and Path_all stays tagged "Stop".
                            if (Array_Storyboard[0] != null)
                                Array_Storyboard[0].Begin();
                            break;
                    }

                    break;
            }

        }
    }
}
#pragma warning restore 1591
