/*
 * Drives a WPF preview panel of 21 Path shapes in seven zones, recolouring and animating them to
 * match a chosen lighting effect. Each call to SetStyleEffect passes four things: a style index
 * into the name table, a zone number or the all-zones flag, and an RGB triple. Names beginning
 * with "Animations" play as Storyboard resources, and the other names are applied as Style
 * resources on the paths. Storyboards that are found are kept in a seven-slot array so a later
 * call can stop them. The shared Animations flag marks a panel left animated, which makes the next
 * Lighting or static call first reset every path to red with Tag "Stop".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Threading;

namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_7B05_2.xaml 的连接逻辑
    /// </summary>
    public partial class UC_Panel_7B05_2 : UserControl
    {
        #region 私有参数，私有方法，私有属性
        /// <summary>
        /// Style found for the latest static effect. It is null when no Style resource has that
        /// name, and then only the path fills change.
        /// </summary>
        Style StyleResource;
        /// <summary>
        /// Set to true by Marquee, Meteor, Stack, Rainbow, CPUTemp and Music. While true, the stop
        /// loop stops every slot, and the next Lighting or static call resets all paths to red with
        /// Tag "Stop" before clearing the flag.
        /// </summary>
        bool Animations;
        /// <summary>
        /// One slot per zone, 0 to 6, matching In_Area. Lighting fills slot n from
        /// "Animations_Lighting_n", and other evolving effects use only slot 0. A slot stays null
        /// until a storyboard is found for it.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[7];
        /// <summary>
        /// Milliseconds that Thread.Sleep blocks the calling thread between stopping the current
        /// look and applying the next one.
        /// </summary>
        int SleepTime = 100;

        /// <summary>
        /// Indexed by In_StyleIndex, 0 to 16. Indices 12 to 16 all name "Animation_Music", so they
        /// behave the same. Only entries that start with "Animations" pass the IndexOf == 0 test
        /// below; in "Animation_…" the tenth character is an underscore, so index 9 (Lighting) is
        /// evolving and index 10 (CPUTemp) is static.
        /// </summary>
        string[] ItemStylesName = new string[] { "Animation_Off", "Animation_NoAnimation", "Animation_Breathing","Animation_Flashing", "Animation_Doubleflashing", "Animations_Marquee", "Animations_Meteor","Animations_Stack", "Animations_Rainbow", "Animations_Lighting", "Animation_CPUTemp",
                                                     "Animation_Random", "Animation_Music", "Animation_Music", "Animation_Music", "Animation_Music", "Animation_Music" };
        #endregion

        #region 构造函数
        public UC_Panel_7B05_2()
        {
            // Creates the named Path fields from the XAML. SetStyleEffect reads those fields on
            // every path it takes, so it cannot run before this.
            InitializeComponent();
        }
        #endregion

        #region 共有方法、共有属性
        //设置模式
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            //索引值超出6禁止执行
            if (In_Area > 6) return;

            //停止动画，单区 Lighting 时其他区的 Lighting 继续运行
            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                // The only range check is the In_Area > 6 return just above, and it applies even
                // when In_AllArea is true. Slots that were never filled are null, which is why the
                // call uses ?. here. Stopping first means no older storyboard is still animating
                // the paths, but a one-zone Lighting call leaves other zones' Lighting running.
                if (Animations || In_AllArea || i == In_Area || !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")) Array_Storyboard[i]?.Stop();
            }

            //演变类型
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
            #region 演变类型
                // Runs after the stop loop, so older storyboards are halted before the pause and
                // before the new fills or storyboard begin.
                Thread.Sleep(SleepTime);

                // Rainbow and Lighting keep the current fills and do not read In_ColorValue here.
                // Every other evolving effect first paints all 21 paths one opaque colour; for
                // example, bytes {0, 128, 255} become #FF0080FF.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    // Bytes 0, 1 and 2 are red, green and blue, and alpha is fixed at 255. Each
                    // path gets its own new brush instance.
                    PathA1_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA1_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA2_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA2_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA3_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA3_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA4_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA4_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA5_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA5_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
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
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                //灯光类型变换静态色
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    // Switching from a flagged animation into Lighting first puts all zones on a
                    // known base. Once the flag is cleared, later Lighting calls skip this reset,
                    // so zones already running Lighting keep their state.
                    if (Animations)
                    {
                        // The chained assignment gives all 21 paths the same "Stop" tag in one
                        // statement.
                        PathA1_1.Tag = PathA1_2.Tag =
                        PathA2_1.Tag = PathA2_2.Tag =
                        PathA3_1.Tag = PathA3_2.Tag =
                        PathA4_1.Tag = PathA4_2.Tag =
                        PathA5_1.Tag = PathA5_2.Tag =

                        Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag =
                        Path6.Tag = Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag =
                        Path_extend.Tag = "Stop";

                        // Unlike the colour fills, this shares one opaque pure-red brush across
                        // all 21 paths.
                        PathA1_1.Fill = PathA1_2.Fill =
                        PathA2_1.Fill = PathA2_2.Fill =
                        PathA3_1.Fill = PathA3_2.Fill =
                        PathA4_1.Fill = PathA4_2.Fill =
                        PathA5_1.Fill = PathA5_2.Fill =
                        Path1.Fill = Path2.Fill =
                        Path3.Fill = Path4.Fill = Path5.Fill =
                        Path6.Fill = Path7.Fill = Path8.Fill =
                        Path9.Fill = Path10.Fill = Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

                        // Clearing the flag lets the next one-zone Lighting call stop only its own
                        // slot, as the stop loop's condition shows.
                        Animations = false;
                    }

                    //统一灯光
                    if (In_AllArea)
                    {
                        // All-zones Lighting looks up "Animations_Lighting_0" through
                        // "Animations_Lighting_6". The stop loop has already stopped every slot
                        // because In_AllArea was true.
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            // A missing resource or one that is not a Storyboard gives null and
                            // overwrites the slot, so that zone has nothing to stop on the next
                            // call.
                            Array_Storyboard[i] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_" + i.ToString()) as Storyboard;

                            if (Array_Storyboard[i] != null)
                            Array_Storyboard[i].Begin();
                        }
                    }
                    else
                    {
                        // One-zone Lighting sets "Stop" only on this zone's paths. Other zones
                        // keep their tags and any Lighting storyboard they are running.
                        switch (In_Area)
                        {
                            case 0:
                                PathA1_1.Tag = PathA1_2.Tag = "Stop";
                                break;
                            case 1:
                                PathA2_1.Tag = PathA2_2.Tag = "Stop";
                                break;
                            case 2:
                                PathA3_1.Tag = PathA3_2.Tag = "Stop";
                                break;
                            case 3:
                                PathA4_1.Tag = PathA4_2.Tag = "Stop";
                                break;
                            case 4:
                                PathA5_1.Tag = PathA5_2.Tag = "Stop";
                                break;
                            case 5:
                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag = "Stop";
                                break;
                            case 6:
                                Path_extend.Tag = "Stop";
                                break;
                            default:
                                break;
                        }

                        // For example, In_Area 3 with the flag clear: the stop loop stopped only
                        // slot 3, PathA4_1 and PathA4_2 were tagged "Stop", and
                        // "Animations_Lighting_3" is stored back into slot 3.
                        Array_Storyboard[In_Area] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as Storyboard;

                        // If no storyboard is found, this zone is left with its "Stop" tag and no
                        // animation.
                        if (Array_Storyboard[In_Area] !=null)
                            Array_Storyboard[In_Area].Begin();
                    }
                }
                else
                {
                    // Setting the flag makes the next call stop every slot and, for Lighting or
                    // static effects, reset the panel before drawing.
                    Animations = true;
                    // Any evolving effect other than Lighting uses one storyboard keyed by the
                    // plain style name, kept in slot 0. Slots 1 to 6 may still hold Lighting
                    // storyboards, stopped at the top of every call but a one-zone Lighting one.
                    Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;

                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                }
            #endregion
            }
            else
            {
            #region 静态类型
            
                // Looked up before the reset below, using the plain name; for example, index 2
                // looks up "Animation_Breathing".
                StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

                // The same reset as on the Lighting path. For example, after CPUTemp, a one-zone
                // Off on zone 2 leaves every other zone red.
                if (Animations)
                {
                    PathA1_1.Tag = PathA1_2.Tag =
                    PathA2_1.Tag = PathA2_2.Tag =
                    PathA3_1.Tag = PathA3_2.Tag =
                    PathA4_1.Tag = PathA4_2.Tag =
                    PathA5_1.Tag = PathA5_2.Tag =

                    Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag =
                    Path6.Tag = Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag =
                    Path_extend.Tag = "Stop";

                    PathA1_1.Fill = PathA1_2.Fill =
                    PathA2_1.Fill = PathA2_2.Fill =
                    PathA3_1.Fill = PathA3_2.Fill =
                    PathA4_1.Fill = PathA4_2.Fill =
                    PathA5_1.Fill = PathA5_2.Fill =
                    Path1.Fill = Path2.Fill =
                    Path3.Fill = Path4.Fill = Path5.Fill =
                    Path6.Fill = Path7.Fill = Path8.Fill =
                    Path9.Fill = Path10.Fill = Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

                    Animations = false;
                }

                //处理持续性动简，使它一次性改变全部灯光颜色
                if (ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp") || ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {
                    // CPUTemp and Music set the flag again right after the reset has cleared it.
                    // As a result, the call after them also stops every slot and resets the panel.
                    Animations = true;
                    // Forcing the whole panel means In_Area is ignored for these effects, and the
                    // per-zone branch below is never taken for them.
                    In_AllArea = true;
                }

                // Whole-panel static sequence: all tags go to "Stop", the thread pauses, the new
                // colour goes onto every path, and then the Style and "Start" follow.
                if (In_AllArea)
                {
                    PathA1_1.Tag = PathA1_2.Tag =
                    PathA2_1.Tag = PathA2_2.Tag =
                    PathA3_1.Tag = PathA3_2.Tag =
                    PathA4_1.Tag = PathA4_2.Tag =
                    PathA5_1.Tag = PathA5_2.Tag =

                    Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag =
                    Path6.Tag = Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag =
                    Path_extend.Tag = "Stop";

                    // The pause comes after every tag is set to "Stop" and before any fill or
                    // Style changes.
                    Thread.Sleep(SleepTime);

                    // Each path gets its own opaque brush from In_ColorValue bytes 0 to 2.
                    PathA1_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA1_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA2_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA2_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA3_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA3_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA4_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA4_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA5_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathA5_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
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
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    // With no Style found, the paths keep their new fill and previous Style, and
                    // their tags stay "Stop".
                    if (StyleResource !=null)
                    {
                        // The same Style object is assigned to all 21 paths.
                        PathA1_1.Style = StyleResource;
                        PathA1_2.Style = StyleResource;
                        PathA2_1.Style = StyleResource;
                        PathA2_2.Style = StyleResource;
                        PathA3_1.Style = StyleResource;
                        PathA3_2.Style = StyleResource;
                        PathA4_1.Style = StyleResource;
                        PathA4_2.Style = StyleResource;
                        PathA5_1.Style = StyleResource;
                        PathA5_2.Style = StyleResource;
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
                        Path_extend.Style = StyleResource;

                        // Tags change to "Start" only after every path carries the new Style, so
                        // no path shows "Start" with the old Style.
                        PathA1_1.Tag = PathA1_2.Tag =
                        PathA2_1.Tag = PathA2_2.Tag =
                        PathA3_1.Tag = PathA3_2.Tag =
                        PathA4_1.Tag = PathA4_2.Tag =
                        PathA5_1.Tag = PathA5_2.Tag =

                        Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag =
                        Path6.Tag = Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag =
                        Path_extend.Tag = "Start";
                    }
                }
                else if(In_Area > -1)
                {
                    // One-zone static path. An In_Area below 0 with In_AllArea false changes no
                    // zone, so only the reset above may have happened.
                    switch (In_Area)
                    {
                        case 0:
                            PathA1_1.Fill = PathA1_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            // The fill changes even when no Style was found. The Stop, sleep,
                            // Style, Start sequence runs only when a Style exists, and every case
                            // below follows the same pattern.
                            if (StyleResource != null)
                            {
                                PathA1_1.Tag = PathA1_2.Tag = "Stop";
                                // Each one-zone change blocks for the full SleepTime, the same as
                                // a whole-panel change.
                                Thread.Sleep(SleepTime);
                                PathA1_1.Style = PathA1_2.Style = StyleResource;
                                PathA1_1.Tag = PathA1_2.Tag = "Start";
                            }
                            break;
                        case 1:
                            PathA2_1.Fill = PathA2_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                PathA2_1.Tag = PathA2_2.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                PathA2_1.Style = PathA2_2.Style = StyleResource;
                                PathA2_1.Tag = PathA2_2.Tag = "Start";
                            }
                            break;
                        case 2:
                            PathA3_1.Fill = PathA3_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                PathA3_1.Tag = PathA3_2.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                PathA3_1.Style = PathA3_2.Style = StyleResource;
                                PathA3_1.Tag = PathA3_2.Tag = "Start";
                            }
                            break;
                        case 3:
                            PathA4_1.Fill = PathA4_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                PathA4_1.Tag = PathA4_2.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                PathA4_1.Style = PathA4_2.Style = StyleResource;
                                PathA4_1.Tag = PathA4_2.Tag = "Start";
                            }
                            break;
                        case 4:
                            PathA5_1.Fill = PathA5_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            { 
                                PathA5_1.Tag = PathA5_2.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                PathA5_1.Style = PathA5_2.Style = StyleResource;
                                PathA5_1.Tag = PathA5_2.Tag = "Start";
                            }
                            break;
                        case 5:
                            // Zone 5 is the ten paths Path1 to Path10, which share one new brush.
                            Path1.Fill = Path2.Fill = Path3.Fill = Path4.Fill = Path5.Fill = Path6.Fill = Path7.Fill = Path8.Fill = Path9.Fill = Path10.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path1.Style = Path2.Style = Path3.Style = Path4.Style = Path5.Style = Path6.Style = Path7.Style = Path8.Style = Path9.Style = Path10.Style = StyleResource;
                                Path1.Tag = Path2.Tag = Path3.Tag = Path4.Tag = Path5.Tag = Path6.Tag = Path7.Tag = Path8.Tag = Path9.Tag = Path10.Tag = "Start";
                            }
                            break;
                        case 6:
                            // Zone 6 is only Path_extend.
                            Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_extend.Tag = "Stop";
                                Thread.Sleep(SleepTime);
                                Path_extend.Style = StyleResource;
                                Path_extend.Tag = "Start";
                            }
                            break;
                        default:
                            break;
                    }
                }
            #endregion
            }
        }
        #endregion
    }
}
