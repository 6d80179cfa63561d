/*
 * Drives the on-screen lighting preview of one panel. SetStyleEffect takes either one zone (0 to
 * 6) or all zones, an index into a table of effect names, and a color, and applies the chosen
 * effect to 23 Path elements grouped into seven zones. Names starting with "Animations" are looked
 * up as Storyboard resources and begun: Lighting uses one storyboard per zone, and every other
 * animated effect uses slot 0. All other names are looked up as Style resources and set on each
 * Path together with its Fill, using the order Tag "Stop", a pause, the new Style, then Tag
 * "Start". The Animations flag carries state between calls: once a non-Lighting animated effect,
 * CPU temperature or music has been shown, the next Lighting or static call first sets every Path
 * to "Stop" with a red fill and clears the flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MysticLight2
{
    public partial class UC_Panel_7B09_1 : UserControl
    {

        /// <summary>
        /// True after a non-Lighting animated effect (indices 5 to 8) or a CPUTemp or Music style
        /// has been applied. While it is true, the stop loop stops every stored storyboard, and the
        /// next Lighting or static call resets all 23 Paths before applying its own effect.
        /// </summary>
        bool Animations;
        /// <summary>
        /// Overwritten by every static call before it is read, so in practice it only carries the
        /// Style found for the current call; a missing resource leaves it null, and then Fill
        /// changes but Style and Tag "Start" are skipped.
        /// </summary>
        Style StyleResource;
        /// <summary>
        /// Milliseconds passed to Thread.Sleep. Every path through SetStyleEffect sleeps at most
        /// once, so one call blocks its thread for at most 100 ms.
        /// </summary>
        int SleepTime = 100;

        /// <summary>
        /// One slot per zone, 0 to 6. Lighting fills the slots by zone; every other animated effect
        /// uses only slot 0.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[7];
        /// <summary>
        /// Indexed directly by In_StyleIndex, giving 17 entries (0 to 16), with 12 through 16 all
        /// naming Music. Each name is also the resource key: a Style for static effects, a
        /// Storyboard for animated ones, and the name plus "_0" to "_6" for Lighting. Only entries
        /// 5 to 9 begin with "Animations" (plural) and take the animated branch; "Animation_..."
        /// does not match that prefix.
        /// </summary>
        string[] ItemStylesName = new string[]
        {"Animation_Off", 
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
         "Animation_Music"
        };

        /// <summary>
        /// Relies on InitializeComponent to create the named elements Path1 to Path21, Path_extend1
        /// and Path_extend2, which every branch of SetStyleEffect writes to.
        /// </summary>
        public UC_Panel_7B09_1()
        {
            InitializeComponent();
        }

        //Animations Function
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {

            //偵測值過大時停止
            if (In_Area > 6)
                return;

            //先停止多個Storyboard
            int index;
            // Callers must pass In_StyleIndex from 0 to 16, or the name lookup below throws
            // IndexOutOfRangeException. In_Area is capped only from above here. Stored
            // storyboards are stopped first, but a one-zone Lighting call leaves other zones'
            // Lighting running.
            for (index = 0; index < Array_Storyboard.Length; index++)
            {
                // A storyboard survives only when all four tests fail: Animations is false, the
                // call is for one zone, the slot belongs to another zone, and the new style is
                // Lighting. Example: zone 2 set to Lighting (index 9) while slots 0 and 4 hold
                // Lighting storyboards and Animations is false, so only slot 2 is stopped. Any
                // non-Lighting index stops all seven slots.
                if (Array_Storyboard[index] != null
                    && (Animations || In_AllArea || index == In_Area || !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")))
                    Array_Storyboard[index].Stop();
            }

            //是否為動態效果
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                //紀錄資料後，延遲讀取Storyboard和Style，讓效果明確表現出來
                System.Threading.Thread.Sleep(SleepTime);

                //未旋轉
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow")
                    && !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    // Reached only for Marquee, Meteor and Stack (indices 5 to 7). In_ColorValue
                    // must hold at least three bytes read as red, green and blue with alpha fixed
                    // at 255, so {0, 128, 255} gives opaque #FF0080FF. Rainbow and Lighting never
                    // read In_ColorValue.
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
                    Path19.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path20.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path21.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                // Lighting runs a separate storyboard for each zone instead of one shared
                // storyboard, which is why the stop loop above can leave other zones running.
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    // Coming from a non-Lighting animated effect or from CPUTemp or Music, all 23
                    // Paths are put to "Stop" and painted opaque red (255, 0, 0) before any
                    // Lighting storyboard starts, so no zone keeps the previous effect's color.
                    if (Animations == true)
                    {
                        //先停止操作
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
                        Path_extend1.Tag = "Stop";
                        Path_extend2.Tag = "Stop";

                        //之後改回閃爍紅光
                        Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path6.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path7.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path8.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path9.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path10.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path11.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path12.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path13.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path14.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path15.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path16.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path17.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path18.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path19.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path20.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path21.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_extend1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        Path_extend2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

                        // Cleared so that later Lighting calls for single zones no longer stop
                        // every slot in the stop loop or repeat this reset.
                        Animations = false;
                    }

                    //全區塊呼叫
                    if (In_AllArea == true)
                    {
                        // Keys are "Animations_Lighting_0" through "Animations_Lighting_6". A
                        // missing key leaves that slot null and that zone is simply skipped.
                        for (index = 0; index < Array_Storyboard.Length; index++)
                        {
                            // For index 4 the key is "Animations_Lighting_4". Each found
                            // storyboard is stored before it begins, so the stop loop of the next
                            // call can reach it.
                            Array_Storyboard[index] = TryFindResource(ItemStylesName[In_StyleIndex]
                                                                        + "_"
                                                                        + index.ToString()) as Storyboard;
                            if (Array_Storyboard[index] != null)
                                Array_Storyboard[index].Begin();
                        }
                    }
                    //單獨區塊呼叫
                    else
                    {
                        // Zone map: 0 is Path19-21, 1 is Path16-18, 2 is Path9-11, 3 is Path1-8, 4
                        // is Path12-15, 5 is Path_extend1, 6 is Path_extend2. The static single-zone
                        // switch below uses the same map, so keep the two in step.
                        switch (In_Area)
                        {
                            case 0:
                                // Only Tag changes here, with no Fill or Style. The zone keeps its
                                // current brush until the zone's storyboard, begun below, takes
                                // over.
                                Path19.Tag = Path20.Tag = Path21.Tag = "Stop";
                                break;

                            case 1:
                                Path16.Tag = Path17.Tag = Path18.Tag = "Stop";
                                break;

                            case 2:
                                Path9.Tag = Path10.Tag = Path11.Tag = "Stop";
                                break;

                            case 3:
                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = "Stop";
                                break;

                            case 4:
                                Path12.Tag = Path13.Tag = Path14.Tag = Path15.Tag = "Stop";
                                break;

                            case 5:
                                Path_extend1.Tag = "Stop";
                                break;

                            case 6:
                                Path_extend2.Tag = "Stop";
                                break;
                        }

                        // For In_Area 3 the key is "Animations_Lighting_3". A one-zone Lighting
                        // call leaves other zones' Lighting running.
                        Array_Storyboard[In_Area] = TryFindResource(ItemStylesName[In_StyleIndex]
                                                                        + "_"
                                                                        + In_Area.ToString()) as Storyboard;
                        // When In_AllArea is false, In_Area must be 0 to 6, because it indexes
                        // Array_Storyboard directly. The guard at the top of the method checks
                        // only the upper bound.
                        if (Array_Storyboard[In_Area] != null)
                            Array_Storyboard[In_Area].Begin();

                    }

                }
                //旋轉
                else
                {
                    
                    // Set before the storyboard is looked up, so it becomes true even when the
                    // resource is missing and nothing starts.
                    Animations = true;

                    // Rainbow, Marquee, Meteor and Stack all share slot 0 with Lighting zone 0.
                    // The stop loop at the next call clears slot 0 whichever effect put it there,
                    // because Animations is now true.
                    Array_Storyboard[0] = TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                    if (Array_Storyboard[0] != null)
                        Array_Storyboard[0].Begin();

                }


            }
            //靜態效果
            else
            {

                //有值Animation如果為True則表示上一個效果為Animation的狀態，需設定更改圖層"LED"全部設定
                StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                // Reached after a non-Lighting animated effect or CPUTemp or Music. Every Path
                // goes to "Stop" with a red fill before the new static style is applied, and this
                // happens even when the call then targets only one zone or a negative In_Area.
                if (Animations == true)
                {

                    //先停止操作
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
                    Path_extend1.Tag = "Stop";
                    Path_extend2.Tag = "Stop";

                    //之後改回閃爍紅光
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path6.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path7.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path8.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path9.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path10.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path11.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path12.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path13.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path14.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path15.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path16.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path17.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path18.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path19.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path20.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path21.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_extend1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    Path_extend2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

                    //為了在Animations_Lighting轉換過去不出現問題，因此這邊要重置把Path12去除Animations_Lighting的資料
                    Path12.Style = TryFindResource(ItemStylesName[1]) as Style;
                    // Only Path12 to Path15 get their Style reset here, to the
                    // "Animation_NoAnimation" resource (ItemStylesName[1]). The other 19 Paths
                    // keep whatever Style they last had until the branches below replace it.
                    Path13.Style = TryFindResource(ItemStylesName[1]) as Style;
                    Path14.Style = TryFindResource(ItemStylesName[1]) as Style;
                    Path15.Style = TryFindResource(ItemStylesName[1]) as Style;

                    // Cleared here, though the CPUTemp and Music check just below can set it again
                    // within the same call.
                    Animations = false;
                }

                //CPU_Temp跟Music除外 (Music未用到On的整體狀態)
                if (ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp")
                    || ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {
                    // CPUTemp and Music always act on all zones, whatever In_Area says. Setting
                    // Animations marks them so the next Lighting or static call performs the full
                    // red reset first.
                    Animations = true;
                    // Overriding the parameter here sends the call into the all-zone branch below,
                    // even when the caller asked for a single zone.
                    In_AllArea = true;
                }

                //叫所有5區變顏色
                if (In_AllArea == true)
                {

                    //先停止操作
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
                    Path_extend1.Tag = "Stop";
                    Path_extend2.Tag = "Stop";

                    //紀錄資料後，和延遲讀取Storyboard和Style，讓效果明確表現出來
                    System.Threading.Thread.Sleep(SleepTime);

                    // Fills are written after the pause and before the Style swap. If the style
                    // resource is missing, the Paths still show the new color but stay tagged
                    // "Stop".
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
                    Path19.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path20.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path21.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    
                    // Each Path moves to the new Style while still tagged "Stop" and is tagged
                    // "Start" only afterwards, matching the order used by the single-zone cases
                    // below.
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
                        //Music時Path12~Path15關燈
                        if (!ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                        {
                            // For non-Music styles, zone 4 (Path12 to Path15) gets the shared
                            // style like every other zone.
                            Path12.Style = StyleResource;
                            Path13.Style = StyleResource;
                            Path14.Style = StyleResource;
                            Path15.Style = StyleResource;
                        }
                        else
                        {
                            // For Music, zone 4 gets the "Animation_Off" style (ItemStylesName[0])
                            // and, because the Start block below skips it, keeps its "Stop" tag.
                            Path12.Style = TryFindResource(ItemStylesName[0]) as Style;
                            Path13.Style = TryFindResource(ItemStylesName[0]) as Style;
                            Path14.Style = TryFindResource(ItemStylesName[0]) as Style;
                            Path15.Style = TryFindResource(ItemStylesName[0]) as Style;
                        }
                        Path16.Style = StyleResource;
                        Path17.Style = StyleResource;
                        Path18.Style = StyleResource;
                        Path19.Style = StyleResource;
                        Path20.Style = StyleResource;
                        Path21.Style = StyleResource;
                        Path_extend1.Style = StyleResource;
                        Path_extend2.Style = StyleResource;
                        // Eighteen Paths are always tagged "Start" here. Path12 to Path15 join
                        // them only when the style is not Music.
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
                        //Music時Path12~Path15關燈
                        if (!ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                        {
                            Path12.Tag = "Start";
                            Path13.Tag = "Start";
                            Path14.Tag = "Start";
                            Path15.Tag = "Start";
                        }
                        Path16.Tag = "Start";
                        Path17.Tag = "Start";
                        Path18.Tag = "Start";
                        Path19.Tag = "Start";
                        Path20.Tag = "Start";
                        Path21.Tag = "Start";
                        Path_extend1.Tag = "Start";
                        Path_extend2.Tag = "Start";
                    }
                }
                //單獨區塊變顏色
                else if (In_Area > -1)
                {

                    // Uses the same zone-to-Path map as the Lighting switch. A negative In_Area
                    // with In_AllArea false changes nothing past the Animations reset. Example:
                    // index 2 (Breathing) for zone 3 fills Path1 to Path8, tags them "Stop",
                    // sleeps 100 ms, applies the Breathing style and tags them "Start".
                    switch (In_Area)
                    {
                        //第一區塊
                        case 0:
                            // The chained assignment gives Path19 and Path20 one shared brush
                            // instance, while Path21 gets its own brush of the same color. The
                            // other cases follow the same pattern.
                            Path19.Fill = Path20.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Path21.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource !=null)
                            {

                                Path19.Tag = Path20.Tag = Path21.Tag = "Stop";
                                // The pause falls between "Stop" and the Style swap, so the zone
                                // sits stopped for SleepTime with its new color before restarting.
                                System.Threading.Thread.Sleep(SleepTime);
                                Path19.Style = Path20.Style = Path21.Style = StyleResource;
                                Path19.Tag = Path20.Tag = Path21.Tag = "Start";
                            }
                            break;

                        //第二區塊                        
                        case 1:
                            Path16.Fill = Path17.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Path18.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {

                                Path16.Tag = Path17.Tag = Path18.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path16.Style = Path17.Style = Path18.Style = StyleResource;
                                Path16.Tag = Path17.Tag = Path18.Tag = "Start";
                            }
                            break;

                        //第三區塊
                        case 2:
                            Path9.Fill = Path10.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Path11.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {

                                Path9.Tag = Path10.Tag = Path11.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path9.Style = Path10.Style = Path11.Style = StyleResource;
                                Path9.Tag = Path10.Tag = Path11.Tag = "Start";
                            }
                            break;

                        //第四區塊
                        case 3:
                            // Zone 3 is the largest zone, with eight Paths (Path1 to Path8); the
                            // first seven share one brush.
                            Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {

                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path1.Style = Path2.Style = Path3.Style = Path4.Style = Path5.Style = Path6.Style = Path7.Style = Path8.Style = StyleResource;
                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = "Start";
                            }
                            break;

                        //第五區塊
                        case 4:
                            Path12.Fill = Path13.Fill = Path14.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            Path15.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {

                                Path12.Tag = Path13.Tag = Path14.Tag = Path15.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                // Zone 4 (Path12 to Path15) gets the requested style here even for
                                // Music, because Music calls never reach this switch.
                                Path12.Style = Path13.Style = Path14.Style = Path15.Style = StyleResource;
                                Path12.Tag = Path13.Tag = Path14.Tag = Path15.Tag = "Start";
                            }
                            break;

                        //第六區塊
                        case 5:
                            Path_extend1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {

                                Path_extend1.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_extend1.Style = StyleResource;
                                Path_extend1.Tag = "Start";
                            }
                            break;
                        // Zone 6 is the highest value the guard at the top of the method lets
                        // through; it covers the single Path_extend2.
                        case 6:
                            Path_extend2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {

                                Path_extend2.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_extend2.Style = StyleResource;
                                Path_extend2.Tag = "Start";
                            }
                            break;
                    }
                }
            }
        }
    }
}
