/*
 * Previews an effect on three elements (Path_all, Path_effects, Hints) and chooses resources by
 * the name of an EnumStyle value. Each call stops the last storyboard, tags all three elements
 * "Stop" and pauses for SleepTime ms. It then either applies Styles keyed "Animation_" plus the
 * enum name, or begins a storyboard keyed "Animations_" plus that name.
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
    /// UC_Panel_GM20
    /// </summary>
    public partial class UC_Panel_GM20 : UserControl {

        private System.Windows.Style StyleResource;
        /// <summary>
        /// Only slot 0 is used. It keeps the last started storyboard so the next call can stop it.
        /// </summary>
        private System.Windows.Media.Animation.Storyboard[] Array_Storyboard = new System.Windows.Media.Animation.Storyboard[1];

        private int SleepTime = 100;

        public UC_Panel_GM20() {
            this.InitializeComponent();
        }

        /// <summary>
        /// In_ColorValue needs at least three bytes (red, green, blue) and is read only in the
        /// Style cases.
        /// </summary>
        public void SetStyleEffect(string MainDevice, SyncData.EnumStyle style, byte[] In_ColorValue) {
            int Index = 0;

            for (Index = 0; Index < Array_Storyboard.Length; Index++) {
                if (Array_Storyboard[Index] != null)
                    Array_Storyboard[Index].Stop();
            }

            //Stop Previous Style
            this.Path_all.Tag = this.Path_effects.Tag = this.Hints.Tag = "Stop";
            Thread.Sleep(SleepTime);


            string Style_Prefix = "Animation";

            //change styles
            switch (style) {
                case EnumStyle.NoAnimation:
                case EnumStyle.Marquee_Forward:
                case EnumStyle.Marquee_L_To_R:
                case EnumStyle.Marquee_Repeat:
                    // For example, Marquee_Forward looks up the Style "Animation_Marquee_Forward".
                    // Path_all gets the color even when that lookup fails.
                    StyleResource = this.TryFindResource(Style_Prefix + "_" + style.ToString()) as Style;
                    this.Path_all.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    if (StyleResource != null) {
                        this.Path_all.Style = StyleResource;
                        this.Path_all.Tag = "Start";
                    }

                    // The other two elements get the "Animation_Off" Style and are tagged "Start",
                    // so only Path_all shows the chosen effect.
                    StyleResource = this.TryFindResource(Style_Prefix + "_Off") as Style;
                    if (StyleResource != null) {
                        this.Path_effects.Style = this.Hints.Style = StyleResource;
                        this.Path_effects.Tag = this.Hints.Tag = "Start";
                    }

                    break;

                default:
                    // Every other style, LED_Voice included, becomes a storyboard key such as
                    // "Animations_LED_Voice". The elements keep their Styles and fills and stay
                    // tagged "Stop".
                    Array_Storyboard[0] = this.TryFindResource(Style_Prefix + "s_" + style.ToString()) as Storyboard;
                    if (Array_Storyboard[0] != null)
                        Array_Storyboard[0].Begin();
                    break;
            }
        }

    }
}
#pragma warning restore 1591
