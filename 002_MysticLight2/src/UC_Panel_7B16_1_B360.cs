//区域名称 1 JRGB 1 Onboard LED
//区域名称 2 JRGB 2 Onboard LED
//区域名称 3 JRainbow 1 Onboard LED
//区域名称 4 JRainbow 2 Onboard LED
//区域名称 5 JPIPE 1 Onboard LED
//区域名称 6 JPIPE 2 Onboard LED
//区域名称 7 LED_C

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;
namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_7B16_1_B360.xaml 的交互逻辑
    /// </summary>
    public partial class UC_Panel_7B16_1_B360 : UserControl
    {
        /// <summary>
        /// Previews lighting effects on the board's seven LED zone shapes (Path1–Path6 and
        /// Path_extend) and one marquee shape, with the effect chosen by an index into
        /// ItemStylesName. SetStyleEffect first stops running storyboards and then takes one of two
        /// routes. A name starting with "Animations" plays Storyboard resources: one per zone for
        /// Animations_Lighting, otherwise a single board-wide storyboard in slot 0. Any other name
        /// applies a Style resource to all zones or to one zone, setting each shape's Tag to "Stop"
        /// before the change and "Start" after it. The Animations flag links calls: when it is set,
        /// the next call stops every storyboard and resets the seven shapes to red.
        /// </summary>
        bool Animations = false;
        /// <summary>
        /// Set at the start of the Style route and read only later in the same call, so a value
        /// left by an earlier call never affects the result.
        /// </summary>
        Style StyleResource = null;

        /// <summary>
        /// Pause in milliseconds that blocks the calling thread between stopping one effect and
        /// applying the next one.
        /// </summary>
        int SleepTime = 100; //毫秒

        //外部调用时的參数:
        //當區域是 Configure All 時，色彩會被忽略，由於各區色彩已經由 Designer 設定好
        //bool In_AllArea， 只有 true或 false兩種
        //int In_StyleIndex，只接受 0到 Style陣列總個數
        //且 UC_Panel_xxxxx.cs裡面 private string[] ItemStylesName 一定要有 Animation_Off，原因相同
        /*ComboxItem的索引必須和資源陣列相同，否則會找不到 StyleResource*/
        string[] ItemStylesName = new string[] { "Animation_Off",
                                                 "Animation_NoAnimation",
                                                 "Animation_Breathing",
                                                 "Animation_Flashing",
                                                 "Animation_Doubleflashing",
                                                 "Animations_Marquee",
                                                 "Animations_Meteor",
                                                 "Animations_Stack",
                                                 "Animations_Rainbow",
                                                 "Animations_Lighting",
                                                 "Animation_CPUTemp",
                                                 "Animation_Random",
                                                 "Animation_Music",
                                                 "Animation_Music",
                                                 "Animation_Music",
                                                 "Animation_Music",
                                                 "Animation_Music",
                                                 "Animations_ColorRing",
                                                 "Animations_Planetary",
                                                 "Animations_DoubleMeteor",
                                                 "Animations_Energy",
                                                 "Animations_JCORSAIR_Blink",
                                                 "Animations_JCORSAIR_Clock",
                                                 "Animations_JCORSAIR_ColorPulse",
                                                 "Animations_JCORSAIR_ColorShift",
                                                 "Animations_JCORSAIR_ColorWave",
                                                 "Animations_JCORSAIR_Marquee",
                                                 "Animations_JCORSAIR_RainbowWave",
                                                 "Animations_JCORSAIR_Visor"};
        public UC_Panel_7B16_1_B360()
        {
            // InitializeComponent creates the named shapes from the XAML (Path1–Path6,
            // Path_extend, Path_marquee_colorwave_visor_doublemeteor_planetary), and
            // SetStyleEffect writes to these shapes.
            InitializeComponent();
        }

        /// <summary>
        /// One slot per zone 0..6, used by the per-zone Lighting storyboards; every other
        /// storyboard effect uses slot 0 only. They are stopped at the start of every call, but a
        /// one-zone Lighting call leaves other zones' Lighting running.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[7];

        /// <summary>
        /// In_Area selects zone 0..6: 0–5 map to Path1–Path6 and 6 maps to Path_extend, which are
        /// zones 1–7 in the header. In_StyleIndex must be 0..28 because it indexes ItemStylesName
        /// directly, and a larger value throws IndexOutOfRangeException. Wherever the chosen route
        /// reads In_ColorValue, it needs at least three bytes, read as red, green and blue, with
        /// alpha fixed at 255. Indexes 12–16 all name Animation_Music, so they behave identically.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            // A value above 6 returns before anything is stopped, so the previous effect keeps
            // running. Negative values pass this check.
            if(In_Area > 6)
            {
                return;
            }
            // Stop the previous call's storyboards so an old effect does not run under the new
            // one. A one-zone Lighting call leaves other zones' Lighting running.
            for (int Index = 0; Index < Array_Storyboard.Length; Index++)
            {
                // A slot is stopped unless the new effect is single-zone Animations_Lighting for a
                // different zone and the Animations flag is clear. Example: an all-area Lighting
                // call has filled slots 0..6, and the next call passes In_AllArea false, In_Area 3
                // and In_StyleIndex 9; only slot 3 is stopped. With any other In_StyleIndex, all
                // seven slots stop. Because of short-circuit evaluation, ItemStylesName is indexed
                // only when the earlier tests are false.
                if (Array_Storyboard[Index] != null &&
                    (Animations || In_AllArea || Index == In_Area || !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")))
                {
                    Array_Storyboard[Index].Stop();
                }
            }
            // IndexOf(...) == 0 means the name begins with the plural "Animations", which marks a
            // Storyboard effect. Names beginning with the singular "Animation_" do not contain
            // that text and go to the Style route.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                // Blocks the calling thread for SleepTime after the stop loop and before any
                // storyboard is looked up or started.
                System.Threading.Thread.Sleep(SleepTime);
                // Only five storyboard effects reach these fills: Animations_Marquee,
                // Animations_Meteor, Animations_Stack, Animations_Energy and
                // Animations_JCORSAIR_Marquee. Every name excluded below leaves the shapes'
                // current fills unchanged.
                if(!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_ColorRing") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_Planetary") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_DoubleMeteor") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Blink") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Clock") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorPulse") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorShift") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_ColorWave") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_RainbowWave") &&
                    !ItemStylesName[In_StyleIndex].Equals("Animations_JCORSAIR_Visor"))
                {
                    // Each shape gets a new opaque brush in the caller's colour.
                    // Path_marquee_colorwave_visor_doublemeteor_planetary is recoloured only here;
                    // the red reset and the Style route never touch it.
                    Path1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_marquee_colorwave_visor_doublemeteor_planetary.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }
                // Lighting runs one storyboard per zone, named Animations_Lighting_0 through
                // Animations_Lighting_6, and never sets the Animations flag. This is why a later
                // single-zone Lighting call can leave the other zones running.
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    // A board-wide storyboard or a Music effect from the previous call set the
                    // flag. All seven shapes are therefore set to Stop and filled opaque red (255,
                    // 0, 0), and the flag is cleared before per-zone Lighting starts.
                    if (Animations)
                    {
                        Path1.Tag = "Stop";
                        Path2.Tag = "Stop";
                        Path3.Tag = "Stop";
                        Path4.Tag = "Stop";
                        Path5.Tag = "Stop";
                        Path6.Tag = "Stop";
                        Path_extend.Tag = "Stop";
                        Path1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        Path2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        Path3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        Path4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        Path5.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        Path6.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        Path_extend.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                        Animations = false;
                    }
                    if (In_AllArea)
                    {
                        // Every slot is overwritten with the lookup result. A slot whose named
                        // storyboard is missing becomes null and is skipped by later stop loops.
                        // The board-wide storyboard that was in slot 0 was already stopped above
                        // and is now replaced.
                        for (int Index = 0; Index < Array_Storyboard.Length; Index++)
                        {
                            //動畫元件區分的 0~5，是依據 Path陣列的個數，對於動畫區域的 0~5允許相差 1，但也不可以超過對應值(超過也不會報錯，但會永遠都使用不到)
                            Array_Storyboard[Index] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + Index.ToString()) as Storyboard;
                            //如果找不到指定的名稱，就會改為class性質(也就是永遠找不到)
                            if (Array_Storyboard[Index] != null)
                            {
                                Array_Storyboard[Index].Begin();
                            }
                        }
                    }
                    else
                    {
                        // Single zone: only this zone's path is set to Stop and only its
                        // storyboard is restarted; other zones' Lighting keeps running. In_Area
                        // must be 0..6 here because it also indexes Array_Storyboard.
                        switch (In_Area)
                        {
                            case 0:
                                Path1.Tag = "Stop";
                                break;
                            case 1:
                                Path2.Tag = "Stop";
                                break;
                            case 3:
                                Path4.Tag = "Stop";
                                break;
                            case 2:
                                Path3.Tag = "Stop";
                                break;
                            case 4:
                                Path5.Tag = "Stop";
                                break;
                            case 5:
                                Path6.Tag = "Stop";
                                break;
                            case 6:
                                Path_extend.Tag = "Stop";
                                break;
                        }
                        // Only this zone's slot is replaced. If no resource named
                        // Animations_Lighting_<zone> exists, TryFindResource returns null and the
                        // slot stays empty for later stop loops.
                        Array_Storyboard[In_Area] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as Storyboard;
                        if (Array_Storyboard[In_Area] != null)
                        {
                            Array_Storyboard[In_Area].Begin();
                        }
                    }
                }
                else
                {
                    // Records that a board-wide storyboard is running, so the next call of any
                    // kind stops every slot and resets the shapes to red before it applies its own
                    // effect.
                    Animations = true;
                    // Non-Lighting storyboards are looked up by the bare style name and always go
                    // in slot 0. In_AllArea and In_Area have no effect on them.
                    Array_Storyboard[0] = TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                }
            }
            else
            {
                // Style route. When no Style with this key exists, TryFindResource yields null;
                // the shapes still get the new fill but keep their old Style.
                StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                // Example: a call with In_StyleIndex 6 (Animations_Meteor) set the flag. The next
                // call passes In_AllArea false, In_Area 2 and In_StyleIndex 2
                // (Animation_Breathing). It stops slot 0, resets all seven shapes to Stop and red
                // here, and then recolours and restyles only Path3, so the other six shapes stay
                // red.
                if (Animations)
                {
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path6.Tag = "Stop";
                    Path_extend.Tag = "Stop";
                    Path1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                    Path2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                    Path3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                    Path4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                    Path5.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                    Path6.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                    Path_extend.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0));
                    Animations = false;
                }
                // Music always applies to every zone, whatever In_AllArea was, and sets the flag
                // so the next call resets all shapes first. The assignment changes only the local
                // parameter.
                if (ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {
                    Animations = true;
                    In_AllArea = true;
                }
                // All zones: every shape is set to Stop and the thread waits SleepTime. Then every
                // shape gets the same colour and, if a Style was found, the same Style instance
                // before Start is set.
                if (In_AllArea)
                {
                    Path1.Tag = "Stop";
                    Path2.Tag = "Stop";
                    Path3.Tag = "Stop";
                    Path4.Tag = "Stop";
                    Path5.Tag = "Stop";
                    Path6.Tag = "Stop";
                    Path_extend.Tag = "Stop";
                    System.Threading.Thread.Sleep(SleepTime);
                    Path1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path5.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path6.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    if (StyleResource != null)
                    {
                        Path1.Style = StyleResource;
                        Path2.Style = StyleResource;
                        Path3.Style = StyleResource;
                        Path4.Style = StyleResource;
                        Path5.Style = StyleResource;
                        Path6.Style = StyleResource;
                        Path_extend.Style = StyleResource;
                        // Start is set only when a Style was found. Otherwise the shapes stay at
                        // Stop with the new fill.
                        Path1.Tag = "Start";
                        Path2.Tag = "Start";
                        Path3.Tag = "Start";
                        Path4.Tag = "Start";
                        Path5.Tag = "Start";
                        Path6.Tag = "Start";
                        Path_extend.Tag = "Start";
                    }
                }
                else
                {
                    // Single zone: a negative In_Area matches no case, so nothing changes beyond
                    // the stop loop and any red reset. Each case sets the fill first. Only if a
                    // Style was found does it then set Stop, wait, apply the Style and set Start,
                    // so without a Style the shape's Tag is not changed.
                    if (In_Area > -1)
                    {
                        switch (In_Area)
                        {
                            case 0:
                                Path1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path1.Tag = "Stop";
                                    System.Threading.Thread.Sleep(SleepTime);
                                    Path1.Style = StyleResource;
                                    Path1.Tag = "Start";
                                }
                                break;
                            case 1:
                                Path2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path2.Tag = "Stop";
                                    System.Threading.Thread.Sleep(SleepTime);
                                    Path2.Style = StyleResource;
                                    Path2.Tag = "Start";
                                }
                                break;
                            // The order of the case labels has no effect. In_Area 3 maps to Path4,
                            // following the same n → Path(n+1) pattern as the other cases.
                            case 3:
                                Path4.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path4.Tag = "Stop";
                                    System.Threading.Thread.Sleep(SleepTime);
                                    Path4.Style = StyleResource;
                                    Path4.Tag = "Start";
                                }
                                break;
                            case 2:
                                Path3.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path3.Tag = "Stop";
                                    System.Threading.Thread.Sleep(SleepTime);
                                    Path3.Style = StyleResource;
                                    Path3.Tag = "Start";
                                }
                                break;
                            case 4:
                                Path5.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path5.Tag = "Stop";
                                    System.Threading.Thread.Sleep(SleepTime);
                                    Path5.Style = StyleResource;
                                    Path5.Tag = "Start";
                                }
                                break;
                            case 5:
                                Path6.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path6.Tag = "Stop";
                                    System.Threading.Thread.Sleep(SleepTime);
                                    Path6.Style = StyleResource;
                                    Path6.Tag = "Start";
                                }
                                break;
                            // In_Area 6 drives Path_extend, which the header lists as LED_C.
                            case 6:
                                Path_extend.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource != null)
                                {
                                    Path_extend.Tag = "Stop";
                                    System.Threading.Thread.Sleep(SleepTime);
                                    Path_extend.Style = StyleResource;
                                    Path_extend.Tag = "Start";
                                }
                                break;
                        }
                    }
                }
            }
        }
    }
}
