/*
 * Previews an effect on three path shapes (Path1 to Path3) for four listed MainDevice id strings.
 * Any other id only stops the previous storyboard, tags the paths "Stop" and pauses. For the
 * listed ids, the Style cases apply "Animation_" plus the EnumStyle name with the given color. All
 * other styles begin the storyboard "Animations_" plus that name.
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
    /// UC_Panel_Mouse
    /// </summary>
    public partial class UC_Panel_Mouse : System.Windows.Controls.UserControl {

        private System.Windows.Style StyleResource;
        private System.Windows.Media.Animation.Storyboard[] Array_Storyboard = new System.Windows.Media.Animation.Storyboard[1];

        /// <summary>
        /// Milliseconds the calling thread blocks after the paths are tagged "Stop".
        /// </summary>
        private int SleepTime = 100;

        public UC_Panel_Mouse() {
            this.InitializeComponent();
        }

        public void SetStyleEffect(string MainDevice, SyncData.EnumStyle style, byte[] In_ColorValue) {
            int Index = 0;

            for (Index = 0; Index < Array_Storyboard.Length; Index++) {
                if (Array_Storyboard[Index] != null)
                    Array_Storyboard[Index].Stop();
            }

            //Stop Previous Style
            this.Path1.Tag = this.Path2.Tag = this.Path3.Tag = "Stop";
            Thread.Sleep(SleepTime);


            string Style_Prefix = "Animation";

            // All four ids share one rule set, so adding an id here gives it the same behavior.
            switch (MainDevice) {
                case "VID_28DA&PID_3101":
                case "VID_1B1C&PID_1B1E":
                case "VID_1532&PID_0060":
                case "VID_1B1C&PID_1B34":
                    //change styles
                    switch (style) {
                        case EnumStyle.NoAnimation:
                        case EnumStyle.Marquee_Forward:
                        case EnumStyle.Marquee_Repeat:
                            // For example, Marquee_Repeat resolves the Style
                            // "Animation_Marquee_Repeat". All three paths are filled first,
                            // whether or not that Style exists.
                            StyleResource = this.TryFindResource(Style_Prefix + "_" + style.ToString()) as Style;
                            this.Path1.Fill = this.Path2.Fill = this.Path3.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null) {


                                this.Path1.Style = this.Path2.Style = this.Path3.Style = StyleResource;
                                this.Path1.Tag = this.Path2.Tag = this.Path3.Tag = "Start";



                            }
                            break;

                        default:
                            // LED_Voice is the only storyboard effect that repaints the paths with
                            // the given color. Every other style keeps the current fills.
                            if (style == EnumStyle.LED_Voice)  //mouse need change color
                            {
                                this.Path1.Fill = this.Path2.Fill = this.Path3.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            }


                            // Unlike the Style cases, this branch leaves the path Styles
                            // unchanged, so the paths stay tagged "Stop" while the storyboard
                            // runs. A failed lookup stores null and starts nothing.
                            Array_Storyboard[0] = this.TryFindResource(Style_Prefix + "s_" + style.ToString()) as Storyboard;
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
