/*
 * Shows a lighting preview panel and recolours and re-animates its shape elements on request. The
 * constructor takes a layout number from 0 to 5 and reveals the matching group element. That
 * number, kept in MainStyle, later decides which set of named paths SetStyleEffect may touch.
 * SetStyleEffect stops any stored storyboards and looks up a Style resource from the effect name.
 * It then picks one path by layout and area name, sets its Fill from the given RGB bytes with an
 * alpha of 0 or 255, and, if a style was found, moves its Tag from "Stop" to "Start" around
 * assigning that style. A call naming an area that the current layout lacks leaves every path's
 * Fill, Style and Tag as they were.
 */
namespace MysticLight2
{
    /// <summary>
    /// Interaction logic for UC_Panel_Main.xaml
    /// </summary>
    public partial class UC_Panel_Main : System.Windows.Controls.UserControl
    {
        #region global parameter

        /// <summary>
        /// Style found by the most recent SetStyleEffect call, or null when the key was not found
        /// or the resource is not a Style; it stays set between calls, but it is read only inside
        /// the call that assigned it.
        /// </summary>
        private System.Windows.Style StyleResource;
        /// <summary>
        /// Three storyboard slots that SetStyleEffect stops before each change; slots that are null
        /// are skipped, so an array of empty slots makes the stop loop do nothing.
        /// </summary>
        System.Windows.Media.Animation.Storyboard[] Array_Storyboard = new System.Windows.Media.Animation.Storyboard[3];
        /// <summary>
        /// Layout number fixed by the constructor: 0 selects the paths with MB, VGA, SLI and other
        /// device areas, and 1 to 5 each select their own SPB path set. Values outside 0 to 5 match
        /// no case in either switch, so the constructor reveals no group and SetStyleEffect alters
        /// no path.
        /// </summary>
        private int MainStyle;
        /// <summary>
        /// Milliseconds that each path update blocks the calling thread between setting Tag to
        /// "Stop" and applying the new style; with 100, six consecutive calls add about 600 ms of
        /// waiting.
        /// </summary>
        private int SleepTime = 100;
        #endregion

        #region public method
        /// <summary>
        /// Builds the markup tree first, then stores the layout number and reveals only the group
        /// element for that layout. Example: new UC_Panel_Main(2) makes spb17_sOpacitye visible,
        /// and later SPB area calls go to Path_SPB17 and its siblings. Nothing here hides the other
        /// groups, so their visibility is whatever the markup gives them.
        /// </summary>
        public UC_Panel_Main(int _MainStyle)
        {
            // Must run before the switch: the named element fields such as main_sOpacitye are only
            // connected while the markup loads, so using them earlier would throw.
            this.InitializeComponent();
            MainStyle = _MainStyle;
            switch (MainStyle)
            {
                case 0:
                    main_sOpacitye.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 1:
                    spb_sOpacitye.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 2:
                    spb17_sOpacitye.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 3:
                    spb18_sOpacitye.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 4:
                    spb19_sOpacitye.Visibility = System.Windows.Visibility.Visible;
                    break;
                case 5:
                    spb20_sOpacitye.Visibility = System.Windows.Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// 變更燈光區域特效
        /// </summary>
        /// <param name="Str_Area">區域</param>
        /// <param name="Str_Style">模式</param>
        /// <param name="In_ColorValue">顏色陣列</param>
        /// <param name="In_Index">Start 從第幾顆開始 (使用VGA時會有兩顆VGA)</param>
        public void SetStyleEffect(string Str_Area, string Str_Style, byte[] In_ColorValue, int In_Index = 0)
        {
            //先將所有動畫停止
            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                // Slots that are still null are skipped, so this loop can run on every call,
                // including the first.
                if (Array_Storyboard[i] != null)
                    Array_Storyboard[i].Stop();
            }

            // Alpha for every Fill built below: 255 (opaque) for all effects except "Off", which
            // sets it to 0 so the path is painted fully transparent while keeping its RGB values.
            // Example: "Off" with colours {200, 50, 10} yields ARGB (0, 200, 50, 10).
            byte Percentage = 255;
            switch (Str_Style)
            {
                case "Off":
                    // TryFindResource searches this control, its ancestors and the application
                    // resources, and returns null instead of throwing when the key is absent; the
                    // as cast also yields null for a resource that is not a Style.
                    StyleResource = this.TryFindResource("Animation_Off") as System.Windows.Style;
                    Percentage = 0;
                    break;
                case "Breathing":
                    StyleResource = this.TryFindResource("Animation_Breathing") as System.Windows.Style;
                    break;
                case "Flashing":
                    StyleResource = this.TryFindResource("Animation_Flashing") as System.Windows.Style;
                    break;
                case "Heartbeat":
                    // Heartbeat looks up the same key as Flashing, so both effect names give the
                    // same style.
                    StyleResource = this.TryFindResource("Animation_Flashing") as System.Windows.Style;
                    break;
                case "Doubleflashing":
                    StyleResource = this.TryFindResource("Animation_Doubleflashing") as System.Windows.Style;
                    break;
                case "Random":
                    StyleResource = this.TryFindResource("Animation_Random") as System.Windows.Style;
                    break;
                case "Rainbow":
                    StyleResource = this.TryFindResource("Animation_Rainbow") as System.Windows.Style;
                    break;
                default:
                    // Any effect name not listed above, such as "Static", and also a null string,
                    // reaches this default key.
                    StyleResource = this.TryFindResource("Animation_NoAnimation") as System.Windows.Style;
                    break;
            }

            // Chooses the path set by layout. Each area branch follows the same order: build a new
            // brush from the alpha and colour, stop if no style was found, otherwise set Tag to
            // "Stop", sleep, assign the style, then set Tag to "Start". Because the Fill is set
            // before the null check, the colour still changes when the style lookup fails.
            switch (MainStyle)
            {
                case 0:
                    switch (Str_Area)
                    {
                        // Layout 0 accepts MB, VGA, SLI, KeyBoard, Mouse, Fan, Earphone,
                        // EarphoneStand, DRAM, SSD and Mousemat; area names such as
                        // Style_Button_SPB match no case here and change nothing.
                        case "Style_Button_MB":
                            // When the application-wide single-white flag is set, the motherboard
                            // path ignores In_ColorValue and is painted white at the chosen alpha,
                            // so a null or short array is not read on this branch.
                            if (App.bMB_SingleWhite)
                            {
                                Path_mb.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, 255, 255, 255));
                            }
                            else
                            {
                                // Uses the caller's bytes as red, green and blue in that order;
                                // any bytes past index 2 are ignored.
                                Path_mb.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            }
                            // A null style ends the branch here. The break leaves the inner area
                            // switch and the outer break then leaves the layout switch, so the
                            // path keeps its previous Style and Tag.
                            if (StyleResource == null)
                                break;
                            // Tag passes through "Stop" before the new style is assigned and ends
                            // at "Start", so the element's Tag changes even when it already read
                            // "Start" from an earlier call.
                            Path_mb.Tag = "Stop";
                            // Blocks the calling thread for SleepTime ms; when this is called from
                            // the UI thread, rendering and input also wait for that time.
                            System.Threading.Thread.Sleep(SleepTime);
                            // The Fill above is a local value, which in WPF outranks a style
                            // setter, so a plain Fill setter in the new style cannot replace the
                            // chosen colour.
                            Path_mb.Style = StyleResource;
                            Path_mb.Tag = "Start";
                            break;
                        case "Style_Button_VGA":
                            // Index 0 selects the first graphics card path; every other value,
                            // negative ones included, selects the second. Example: In_Index 1 and
                            // In_Index 5 both update Path_VGA2.
                            if (In_Index == 0)
                            {
                                // Reads In_ColorValue[0] to [2]. An array shorter than three bytes
                                // throws IndexOutOfRangeException and a null array throws
                                // NullReferenceException, here and on every branch without a fixed
                                // colour.
                                Path_VGA1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource == null)
                                    break;
                                Path_VGA1.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_VGA1.Style = StyleResource;
                                Path_VGA1.Tag = "Start";
                            }
                            else
                            {
                                Path_VGA2.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (StyleResource == null)
                                    break;
                                Path_VGA2.Tag = "Stop";
                                System.Threading.Thread.Sleep(SleepTime);
                                Path_VGA2.Style = StyleResource;
                                Path_VGA2.Tag = "Start";
                            }
                            break;
                        case "Style_Button_SLI":
                            Path_sli.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_sli.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_sli.Style = StyleResource;
                            Path_sli.Tag = "Start";
                            break;
                        case "Style_Button_KeyBoard":
                            Path_keyboard.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_keyboard.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_keyboard.Style = StyleResource;
                            Path_keyboard.Tag = "Start";
                            break;
                        case "Style_Button_Mouse":
                            Path_mouse.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_mouse.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_mouse.Style = StyleResource;
                            Path_mouse.Tag = "Start";
                            break;
                        case "Style_Button_Fan":
                            Path_fan.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_fan.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_fan.Style = StyleResource;
                            Path_fan.Tag = "Start";

                            break;
                        case "Style_Button_Earphone":
                            Path_earphone.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_earphone.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_earphone.Style = StyleResource;
                            Path_earphone.Tag = "Start";
                            break;
                        case "Style_Button_EarphoneStand":
                            Path_headset_stand.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_headset_stand.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_headset_stand.Style = StyleResource;
                            Path_headset_stand.Tag = "Start";
                            break;
                        // DRAM and SSD branches exist only in layout 0; the SPB layouts have no
                        // case for these area names.
                        case "Style_Button_DRAM":
                            Path_DRAM.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_DRAM.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_DRAM.Style = StyleResource;
                            Path_DRAM.Tag = "Start";
                            break;
                        case "Style_Button_SSD":
                            Path_SSD.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_SSD.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_SSD.Style = StyleResource;
                            Path_SSD.Tag = "Start";
                            break;
                        // Layout 0 uses Path_mouse_pad, while layouts 1 to 5 use their suffixed
                        // pad paths for the same area name, so one caller string reaches a
                        // different element in each layout.
                        case "Style_Button_Mousemat":
                            Path_mouse_pad.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_mouse_pad.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_mouse_pad.Style = StyleResource;
                            Path_mouse_pad.Tag = "Start";
                            break;
                    }
                    // Leaves the layout switch after the area switch, whether or not an area
                    // matched.
                    break;
                // Layout 1 accepts six area names; the SPB path has a colour override, while the
                // peripheral paths use the given colour.
                case 1:
                    switch (Str_Area)
                    {
                        case "Style_Button_SPB":
                            // Only the "Static" effect uses the caller's colour on this path.
                            // Every other effect, "Off" and "Breathing" included, paints it red
                            // (255, 0, 0), with alpha 0 for "Off". Example: "Flashing" with {0, 0,
                            // 255} still gives opaque red.
                            if (Str_Style == "Static")
                            {
                                Path_SPB.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            }
                            else
                            {
                                // The red is fixed and In_ColorValue is not read, so in layout 1 a
                                // null array is tolerated on this branch alone.
                                Path_SPB.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, 255, 0, 0));
                            }
                            // "Static" has no key of its own and gets the Animation_NoAnimation
                            // style, so the path still has its Tag cycled, provided that resource
                            // is found.
                            if (StyleResource == null)
                                break;
                            Path_SPB.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_SPB.Style = StyleResource;
                            Path_SPB.Tag = "Start";
                            break;
                        case "Style_Button_KeyBoard":
                            Path_keyboard_SPB.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_keyboard_SPB.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_keyboard_SPB.Style = StyleResource;
                            Path_keyboard_SPB.Tag = "Start";
                            break;
                        case "Style_Button_Mouse":
                            Path_mouse_SPB.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_mouse_SPB.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_mouse_SPB.Style = StyleResource;
                            Path_mouse_SPB.Tag = "Start";
                            break;
                        case "Style_Button_Earphone":
                            Path_earphone_SPB.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_earphone_SPB.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_earphone_SPB.Style = StyleResource;
                            Path_earphone_SPB.Tag = "Start";
                            break;
                        case "Style_Button_EarphoneStand":
                            Path_headset_stand_SPB.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_headset_stand_SPB.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_headset_stand_SPB.Style = StyleResource;
                            Path_headset_stand_SPB.Tag = "Start";
                            break;
                        case "Style_Button_Mousemat":
                            Path_mouse_pad_SPB.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_mouse_pad_SPB.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_mouse_pad_SPB.Style = StyleResource;
                            Path_mouse_pad_SPB.Tag = "Start";
                            break;
                    }
                    break;
                // Layouts 2 and 3 have no colour override: their SPB path always takes the
                // caller's colour, whatever the effect.
                case 2:
                    switch (Str_Area)
                    {
                        case "Style_Button_SPB":
                            // Example: "Breathing" with {0, 128, 255} gives an opaque (255, 0,
                            // 128, 255) fill here, unlike layouts 1, 4 and 5, which would give
                            // red.
                            Path_SPB17.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_SPB17.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_SPB17.Style = StyleResource;
                            Path_SPB17.Tag = "Start";
                            break;
                        case "Style_Button_KeyBoard":
                            Path_keyboard_SPB17.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_keyboard_SPB17.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_keyboard_SPB17.Style = StyleResource;
                            Path_keyboard_SPB17.Tag = "Start";
                            break;
                        case "Style_Button_Mouse":
                            Path_mouse_SPB17.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_mouse_SPB17.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_mouse_SPB17.Style = StyleResource;
                            Path_mouse_SPB17.Tag = "Start";
                            break;
                        case "Style_Button_Earphone":
                            Path_earphone_SPB17.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_earphone_SPB17.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_earphone_SPB17.Style = StyleResource;
                            Path_earphone_SPB17.Tag = "Start";
                            break;
                        case "Style_Button_EarphoneStand":
                            Path_headset_stand_SPB17.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_headset_stand_SPB17.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_headset_stand_SPB17.Style = StyleResource;
                            Path_headset_stand_SPB17.Tag = "Start";
                            break;
                        case "Style_Button_Mousemat":
                            Path_mouse_pad_SPB17.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_mouse_pad_SPB17.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_mouse_pad_SPB17.Style = StyleResource;
                            Path_mouse_pad_SPB17.Tag = "Start";
                            break;
                    }
                    break;
                // Layout 3 repeats layout 2 on the paths suffixed 18; each layout has its own
                // elements, so updating one layout never alters another layout's paths.
                case 3:
                    switch (Str_Area)
                    {
                        case "Style_Button_SPB":
                            Path_SPB18.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_SPB18.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_SPB18.Style = StyleResource;
                            Path_SPB18.Tag = "Start";
                            break;
                        case "Style_Button_KeyBoard":
                            Path_keyboard_SPB18.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_keyboard_SPB18.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_keyboard_SPB18.Style = StyleResource;
                            Path_keyboard_SPB18.Tag = "Start";
                            break;
                        case "Style_Button_Mouse":
                            Path_mouse_SPB18.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_mouse_SPB18.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_mouse_SPB18.Style = StyleResource;
                            Path_mouse_SPB18.Tag = "Start";
                            break;
                        case "Style_Button_Earphone":
                            Path_earphone_SPB18.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_earphone_SPB18.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_earphone_SPB18.Style = StyleResource;
                            Path_earphone_SPB18.Tag = "Start";
                            break;
                        case "Style_Button_EarphoneStand":
                            Path_headset_stand_SPB18.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_headset_stand_SPB18.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_headset_stand_SPB18.Style = StyleResource;
                            Path_headset_stand_SPB18.Tag = "Start";
                            break;
                        case "Style_Button_Mousemat":
                            Path_mouse_pad_SPB18.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_mouse_pad_SPB18.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_mouse_pad_SPB18.Style = StyleResource;
                            Path_mouse_pad_SPB18.Tag = "Start";
                            break;
                    }
                    break;
                // In layouts 4 and 5 the rule is the reverse of layout 1: only "Breathing" forces
                // red on the SPB path, and every other effect uses the caller's colour.
                case 4:
                    switch (Str_Area)
                    {
                        case "Style_Button_SPB":
                            // Example: "Breathing" gives (255, 255, 0, 0) without reading
                            // In_ColorValue, while "Static" with {10, 20, 30} gives (255, 10, 20,
                            // 30).
                            if (Str_Style == "Breathing")
                            {
                                Path_SPB19.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, 255, 0, 0));
                            }
                            else
                            {
                                Path_SPB19.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            }
                            if (StyleResource == null)
                                break;
                            Path_SPB19.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_SPB19.Style = StyleResource;
                            Path_SPB19.Tag = "Start";
                            break;
                        case "Style_Button_KeyBoard":
                            // Peripheral paths in every layout always take the caller's colour;
                            // only the SPB and motherboard paths have colour overrides.
                            Path_keyboard_SPB19.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_keyboard_SPB19.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_keyboard_SPB19.Style = StyleResource;
                            Path_keyboard_SPB19.Tag = "Start";
                            break;
                        case "Style_Button_Mouse":
                            Path_mouse_SPB19.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_mouse_SPB19.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_mouse_SPB19.Style = StyleResource;
                            Path_mouse_SPB19.Tag = "Start";
                            break;
                        case "Style_Button_Earphone":
                            Path_earphone_SPB19.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_earphone_SPB19.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_earphone_SPB19.Style = StyleResource;
                            Path_earphone_SPB19.Tag = "Start";
                            break;
                        case "Style_Button_EarphoneStand":
                            Path_headset_stand_SPB19.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_headset_stand_SPB19.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_headset_stand_SPB19.Style = StyleResource;
                            Path_headset_stand_SPB19.Tag = "Start";
                            break;
                        case "Style_Button_Mousemat":
                            Path_mouse_pad_SPB19.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_mouse_pad_SPB19.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_mouse_pad_SPB19.Style = StyleResource;
                            Path_mouse_pad_SPB19.Tag = "Start";
                            break;
                    }
                    break;
                // Layout 5 applies layout 4's rules to the paths suffixed 20.
                case 5:
                    switch (Str_Area)
                    {
                        case "Style_Button_SPB":
                            // Same Breathing-to-red override as layout 4, so a "Breathing" call
                            // never reads the colour array on this path.
                            if (Str_Style == "Breathing")
                            {
                                Path_SPB20.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, 255, 0, 0));
                            }
                            else
                            {
                                Path_SPB20.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            }
                            if (StyleResource == null)
                                break;
                            Path_SPB20.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_SPB20.Style = StyleResource;
                            Path_SPB20.Tag = "Start";
                            break;
                        case "Style_Button_KeyBoard":
                            Path_keyboard_SPB20.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_keyboard_SPB20.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_keyboard_SPB20.Style = StyleResource;
                            Path_keyboard_SPB20.Tag = "Start";
                            break;
                        case "Style_Button_Mouse":
                            Path_mouse_SPB20.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_mouse_SPB20.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_mouse_SPB20.Style = StyleResource;
                            Path_mouse_SPB20.Tag = "Start";
                            break;
                        case "Style_Button_Earphone":
                            Path_earphone_SPB20.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_earphone_SPB20.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_earphone_SPB20.Style = StyleResource;
                            Path_earphone_SPB20.Tag = "Start";
                            break;
                        case "Style_Button_EarphoneStand":
                            Path_headset_stand_SPB20.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_headset_stand_SPB20.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_headset_stand_SPB20.Style = StyleResource;
                            Path_headset_stand_SPB20.Tag = "Start";
                            break;
                        case "Style_Button_Mousemat":
                            // Like every other branch, this leaves Tag at "Start" when a style is
                            // applied, and at its old value when the lookup returned null.
                            Path_mouse_pad_SPB20.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(Percentage, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (StyleResource == null)
                                break;
                            Path_mouse_pad_SPB20.Tag = "Stop";
                            System.Threading.Thread.Sleep(SleepTime);
                            Path_mouse_pad_SPB20.Style = StyleResource;
                            Path_mouse_pad_SPB20.Tag = "Start";
                            break;
                    }
                    // A MainStyle outside 0 to 5 matches no case, so the call ends after stopping
                    // storyboards and storing the looked-up style.
                    break;
            }
        }
        #endregion
    }
}
