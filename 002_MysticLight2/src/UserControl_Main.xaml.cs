/*
 * Builds and runs a lighting control page from CLEDParser.List_PartItem. The constructor groups
 * part items into up to nine device buttons in a sync bar, keeps only the effects the relevant
 * parts share, and sets up the speed, brightness and seven color swatch controls.
 * StackButtonNameArray, StringStyleArray and StackButtonArray describe each slot in parallel, and
 * the insert, remove, move and profile paths edit them together. Selecting or toggling a button
 * runs SetSyncState, which refreshes the effect list, swatch colors, device picture and preview
 * panel. Profile choices read a registry string that ParseProfile applies, and bInited keeps the
 * level, color and animation handlers idle until construction ends.
 */
using Microsoft.Win32;
using PellaTia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace MysticLight2
{
    /// <summary>
    /// UserControl_Main.xaml 的互動邏輯
    /// </summary>
    public partial class UserControl_Main : UserControl
    {
        /// <summary>
        /// Preview panel built at the end of the constructor with MainStyle; SetAnimation and the
        /// other animation methods pass it one effect per button.
        /// </summary>
        public UC_Panel_Main Panel_Main;

        /// <summary>
        /// Set true only as the constructor's last step. The level, color and animation handlers
        /// return early while it is false, so control changes made during construction do not
        /// cascade.
        /// </summary>
        bool bInited = false;

        /// <summary>
        /// Fixed slot count of the sync bar. StackButtonArray is created with this length, and the
        /// name and style lists are padded with empty strings up to it.
        /// </summary>
        public int StackButtonArraySize = 9;

        /// <summary>
        /// The five speed boxes in display order. A box's index here matches the digit that ends
        /// its name, which the handlers read as the level.
        /// </summary>
        public List<CheckBox> listSpeedLevel = new List<CheckBox>();

        /// <summary>
        /// The five brightness boxes, ordered like the speed boxes so that the index equals the
        /// digit that ends each name.
        /// </summary>
        public List<CheckBox> listBrightLevel = new List<CheckBox>();

        /// <summary>
        /// The seven color swatches. Index i pairs with App.listColorMain[i] or
        /// App.listSevenColorPart[i], and the digit that ends each path name is its index.
        /// </summary>
        public List<Path> listColor = new List<Path>();

        /// <summary>
        /// One button per slot, null for an empty slot; ChangeZone shows the non-null buttons in
        /// slot order.
        /// </summary>
        public UserControl_SyncBTN[] StackButtonArray;

        /// <summary>
        /// Per-slot text of the form device|start index|count, or empty for a free slot; a VGA
        /// group of two parts starting at item 3 ends in |3|2. Arrow button tags hold the same
        /// text, so it is also the key that finds a slot when buttons move.
        /// </summary>
        public List<string> StackButtonNameArray = new List<string>();

        /// <summary>
        /// Per-slot style resource name, parallel to StackButtonNameArray. It is passed to each new
        /// UserControl_SyncBTN and becomes the prefix of the button's Name.
        /// </summary>
        public List<string> StringStyleArray = new List<string>();

        /// <summary>
        /// Number of slots filled by the constructor, capped at StackButtonArraySize.
        /// InitialFunctionStackBtnArray receives it minus one as the last slot to keep.
        /// </summary>
        public int IconCount = 0;

        /// <summary>
        /// Layout code passed to UC_Panel_Main. It stays 0 unless an M02 item exists and the first
        /// part's device name matches one of the listed cases.
        /// </summary>
        private int MainStyle;

        /// <summary>
        /// Requires CLEDParser.List_PartItem to be filled and non-empty, because it reads item 0
        /// for effects, speed and brightness. The order matters: slots are built, the effect list
        /// is filtered, the level controls are set, and only then is the panel added and bInited
        /// set.
        /// </summary>
        public UserControl_Main()
        {
            InitializeComponent();



            listSpeedLevel.Add(SpeedLevel0);
            listSpeedLevel.Add(SpeedLevel1);
            listSpeedLevel.Add(SpeedLevel2);
            listSpeedLevel.Add(SpeedLevel3);
            listSpeedLevel.Add(SpeedLevel4);

            listBrightLevel.Add(BrightLevel0);
            listBrightLevel.Add(BrightLevel1);
            listBrightLevel.Add(BrightLevel2);
            listBrightLevel.Add(BrightLevel3);
            listBrightLevel.Add(BrightLevel4);

            listColor.Add(this.pathColor0);
            listColor.Add(this.pathColor1);
            listColor.Add(this.pathColor2);
            listColor.Add(this.pathColor3);
            listColor.Add(this.pathColor4);
            listColor.Add(this.pathColor5);
            listColor.Add(this.pathColor6);

            // All speed and brightness boxes start disabled; they are enabled below only when
            // every part passes the device check. The loop uses the brightness count because both
            // lists hold five boxes.
            for (int i = 0; i < listBrightLevel.Count; i++)
            {
                listSpeedLevel[i].IsEnabled = false;
                listBrightLevel[i].IsEnabled = false;
            }

            // The direction arrows are set to left and then disabled; this control never enables
            // them again.
            directionLeft.IsChecked = true;
            directionLeft.IsEnabled = false;
            directionRight.IsEnabled = false;

            // Profile entries map to the indexes that ComboBoxMain_SelectionChanged uses: 0 is all
            // sync, 1 is individual, and 2 and up are stored profiles. Setting index 0 here raises
            // SelectionChanged, but StackButtonArray is still null, so the profile branch does
            // nothing yet.
            ComboBox_Profile.Items.Add("All Sync");
            ComboBox_Profile.Items.Add("Individual");
            ComboBox_Profile.Items.Add("Profile 01");
            ComboBox_Profile.Items.Add("Profile 02");
            ComboBox_Profile.Items.Add("Profile 03");
            this.ComboBox_Profile.SelectedIndex = 0;








            //動態部分
            StackButtonArray = new UserControl_SyncBTN[StackButtonArraySize];

            // Slots are appended in a fixed group order: M01, M02, V0 groups, the S01 bridge, then
            // T-type accessories. Each append adds one name, one style and one to IconCount.
            List<PartItem> listFilter = new List<PartItem>();

            //M01
            listFilter = CLEDParser.List_PartItem.FindAll(x => x.ItemType == "M01");
            // All M01 items collapse into one slot named after the first one's device, with start
            // 0 and the group size as the count; three M01 items give an entry ending in |0|3.
            if (listFilter != null && listFilter.Count > 0)
            {
                string btnStyle = "Style_Button_MB";
                StackButtonNameArray.Add(listFilter[0].MainDevice + "|" + "0" + "|" + listFilter.Count.ToString());
                StringStyleArray.Add(btnStyle);
                IconCount++;
            }

            listFilter.Clear();

            //M02
            listFilter = CLEDParser.List_PartItem.FindAll(x => x.ItemType == "M02");
            // All M02 items likewise become one slot with start 0 and the group size as the count.
            if (listFilter != null && listFilter.Count > 0)
            {
                string btnStyle = "Style_Button_SPB";

                // The layout code comes from the first part item's device name, not from the M02
                // items; a name that matches no case leaves MainStyle at 0.
                switch (CLEDParser.List_PartItem[0].MainDevice)
                {
                    case "Z370 Gaming Infinite X":
                    case "B360 Gaming Infinite A":
                        MainStyle = 1;
                        break;
                    case "Z370 Gaming Aegis Ti3":
                        MainStyle = 2;
                        break;
                    case "B360 Gaming Aegis 3 8":
                        MainStyle = 3;
                        break;
                    case "H310 Gaming Nightblade MI3 8":
                        MainStyle = 4;
                        break;
                    case "H310 Gaming Trident3":
                        MainStyle = 5;
                        break;
                }

                StackButtonNameArray.Add(listFilter[0].MainDevice + "|" + "0" + "|" + listFilter.Count.ToString());
                StringStyleArray.Add(btnStyle);

                IconCount++;
            }

            listFilter.Clear();

            //V
            listFilter = CLEDParser.List_PartItem.FindAll(x => x.ItemType.IndexOf("V") > -1);
            // PositionDeviation starts as the number of items whose type contains V and becomes
            // the end position of the V0 groups. Example: four V items and V0 items with Index 3
            // and 5 give 4 + 3 - 1 = 6; the first group counts 5 - 3 = 2 and the last counts 6 - 5
            // + 1 = 2.
            int PositionDeviation = listFilter.Count;
            listFilter.Clear();
            listFilter = CLEDParser.List_PartItem.FindAll(x => x.ItemType.IndexOf("V0") > -1);
            if (listFilter != null && listFilter.Count > 0)
            {
                PositionDeviation += listFilter[0].Index - 1;
                string tempString = "";
                // Each V0 item opens a slot whose count runs up to the next V0 item's Index; the
                // last one runs up to PositionDeviation.
                for (int i = 0; i < listFilter.Count; i++)
                {
                    if (i == listFilter.Count - 1)
                    {
                        tempString = listFilter[i].MainDevice + "|" + listFilter[i].Index + "|" + (PositionDeviation - listFilter[i].Index + 1).ToString();
                    }
                    else
                    {
                        tempString = listFilter[i].MainDevice + "|" + listFilter[i].Index + "|" + (listFilter[i + 1].Index - listFilter[i].Index).ToString();
                    }
                    StackButtonNameArray.Add(tempString);
                    StringStyleArray.Add("Style_Button_VGA");
                    IconCount++;
                }
            }

            //Bridge
            int iIndex = CLEDParser.List_PartItem.FindIndex(x => x.ItemType.IndexOf("S01") > -1);
            // The bridge slot uses the list position of the first S01 item as its start and spans
            // one item; its device field is the literal SLI.
            if (iIndex > -1)
            {
                StackButtonNameArray.Add("SLI" + "|" + iIndex.ToString() + "|" + "1");
                StringStyleArray.Add("Style_Button_SLI");
                IconCount++;
            }

            //T
            iIndex = CLEDParser.List_PartItem.FindIndex(x => x.ItemType.IndexOf("T") > -1);
            // From the first item whose type contains T to the end of the list, each item with a
            // known code gets its own one-item slot, with its list position as the start; items
            // with other codes get no slot.
            if (iIndex > -1)
            {
                for (int i = iIndex; i < CLEDParser.List_PartItem.Count; i++)
                {
                    string btnStyle = "";
                    switch (CLEDParser.List_PartItem[i].ItemType)
                    {
                        case "T01":
                            btnStyle = "Style_Button_DRAM";
                            break;
                        case "T03":
                            btnStyle = "Style_Button_SSD";
                            break;
                        case "T06":
                            btnStyle = "Style_Button_KeyBoard";
                            break;
                        case "T07":
                            btnStyle = "Style_Button_Mouse";
                            break;
                        case "T08":
                            btnStyle = "Style_Button_Earphone";
                            break;
                        case "T09":
                            btnStyle = "Style_Button_Fan";
                            break;
                        case "T0A":
                            btnStyle = "Style_Button_Mousemat";
                            break;
                        case "T0B":
                            btnStyle = "Style_Button_EarphoneStand";
                            break;
                    }

                    if (btnStyle != "")
                    {
                        StackButtonNameArray.Add(CLEDParser.List_PartItem[i].MainDevice + "|" + i.ToString() + "|" + "1");
                        StringStyleArray.Add(btnStyle);
                        IconCount++;
                    }
                }
            }

            // Pads the names and styles with empty strings so both lists reach the array length.
            // Entries past nine stay in the lists but get no button.
            for (int i = StackButtonNameArray.Count; i < StackButtonArray.Length; i++)
            {
                StackButtonNameArray.Add("");
                StringStyleArray.Add("");
            }

            // Caps IconCount so that it cannot point past the last slot.
            if (IconCount > (StackButtonArray.Length))
            {
                IconCount = StackButtonArray.Length;
            }

            // The buttons must exist before ChangeZone places them in the bar.
            InitialFunctionStackBtnArray(IconCount - 1);
            ChangeZone(IconCount, StackButtonArray);

            // The effect candidates start from item 0's list and are pruned below to those that
            // every other relevant item also offers.
            List<SyncData.EnumStyle> Effects = new List<SyncData.EnumStyle>(CLEDParser.List_PartItem[0].Style);

            bool bMatch = false;

            //過濾 Effect
            for (int i = Effects.Count - 1; i >= 0; i--)
            {
                // Walking the effects from the end lets RemoveAt(i) drop the current effect
                // without shifting the ones still to be checked.
                SyncData.EnumStyle EnumStyleToCheck = Effects[i];
                //從第二個LED開始
                for (int j = 1; j < CLEDParser.List_PartItem.Count; j++)
                {
                    // Headset stands, mice, mousemats, keyboards, LED strips and DRAM are skipped,
                    // so their effect lists never narrow the shared list.
                    if (CLEDParser.List_PartItem[j].DeviceName[0] != SyncData.EnumDeviceName.HeadsetStand
                        && CLEDParser.List_PartItem[j].DeviceName[0] != SyncData.EnumDeviceName.Mouse
                        && CLEDParser.List_PartItem[j].DeviceName[0] != SyncData.EnumDeviceName.Mousemat
                        && CLEDParser.List_PartItem[j].DeviceName[0] != SyncData.EnumDeviceName.KeyBoard
                        && CLEDParser.List_PartItem[j].DeviceName[0] != SyncData.EnumDeviceName.LEDStrip
                        && CLEDParser.List_PartItem[j].DeviceName[0] != SyncData.EnumDeviceName.DRAM
                        )
                    {
                        for (int k = 0; k < CLEDParser.List_PartItem[j].Style.Count; k++)
                        {
                            bMatch = false;
                            if (Effects[i] == CLEDParser.List_PartItem[j].Style[k])
                            {
                                bMatch = true;
                                break;
                            }
                        }
                        // One item that lacks the effect is enough to remove it; the break stops
                        // checking other items for an effect that is already gone.
                        if (!bMatch)
                        {
                            Effects.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            if (Effects.Count > 0)
            {
                // Style and StyleText of a part item are parallel lists, so each kept effect is
                // shown with item 0's text at the same position, in item 0's order.
                List<string> StyelText = new List<string>();
                foreach (SyncData.EnumStyle LedStyle in Effects)
                {
                    for (int i = 0; i < CLEDParser.List_PartItem[0].Style.Count; i++)
                    {
                        if (LedStyle == CLEDParser.List_PartItem[0].Style[i])
                        {
                            StyelText.Add(CLEDParser.List_PartItem[0].StyleText[i]);
                        }
                    }
                }

                // The combo is refilled only when at least one effect survives; otherwise it keeps
                // whatever items it already had.
                ComboBox_Effect.Items.Clear();
                if (StyelText != null && StyelText.Count > 0)
                {
                    foreach (string text in StyelText)
                    {
                        ComboBox_Effect.Items.Add(text);
                    }

                    // The current effect is preselected only when every item's selected text is in
                    // the filtered list and equals item 0's selected text. Any mismatch falls back
                    // to index 0.
                    int iResultIndex = -1;

                    for (int i = 0; i < CLEDParser.List_PartItem.Count; i++)
                    {
                        iResultIndex = StyelText.FindIndex(x => x == CLEDParser.List_PartItem[i].StyleText[CLEDParser.List_PartItem[i].StyleSelectIndex]);
                        if (iResultIndex < 0)
                        {
                            break;
                        }
                        else
                        {
                            if (CLEDParser.List_PartItem[i].StyleText[CLEDParser.List_PartItem[i].StyleSelectIndex] != CLEDParser.List_PartItem[0].StyleText[CLEDParser.List_PartItem[0].StyleSelectIndex])
                            {
                                iResultIndex = -1;
                                break;
                            }
                        }
                    }
                    if (iResultIndex > -1)
                    {
                        // After the loop, iResultIndex refers to the last item checked, so the
                        // index is looked up again using item 0's text.
                        iResultIndex = StyelText.FindIndex(x => x == CLEDParser.List_PartItem[0].StyleText[CLEDParser.List_PartItem[0].StyleSelectIndex]);
                        this.ComboBox_Effect.SelectedIndex = iResultIndex;
                    }
                    else
                    {
                        this.ComboBox_Effect.SelectedIndex = 0;
                    }
                }
                else
                {
                    this.ComboBox_Effect.SelectedIndex = 0;
                }
            }

            // bOnlyLightning starts true from its field initializer and stays true only when every
            // part's MainDevice is one of these seven values.
            for (int i = 0; i < CLEDParser.List_PartItem.Count; i++)
            {
                if (CLEDParser.List_PartItem[i].MainDevice != ("10DE1B0636601462")
                    && CLEDParser.List_PartItem[i].MainDevice != ("10DE1B0636611462")
                    && CLEDParser.List_PartItem[i].MainDevice != ("10DE1B0636621462")
                    && CLEDParser.List_PartItem[i].MainDevice != ("10DE1B0636641462")
                    && CLEDParser.List_PartItem[i].MainDevice != ("10DE1B06360B1462")
                    && CLEDParser.List_PartItem[i].MainDevice != ("10DE1B06360C1462")
                    && CLEDParser.List_PartItem[i].MainDevice != ("10DE1B06360D1462"))
                {
                    bOnlyLightning = false;
                    break;
                }
            }
            if (bOnlyLightning)
            {
                // In that case three speed steps are shown. Boxes 0 to 2 are widened, restyled and
                // chained so that box 1 sits 178 units right of box 0 and box 2 another 180 right;
                // boxes 3 and 4 are collapsed, and all five brightness boxes are enabled.
                SpeedLevelBG.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/vol3_bg.png"));
                for (int i = 0; i < listBrightLevel.Count; i++)
                {
                    if (i <= 2)
                    {

                        listSpeedLevel[i].IsEnabled = true;
                        listSpeedLevel[i].IsChecked = false;

                        switch (i)
                        {
                            default:
                                break;
                            case 0:
                                listSpeedLevel[i].Width = 204;
                                listSpeedLevel[i].Style = TryFindResource("Style_CheckBox_Value31") as Style;
                                break;
                            case 1:
                                listSpeedLevel[i].Width = 204;
                                listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 178, listSpeedLevel[i].Margin.Top, 0, 0);
                                listSpeedLevel[i].Style = TryFindResource("Style_CheckBox_Value31") as Style;
                                break;
                            case 2:
                                listSpeedLevel[i].Width = 197;
                                listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 180, listSpeedLevel[i].Margin.Top, 0, 0);
                                listSpeedLevel[i].Style = TryFindResource("Style_CheckBox_Value32") as Style;
                                break;
                        }
                    }
                    else
                    {
                        listSpeedLevel[i].Visibility = Visibility.Collapsed;
                    }
                    listBrightLevel[i].IsEnabled = true;
                    listBrightLevel[i].IsChecked = false;
                }
                // bInited is still false, so the Checked handlers return at once and do not fill
                // lower levels; each box is therefore checked here one by one. A stored brightness
                // of 0 checks all five boxes, and a value of 3 checks boxes 0, 1 and 2.
                if (CLEDParser.List_PartItem[0].Brightness[1] == 0)
                {
                    for (int i = 0; i < listBrightLevel.Count; i++)
                    {
                        listBrightLevel[i].IsChecked = true;
                    }
                }
                else
                {
                    for (int i = CLEDParser.List_PartItem[0].Brightness[1], j = 0; j < i; j++)
                    {
                        listBrightLevel[j].IsChecked = true;
                    }
                }
                // A stored speed of 0 checks the first two boxes; any other value n checks boxes 0
                // to n - 1.
                if (CLEDParser.List_PartItem[0].Speed[1] == 0)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        listSpeedLevel[i].IsChecked = true;
                    }
                }
                else
                {
                    for (int i = CLEDParser.List_PartItem[0].Speed[1], j = 0; j < i; j++)
                    {
                        listSpeedLevel[j].IsChecked = true;
                    }
                }


            }
            // The panel is built last so that it gets the MainStyle chosen above; bInited then
            // lets the handlers and SetAnimation run.
            Panel_Main = new UC_Panel_Main(MainStyle);
            this.Canvas_DevicePanel.Children.Add(Panel_Main);
            bInited = true;
        }

        /// <summary>
        /// Creates a UserControl_SyncBTN for each non-empty name slot, wires its arrow and toggle
        /// events, and names it style plus start index, so a VGA slot starting at 3 becomes
        /// Style_Button_VGA3. Slots after index then have their names emptied.
        /// </summary>
        public void InitialFunctionStackBtnArray(int index)
        {
            string sIndex = "";
            for (int idx = 0; idx < StackButtonArray.Length; idx++)
            {
                if (StackButtonNameArray[idx] != "")
                {
                    // sIndex is the text after the first bar, for example 3|2 for a name ending in
                    // |3|2; the part before its own bar is the start index.
                    sIndex = StackButtonNameArray[idx].Substring(StackButtonNameArray[idx].IndexOf("|") + 1);

                    StackButtonArray[idx] = new UserControl_SyncBTN(StringStyleArray[idx], StackButtonNameArray[idx]);
                    StackButtonArray[idx].Width = 171;
                    StackButtonArray[idx].arrowL.Click += arrowL_Click;
                    StackButtonArray[idx].arrowR.Click += arrowR_Click;
                    StackButtonArray[idx].stack_button.Click += stack_button_Click;
                    StackButtonArray[idx].stack_button.PreviewMouseLeftButtonDown += stack_button_PreviewMouseLeftButtonDown;
                    StackButtonArray[idx].Name = StringStyleArray[idx] + sIndex.Substring(0, sIndex.IndexOf("|"));

                    // The arrow tags carry the full name entry, which arrowL_Click and
                    // arrowR_Click pass to ModifyButtonArray as the slot key.
                    StackButtonArray[idx].arrowL.Tag = StackButtonNameArray[idx];
                    StackButtonArray[idx].arrowR.Tag = StackButtonNameArray[idx];
                }

                // Slots after index get empty names; the add branch extends the list when it is
                // shorter than the slot being cleared.
                if (idx > index)
                {
                    if (idx >= StackButtonNameArray.Count)
                    {
                        StackButtonNameArray.Add("");
                    }
                    else
                    {
                        StackButtonNameArray[idx] = "";
                    }
                }
            }
        }

        /// <summary>
        /// A click on the toggle selects that device and then derives the profile choice again from
        /// the new checked states.
        /// </summary>
        private void stack_button_Click(object sender, RoutedEventArgs e)
        {
            var tBtn = sender as System.Windows.Controls.Primitives.ToggleButton;
            SetSyncState(tBtn);
            CheckAllSyncState();
        }

        /// <summary>
        /// SetSyncState also runs on the press, so the selection follows the mouse before the
        /// click. On a toggle without focus, the press only focuses it and is marked handled, which
        /// stops the rest of the press from being routed on.
        /// </summary>
        private void stack_button_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var tBtn = sender as System.Windows.Controls.Primitives.ToggleButton;

            SetSyncState(tBtn);

            if (!tBtn.IsFocused)
            {
                tBtn.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// The arrow's tag is the slot's name entry. The swap in ModifyButtonArray moves the name
        /// together with the button, so the tag still finds it after a move; the bar is then
        /// rebuilt to show the new order.
        /// </summary>
        private void arrowR_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;

            ModifyButtonArray((int)ResetBtArray.MoveRight, btn.Tag.ToString(), "");

            ChangeZone(IconCount, StackButtonArray);


        }

        /// <summary>
        /// Works like arrowR_Click but moves toward the first slot; a button already in the first
        /// slot does not move.
        /// </summary>
        private void arrowL_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;

            ModifyButtonArray((int)ResetBtArray.MoveLeft, btn.Tag.ToString(), "");

            ChangeZone(IconCount, StackButtonArray);

        }

        /// <summary>
        /// Rebuilds the bar from scratch in slot order, skipping null buttons and those with an
        /// empty ButtonStyle; each button gets a -10 left margin so neighbours overlap.
        /// NewButtonArray must be at least as long as StackButtonArray.
        /// </summary>
        public void ChangeZone(int iShow, UserControl_SyncBTN[] NewButtonArray)
        {
            this.SYNCZone.Children.Clear();
            int iMargin = -10;
            for (int i = 0; i < StackButtonArray.Length; i++)
            {
                if (NewButtonArray[i] != null && NewButtonArray[i].ButtonStyle != "")
                {
                    NewButtonArray[i].Margin = new Thickness(iMargin, 0, 0, 0);
                    this.SYNCZone.Children.Add(NewButtonArray[i]);
                }
            }
        }

        /// <summary>
        /// EditType takes these values cast to int.
        /// </summary>
        private enum ResetBtArray { Insert = 0, Remove, MoveLeft, MoveRight }
        /// <summary>
        /// Edits the slot collections in place and finds the target slot by its name entry; callers
        /// run ChangeZone afterwards to show the result.
        /// </summary>
        public void ModifyButtonArray(int EditType, string btnName, string btnStyle)
        {

            switch (EditType)
            {
                // Insert fills the first slot whose name is empty with a new wired button and
                // returns; when every slot is taken, nothing changes.
                case (int)ResetBtArray.Insert:
                    string sIndex = "";
                    for (int i = 0; i < StackButtonArray.Length; i++)
                    {
                        if (StackButtonNameArray[i] == "")
                        {
                            StackButtonNameArray[i] = btnName;
                            StringStyleArray[i] = btnStyle;

                            sIndex = StackButtonNameArray[i].Substring(StackButtonNameArray[i].IndexOf("|") + 1);

                            StackButtonArray[i] = new UserControl_SyncBTN(StringStyleArray[i], StackButtonNameArray[i]);
                            StackButtonArray[i].Width = 171;
                            StackButtonArray[i].arrowL.Click += arrowL_Click;
                            StackButtonArray[i].arrowR.Click += arrowR_Click;
                            StackButtonArray[i].stack_button.Click += stack_button_Click;
                            StackButtonArray[i].stack_button.PreviewMouseLeftButtonDown += stack_button_PreviewMouseLeftButtonDown;
                            StackButtonArray[i].Name = StringStyleArray[i] + sIndex.Substring(0, sIndex.IndexOf("|"));

                            StackButtonArray[i].arrowL.Tag = StackButtonNameArray[i];
                            StackButtonArray[i].arrowR.Tag = StackButtonNameArray[i];

                            return;
                        }
                    }
                    break;
                // Remove matches the exact name entry; if no slot matches, nothing changes.
                case (int)ResetBtArray.Remove:
                    for (int i = 0; i < StackButtonArray.Length; i++)
                    {
                        if (StackButtonNameArray[i] == btnName)
                        {
                            // Remove shifts every later entry one slot left. When the next name
                            // entry is empty, or the last slot is reached, the tail slot is
                            // cleared, so all three arrays keep their length.
                            for (int j = i; j < StackButtonArray.Length; j++)
                            {
                                if (j < StackButtonArray.Length - 1)
                                {
                                    if (StackButtonNameArray[j + 1] != "")
                                    {
                                        StackButtonNameArray[j] = StackButtonNameArray[j + 1];
                                        StringStyleArray[j] = StringStyleArray[j + 1];

                                        // After a button moves down one slot, its name entry is
                                        // rebuilt from the button's own device, start and count,
                                        // and both arrow tags are updated so later arrow clicks
                                        // still find the slot.
                                        StackButtonArray[j] = StackButtonArray[j + 1];
                                        StackButtonArray[j].ModifyTag();

                                        StackButtonNameArray[j] = StackButtonArray[j].sMainDevice + "|" +
                                            StackButtonArray[j].iStartIndex + "|" +
                                            StackButtonArray[j].iCount;
                                        StackButtonArray[j].arrowL.Tag = StackButtonNameArray[j];
                                        StackButtonArray[j].arrowR.Tag = StackButtonNameArray[j];


                                    }
                                    else if (StackButtonNameArray[j + 1] == "")
                                    {
                                        StackButtonNameArray[j] = "";
                                        StringStyleArray[j] = "";
                                        StackButtonArray[j] = null;

                                        return;
                                    }

                                }
                                else if (j == StackButtonArray.Length - 1)
                                {
                                    StackButtonNameArray[j] = "";
                                    StringStyleArray[j] = "";
                                    StackButtonArray[j] = null;

                                    return;

                                }
                            }

                            return;
                        }

                    }
                    break;
                // MoveLeft swaps the named slot with the one before it in all three collections; a
                // first slot or an unknown name leaves them unchanged.
                case (int)ResetBtArray.MoveLeft:
                    for (int i = 0; i < StackButtonArray.Length; i++)
                    {
                        if (StackButtonNameArray[i] == btnName)
                        {
                            if (i > 0)
                            {
                                string swap = "";
                                string swapS = "";
                                UserControl_SyncBTN swapA = StackButtonArray[i - 1];

                                swap = StackButtonNameArray[i - 1];
                                swapS = StringStyleArray[i - 1];

                                StackButtonNameArray[i - 1] = StackButtonNameArray[i];
                                StringStyleArray[i - 1] = StringStyleArray[i];
                                StackButtonArray[i - 1] = StackButtonArray[i];

                                StackButtonNameArray[i] = swap;
                                StringStyleArray[i] = swapS;
                                StackButtonArray[i] = swapA;

                            }
                            return;
                        }
                    }
                    break;
                // MoveRight swaps only when the next slot holds a button, so an entry never moves
                // into an empty tail slot.
                case (int)ResetBtArray.MoveRight:
                    for (int i = 0; i < StackButtonArray.Length; i++)
                    {
                        if (StackButtonNameArray[i] == btnName)
                        {
                            if (i < (StackButtonArray.Length - 1))
                            {
                                if (StackButtonArray[i + 1] != null)
                                {
                                    string swap = "";
                                    string swapS = "";
                                    UserControl_SyncBTN swapA = StackButtonArray[i + 1];

                                    swap = StackButtonNameArray[i + 1];
                                    swapS = StringStyleArray[i + 1];

                                    StackButtonNameArray[i + 1] = StackButtonNameArray[i];
                                    StringStyleArray[i + 1] = StringStyleArray[i];
                                    StackButtonArray[i + 1] = StackButtonArray[i];

                                    StackButtonNameArray[i] = swap;
                                    StringStyleArray[i] = swapS;
                                    StackButtonArray[i] = swapA;

                                }
                            }
                            return;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// State of the last selected button, taken from its toggle tag in SetSyncState; an empty
        /// SyncSelectTag means nothing has been selected yet.
        /// </summary>
        public string SyncSelectStyle = "";
        public string SyncSelectName = "";
        public string SyncSelectStartIndex = "";
        public string SyncSelectCount = "";
        public string SyncSelectTag = "";
        public bool SyncSelectChecked = true;

        /// <summary>
        /// Finds the selected button by comparing toggle tags and selects the one before it.
        /// Nothing happens at the first slot or before any selection.
        /// </summary>
        private void Button_DeviceLeft_Click(object sender, RoutedEventArgs e)
        {
            if (SyncSelectTag != "")
            {
                int index = Array.FindIndex(StackButtonArray, element => element.stack_button.Tag.ToString() == SyncSelectTag.ToString());
                if (index > 0)
                {
                    SetSyncState(StackButtonArray[index - 1].stack_button);
                }
            }
        }

        /// <summary>
        /// Selects the next slot's button when there is one; the bounds and null checks stop at the
        /// last filled slot.
        /// </summary>
        private void Button_DeviceRight_Click(object sender, RoutedEventArgs e)
        {
            if (SyncSelectTag != "")
            {
                int index = Array.FindIndex(StackButtonArray, element => element.stack_button.Tag.ToString() == SyncSelectTag.ToString());
                if (index > -1 && index + 1 < StackButtonArray.Length)
                {
                    if (StackButtonArray[index + 1] != null)
                    {
                        SetSyncState(StackButtonArray[index + 1].stack_button);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the toggle tag as bar-separated fields: style, device, start index and count. The
        /// device settings button is enabled only while the toggle is unchecked.
        /// </summary>
        public void SetSyncState(ToggleButton tBtn)
        {
            string[] tags = tBtn.Tag.ToString().Split('|');
            SyncSelectTag = tBtn.Tag.ToString();
            SyncSelectStyle = tags[0];
            switch (SyncSelectStyle)
            {
                case "Style_Button_VGA":
                case "Style_Button_KeyBoard":
                case "Style_Button_Mouse":
                case "Style_Button_Earphone":
                case "Style_Button_Fan":
                case "Style_Button_Mousemat":
                case "Style_Button_EarphoneStand":
                    // For these styles the second field is matched against MainDevice and that
                    // part's ShowName is shown. The MB style uses the market name from
                    // App.mb_control, and other styles show the field as it is.
                    SyncSelectName = CLEDParser.List_PartItem.Find(x => (x.MainDevice == tags[1])).ShowName;
                    break;
                case "Style_Button_MB":
                    SyncSelectName = App.mb_control.MB_Info.Market;
                    break;
                default:
                    SyncSelectName = tags[1];
                    break;
            }
            SyncSelectStartIndex = tags[2];
            SyncSelectCount = tags[3];
            SyncSelectChecked = tBtn.IsChecked.Value;
            Button_DeviceSetting.IsEnabled = !tBtn.IsChecked.Value;

            // Effects and colors are refreshed before SetAnimation, which reads the effect list at
            // App.CurrentStyleIndex, an index that ReloadStyles keeps in range.
            ReloadStyles();
            ReloadColor();

            // The device picture follows the first tag field; a style that is not listed leaves
            // the previous picture.
            switch (tags[0])
            {
                case "Style_Button_MB":
                    this.Image_Device.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/MainWindow/DeviceZone/pd_MB.png"));
                    break;
                case "Style_Button_SPB":
                    this.Image_Device.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/MainWindow/DeviceZone/pd_SPB.png"));
                    break;
                case "Style_Button_VGA":
                    this.Image_Device.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/MainWindow/DeviceZone/pd_VGA.png"));
                    break;
                case "Style_Button_SLI":
                    this.Image_Device.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/MainWindow/DeviceZone/pd_Bridge.png"));
                    break;
                case "Style_Button_KeyBoard":
                    Image_Device.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/MainWindow/DeviceZone/pd_KeyBoard.png"));
                    break;
                case "Style_Button_Mouse":
                    Image_Device.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/MainWindow/DeviceZone/pd_Mouse.png"));
                    break;
                case "Style_Button_DRAM":
                    Image_Device.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/MainWindow/DeviceZone/pd_DRAM.png"));
                    break;
                case "Style_Button_Earphone":
                    Image_Device.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/MainWindow/DeviceZone/pd_Earphone.png"));
                    break;
                case "Style_Button_EarphoneStand":
                    Image_Device.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/MainWindow/DeviceZone/pd_headsetstand.png"));
                    break;
                case "Style_Button_Fan":
                    Image_Device.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/MainWindow/DeviceZone/pd_fan.png"));
                    break;
                case "Style_Button_SSD":
                    Image_Device.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/MainWindow/DeviceZone/pd_SSD.png"));
                    break;
                case "Style_Button_Mousemat":
                    Image_Device.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/MainWindow/DeviceZone/pd_mousemat.png"));
                    break;
            }
            SetAnimation();
        }

        /// <summary>
        /// Set while CheckAllSyncState changes the profile combo, so ComboBoxMain_SelectionChanged
        /// skips loading a stored profile for that change.
        /// </summary>
        public bool bChangeBySync = false;
        /// <summary>
        /// All buttons checked selects All Sync, none checked selects Individual, and a mix selects
        /// the first stored profile at index 2. With no buttons both flags stay true, so All Sync
        /// is chosen.
        /// </summary>
        private void CheckAllSyncState()
        {
            bool bAll = true;
            bool bIndividual = true;
            for (int i = 0; i < StackButtonArray.Length; i++)
            {
                if (StackButtonArray[i] != null)
                {
                    if (StackButtonArray[i].stack_button.IsChecked.Value)
                    {
                        bIndividual = false;
                    }
                    else
                    {
                        bAll = false;
                    }
                }
            }
            bChangeBySync = true;
            if (bAll)
            {
                ComboBox_Profile.SelectedIndex = 0;
            }
            else if (bIndividual)
            {
                ComboBox_Profile.SelectedIndex = 1;
            }
            else
            {
                ComboBox_Profile.SelectedIndex = 2;
            }
            bChangeBySync = false;
        }
        /// <summary>
        /// Re-entry guards: setting IsChecked inside a Checked or Unchecked handler raises the
        /// event again, and these flags make the nested call return.
        /// </summary>
        bool bSpeedChecked = false;
        bool bBrightChecked = false;
        bool bSpeedUnChecked = false;
        bool bBrightUnChecked = false;
        /// <summary>
        /// The level is the last character of the box name, so SpeedLevel3 gives 3 and is stored in
        /// App.main_window.iSpeed. The loop then sets boxes 0 to 3 checked and box 4 unchecked,
        /// filling the bar up to the clicked box.
        /// </summary>
        private void SpeedLevel_Checked(object sender, RoutedEventArgs e)
        {
            if (!bInited || App.main_window == null)
            { return; }
            if (!bSpeedChecked)
            {
                bSpeedChecked = true;
                var chk = sender as CheckBox;
                App.main_window.iSpeed = Convert.ToInt32(chk.Name.Substring(chk.Name.Length - 1));

                for (int i = 0; i < listSpeedLevel.Count; i++)
                {
                    if (i <= App.main_window.iSpeed)
                    {
                        listSpeedLevel[i].IsChecked = true;
                    }
                    else
                    {
                        listSpeedLevel[i].IsChecked = false;
                    }
                }
                bSpeedChecked = false;
            }
        }
        /// <summary>
        /// A box that becomes unchecked is checked again at once, so a direct click on it cannot
        /// clear it.
        /// </summary>
        private void SpeedLevel_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!bInited)
            { return; }
            if (!bSpeedUnChecked)
            {
                bSpeedUnChecked = true;
                var chk = sender as CheckBox;
                chk.IsChecked = true;
                bSpeedUnChecked = false;
            }
        }
        /// <summary>
        /// Fills the brightness boxes the same way SpeedLevel_Checked fills the speed boxes,
        /// storing the level in App.main_window.iBright.
        /// </summary>
        private void BrightLevel_Checked(object sender, RoutedEventArgs e)
        {
            if (!bInited || App.main_window == null)
            { return; }
            if (!bBrightChecked)
            {
                bBrightChecked = true;
                var chk = sender as CheckBox;
                App.main_window.iBright = Convert.ToInt32(chk.Name.Substring(chk.Name.Length - 1));

                for (int i = 0; i < listBrightLevel.Count; i++)
                {
                    if (i <= App.main_window.iBright)
                    {
                        listBrightLevel[i].IsChecked = true;
                    }
                    else
                    {
                        listBrightLevel[i].IsChecked = false;
                    }
                }
                bBrightChecked = false;
            }

        }
        /// <summary>
        /// Same as SpeedLevel_Unchecked, applied to the brightness boxes.
        /// </summary>
        private void BrightLevel_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!bInited)
            { return; }
            if (!bBrightUnChecked)
            {
                bBrightUnChecked = true;
                var chk = sender as CheckBox;
                chk.IsChecked = true;
                bBrightUnChecked = false;
            }
        }

        /// <summary>
        /// The arrow picture follows the checked direction.
        /// </summary>
        private void directionLeft_Checked(object sender, RoutedEventArgs e)
        {
            directionPath.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/MainWindow/StyleZone/arrow_toleft.png"));
        }

        private void directionRight_Checked(object sender, RoutedEventArgs e)
        {
            directionPath.Source = new BitmapImage(new Uri(@"pack://application:,,,/Images/MainWindow/StyleZone/arrow_toright.png"));
        }

        /// <summary>
        /// Cleared by the effect combo for the effects in its fixed list. While it is false, a
        /// double click on a swatch does not open the color picker.
        /// </summary>
        bool bSelectColor = true;
        /// <summary>
        /// The swatch index is the last digit of the path name, so pathColor4 selects 4. The chosen
        /// swatch gets a black outline and the others a transparent one, and then the preview is
        /// redrawn.
        /// </summary>
        private void pathColor_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!bInited || App.main_window == null)
            { return; }
            var path = sender as Path;
            App.main_window.iColorSelect = Convert.ToInt32(path.Name.Substring(path.Name.Length - 1));
            for (int i = 0; i < listColor.Count; i++)
            {
                if (i == App.main_window.iColorSelect)
                {
                    listColor[i].Stroke = Brushes.Black;
                }
                else
                {
                    listColor[i].Stroke = Brushes.Transparent;
                }
            }
            SetAnimation();
        }

        /// <summary>
        /// Starts true and is cleared by the constructor when any part's MainDevice is outside its
        /// list of seven values; it decides whether the level boxes are enabled.
        /// </summary>
        public bool bOnlyLightning = true;
        /// <summary>
        /// Only a double click opens the shared color picker, and only while neither MB color flag
        /// in App is set. The picker is centered, kept on top and shown with the swatch's current
        /// color, and MainMask covers the main window until SetPathColor hides it.
        /// </summary>
        private void pathColor_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!bInited || App.main_window == null)
            { return; }
            if (!bSelectColor)
            { return; }
            if (e.ClickCount == 2 && !App.bMB_7Colors_Selected && !App.bMB_SingleColor_Selected)
            {
                var path = sender as Path;
                App.main_window.iColorSelect = Convert.ToInt32(path.Name.Substring(path.Name.Length - 1));

                App.color_selection.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                App.color_selection.Show();
                App.color_selection.Topmost = true;
                App.color_selection.SetColorView(App.listColorMain[App.main_window.iColorSelect].Color);
                App.main_window.MainMask.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// When the picker's color was applied, its three bytes become the swatch fill and are
        /// written into App.listColorMain for the selected swatch, and then the outlines and
        /// preview are refreshed. The mask is hidden whether or not the color was applied.
        /// </summary>
        public void SetPathColor()
        {
            if (App.color_selection.bApply)
            {
                listColor[App.main_window.iColorSelect].Fill = new SolidColorBrush(Color.FromRgb(App.color_selection.iColor[0], App.color_selection.iColor[1], App.color_selection.iColor[2]));
                byte r = App.color_selection.iColor[0];
                byte g = App.color_selection.iColor[1];
                byte b = App.color_selection.iColor[2];
                App.listColorMain[App.main_window.iColorSelect].Color[0] = r;
                App.listColorMain[App.main_window.iColorSelect].Color[1] = g;
                App.listColorMain[App.main_window.iColorSelect].Color[2] = b;

                for (int i = 0; i < listColor.Count; i++)
                {
                    if (i == App.main_window.iColorSelect)
                    {
                        listColor[i].Stroke = Brushes.Black;
                    }
                    else
                    {
                        listColor[i].Stroke = Brushes.Transparent;
                    }
                }
                SetAnimation();
            }
            App.main_window.MainMask.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Rebuilds the effect list from the parts covered by checked buttons. The old selected
        /// text is read first, at App.CurrentStyleIndex, so the selection can be kept after the
        /// list is replaced.
        /// </summary>
        public void ReloadStyles()
        {
            List<SyncData.EnumStyle> Effects = new List<SyncData.EnumStyle>();
            List<int> list = new List<int>();
            string oldStyle = this.ComboBox_Effect.Items[App.CurrentStyleIndex].ToString();

            bool bMatch = false;

            bool bInitList = false;
            int ListInitIndex = 0;

            // The first checked button seeds the candidates with its start item's effects. Each
            // checked button adds the item indexes it covers, so a button with start 2 and count 3
            // adds 2, 3 and 4.
            for (int i = 0; i < StackButtonArray.Length; i++)
            {
                if (StackButtonArray[i] != null)
                {
                    if (StackButtonArray[i].stack_button.IsChecked.Value)
                    {
                        if (!bInitList)
                        {
                            Effects = new List<SyncData.EnumStyle>(CLEDParser.List_PartItem[StackButtonArray[i].iStartIndex].Style);
                            bInitList = true;
                            ListInitIndex = StackButtonArray[i].iStartIndex;
                        }
                        for (int j = 0; j < StackButtonArray[i].iCount; j++)
                        {
                            list.Add(StackButtonArray[i].iStartIndex + j);
                        }
                    }
                }
            }


            //過濾 Effect
            for (int i = Effects.Count - 1; i >= 0; i--)
            {
                SyncData.EnumStyle itemInEffects = Effects[i];
                // Every item is looked at, since the buttons can be moved out of their items' order;
                // the seeding item has every effect in the list, so it removes none.
                for (int j = 0; j < CLEDParser.List_PartItem.Count; j++)
                {
                    if (IsIndexExist(j, list))
                    {
                        if (CLEDParser.List_PartItem[j].DeviceName[0] != SyncData.EnumDeviceName.HeadsetStand
                        && CLEDParser.List_PartItem[j].DeviceName[0] != SyncData.EnumDeviceName.Mouse
                        && CLEDParser.List_PartItem[j].DeviceName[0] != SyncData.EnumDeviceName.Mousemat
                        && CLEDParser.List_PartItem[j].DeviceName[0] != SyncData.EnumDeviceName.KeyBoard
                        && CLEDParser.List_PartItem[j].DeviceName[0] != SyncData.EnumDeviceName.LEDStrip
                        && CLEDParser.List_PartItem[j].DeviceName[0] != SyncData.EnumDeviceName.DRAM
                        )
                        {
                            for (int k = 0; k < CLEDParser.List_PartItem[j].Style.Count; k++)
                            {
                                bMatch = false;
                                if (Effects[i] == CLEDParser.List_PartItem[j].Style[k])
                                {
                                    bMatch = true;
                                    break;
                                }
                            }
                            if (!bMatch)
                            {
                                Effects.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }
            }

            if (Effects.Count > 0)
            {
                // The texts come from the seeding item, whose Style and StyleText lists run in
                // parallel.
                List<string> StyelText = new List<string>();
                foreach (SyncData.EnumStyle LedStyle in Effects)
                {
                    for (int i = 0; i < CLEDParser.List_PartItem[ListInitIndex].Style.Count; i++)
                    {
                        if (LedStyle == CLEDParser.List_PartItem[ListInitIndex].Style[i])
                        {
                            StyelText.Add(CLEDParser.List_PartItem[ListInitIndex].StyleText[i]);
                        }
                    }
                }

                ComboBox_Effect.Items.Clear();
                if (StyelText != null && StyelText.Count > 0)
                {
                    foreach (string text in StyelText)
                    {
                        ComboBox_Effect.Items.Add(text);
                    }
                }

                // The selection is kept only when the same text sits at the same index. If the old
                // text was at index 2 and now sits at index 1, the selection resets to 0.
                if (App.CurrentStyleIndex < ComboBox_Effect.Items.Count)
                {
                    if (oldStyle == ComboBox_Effect.Items[App.CurrentStyleIndex].ToString())
                    {
                        this.ComboBox_Effect.SelectedIndex = App.CurrentStyleIndex;
                    }
                    else
                    {
                        this.ComboBox_Effect.SelectedIndex = 0;
                        App.CurrentStyleIndex = 0;
                    }
                }
                else
                {
                    this.ComboBox_Effect.SelectedIndex = 0;
                    App.CurrentStyleIndex = 0;
                }
            }
            else
            {
                // With no checked button, or no common effect, the list falls back to item 0's
                // first effect text.
                this.ComboBox_Effect.Items.Clear();
                this.ComboBox_Effect.Items.Add(CLEDParser.List_PartItem[0].StyleText[0]);
                this.ComboBox_Effect.SelectedIndex = 0;
                App.CurrentStyleIndex = 0;
            }
        }

        /// <summary>
        /// Linear membership test over the covered item indexes.
        /// </summary>
        private bool IsIndexExist(int target, List<int> list)
        {
            bool flag = false;

            foreach (int elemInList in list)
            {
                if (elemInList == target)
                {
                    flag = true;
                    break;
                }
            }

            return flag;
        }

        /// <summary>
        /// An MB button's checked state sets App.bMB_7Colors_Selected when App.bMB_7Colors is set,
        /// or App.bMB_SingleColor_Selected when App.bMB_SingleWhite is set; with no MB button, both
        /// flags keep their old values. The swatches are then filled from the seven-color part list
        /// or from the main list.
        /// </summary>
        public void ReloadColor()
        {
            for (int i = 0; i < StackButtonArray.Length; i++)
            {
                if (StackButtonArray[i] != null)
                {
                    if (StackButtonArray[i].ButtonStyle == "Style_Button_MB")
                    {
                        if (App.bMB_7Colors)
                        {
                            App.bMB_7Colors_Selected = StackButtonArray[i].stack_button.IsChecked.Value;
                        }
                        else if (App.bMB_SingleWhite)
                        {
                            App.bMB_SingleColor_Selected = StackButtonArray[i].stack_button.IsChecked.Value;
                        }
                    }
                }
            }
            if (App.bMB_7Colors_Selected)
            {
                for (int i = 0; i < App.listSevenColorPart.Count; i++)
                {
                    // The fills go through App.uc_main, so the swatches changed are those of that
                    // instance; each color list must hold no more entries than the seven swatches.
                    App.uc_main.listColor[i].Fill = new SolidColorBrush(Color.FromRgb(App.listSevenColorPart[i].Color[0], App.listSevenColorPart[i].Color[1], App.listSevenColorPart[i].Color[2]));
                }
            }
            else
            {
                for (int i = 0; i < App.listColorMain.Count; i++)
                {
                    App.uc_main.listColor[i].Fill = new SolidColorBrush(Color.FromRgb(App.listColorMain[i].Color[0], App.listColorMain[i].Color[1], App.listColorMain[i].Color[2]));
                }
            }
        }
        /// <summary>
        /// Shared by both combos, which are told apart by control name; a cleared selection of -1
        /// is ignored.
        /// </summary>
        private void ComboBoxMain_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as System.Windows.Controls.ComboBox).SelectedIndex > -1)
            {
                switch ((sender as ComboBox).Name)
                {
                    case "ComboBox_Effect":
                        // The effect is found by taking the first part item whose StyleText holds
                        // the selected text and reading its Style at the same index. If no item
                        // holds the text, the effect stays Off.
                        App.CurrentStyleIndex = (sender as ComboBox).SelectedIndex;
                        if (App.uc_main != null)
                        {
                            int iResultIndex = -1;
                            var LedStyle = SyncData.EnumStyle.Off;
                            for (int i = 0; i < CLEDParser.List_PartItem.Count; i++)
                            {
                                iResultIndex = CLEDParser.List_PartItem[i].StyleText.FindIndex(x => x == App.uc_main.ComboBox_Effect.Items[App.CurrentStyleIndex].ToString());
                                if (iResultIndex > -1)
                                {
                                    LedStyle = CLEDParser.List_PartItem[i].Style[iResultIndex];
                                    break;
                                }
                            }
                            // Effects in this list turn off swatch editing by double click; all
                            // other effects allow it.
                            switch (LedStyle)
                            {
                                case SyncData.EnumStyle.Off:
                                case SyncData.EnumStyle.Rainbow:
                                case SyncData.EnumStyle.EagleEyes:
                                case SyncData.EnumStyle.Film_2_48:
                                case SyncData.EnumStyle.Flash:
                                case SyncData.EnumStyle.ColorsCycle:
                                case SyncData.EnumStyle.Neon:
                                case SyncData.EnumStyle.FlashRed:
                                case SyncData.EnumStyle.Film_3_20:
                                case SyncData.EnumStyle.StrobingWhite:
                                    bSelectColor = false;
                                    break;
                                default:
                                    bSelectColor = true;
                                    break;
                            }
                        }
                        SetAnimation();
                        break;
                    case "ComboBox_Profile":
                        // Changes made by CheckAllSyncState are skipped, and StackButtonArray is
                        // still null during the constructor's first selection.
                        if (!bChangeBySync)
                        {
                            if (StackButtonArray != null)
                            {
                                string Settings_Buffer = "";
                                switch ((sender as ComboBox).SelectedIndex)
                                {
                                    // All Sync checks every button. Individual unchecks all
                                    // buttons and selects the first slot, which must hold a
                                    // button. Other entries leave the buttons as they are and copy
                                    // the selected button's checked state into SyncSelectChecked.
                                    case 0: //All Sync
                                        for (int i = 0; i < StackButtonArray.Length; i++)
                                        {
                                            if (StackButtonArray[i] != null)
                                            {
                                                StackButtonArray[i].stack_button.IsChecked = true;
                                            }
                                        }
                                        SyncSelectChecked = true;
                                        Settings_Buffer = CRegistry.GetKeyValue("LED", "All Sync");
                                        break;
                                    case 1: //Individual
                                        for (int i = 0; i < StackButtonArray.Length; i++)
                                        {
                                            if (StackButtonArray[i] != null)
                                            {
                                                StackButtonArray[i].stack_button.IsChecked = false;
                                            }
                                        }
                                        SyncSelectChecked = false;
                                        SetSyncState(StackButtonArray[0].stack_button);
                                        Settings_Buffer = CRegistry.GetKeyValue("LED", "Individual");
                                        break;
                                    default:
                                        for (int i = 0; i < StackButtonArray.Length; i++)
                                        {
                                            if (StackButtonArray[i] != null)
                                            {
                                                if (SyncSelectTag == StackButtonArray[i].stack_button.Tag.ToString())
                                                {
                                                    SyncSelectChecked = StackButtonArray[i].stack_button.IsChecked.Value;
                                                }
                                            }
                                        }
                                        // Stored profile keys count from 1: index 2 reads
                                        // All_Profile 01 and index 4 reads All_Profile 03.
                                        Settings_Buffer = CRegistry.GetKeyValue("LED", "All_Profile 0" + ((sender as System.Windows.Controls.ComboBox).SelectedIndex - 1).ToString());
                                        break;
                                }

                                ReloadStyles();
                                ReloadColor();

                                // An empty registry value leaves the reloaded state as it is;
                                // otherwise the stored string is parsed and
                                // App.main_window.ApplyProfile is called before the preview is
                                // redrawn.
                                if (Settings_Buffer != "")
                                {
                                    ParseProfile(Settings_Buffer);
                                    App.main_window.ApplyProfile();
                                }
                                SetAnimation();
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Expects at least four fields separated by semicolons; a missing field or a color value
        /// that is not a number throws.
        /// </summary>
        public void ParseProfile(string Settings_Buffer)
        {
            //value[0] WantSyncString
            //value[1] CurrentStyle
            //value[2] CurrentColor
            //value[3] FinalCOlor
            string[] value = Settings_Buffer.Split(';');

            // Apart from All and Ind, field 0 is a comma list of tag+flag pairs, such as a tag
            // followed by +True. Pair i moves the button with that tag into slot i, swapping all
            // three collections, and sets its checked state from whether the flag reads True.
            if (value[0] != "All" && value[0] != "Ind")
            {
                string[] WantSync = value[0].Split(',');
                for (int i = 0; i < WantSync.Length; i++)
                {
                    // The search starts at i because slots before it were filled by earlier pairs.
                    for (int j = i; j < StackButtonArray.Length; j++)
                    {
                        if (StackButtonArray[j] != null)
                        {
                            if ((string)StackButtonArray[j].stack_button.Tag == WantSync[i].Substring(0, WantSync[i].IndexOf("+")))
                            {
                                if (i != j)
                                {
                                    string swap = "";
                                    string swapS = "";
                                    UserControl_SyncBTN swapA = StackButtonArray[i];

                                    swap = StackButtonNameArray[i];
                                    swapS = StringStyleArray[i];

                                    StackButtonNameArray[i] = StackButtonNameArray[j];
                                    StringStyleArray[i] = StringStyleArray[j];
                                    StackButtonArray[i] = StackButtonArray[j];

                                    StackButtonNameArray[j] = swap;
                                    StringStyleArray[j] = swapS;
                                    StackButtonArray[j] = swapA;

                                    // The bar is redrawn after each swap so that it shows the new
                                    // order.
                                    ChangeZone(IconCount, StackButtonArray);
                                }
                                StackButtonArray[i].stack_button.IsChecked = WantSync[i].Substring(WantSync[i].IndexOf("+") + 1) == "True";
                            }
                        }
                    }
                }
            }
            // Effects are reloaded after the checked states change, so the stored effect text is
            // looked up in the new list; if the text is absent, the selection stays as it was.
            ReloadStyles();

            if (this.ComboBox_Effect.Items.IndexOf(value[1]) > -1)
            {
                this.ComboBox_Effect.SelectedIndex = this.ComboBox_Effect.Items.IndexOf(value[1]);
            }

            if (App.main_window != null)
            {
                App.main_window.iColorSelect = Convert.ToInt32(value[2]);
            }

            // Field 3 holds one r,g,b triplet per swatch, separated by bars, for example
            // 255,0,0|0,0,255; each value must fit in a byte.
            string[] v = value[3].Split('|');

            // The MB button's checked state sets App.bMB_7Colors_Selected when App.bMB_7Colors is
            // on; without such a button, the flag keeps its value and decides which list the
            // triplets feed.
            for (int i = 0; i < StackButtonArray.Length; i++)
            {
                if (StackButtonArray[i] != null
                    && StackButtonArray[i].ButtonStyle == "Style_Button_MB"
                    && App.bMB_7Colors)
                {
                    App.bMB_7Colors_Selected = StackButtonArray[i].stack_button.IsChecked.Value;
                }
            }

            // In seven-color mode only the swatches change; otherwise App.listColorMain is updated
            // as well.
            if (App.bMB_7Colors_Selected)
            {
                for (int i = 0; i < App.listSevenColorPart.Count; i++)
                {
                    string[] odd = v[i].Split(',');
                    listColor[i].Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(odd[0]), Convert.ToByte(odd[1]), Convert.ToByte(odd[2])));
                }
            }
            else
            {
                for (int i = 0; i < App.listColorMain.Count; i++)
                {
                    string[] odd = v[i].Split(',');
                    App.listColorMain[i].Color[0] = Convert.ToByte(odd[0]);
                    App.listColorMain[i].Color[1] = Convert.ToByte(odd[1]);
                    App.listColorMain[i].Color[2] = Convert.ToByte(odd[2]);
                    listColor[i].Fill = new SolidColorBrush(Color.FromRgb(Convert.ToByte(odd[0]), Convert.ToByte(odd[1]), Convert.ToByte(odd[2])));
                }
            }


            // The outline marks the swatch whose index was restored from field 2.
            if (App.main_window != null)
            {
                for (int i = 0; i < listColor.Count; i++)
                {
                    if (i == App.main_window.iColorSelect)
                    {
                        listColor[i].Stroke = Brushes.Black;
                    }
                    else
                    {
                        listColor[i].Stroke = Brushes.Transparent;
                    }
                }
            }

        }

        /// <summary>
        /// Sends one effect per button to Panel_Main: the enum name of the selected effect for
        /// checked buttons and Off for unchecked ones. The color is taken at
        /// App.main_window.iColorSelect from the list that ReloadColor chose.
        /// </summary>
        public void SetAnimation()
        {
            if (!bInited || App.main_window == null)
            { return; }
            int iResultIndex = -1;
            string LedStyle = "";
            string testStyle = "";

            // The effect name comes from the first item whose StyleText holds the selected text;
            // if no item holds it, checked buttons are sent an empty name.
            for (int i = 0; i < CLEDParser.List_PartItem.Count; i++)
            {
                iResultIndex = -1;
                iResultIndex = CLEDParser.List_PartItem[i].StyleText.FindIndex(x => x == App.uc_main.ComboBox_Effect.Items[App.CurrentStyleIndex].ToString());
                if (iResultIndex > -1)
                {
                    LedStyle = CLEDParser.List_PartItem[i].Style[iResultIndex].ToString();
                    break;
                }
            }
            for (int i = 0; i < StackButtonArray.Length; i++)
            {
                if (StackButtonArray[i] != null)
                {
                    // A null IsChecked counts as unchecked.
                    if (StackButtonArray[i].stack_button.IsChecked == false || StackButtonArray[i].stack_button.IsChecked == null)
                    {
                        testStyle = "Off";
                    }
                    else
                    {
                        testStyle = LedStyle;
                    }

                    if (App.bMB_7Colors_Selected)
                    {
                        // VGA buttons also pass element 1 of their start item's ExtendParameter1,
                        // which must be a List<int> with at least two entries; other buttons pass
                        // 0.
                        if (StackButtonArray[i].ButtonStyle == "Style_Button_VGA")
                        {
                            Panel_Main.SetStyleEffect(StackButtonArray[i].ButtonStyle, testStyle, App.listSevenColorPart[App.main_window.iColorSelect].Color, ((List<int>)CLEDParser.List_PartItem[StackButtonArray[i].iStartIndex].ExtendParameter1)[1]);
                        }
                        else
                        {
                            Panel_Main.SetStyleEffect(StackButtonArray[i].ButtonStyle, testStyle, App.listSevenColorPart[App.main_window.iColorSelect].Color, 0);
                        }
                    }
                    else
                    {
                        if (StackButtonArray[i].ButtonStyle == "Style_Button_VGA")
                        {
                            Panel_Main.SetStyleEffect(StackButtonArray[i].ButtonStyle, testStyle, App.listColorMain[App.main_window.iColorSelect].Color, ((List<int>)CLEDParser.List_PartItem[StackButtonArray[i].iStartIndex].ExtendParameter1)[1]);
                        }
                        else
                        {
                            Panel_Main.SetStyleEffect(StackButtonArray[i].ButtonStyle, testStyle, App.listColorMain[App.main_window.iColorSelect].Color, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends Off to every button with its usual last argument, taking the color from
        /// App.listColorMain in both the VGA and non-VGA cases.
        /// </summary>
        public void SetAnimationOff()
        {
            for (int i = 0; i < StackButtonArray.Length; i++)
            {
                if (StackButtonArray[i] != null)
                {
                    if (StackButtonArray[i].ButtonStyle == "Style_Button_VGA")
                    {
                        Panel_Main.SetStyleEffect(StackButtonArray[i].ButtonStyle, "Off", App.listColorMain[App.main_window.iColorSelect].Color, ((List<int>)CLEDParser.List_PartItem[StackButtonArray[i].iStartIndex].ExtendParameter1)[1]);
                    }
                    else
                    {
                        Panel_Main.SetStyleEffect(StackButtonArray[i].ButtonStyle, "Off", App.listColorMain[App.main_window.iColorSelect].Color, 0);
                    }
                }
            }
        }
        /// <summary>
        /// Sends Off with black to every button style listed here, whether or not a slot uses it.
        /// VGA is sent twice, once with 0 and once with 1 as the last argument.
        /// </summary>
        public void SetAnimationClear()
        {
            byte[] color = new byte[] { 0, 0, 0 };
            Panel_Main.SetStyleEffect("Style_Button_MB", "Off", color, 0);
            Panel_Main.SetStyleEffect("Style_Button_SPB", "Off", color, 0);
            Panel_Main.SetStyleEffect("Style_Button_VGA", "Off", color, 0);
            Panel_Main.SetStyleEffect("Style_Button_VGA", "Off", color, 1);
            Panel_Main.SetStyleEffect("Style_Button_SLI", "Off", color, 0);

            Panel_Main.SetStyleEffect("Style_Button_KeyBoard", "Off", color, 0);
            Panel_Main.SetStyleEffect("Style_Button_Mouse", "Off", color, 0);
            Panel_Main.SetStyleEffect("Style_Button_Fan", "Off", color, 0);
            Panel_Main.SetStyleEffect("Style_Button_Earphone", "Off", color, 0);
            Panel_Main.SetStyleEffect("Style_Button_EarphoneStand", "Off", color, 0);
            Panel_Main.SetStyleEffect("Style_Button_DRAM", "Off", color, 0);
            Panel_Main.SetStyleEffect("Style_Button_SSD", "Off", color, 0);
            Panel_Main.SetStyleEffect("Style_Button_Mousemat", "Off", color, 0);
        }

        /// <summary>
        /// iCheckCount stops at the first item with LEDEffect set, so it equals the item count only
        /// when no item has it. In that case the enable switch is cleared, the main switch mask is
        /// shown and the preview is turned off. Three items with only the second one enabled stop
        /// the count at 1.
        /// </summary>
        public void CheckAllSwitch()
        {
            //influence main switch
            int iCheckCount = 0;
            for (int i = 0; i < CLEDParser.List_PartItem.Count; i++)
            {
                if (CLEDParser.List_PartItem[i].LEDEffect)
                {
                    break;
                }
                iCheckCount++;
            }
            if (iCheckCount == CLEDParser.List_PartItem.Count)
            {
                CheckBox_EnableSwitch.IsChecked = false;
                App.main_window.MainSwitchMask.Visibility = Visibility.Visible;
                SetAnimationOff();
            }
        }
        /// <summary>
        /// Setting index 0 raises SelectionChanged only when the index actually changes, so the
        /// all-sync steps are repeated here to cover the case where All Sync was already selected.
        /// </summary>
        private void Button_ProfileDefault_Click(object sender, RoutedEventArgs e)
        {
            this.ComboBox_Profile.SelectedIndex = 0;
            if (StackButtonArray != null)
            {
                string Settings_Buffer = "";
                for (int i = 0; i < StackButtonArray.Length; i++)
                {
                    if (StackButtonArray[i] != null)
                    {
                        StackButtonArray[i].stack_button.IsChecked = true;
                    }
                }
                SyncSelectChecked = true;
                Settings_Buffer = CRegistry.GetKeyValue("LED", "All Sync");

                ReloadStyles();

                if (Settings_Buffer != "")
                {
                    ParseProfile(Settings_Buffer);
                    App.main_window.ApplyProfile();
                }
                SetAnimation();
            }
        }

        /// <summary>
        /// Passes a fixed name and the VGA style to the insert path, then redraws the bar.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            ModifyButtonArray((int)ResetBtArray.Insert, "BTN_VGA_1", "Style_Button_VGA");

            ChangeZone(IconCount, StackButtonArray);
        }

        /// <summary>
        /// Removes the slot whose name entry equals the fixed name, if there is one, then redraws
        /// the bar.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            ModifyButtonArray((int)ResetBtArray.Remove, "BTN_VGA_1", "");

            ChangeZone(IconCount, StackButtonArray);
        }


    }
}
