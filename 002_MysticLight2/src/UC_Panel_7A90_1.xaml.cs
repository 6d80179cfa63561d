/*
 * Drives a preview of board lighting by changing sixteen WPF Path shapes, grouped into nine zones
 * numbered 0 to 8, through one entry point, SetStyleEffect. A style index picks a resource name
 * from ItemStylesName. Names beginning with "Animations" are played as Storyboards, which are kept
 * per zone in Array_Storyboard. The other names are looked up as Styles and applied to the Paths,
 * and each Path's Tag is set to "Stop" before the Style swap and to "Start" after it. The
 * Animations flag carries state from one call to the next: while it is set, the next Lighting or
 * Style call first turns every Path red with Tag "Stop".
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MysticLight2
{
    /// <summary>
    /// Interaction logic for UC_Panel_7A90_1.xaml
    /// </summary>
    public partial class UC_Panel_7A90_1 : UserControl
    {
        /// <summary>
        /// Holds one Storyboard slot per zone index, 0 to 8. Lighting puts the resource
        /// "Animations_Lighting_i" into slot i. Marquee, Meteor, Stack and Rainbow use only slot 0,
        /// for one board-wide Storyboard. Slots keep their last Storyboard so that later calls can
        /// Stop it.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[9];

        // 防止Animation線程非同步導致的崩潰, 故在轉換Style時先睡一下
        int SleepTime = 100;

        /// <summary>
        /// Indexed directly by In_StyleIndex, so valid indices are 0 to 16, and indices 12 through
        /// 16 all give "Animation_Music". Only entries whose text starts with "Animations" (the
        /// plural, indices 5 to 9) take the Storyboard branch. The "Animation_" entries are looked
        /// up as Styles instead. A name that matches no resource leaves only the color changes.
        /// </summary>
        string[] ItemStylesName = { "Animation_Off"
                                  , "Animation_NoAnimation"
                                  , "Animation_Breathing"
                                  , "Animation_Flashing"
                                  , "Animation_Doubleflashing"
                                  , "Animations_Marquee"
                                  , "Animations_Meteor"
                                  , "Animations_Stack"
                                  , "Animations_Rainbow"
                                  , "Animations_Lighting"
                                  , "Animation_CPUTemp"
                                  , "Animation_Random"
                                  , "Animation_Music"
                                  , "Animation_Music"
                                  , "Animation_Music"
                                  , "Animation_Music"
                                  , "Animation_Music"
                                  };

        /// <summary>
        /// Set after a board-wide Storyboard effect and after CPUTemp or Music. While it is true,
        /// the stop loop stops every slot. The next Lighting or Style call also repaints all Paths
        /// red with Tag "Stop" and then clears the flag.
        /// </summary>
        bool Animations;
        /// <summary>
        /// Holds the result of the last Style lookup. It is null when the key resolves to nothing
        /// or to something that is not a Style. When it is null, colors still change but no Style
        /// is assigned and no Tag becomes "Start".
        /// </summary>
        Style StyleResource;

        public UC_Panel_7A90_1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In_Area picks a zone from 0 to 8 and is ignored by board-wide effects. Whenever a color
        /// is painted, In_ColorValue must hold at least three bytes, read as red, green and blue,
        /// and alpha is always 255. Rainbow and Lighting never read the color bytes.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            // A zone index above 8 returns before anything is stopped. Otherwise the loop below
            // stops every held Storyboard except in one case. A single-zone Lighting call made
            // while Animations is false stops only that zone's slot. For example, Lighting on area
            // 3 stops slot 3 and leaves the other slots playing.
            if (In_Area > 8) return;

            // In_Area = 0:4 pin RGB, 1:12V RGB, 2:12V RGBW, 3:5V(M_B) 5V-ARGB
            for (int i = 0; i < Array_Storyboard.Length; i++)
                if (Array_Storyboard[i] != null && (Animations || In_AllArea || i == In_Area || !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")))
                    Array_Storyboard[i].Stop();

            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)  // 特效可能會轉動, 它們的名稱都與 Animations 有相同, 例如 Animations_Rainbow
            {
                // Blocks the calling thread for SleepTime milliseconds, between stopping the
                // Storyboards and repainting.
                System.Threading.Thread.Sleep(SleepTime);

                // Marquee, Meteor and Stack paint every Path with the caller's color before their
                // Storyboard starts. Rainbow and Lighting leave the fills the Paths already have.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    // A new brush is made for each Path here, so the sixteen Paths do not share
                    // one brush instance.
                    PathA.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    PathB1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathB2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathB3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathB4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    PathC1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathC2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathC3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathC4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathC5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    PathD.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE_3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE_4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }


                // Lighting is the only Storyboard effect that works per zone. It uses a separate
                // resource key for each zone, made from the style name, an underscore and the zone
                // number.
                if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    // 為了每次LightningView都能restart, 先把LED顏色改為原始紅色, 然後再轉回來
                    if (Animations)
                    {
                        // This reset runs only after a board-wide effect. It sets every Tag to
                        // "Stop", paints every fill red, and clears the flag, so the next
                        // single-zone Lighting call stops only its own slot.
                        PathA.Tag = "Stop";

                        PathB1.Tag = "Stop";
                        PathB2.Tag = "Stop";
                        PathB3.Tag = "Stop";
                        PathB4.Tag = "Stop";

                        PathC1.Tag = "Stop";
                        PathC2.Tag = "Stop";
                        PathC3.Tag = "Stop";
                        PathC4.Tag = "Stop";
                        PathC5.Tag = "Stop";

                        PathD.Tag = "Stop";
                        Path_PCIE_1.Tag = "Stop";
                        Path_PCIE_2.Tag = "Stop";
                        Path_PCIE_3.Tag = "Stop";
                        Path_PCIE_4.Tag = "Stop";
                        Path_extend.Tag = "Stop";

                        /* 歸回原廠紅色 */
                        PathA.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));

                        PathB1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        PathB2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        PathB3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        PathB4.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));

                        PathC1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        PathC2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        PathC3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        PathC4.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        PathC5.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));

                        PathD.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path_PCIE_1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path_PCIE_2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path_PCIE_3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path_PCIE_4.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                        Path_extend.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));

                        // Cleared here so the red reset happens once each time the board leaves a
                        // board-wide effect, not on every Lighting call.
                        Animations = false;
                    }

                    // All-zone Lighting reloads and restarts all nine slots, from keys
                    // "Animations_Lighting_0" through "Animations_Lighting_8". A key that is
                    // missing leaves its slot null, and the stop loop then skips that slot on
                    // later calls.
                    if (In_AllArea)
                    {
                        for (int i = 0; i < Array_Storyboard.Length; i++)
                        {
                            Array_Storyboard[i] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + i) as Storyboard;
                            if (Array_Storyboard[i] != null)
                                Array_Storyboard[i].Begin();
                        }
                    }
                    else
                    {
                        // Only the chosen zone's Paths get Tag "Stop" here. The other zones keep
                        // their Tags and their running Lighting Storyboards.
                        switch (In_Area)
                        {
                            case 0: PathA.Tag = "Stop"; ; break;
                            case 1: 

                                PathB1.Tag = PathB2.Tag = PathB3.Tag = PathB4.Tag = "Stop"; 

                                break;
                            case 2: PathC1.Tag = PathC2.Tag = PathC3.Tag = PathC4.Tag = PathC5.Tag = "Stop"; break;
                            case 3: PathD.Tag = "Stop"; break;
                            case 4: Path_PCIE_1.Tag = "Stop"; break;
                            case 5: Path_PCIE_2.Tag = "Stop"; break;
                            case 6: Path_PCIE_3.Tag = "Stop"; break;
                            case 7: Path_PCIE_4.Tag = "Stop"; break;
                            case 8: Path_extend.Tag = "Stop"; break;
                        }

                        // Only this zone's slot is replaced. A one-zone Lighting call leaves the
                        // other zones' Lighting running.
                        Array_Storyboard[In_Area] = TryFindResource(ItemStylesName[In_StyleIndex] + "_" + In_Area) as Storyboard;

                        // Begin is called only when the key resolved to a Storyboard. With no
                        // match the slot becomes null and that zone gets no new animation.
                        if (Array_Storyboard[In_Area] != null)
                            Array_Storyboard[In_Area].Begin();
                    }
                }
                else
                {
                    // Marquee, Meteor, Stack and Rainbow run as one board-wide Storyboard, keyed
                    // by the bare style name and kept in slot 0. Setting Animations makes the next
                    // call stop every slot and reset the board to red.
                    Animations = true;

                    Array_Storyboard[0] = TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                    if (Array_Storyboard[0] != null)
                        Array_Storyboard[0].Begin();
                }
            }
            else  // StoryBoard只對一個區域的Style, 而Style則是對於所有LED產生效果
            {
                // Off, NoAnimation, Breathing, Flashing, Doubleflashing, CPUTemp, Random and Music
                // (indices 0 to 4 and 10 to 16) are looked up as Styles. Both the board-wide
                // branch and the per-zone branch below use this one lookup result.
                StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

                // 為了每次LightningView都能restart, 先把LED顏色改為原始紅色, 然後再轉回來
                if (Animations)
                {
                    // Same reset as in the Lighting branch. After a board-wide effect, all Paths
                    // turn red with Tag "Stop" before the new Style is applied, so a per-zone call
                    // leaves every other zone red.
                    PathA.Tag = "Stop";

                    PathB1.Tag = "Stop";
                    PathB2.Tag = "Stop";
                    PathB3.Tag = "Stop";
                    PathB4.Tag = "Stop";

                    PathC1.Tag = "Stop";
                    PathC2.Tag = "Stop";
                    PathC3.Tag = "Stop";
                    PathC4.Tag = "Stop";
                    PathC5.Tag = "Stop";

                    PathD.Tag = "Stop";
                    Path_PCIE_1.Tag = "Stop";
                    Path_PCIE_2.Tag = "Stop";
                    Path_PCIE_3.Tag = "Stop";
                    Path_PCIE_4.Tag = "Stop";
                    Path_extend.Tag = "Stop";

                    /* 歸回原廠紅色 */
                    PathA.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));

                    PathB1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    PathB2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    PathB3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    PathB4.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));

                    PathC1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    PathC2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    PathC3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    PathC4.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    PathC5.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));

                    PathD.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path_PCIE_1.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path_PCIE_2.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path_PCIE_3.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path_PCIE_4.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));

                    Animations = false;
                }

                // CPU temperature and music effects cannot target one zone, so In_AllArea is
                // forced true and Animations is set, which makes the next call reset the board.
                // For example, In_StyleIndex 14 with In_Area 2 still repaints and restyles all
                // sixteen Paths.
                if (ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp") || ItemStylesName[In_StyleIndex].Equals("Animation_Music"))  // CPU溫度-Animation_CPUTemp, 音樂Freq-Animation_Music
                {
                    Animations = true;
                    In_AllArea = true;
                }

                if (In_AllArea)
                {
                    // Board-wide order: every Tag goes to "Stop", then the thread sleeps, then
                    // every Path gets the caller's color. Styles are swapped and Tags set to
                    // "Start" only when a Style was found.
                    PathA.Tag = "Stop";

                    PathB1.Tag = "Stop";
                    PathB2.Tag = "Stop";
                    PathB3.Tag = "Stop";
                    PathB4.Tag = "Stop";

                    PathC1.Tag = "Stop";
                    PathC2.Tag = "Stop";
                    PathC3.Tag = "Stop";
                    PathC4.Tag = "Stop";
                    PathC5.Tag = "Stop";

                    PathD.Tag = "Stop";
                    Path_PCIE_1.Tag = "Stop";
                    Path_PCIE_2.Tag = "Stop";
                    Path_PCIE_3.Tag = "Stop";
                    Path_PCIE_4.Tag = "Stop";
                    Path_extend.Tag = "Stop";

                    // This sleep sits between setting Tag "Stop" and the fill and Style changes
                    // that follow.
                    System.Threading.Thread.Sleep(SleepTime);

                    PathA.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    PathB1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathB2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathB3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathB4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    PathC1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathC2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathC3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathC4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    PathC5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    PathD.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE_3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_PCIE_4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                    // The Style is assigned before Tag becomes "Start", so each Path goes from
                    // "Stop" to "Start" under the new Style even if its Tag was "Start" before
                    // this call. Without a Style, the Paths stay at Tag "Stop" with only the plain
                    // color.
                    if (StyleResource != null)
                    {
                        // 先改變Style再啟動Animation
                        PathA.Style = StyleResource;

                        PathB1.Style = StyleResource;
                        PathB2.Style = StyleResource;
                        PathB3.Style = StyleResource;
                        PathB4.Style = StyleResource;

                        PathC1.Style = StyleResource;
                        PathC2.Style = StyleResource;
                        PathC3.Style = StyleResource;
                        PathC4.Style = StyleResource;
                        PathC5.Style = StyleResource;

                        PathD.Style = StyleResource;
                        Path_PCIE_1.Style = StyleResource;
                        Path_PCIE_2.Style = StyleResource;
                        Path_PCIE_3.Style = StyleResource;
                        Path_PCIE_4.Style = StyleResource;
                        Path_extend.Style = StyleResource;

                        // 啟動 Animation
                        PathA.Tag = "Start";

                        PathB1.Tag = "Start";
                        PathB2.Tag = "Start";
                        PathB3.Tag = "Start";
                        PathB4.Tag = "Start";

                        PathC1.Tag = "Start";
                        PathC2.Tag = "Start";
                        PathC3.Tag = "Start";
                        PathC4.Tag = "Start";
                        PathC5.Tag = "Start";

                        PathD.Tag = "Start";
                        Path_PCIE_1.Tag = "Start";
                        Path_PCIE_2.Tag = "Start";
                        Path_PCIE_3.Tag = "Start";
                        Path_PCIE_4.Tag = "Start";
                        Path_extend.Tag = "Start";
                    }
                }
                else
                {
                    // Per-zone order: each case paints only that zone's Paths. When a Style was
                    // found, it repeats the Stop, sleep, Style, Start sequence for those Paths
                    // alone. For example, In_StyleIndex 1 with In_Area 2 and color {0, 255, 0}
                    // turns PathC1 through PathC5 green and leaves zones 0, 1 and 3 to 8 unchanged
                    // unless the red reset above ran.
                    switch (In_Area)
                    {
                        // Zone 0 is the single PathA, and its Tag changes only when a Style was
                        // found.
                        case 0: PathA.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                PathA.Tag = "Stop"; // 每次LightningView都能restart
                                System.Threading.Thread.Sleep(SleepTime);
                                PathA.Style = StyleResource;
                                PathA.Tag = "Start"; // 啟動 Animation
                            }
                            break;  // 4Pin
                        // Chained assignment gives all four B Paths the same brush instance,
                        // unlike the board-wide branch, which makes one brush per Path.
                        case 1: PathB1.Fill = PathB2.Fill = PathB3.Fill = PathB4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                PathB1.Tag = PathB2.Tag = PathB3.Tag = PathB4.Tag = "Stop"; // 每次LightningView都能restart
                                System.Threading.Thread.Sleep(SleepTime);
                                PathB1.Style = PathB2.Style = PathB3.Style = PathB4.Style = StyleResource;
                                PathB1.Tag = PathB2.Tag = PathB3.Tag = PathB4.Tag = "Start"; // 啟動 Animation
                            }
                            break; // 12V RGB
                        // Zone 2 covers five Paths, PathC1 to PathC5, and all five share one brush
                        // and one Style.
                        case 2: PathC1.Fill = PathC2.Fill = PathC3.Fill = PathC4.Fill = PathC5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                PathC1.Tag = PathC2.Tag = PathC3.Tag = PathC4.Tag = PathC5.Tag = "Stop"; // 每次LightningView都能restart
                                System.Threading.Thread.Sleep(SleepTime);
                                PathC1.Style = PathC2.Style = PathC3.Style = PathC4.Style = PathC5.Style = StyleResource;
                                PathC1.Tag = PathC2.Tag = PathC3.Tag = PathC4.Tag = PathC5.Tag = "Start"; // 啟動 Animation
                            }
                            break; // 12V RGBW
                        case 3: PathD.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                PathD.Tag = "Stop"; // 每次LightningView都能restart
                                System.Threading.Thread.Sleep(SleepTime);
                                PathD.Style = StyleResource;
                                PathD.Tag = "Start"; // 啟動 Animation
                            }
                            break; // 5V(M_B) 5V-ARGB
                        // Zones 4 to 7 each map to one PCIE Path in order: zone 4 is Path_PCIE_1
                        // and zone 7 is Path_PCIE_4.
                        case 4: Path_PCIE_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_PCIE_1.Tag = "Stop"; // 每次LightningView都能restart
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_PCIE_1.Style = StyleResource;
                                Path_PCIE_1.Tag = "Start"; // 啟動 Animation
                            }
                            break; // PCIE_1
                        case 5: Path_PCIE_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_PCIE_2.Tag = "Stop"; // 每次LightningView都能restart
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_PCIE_2.Style = StyleResource;
                                Path_PCIE_2.Tag = "Start"; // 啟動 Animation
                            }
                            break; // PCIE_2
                        case 6: Path_PCIE_3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_PCIE_3.Tag = "Stop"; // 每次LightningView都能restart
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_PCIE_3.Style = StyleResource;
                                Path_PCIE_3.Tag = "Start"; // 啟動 Animation
                            }
                            break; // PCIE_3
                        case 7: Path_PCIE_4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_PCIE_4.Tag = "Stop"; // 每次LightningView都能restart
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_PCIE_4.Style = StyleResource;
                                Path_PCIE_4.Tag = "Start"; // 啟動 Animation
                            }
                            break; // PCIE_4
                        // Zone 8 is the last case and maps to Path_extend. An In_Area that matches
                        // no case changes nothing in this branch, although the stop loop and any
                        // red reset have already run.
                        case 8: Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource != null)
                            {
                                Path_extend.Tag = "Stop"; // 每次LightningView都能restart
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_extend.Style = StyleResource;
                                Path_extend.Tag = "Start"; // 啟動 Animation
                            }
                            break; // 5V-ARGB
                    }
                }
            }
        }
    }
}
