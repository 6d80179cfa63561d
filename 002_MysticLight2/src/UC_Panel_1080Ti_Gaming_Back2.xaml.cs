/*
 * Drives the lighting preview for two back areas, Path1 and Path2, by swapping in named WPF styles
 * or, in rainbow mode, starting named storyboards, all looked up by effect name through
 * TryFindResource. SetStyleEffect is the single entry point. It either treats both areas together
 * or acts on one area picked by In_Area: area 1 is bound to Path1 and storyboard slot 0, and area
 * 0 to Path2 and slot 1. The storyboard array and StyleResource persist between calls, so a call
 * first stops whatever storyboard an earlier call started for the areas it touches. When the style
 * is found, a style swap is bracketed by a "Stop" Tag, a blocking pause and a "Start" Tag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MysticLight2
{
    /// <summary>
    /// Interaction logic for UC_Panel_1080Ti_Gaming_Back2.xaml
    /// </summary>
    public partial class UC_Panel_1080Ti_Gaming_Back2 : UserControl
    {
        // 指定樣式的變數與陣列
        Style StyleResource = null;
        /// <summary>
        /// Slot 0 holds the rainbow storyboard running on Path1 (area 1) and slot 1 the one on
        /// Path2 (area 0). Entries stay set after Begin so that a later call can Stop them.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[2];     // Join Rainbow Mode
        /// <summary>
        /// Milliseconds the calling thread blocks with Thread.Sleep between setting a Tag to "Stop"
        /// and applying the next effect.
        /// </summary>
        int SleepTime = 100;
        
        /// <summary>
        /// Maps In_StyleIndex to a resource key, so valid indexes are 0 to 6; any other index
        /// throws IndexOutOfRangeException. Entries 0 and 1 are excluded from the rainbow
        /// storyboard branch.
        /// </summary>
        string[] ItemStylesName = new string[] { "Animation_Off", 
                                                  "Animation_NoAnimation",
                                                  "Animation_Breathing", 
                                                  "Animation_Flashing", 
                                                  "Animation_Doubleflashing",
                                                  "Animation_Random",
                                                  "Animation_Music"};
        /// <summary>
        /// When true, Path1 is made transparent and the joint both-area branch is skipped, so even
        /// an all-area request falls through to the per-area switch on In_Area.
        /// </summary>
        public bool bOnlyBack;
        public UC_Panel_1080Ti_Gaming_Back2()
        {
            InitializeComponent();
        }

        //// 設定樣式與動畫(Thread必須要使用)
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue, bool bRainbowMode = false)
        {
            // Opacity is only ever set to 0 here; nothing in this control restores it once
            // bOnlyBack has been true.
            if(bOnlyBack)
            {
                Path1.Opacity = 0;
            }
            // 一致性
            if (In_AllArea && !bOnlyBack)
            {
                // Both slots are stopped before a new effect is chosen, so a rainbow storyboard
                // from an earlier call does not keep running under a plain style.
                for (int index = 0; index < Array_Storyboard.Length; index++)
                {
                    if (Array_Storyboard[index] != null)
                    {
                        Array_Storyboard[index].Stop();     // Join Rainbow Mode 停止所有Storyboard
                    }
                }


                // The rainbow branch needs a real animation. With In_StyleIndex 2 it loads
                // "Animation_Breathing_rainbow1" and "Animation_Breathing_rainbow2", and it leaves
                // Fill and In_ColorValue untouched.
                if (bRainbowMode && !ItemStylesName[In_StyleIndex].Equals("Animation_Off") && !ItemStylesName[In_StyleIndex].Equals("Animation_NoAnimation"))
                { // Join Rainbow Mode
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    System.Threading.Thread.Sleep(SleepTime);
                    for (int index = 0; index < Array_Storyboard.Length; index++)
                    {
                        // A missing key, or a resource that is not a Storyboard, yields null
                        // through the as-cast; that slot stays empty and the null check skips it.
                        Array_Storyboard[index] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_rainbow" + (index + 1)) as Storyboard;
                        if(Array_Storyboard[index] != null)
                        {
                            Array_Storyboard[index].Begin();
                        }
                    }
                }
                else
                {
                    // The colour comes from the first three bytes of In_ColorValue with alpha
                    // fixed at 255, so the array needs at least three elements. The fill is
                    // applied even when the style key is not found.
                    StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color2(左)(Cyan)
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color1(右)(Cyan)
                    if (StyleResource != null)
                    {

                        // Tags go to "Stop", the thread waits, then the style is assigned and the
                        // Tags go to "Start". If the style is missing, neither Tag is changed.
                        Path1.Tag = "Stop";
                        Path2.Tag = "Stop";
                        System.Threading.Thread.Sleep(SleepTime);
                        Path1.Style = StyleResource;
                        Path2.Style = StyleResource;
                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                    }
                }
            }
            else if (In_Area > -1) // 個別
            {
                // Only areas 1 and 0 act; any other non-negative value falls to default and does
                // nothing. In_Area -1 with In_AllArea false does nothing beyond the bOnlyBack
                // step.
                switch (In_Area)
                {
                    case 1:
                        // Only this area's slot is stopped, so the other area's rainbow storyboard
                        // keeps running.
                        if (Array_Storyboard[0] != null)
                        {
                            Array_Storyboard[0].Stop();
                        }
                        if (bRainbowMode && !ItemStylesName[In_StyleIndex].Equals("Animation_Off") && !ItemStylesName[In_StyleIndex].Equals("Animation_NoAnimation"))
                        { // Join Rainbow Mode
                            Path1.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_rainbow1") as Storyboard;
                            if (Array_Storyboard[0] != null)
                            {
                                Array_Storyboard[0].Begin();
                            }
                        }
                        else
                        {
                            // Same colour and style handling as the joint branch, but limited to
                            // Path1.
                            StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                            Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color2(左)(Cyan)
                            if (StyleResource != null)
                            {
                                Path1.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path1.Style = StyleResource;
                                Path1.Tag = "Start";
                            }
                        }
                        break;
                    // Area 0 mirrors area 1, using Path2, storyboard slot 1 and the "_rainbow2"
                    // key.
                    case 0:
                        if (Array_Storyboard[1] != null)
                        {
                            Array_Storyboard[1].Stop();
                        }
                        if(bRainbowMode && !ItemStylesName[In_StyleIndex].Equals("Animation_Off") && !ItemStylesName[In_StyleIndex].Equals("Animation_NoAnimation"))
                        {   // Join Rainbow Mode
                            Path2.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Array_Storyboard[1] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_rainbow2") as Storyboard;
                            if(Array_Storyboard[1] != null)
                            {
                                Array_Storyboard[1].Begin();
                            }
                        }
                        else
                        {
                            StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                            Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color1(右)(Cyan)
                            if (StyleResource != null)
                            {
                                Path2.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path2.Style = StyleResource;
                                Path2.Tag = "Start";
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
