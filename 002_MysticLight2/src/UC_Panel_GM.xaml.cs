/*
 * Previews a lighting effect on eleven path shapes (Path1 to Path10 and Path_logo) from a style
 * index and an RGB triple. SetStyleEffect first stops the storyboard it last started, tags every
 * path "Stop" and pauses. It then either begins a storyboard resource or applies a Style resource
 * and tags the paths "Start". The name picked from ItemStylesName is the resource key in both
 * cases, and the single stored storyboard is the only state carried from one call to the next.
 */
#pragma warning disable 1591

namespace MysticLight2 {
    using System;
    using System.ServiceProcess;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    
    
    /// <summary>
    /// UC_Panel_GM
    /// </summary>
    public partial class UC_Panel_GM : UserControl {

        /// <summary>
        /// Style found for the last single-color effect. It is null when the lookup fails, and the
        /// paths then keep whatever Style they already had.
        /// </summary>
        private System.Windows.Style StyleResource;

        /// <summary>
        /// Holds the storyboard started by the last animated effect so the next call can stop it.
        /// Slot 0 is the only one ever written.
        /// </summary>
        private System.Windows.Media.Animation.Storyboard[] Array_Storyboard = new System.Windows.Media.Animation.Storyboard[1];
        /// <summary>
        /// Milliseconds the calling thread is blocked after the paths are tagged "Stop".
        /// </summary>
        private int SleepTime = 100;
        /// <summary>
        /// Indexed by In_StyleIndex, so valid indices are 0 to 9, and each entry is also a resource
        /// key. Names that begin with "Animations" take the storyboard branch. Names that begin
        /// with "Animation_" take the Style branch.
        /// </summary>
        private string[] ItemStylesName = new string[] { "Animation_Off", "Animation_NoAnimation", "Animation_Breathing", "Animations_ColorCycle", "Animations_Rainbow", "Animations_MarqueeForward", "Animations_MarqueeBackward", "Animations_MarqueeLtoR", "Animations_MarqueeRtoL", "Animations_MarqueeRepeat" };

        public UC_Panel_GM() {
            this.InitializeComponent();
        }

        /// <summary>
        /// In_ColorValue must hold at least three bytes, read as red, green and blue, and alpha is
        /// always 255. An index outside 0 to 9 throws IndexOutOfRangeException.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue) {
            int Index = 0;

            // Stops the previous storyboard before anything else, so two animations never run at
            // once on these paths.
            for (Index = 0; Index < Array_Storyboard.Length; Index++) {
                if (Array_Storyboard[Index] != null)
                    Array_Storyboard[Index].Stop();
            }

            //change styles
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                //Stop Previous Style
                this.Path1.Tag = this.Path2.Tag = this.Path3.Tag = this.Path4.Tag = this.Path5.Tag = this.Path6.Tag = this.Path7.Tag = this.Path8.Tag = this.Path9.Tag = this.Path10.Tag = this.Path_logo.Tag = "Stop";
                // Example: index 2 gives "Animation_Breathing", which differs from "Animations" at
                // its tenth character, so it takes the Style branch below. Index 4 gives
                // "Animations_Rainbow" and comes here.
                Thread.Sleep(SleepTime);

                // Rainbow and ColorCycle keep their current fills. Every other animated effect
                // paints all eleven paths with the chosen color first. For example, index 5
                // ("Animations_MarqueeForward") paints the paths before its storyboard starts.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !ItemStylesName[In_StyleIndex].Equals("Animations_ColorCycle")) {
                    System.Windows.Media.Brush ButtonBrush = this.Path1.Fill
                        = this.Path2.Fill
                        = this.Path3.Fill
                        = this.Path4.Fill
                        = this.Path5.Fill
                        = this.Path6.Fill
                        = this.Path7.Fill
                        = this.Path8.Fill
                        = this.Path9.Fill
                        = this.Path10.Fill
                        = this.Path_logo.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2])) as System.Windows.Media.Brush;
                }

                // If the resource is missing or is not a Storyboard, the slot becomes null and
                // nothing runs. Path Styles are not changed here, so the paths keep the last
                // applied Style, still tagged "Stop".
                Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex]) as System.Windows.Media.Animation.Storyboard;
                if (Array_Storyboard[0] != null)
                    Array_Storyboard[0].Begin();

            }
            else  //single color
            {
                //get style
                StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

                //Stop Previous Style
                this.Path1.Tag = this.Path2.Tag = this.Path3.Tag = this.Path4.Tag = this.Path5.Tag = this.Path6.Tag = this.Path7.Tag = this.Path8.Tag = this.Path9.Tag = this.Path10.Tag = this.Path_logo.Tag = "Stop";
                // The Style was looked up before this pause, so a missing resource is already
                // known here but only acted on below.
                Thread.Sleep(SleepTime);

                Brush dd = this.Path1.Fill
                         = this.Path2.Fill
                         = this.Path3.Fill
                         = this.Path4.Fill
                         = this.Path5.Fill
                         = this.Path6.Fill
                         = this.Path7.Fill
                         = this.Path8.Fill
                         = this.Path9.Fill
                         = this.Path10.Fill
                         = this.Path_logo.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2])) as System.Windows.Media.Brush;
                // The Style and the "Start" tag are set only when the lookup succeeded. Otherwise
                // the paths show the new solid fill and stay tagged "Stop".
                if (StyleResource != null) {
                    this.Path1.Style
                        = this.Path2.Style
                        = this.Path3.Style
                        = this.Path4.Style
                        = this.Path5.Style
                        = this.Path6.Style
                        = this.Path7.Style
                        = this.Path8.Style
                        = this.Path9.Style
                        = this.Path10.Style
                        = this.Path_logo.Style = StyleResource;

                    this.Path1.Tag
                        = this.Path2.Tag
                        = this.Path3.Tag
                        = this.Path4.Tag
                        = this.Path5.Tag
                        = this.Path6.Tag
                        = this.Path7.Tag
                        = this.Path8.Tag
                        = this.Path9.Tag
                        = this.Path10.Tag
                        = this.Path_logo.Tag = "Start";
                }
            }



        }
    }
}
#pragma warning restore 1591
