/*
 * Drives the front area's lighting preview: six paths, Path1 to Path6, that each call sets
 * together, updated only for all-area requests or area 1. SetStyleEffect splits effects by name.
 * It starts a storyboard for keys beginning with "Animations" and assigns a style to all six paths
 * for the rest. The storyboard slot persists between calls, so a call that passes the guard stops
 * the storyboard the last one began. Storyboard keys carry suffixes chosen from the effect and
 * from rainbow mode: "_side", "_rainbow" or "_rainbow_side". Each path's Tag goes to "Stop", with
 * a SleepTime pause, before the new effect is applied.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MysticLight2
{
    /// <summary>
    /// Interaction logic for UC_Panel_1080Ti_Lightning_Front.xaml
    /// </summary>
    public partial class UC_Panel_1080Ti_Lightning_Front : UserControl
    {
        // 指定樣式的變數與陣列
        Style StyleResource = null;
        /// <summary>
        /// Holds the storyboard begun by the previous call so that it can be stopped before the
        /// next one starts.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[1];
        int SleepTime = 100;

        /// <summary>
        /// Indexes 0 to 4 name styles and 5 to 13 name storyboards, separated by the "Animations"
        /// prefix test. Indexes outside 0 to 13 throw IndexOutOfRangeException.
        /// </summary>
        string[] ItemStylesName = new string[] { "Animation_Off", 
                                                 "Animation_Lasting", 
                                                 "Animation_Breathing", 
                                                 "Animation_Heartbeat", 
                                                 "Animation_Doubleflashing",
                                                 "Animations_Jumping",
                                                 "Animations_RainDrop",
                                                 "Animations_Magic",
                                                 "Animations_Rainbow",
                                                 "Animations_Dance",
                                                 "Animations_Extending", 
                                                 "Animations_Laminating",
                                                 "Animations_Rhythm",
                                                 "Animations_Wriggling"};

        public UC_Panel_1080Ti_Lightning_Front()
        {
            InitializeComponent();
            // The two rainbow paths start hidden; nothing in this control changes their opacity
            // afterwards.
            Path_rainbow.Opacity = 0;
            Path_rainbow2.Opacity = 0;
        }

        //// 設定顏色
        private LinearGradientBrush SetBrush(Color bh)
        {
            // Both stops keep the default offset of 0 and carry the same colour, so the brush
            // paints a single colour.
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
            GradientStop gradientStop = new GradientStop();

            gradientStop.Color = bh;
            linearGradientBrush.GradientStops.Add(gradientStop);

            gradientStop = new GradientStop();
            gradientStop.Color = bh;
            linearGradientBrush.GradientStops.Add(gradientStop);

            return linearGradientBrush;
        }

        //// 設定樣式與動畫(Thread必須要使用)
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue, bool bRainbowMode = false)
        {
            // The method acts only for an all-area request or area 1. For example, In_AllArea
            // false with In_Area 0 returns at once and leaves any running storyboard going.
            if(!In_AllArea && In_Area != 1) // 不是全球或第二區
            {
                return;
            }


            for (int index = 0; index < Array_Storyboard.Length; index++)
            {
                if (Array_Storyboard[index] != null)
                {
                    Array_Storyboard[index].Stop();     // Join Rainbow Mode 停止所有Storyboard
                }
            }

            // Prefix test: "Animations_Dance" matches at position 0, while "Animation_Lasting"
            // does not contain "Animations" and yields -1.
            if(ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                Path1.Tag = "Stop";
                Path2.Tag = "Stop";
                Path3.Tag = "Stop";
                Path4.Tag = "Stop";
                Path5.Tag = "Stop";
                Path6.Tag = "Stop";
                // Tags stay at "Stop" on the storyboard branch; nothing sets them back to "Start".
                System.Threading.Thread.Sleep(SleepTime);

                // Rainbow, RainDrop and Magic, and any effect in rainbow mode, keep the current
                // fill. Other storyboards recolour all six paths from the first three bytes of
                // In_ColorValue with alpha 255.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_RainDrop") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_Magic") && !bRainbowMode)
                {
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color
                }
                // Rainbow keys apply only to five effects. Rhythm, Extending and Laminating add
                // "_rainbow_side" (index 10 loads "Animations_Extending_rainbow_side"), while
                // Dance and Wriggling add "_rainbow" (index 9 loads "Animations_Dance_rainbow").
                if (bRainbowMode &&
                    (ItemStylesName[In_StyleIndex].ToString().Equals("Animations_Rhythm")
                        || ItemStylesName[In_StyleIndex].ToString().Equals("Animations_Dance")
                        || ItemStylesName[In_StyleIndex].ToString().Equals("Animations_Extending")
                        || ItemStylesName[In_StyleIndex].ToString().Equals("Animations_Laminating")
                        || ItemStylesName[In_StyleIndex].ToString().Equals("Animations_Wriggling")))
                {
                    if (ItemStylesName[In_StyleIndex].ToString().Equals("Animations_Rhythm")
                        || ItemStylesName[In_StyleIndex].ToString().Equals("Animations_Extending")
                        || ItemStylesName[In_StyleIndex].ToString().Equals("Animations_Laminating"))
                    {
                        Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_rainbow_side") as Storyboard;
                    }
                    else
                    {
                        Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_rainbow") as Storyboard;
                    }
                }
                else
                {
                    // Reached without rainbow mode, or in rainbow mode for Jumping, RainDrop,
                    // Magic and Rainbow. Rhythm, Extending, Laminating and Rainbow add "_side", so
                    // index 8 loads "Animations_Rainbow_side" in either mode, while Jumping (index
                    // 5) uses "Animations_Jumping" as it stands.
                    if (ItemStylesName[In_StyleIndex].ToString().Equals("Animations_Rhythm") ||
                        ItemStylesName[In_StyleIndex].ToString().Equals("Animations_Extending") ||
                        ItemStylesName[In_StyleIndex].ToString().Equals("Animations_Laminating") ||
                        ItemStylesName[In_StyleIndex].ToString().Equals("Animations_Rainbow"))
                    {
                        Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_side") as Storyboard;
                    }
                    else
                    {
                        Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                    }
                }
                
                // A missing key or a non-Storyboard resource gives null, and then no storyboard is
                // started.
                if(Array_Storyboard[0] != null)
                {
                    Array_Storyboard[0].Begin();
                }
            }
            else
            {
                // Style family (indexes 0 to 4): the result is null when the key is missing or the
                // resource is not a Style.
                StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                // 一致性
                if (In_AllArea || In_Area == 1)
                {
                    // The area test repeats the entry guard, so each call reaching this branch
                    // stops, pauses and recolours all six paths.
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path6.Tag = "Stop";
                    System.Threading.Thread.Sleep(SleepTime);
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));     // Background Color
                    // When the style is missing, the new fill stays, the Tags remain "Stop" and
                    // the previous style stays on the paths.
                    if (StyleResource != null)
                    {
                        Path1.Style = StyleResource;
                        Path2.Style = StyleResource;
                        Path3.Style = StyleResource;
                        Path4.Style = StyleResource;
                        Path5.Style = StyleResource;
                        Path6.Style = StyleResource;
                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                        Path3.Tag = "Start";
                        Path4.Tag = "Start";
                        Path5.Tag = "Start";
                        Path6.Tag = "Start";
                    }
                }
            }
        }
    }
}
