/*
 * Shows a lighting effect preview on sixteen drawn shapes: seven AUD paths, eight BOT paths and
 * one extend path. SetStyleEffect finds a named style by index and sets every shape's Tag to
 * "Stop". It then blocks for a short pause, resets the fills and assigns the styles. When the
 * style was found, it finally sets every Tag to "Start", so each shape's Tag flips to "Start" only
 * after its new style is set.
 */
using System.Timers;
using System.Drawing;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Controls;

namespace MysticLight2
{
    public partial class UC_Panel_7B44_1 : UserControl
    {
        /// <summary>
        /// Holds the style found by the latest call; each call overwrites it, and it is null when
        /// that lookup failed.
        /// </summary>
        Style StyleResource;

        private int SleepTime = 100;
        /// <summary>
        /// Position in this array is the style index callers pass in: 0 to 7, where 7 is
        /// "Animation_CPUTemp", which gets special handling below.
        /// </summary>
        private string[] ItemStylesName = new string[] { "Animation_Off", "Animation_NoAnimation", "Animation_Breathing", "Animation_Flashing", "Animation_Doubleflashing", "Animation_Random", "Animation_Music", "Animation_CPUTemp" };

        public UC_Panel_7B44_1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In_StyleIndex must be 0 to 7, or indexing ItemStylesName throws; In_ColorValue needs at
        /// least three bytes. Only the extend path takes the caller's colour.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            // TryFindResource returns null when the key is missing, and the "as" cast also yields
            // null if the resource is not a Style.
            StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
            
            // Stop
            Path_AUD1.Tag = "Stop";
            Path_AUD2.Tag = "Stop";
            Path_AUD3.Tag = "Stop";
            Path_AUD4.Tag = "Stop";
            Path_AUD5.Tag = "Stop";
            Path_AUD6.Tag = "Stop";
            Path_AUD7.Tag = "Stop";
            Path_BOT1.Tag = "Stop";
            Path_BOT2.Tag = "Stop";
            Path_BOT3.Tag = "Stop";
            Path_BOT4.Tag = "Stop";
            Path_BOT5.Tag = "Stop";
            Path_BOT6.Tag = "Stop";
            Path_BOT7.Tag = "Stop";
            Path_BOT8.Tag = "Stop";
            Path_extend.Tag = "Stop";
            // Blocks the calling thread for SleepTime milliseconds (100) between the "Stop" tags
            // and the fill and style changes.
            Thread.Sleep(SleepTime);

            // ARGB 255,255,0,0 is opaque pure red; all fifteen AUD and BOT shapes get it
            // regardless of the requested colour.
            Path_AUD1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            Path_AUD2.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            Path_AUD3.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            Path_AUD4.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            Path_AUD5.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            Path_AUD6.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            Path_AUD7.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            Path_BOT1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            Path_BOT2.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            Path_BOT3.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            Path_BOT4.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            Path_BOT5.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            Path_BOT6.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            Path_BOT7.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            Path_BOT8.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
            // Bytes 0, 1 and 2 are red, green and blue with full alpha; for example {0, 128, 255}
            // gives an opaque blue with half green.
            Path_extend.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

            // If the lookup failed, no style changes and every Tag stays "Stop", though the fills
            // above have already been replaced.
            if ((StyleResource != null))
            {
                // Any index other than 7 gives the requested style to all fifteen AUD and BOT
                // shapes alike.
                if ((In_StyleIndex != 7))
                {
                    Path_AUD1.Style = StyleResource;
                    Path_AUD2.Style = StyleResource;
                    Path_AUD3.Style = StyleResource;
                    Path_AUD4.Style = StyleResource;
                    Path_AUD5.Style = StyleResource;
                    Path_AUD6.Style = StyleResource;
                    Path_AUD7.Style = StyleResource;
                    Path_BOT1.Style = StyleResource;
                    Path_BOT2.Style = StyleResource;
                    Path_BOT3.Style = StyleResource;
                    Path_BOT4.Style = StyleResource;
                    Path_BOT5.Style = StyleResource;
                    Path_BOT6.Style = StyleResource;
                    Path_BOT7.Style = StyleResource;
                    Path_BOT8.Style = StyleResource;
                }
                else
                {
                    // For index 7 these shapes take the "Animation_NoAnimation" style instead; if
                    // that key is missing, the null clears their Style.
                    Style StyleResource2 = TryFindResource(ItemStylesName[1]) as Style;

                    Path_AUD1.Style = StyleResource2;
                    Path_AUD2.Style = StyleResource2;
                    Path_AUD3.Style = StyleResource2;
                    Path_AUD4.Style = StyleResource2;
                    Path_AUD5.Style = StyleResource2;
                    Path_AUD6.Style = StyleResource2;
                    Path_AUD7.Style = StyleResource2;
                    Path_BOT1.Style = StyleResource2;
                    Path_BOT2.Style = StyleResource2;
                    Path_BOT3.Style = StyleResource2;
                    Path_BOT4.Style = StyleResource2;
                    Path_BOT5.Style = StyleResource2;
                    Path_BOT6.Style = StyleResource2;
                    Path_BOT7.Style = StyleResource2;
                    Path_BOT8.Style = StyleResource2;
                }

                // The extend path always gets the requested style, so for index 7 it alone uses
                // "Animation_CPUTemp".
                Path_extend.Style = StyleResource;

                // Start
                Path_AUD1.Tag = "Start";
                Path_AUD2.Tag = "Start";
                Path_AUD3.Tag = "Start";
                Path_AUD4.Tag = "Start";
                Path_AUD5.Tag = "Start";
                Path_AUD6.Tag = "Start";
                Path_AUD7.Tag = "Start";
                Path_BOT1.Tag = "Start";
                Path_BOT2.Tag = "Start";
                Path_BOT3.Tag = "Start";
                Path_BOT4.Tag = "Start";
                Path_BOT5.Tag = "Start";
                Path_BOT6.Tag = "Start";
                Path_BOT7.Tag = "Start";
                Path_BOT8.Tag = "Start";
                // Runs only when a style was found, after every shape's Style has been assigned.
                Path_extend.Tag = "Start";
            }

        }

    }
}
