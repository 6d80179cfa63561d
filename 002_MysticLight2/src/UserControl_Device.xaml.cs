/*
 * Rebuilds the device page each time a device is selected. It copies the selected run of parsed
 * LED items into tempList and drops the leading entry for VGA styles. It then resets the shared
 * speed, brightness and colour controls to a neutral layout and builds one panel on
 * Canvas_DevicePanel from the first item's ItemType or MainDevice. Some device branches switch the
 * speed or brightness row to a three-box layout, preselect a level, or replace the swatches with
 * seven fixed colours, one white swatch or a rainbow swatch. Last, it restores the saved profile
 * from the registry and turns the animation on or off depending on whether any item has LEDEffect
 * set.
 */
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
namespace MysticLight2
{
    /// Interaction logic for UserControl_Device.xaml
    public partial class UserControl_Device : UserControl
    {
        /// <summary>
        /// Rebuilds the whole page on every call, so each control it touches is first put back to a
        /// known state and then changed for the current device. Anything a device branch changes
        /// must also be reset near the top, or it carries over to the next device. The method reads
        /// selection state from App.uc_main, part data from PellaTia.CLEDParser.List_PartItem, and
        /// the saved profile from the "LED" registry section.
        /// </summary>
        public void InitialDevicePage()
        {
            // Counts how many items have been copied into tempList so far; it is reused later to
            // hold the final item count.
            int Count = 0;
            // Index into the parser's global part list, starting at the selected device's first
            // entry and advancing once per copied item.
            int ChipIndex = 0;

            // The header label shows the name of the selection as the main control holds it,
            // before any VGA entry is removed below.
            ShowDeviceName.Content = App.uc_main.SyncSelectName;
            // Removes the previous device's panel. Every branch of the switch below adds exactly
            // one panel, so afterwards the canvas holds one panel, or none when MainDevice matches
            // no case label.
            Canvas_DevicePanel.Children.Clear();

            // Hidden by default; only the VGA-style branch below can make it visible again, so
            // other devices never inherit the back/front toggle of a previous card.
            CheckBox_ShowBack.Visibility = Visibility.Collapsed;

            // tempList is a field shared across calls, so it must be emptied before refilling or
            // items from the last selection would stay at the front and tempList[0] would point at
            // the wrong device.
            tempList.Clear();
            Count = 0;
            // The start index and count are passed through System.Convert.ToInt32, so both must
            // hold values that convert to an int.
            ChipIndex = System.Convert.ToInt32(App.uc_main.SyncSelectStartIndex);
            // Copies a contiguous slice of the global list. For example, start 4 with count 3
            // copies entries 4, 5 and 6 into tempList, in that order. A count of zero leaves
            // tempList empty.
            while (Count < System.Convert.ToInt32(App.uc_main.SyncSelectCount))
            {
                // Adds the parser's item object itself rather than a copy, so the Brightness,
                // Speed and LEDEffect values read below are the parser's live values.
                tempList.Add(PellaTia.CLEDParser.List_PartItem[ChipIndex]);
                Count++;
                ChipIndex++;
            }

            // Remove First V-GA
            if (App.uc_main.SyncSelectStyle.IndexOf("VGA") > -1 && tempList.Count > 1)
            {
                // Applies to any style name that contains "VGA", but only when at least two items
                // were copied, so a one-item selection keeps its only entry. After removal every
                // later tempList[0] check sees what was the second item. For example, a VGA
                // selection of three items leaves two, and the area combo box lists only those
                // two.
                tempList.RemoveAt(0);
            }

            // An exact match, unlike the substring test above, so the back/front checkbox logic
            // runs only for this one style.
            if (App.uc_main.SyncSelectStyle == "Style_Button_VGA")
            {
                // The device strings listed here are the same ones whose cases further down build
                // either a single front panel or a back panel marked bOnlyBack. When a card is
                // added to one of those cases and should have no back/front toggle, its string
                // must be added here as well, or the checkbox appears for it.
                if (tempList[0].MainDevice == "10DE1B0636041462" ||
                    tempList[0].MainDevice == "10DE1C038C941462" ||
                    tempList[0].MainDevice == "10DE1C028C951462" ||
                    tempList[0].MainDevice == "10DE1C068C9A1462" ||
                    tempList[0].MainDevice == "10DE1C028C9B1462" ||
                    tempList[0].MainDevice == "10DE1C038C9B1462" ||
                    tempList[0].MainDevice == "10DE1C068C9B1462" ||
                    tempList[0].MainDevice == "10DE1B8033691462" ||
                    tempList[0].MainDevice == "10DE1B06360A1462" ||
                    tempList[0].MainDevice == "10DE1B8133091462" ||
                    tempList[0].MainDevice == "10DE1B82C3041462")
                {
                    // Do not Show
                }
                else
                {
                    // Shown for every other card under this style, including the ones whose back
                    // panel is marked bSingleSide further down.
                    CheckBox_ShowBack.Visibility = Visibility.Visible;
                    // The new card's panels do not exist yet: the Checked handler must not swap in
                    // the previous card's back panel here (bInited makes it return).
                    bInited = false;
                    // Checking the box starts from the back view. The bInited guard around it
                    // matters because the panel fields still refer to the previous card at this
                    // point; the switch below creates the new ones.
                    CheckBox_ShowBack.IsChecked = true;
                    bInited = true;
                }
            }

            // Receives the raw value read through MB.GetECSpace; only one bit of it is used per
            // chipset.
            int Value = 0;
            // The sleep-mode controls start hidden and become visible only for the two chipsets
            // handled below. Any other value of Chipest[0] leaves them collapsed and their checked
            // state untouched.
            CheckBox_SPB_SleepMode.Visibility = Visibility.Collapsed;
            Label_SPB_SleepMode.Visibility = Visibility.Collapsed;
            // Only the first chip entry of the first item decides this, so a selection with mixed
            // chips is judged by its first one.
            switch (tempList[0].Chipest[0])
            {
                // Setup Sleep Mode Switch
                case SyncData.EnumChipest.LED_DRAGON:
                    CheckBox_SPB_SleepMode.Visibility = Visibility.Visible;
                    Label_SPB_SleepMode.Visibility = Visibility.Visible;
                     
                    // Reads with arguments 8 and 0 into Value, which then holds whatever the call
                    // wrote.
                    MB.GetECSpace(8, 0, out Value);
                    // Tests a single bit. For example, a Value of 0x0C has 0x08 set, so the box is
                    // checked; a Value of 0x04 does not, so it is cleared.
                    if ((Value & 0x08) > 0)
                        CheckBox_SPB_SleepMode.IsChecked = true;
                    else
                        CheckBox_SPB_SleepMode.IsChecked = false;
                    break;
                // Same steps as the chipset above, but the read uses 8 and 16 and the tested bit
                // is 0x80.
                case SyncData.EnumChipest.LED_DRAGON2:
                    CheckBox_SPB_SleepMode.Visibility = Visibility.Visible;
                    Label_SPB_SleepMode.Visibility = Visibility.Visible;
                     
                    MB.GetECSpace(8, 16, out Value);
                    // For example, a Value of 0x81 has 0x80 set, so the box is checked; a Value of
                    // 0x7F does not, so it is cleared.
                    if ((Value & 0x80) > 0)
                        CheckBox_SPB_SleepMode.IsChecked = true;
                    else
                        CheckBox_SPB_SleepMode.IsChecked = false;
                    break;
            }
            // Clear all SpeedLevel Data
            // Clear all BrightLevel Data
            SpeedLevelBG.Source = BrightLevelBG.Source = new BitmapImage(new Uri("pack://application:,,,/Images/vol_bg.png"));
            // Iterates by the brightness row's length but indexes both rows, so listSpeedLevel
            // must hold at least as many boxes as listBrightLevel. Every box starts disabled; a
            // device branch must enable the rows it uses, so devices that match no level-setting
            // branch leave both rows disabled.
            for (int i = 0; i < listBrightLevel.Count; i++)
            {
                // Disabling here is what keeps a later device from inheriting enabled level boxes
                // from an earlier one.
                listSpeedLevel[i].IsEnabled = false;
                listBrightLevel[i].IsEnabled = false;
                // The last box of the row gets its own narrower width, a different style and a
                // fixed left edge of 1542. Every other box sits on a 109-unit grid.
                if (i == listBrightLevel.Count - 1)
                {
                    // These values replace any width and style a three-box branch set on an
                    // earlier call.
                    listSpeedLevel[i].Width = 121;
                    listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value2");
                    listSpeedLevel[i].Margin = new Thickness(1542, 1330, 0, 0);
                }
                else
                {
                    listSpeedLevel[i].Width = 131;
                    listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value1");
                    // For example, i = 0 gives a left edge of 1111, i = 2 gives 1111 + 218 = 1329,
                    // and i = 3 gives 1438. The top is fixed at 1330.
                    listSpeedLevel[i].Margin = new Thickness(1111 + (i * 109), 1330, 0, 0);
                }
                // Both rows come back visible with the brightness boxes at the speed boxes' width,
                // style and left edge, undoing the three-level layouts of the previous device.
                listSpeedLevel[i].Visibility = listBrightLevel[i].Visibility = Visibility.Visible;
                // The three-box branches below compute box 1 and box 2 from the left edge of the
                // box before them. They rely on box 0 being back at 1111 at this point, which this
                // reset guarantees.
                listBrightLevel[i].Width = listSpeedLevel[i].Width;
                listBrightLevel[i].Style = listSpeedLevel[i].Style;
                // Only the left edge is copied; the brightness box keeps its own Top so that the
                // two rows stay on separate lines.
                listBrightLevel[i].Margin = new Thickness(listSpeedLevel[i].Margin.Left, listBrightLevel[i].Margin.Top, 0, 0);
            }


            // Clear all Color
            for (int i = 0; i < App.listColorPart.Count; i++)
            {
                // Repaints each swatch from the shared colour table as three bytes. Indexing
                // listColor by this table's length requires listColor to hold at least
                // App.listColorPart.Count swatches.
                listColor[i].Fill = new SolidColorBrush(Color.FromRgb(App.listColorPart[i].Color[0], App.listColorPart[i].Color[1], App.listColorPart[i].Color[2]));
                listColor[i].IsEnabled = true;
            }
            // Re-enables the free colour inputs that a seven-colour device may have disabled on a
            // previous call.
            ColorPalette.IsEnabled = true;
            TextBox_ColorR.IsEnabled = true;
            TextBox_ColorG.IsEnabled = true;
            TextBox_ColorB.IsEnabled = true;
            // Both flags start false so that only the branch for the current device can set them.
            // Other code on this page can read them to tell which colour mode is active.
            bSevenColor = false;
            bRainbowColor = false;

            // An item of this type gets its panel without MainDevice being checked, so the switch
            // below is skipped for it entirely.
            if (tempList[0].ItemType == "S01")
            {
                // Add Panel_SLI
                Panel_SLI = new UC_Panel_SLI();
                // The panel is created fresh on each call and stored in its field; the field keeps
                // the last instance even after the canvas is cleared on a later call.
                Canvas_DevicePanel.Children.Add(Panel_SLI);
            }
            else
            {
                // The branch is chosen only by the first remaining item. A string that matches no
                // case label adds no panel and leaves the controls in their reset state, with both
                // level rows disabled and the normal swatches in place.
                switch (tempList[0].MainDevice)
                {
                    // X299
                    case "X299 GAMING M7 ACK":
                        // The plain motherboard cases like this one only add a panel; the level
                        // rows stay disabled and the normal swatches stay as set above.
                        Panel_7A90_1 = new UC_Panel_7A90_1();
                        Canvas_DevicePanel.Children.Add(Panel_7A90_1);
                        break;
                    case "X299 XPOWER GAMING AC":
                        Panel_7A91_1 = new UC_Panel_7A91_1();
                        Canvas_DevicePanel.Children.Add(Panel_7A91_1);
                        break;
                    case "X299 SLI PLUS":
                        Panel_7A93_1 = new UC_Panel_7A93_1();
                        Canvas_DevicePanel.Children.Add(Panel_7A93_1);
                        break;
                    // Two device strings share one panel here, and this case also switches the
                    // page to the fixed seven-colour palette.
                    case "X299-S01":
                    case "X299 RAIDER":
                        Panel_7A94_1 = new UC_Panel_7A94_1();
                        Canvas_DevicePanel.Children.Add(Panel_7A94_1);

                        // Seven Color
                        for (int i = 0; i < App.listSevenColorPart.Count; i++)
                        {
                            // Overwrites only the first App.listSevenColorPart.Count swatches; any
                            // swatch beyond that keeps the colour it got from App.listColorPart
                            // above.
                            listColor[i].Fill = new SolidColorBrush(Color.FromRgb(App.listSevenColorPart[i].Color[0], App.listSevenColorPart[i].Color[1], App.listSevenColorPart[i].Color[2]));
                        }
                        // With a fixed palette, the colour picker and the three RGB text boxes are
                        // disabled so that no custom colour can be entered.
                        ColorPalette.IsEnabled = false;
                        TextBox_ColorR.IsEnabled = false;
                        TextBox_ColorG.IsEnabled = false;
                        TextBox_ColorB.IsEnabled = false;
                        // Marks the page as being in seven-colour mode. The same four steps repeat
                        // in every seven-colour case below.
                        bSevenColor = true;
                        break;
                    case "X299M-A PRO":
                        Panel_7B40_1 = new UC_Panel_7B40_1();
                        Canvas_DevicePanel.Children.Add(Panel_7B40_1);

                        // Seven Color
                        for (int i = 0; i < App.listSevenColorPart.Count; i++)
                        {
                            listColor[i].Fill = new SolidColorBrush(Color.FromRgb(App.listSevenColorPart[i].Color[0], App.listSevenColorPart[i].Color[1], App.listSevenColorPart[i].Color[2]));
                        }
                        ColorPalette.IsEnabled = false;
                        TextBox_ColorR.IsEnabled = false;
                        TextBox_ColorG.IsEnabled = false;
                        TextBox_ColorB.IsEnabled = false;
                        bSevenColor = true;
                        break;
                    // 2000
                    case "Z370 GAMING PLUS":
                        Panel_7B61_1 = new UC_Panel_7B61_1();
                        Canvas_DevicePanel.Children.Add(Panel_7B61_1);

                        // Seven Color
                        for (int i = 0; i < App.listSevenColorPart.Count; i++)
                        {
                            listColor[i].Fill = new SolidColorBrush(Color.FromRgb(App.listSevenColorPart[i].Color[0], App.listSevenColorPart[i].Color[1], App.listSevenColorPart[i].Color[2]));
                        }
                        ColorPalette.IsEnabled = false;
                        TextBox_ColorR.IsEnabled = false;
                        TextBox_ColorG.IsEnabled = false;
                        TextBox_ColorB.IsEnabled = false;
                        bSevenColor = true;
                        break;
                    case "Z370M MORTAR":
                        Panel_7B54_1 = new UC_Panel_7B54_1();
                        Canvas_DevicePanel.Children.Add(Panel_7B54_1);

                        // Seven Color
                        for (int i = 0; i < App.listSevenColorPart.Count; i++)
                        {
                            listColor[i].Fill = new SolidColorBrush(Color.FromRgb(App.listSevenColorPart[i].Color[0], App.listSevenColorPart[i].Color[1], App.listSevenColorPart[i].Color[2]));
                        }
                        ColorPalette.IsEnabled = false;
                        TextBox_ColorR.IsEnabled = false;
                        TextBox_ColorG.IsEnabled = false;
                        TextBox_ColorB.IsEnabled = false;
                        bSevenColor = true;
                        break;
                    case "Z370M GAMING PRO AC":
                        Panel_7B44_1 = new UC_Panel_7B44_1();
                        Canvas_DevicePanel.Children.Add(Panel_7B44_1);

                        // Seven Color
                        for (int i = 0; i < App.listSevenColorPart.Count; i++)
                        {
                            listColor[i].Fill = new SolidColorBrush(Color.FromRgb(App.listSevenColorPart[i].Color[0], App.listSevenColorPart[i].Color[1], App.listSevenColorPart[i].Color[2]));
                        }
                        ColorPalette.IsEnabled = false;
                        TextBox_ColorR.IsEnabled = false;
                        TextBox_ColorG.IsEnabled = false;
                        TextBox_ColorB.IsEnabled = false;
                        bSevenColor = true;
                        break;
                    case "Z370-S01":
                        Panel_7B48_1S = new UC_Panel_7B48_1S();
                        Canvas_DevicePanel.Children.Add(Panel_7B48_1S);

                        // Seven Color
                        for (int i = 0; i < App.listSevenColorPart.Count; i++)
                        {
                            listColor[i].Fill = new SolidColorBrush(Color.FromRgb(App.listSevenColorPart[i].Color[0], App.listSevenColorPart[i].Color[1], App.listSevenColorPart[i].Color[2]));
                        }
                        ColorPalette.IsEnabled = false;
                        TextBox_ColorR.IsEnabled = false;
                        TextBox_ColorG.IsEnabled = false;
                        TextBox_ColorB.IsEnabled = false;
                        bSevenColor = true;
                        break;
                    // This case keeps the free colour inputs enabled and repaints only the first
                    // swatch white.
                    case "Z370-A PRO":
                        Panel_7B48_1 = new UC_Panel_7B48_1();
                        Canvas_DevicePanel.Children.Add(Panel_7B48_1);

                        // Single Color White
                        pathColor0.Fill = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                        // No seven-colour or rainbow flag is set, so both stay false from the
                        // reset above.
                        break;
                    case "Z370-OC PRO":
                        Panel_7B48_1OC = new UC_Panel_7B48_1OC();
                        Canvas_DevicePanel.Children.Add(Panel_7B48_1OC);

                        // Seven Color
                        for (int i = 0; i < App.listSevenColorPart.Count; i++)
                        {
                            listColor[i].Fill = new SolidColorBrush(Color.FromRgb(App.listSevenColorPart[i].Color[0], App.listSevenColorPart[i].Color[1], App.listSevenColorPart[i].Color[2]));
                        }
                        ColorPalette.IsEnabled = false;
                        TextBox_ColorR.IsEnabled = false;
                        TextBox_ColorG.IsEnabled = false;
                        TextBox_ColorB.IsEnabled = false;
                        bSevenColor = true;
                        break;
                    case "Z370 OC GAMING":
                        Panel_7B73_1 = new UC_Panel_7B73_1();
                        Canvas_DevicePanel.Children.Add(Panel_7B73_1);

                        // Seven Color
                        for (int i = 0; i < App.listSevenColorPart.Count; i++)
                        {
                            listColor[i].Fill = new SolidColorBrush(Color.FromRgb(App.listSevenColorPart[i].Color[0], App.listSevenColorPart[i].Color[1], App.listSevenColorPart[i].Color[2]));
                        }
                        ColorPalette.IsEnabled = false;
                        TextBox_ColorR.IsEnabled = false;
                        TextBox_ColorG.IsEnabled = false;
                        TextBox_ColorB.IsEnabled = false;
                        bSevenColor = true;
                        break;
                    case "Z370 PC PRO":
                        Panel_7B49_1 = new UC_Panel_7B49_1();
                        Canvas_DevicePanel.Children.Add(Panel_7B49_1);

                        // Seven Color
                        for (int i = 0; i < App.listSevenColorPart.Count; i++)
                        {
                            listColor[i].Fill = new SolidColorBrush(Color.FromRgb(App.listSevenColorPart[i].Color[0], App.listSevenColorPart[i].Color[1], App.listSevenColorPart[i].Color[2]));
                        }
                        ColorPalette.IsEnabled = false;
                        TextBox_ColorR.IsEnabled = false;
                        TextBox_ColorG.IsEnabled = false;
                        TextBox_ColorB.IsEnabled = false;
                        bSevenColor = true;
                        break;

                    // 2011-V2
                    case "X299 GAMING PRO CARBON":
                    case "X299 GAMING PRO CARBON AC":
                        // Both case labels above build the same panel.
                        Panel_7A95_1 = new UC_Panel_7A95_1();
                        Canvas_DevicePanel.Children.Add(Panel_7A95_1);
                        break;

                    // Two device strings share this panel and a three-box speed row. The
                    // brightness row keeps the layout from the reset above but is enabled here.
                    case "Z270 GODLIKE GAMING PRO CARBON":
                    case "Z370 GODLIKE GAMING":
                        // From here on, the speed row uses three wider boxes over a different
                        // background image, and the boxes after the third are hidden.
                        Panel_7A98_1 = new UC_Panel_7A98_1();
                        Canvas_DevicePanel.Children.Add(Panel_7A98_1);

                        // Set different Speed level background
                        SpeedLevelBG.Source = new BitmapImage(new Uri("pack://application:,,,/Images/vol3_bg.png"));

                        // Boxes 0 to 2 get the three-box geometry. Box 0 keeps the left edge of
                        // 1111 from the reset; box 1 starts 178 further right, at 1289; box 2
                        // starts 180 further, at 1469. Every brightness box is enabled and
                        // unchecked so that exactly one can be checked below.
                        for (int i = 0; i < listBrightLevel.Count; i++)
                        {
                            // Speed Level Data
                            // Brightness Level
                            if (i <= 2)
                            {
                                // Unchecking first clears any level left checked by an earlier
                                // device before the saved level is applied.
                                listSpeedLevel[i].IsEnabled = true;
                                listSpeedLevel[i].IsChecked = false;
                                switch (i)
                                {
                                    // Brightness default
                                    case 0:
                                        // Box 0 keeps its reset margin, so only its width and
                                        // style change.
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 1:
                                        listSpeedLevel[i].Width = 204;
                                        // Reads box 0's left edge, which is still 1111 from the
                                        // reset loop, so box 1 lands at 1289.
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 178, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 2:
                                        listSpeedLevel[i].Width = 197;
                                        // Reads box 1's left edge as it was updated in the
                                        // previous loop step, 1289, so box 2 lands at 1469. The
                                        // order of i matters here.
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 180, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value32");
                                        break;
                                }
                            }
                            else
                            {
                                // Brightness default
                                listSpeedLevel[i].Visibility = Visibility.Collapsed;
                            }
                            // Brightness stays a full row for this device; only its enabled and
                            // checked state change.
                            listBrightLevel[i].IsEnabled = true;
                            listBrightLevel[i].IsChecked = false;
                        }

                        // The second element of the item's Brightness array holds the saved level,
                        // counted from 1. A zero means no saved level.
                        if (tempList[0].Brightness[1] == 0)
                        {
                            // With no saved level, the fifth brightness box is the default;
                            // indexing 4 requires the row to hold at least five boxes.
                            listBrightLevel[4].IsChecked = true;
                        }
                        else
                        {
                            // Converts the 1-based level to a box index. For example, a saved
                            // level of 3 checks box 2.
                            listBrightLevel[tempList[0].Brightness[1] - 1].IsChecked = true;
                        }

                        // Speed is chosen the same way, from the second element of the item's
                        // Speed array.
                        if (tempList[0].Speed[1] == 0)
                        {
                            // With no saved speed, the middle box of the three is checked.
                            listSpeedLevel[1].IsChecked = true;
                        }
                        else
                        {
                            // For example, a saved speed of 3 checks box 2, the last visible box.
                            // A value above 3 would pick a hidden box.
                            listSpeedLevel[tempList[0].Speed[1] - 1].IsChecked = true;
                        }

                        break;

                    // Both the plain and AC variants use the same panel.
                    case "X299 TOMAHAWK":
                    case "X299 TOMAHAWK AC":
                        Panel_7B05_1 = new UC_Panel_7B05_1();
                        Canvas_DevicePanel.Children.Add(Panel_7B05_1);
                        break;

                    // Both variants use a second panel, separate from the one in the case above.
                    case "X299 TOMAHAWK ARCTIC":
                    case "X299 TOMAHAWK ARCTIC AC":
                        Panel_7B05_2 = new UC_Panel_7B05_2();
                        Canvas_DevicePanel.Children.Add(Panel_7B05_2);
                        break;
                    case "X299M GAMING PRO CARBON AC":
                        Panel_7B06_1 = new UC_Panel_7B06_1();
                        Canvas_DevicePanel.Children.Add(Panel_7B06_1);
                        break;

                    case "X399 GAMING PRO CARBON AC":
                        Panel_7B09_1 = new UC_Panel_7B09_1();
                        Canvas_DevicePanel.Children.Add(Panel_7B09_1);
                        break;
                    case "X399 SLI PLUS":
                        Panel_7B09_2 = new UC_Panel_7B09_2();
                        Canvas_DevicePanel.Children.Add(Panel_7B09_2);
                        break;
                    case "Z370 GAMING M5":
                        Panel_7B58_1 = new UC_Panel_7B58_1();
                        Canvas_DevicePanel.Children.Add(Panel_7B58_1);
                        break;
                    case "Z370 KRAIT GAMING":
                        Panel_7B46_1 = new UC_Panel_7B46_1();
                        Canvas_DevicePanel.Children.Add(Panel_7B46_1);
                        break;
                    case "Z370 SLI PLUS":
                        Panel_7B46_2 = new UC_Panel_7B46_2();
                        Canvas_DevicePanel.Children.Add(Panel_7B46_2);
                        break;
                    case "Z370 TOMAHAWK":
                        Panel_7B47_1 = new UC_Panel_7B47_1();
                        Canvas_DevicePanel.Children.Add(Panel_7B47_1);
                        break;
                    case "Z370 GAMING CARBON":
                        Panel_7B45_1 = new UC_Panel_7B45_1();
                        Canvas_DevicePanel.Children.Add(Panel_7B45_1);
                        break;
                    case "Z370 GAMING PRO CARBON":
                    case "Z370 GAMING PRO CARBON AC":
                        Panel_7B45_2 = new UC_Panel_7B45_2();
                        Canvas_DevicePanel.Children.Add(Panel_7B45_2);
                        break;
                    case "Z370I GAMING PRO CARBON AC":
                        Panel_7B43_1 = new UC_Panel_7B43_1();
                        Canvas_DevicePanel.Children.Add(Panel_7B43_1);
                        break;

                    // 2010
                    case "Z370 Gaming Infinite X":
                    // Two device strings share one panel.
                    case "B360 Gaming Infinite A":
                        Panel_B916_1 = new UC_Panel_B916_1();
                        Canvas_DevicePanel.Children.Add(Panel_B916_1);
                        break;

                    case "Z370 Gaming Aegis Ti3":
                        Panel_B917_1 = new UC_Panel_B917_1();
                        Canvas_DevicePanel.Children.Add(Panel_B917_1);
                        break;

                    case "B360 Gaming Aegis 3 8":
                        Panel_B918_1 = new UC_Panel_B918_1();
                        Canvas_DevicePanel.Children.Add(Panel_B918_1);
                        break;

                    case "H310 Gaming Nightblade MI3 8":
                        Panel_B919_1 = new UC_Panel_B919_1();
                        Canvas_DevicePanel.Children.Add(Panel_B919_1);
                        break;

                    case "H310 Gaming Trident3":
                        Panel_B920_1 = new UC_Panel_B920_1();
                        Canvas_DevicePanel.Children.Add(Panel_B920_1);
                        break;

                    // Leo-2
                    case "MS-7B22_2":
                        // With only a default label, this inner switch always builds the same
                        // panel whatever the Market value. Several cases below have the same form,
                        // so the panel is chosen by MainDevice alone.
                        switch (App.mb_control.MB_Info.Market)
                        {
                            default:
                                Panel_7B22_2_H370 = new UC_Panel_7B22_2_H370();
                                Canvas_DevicePanel.Children.Add(Panel_7B22_2_H370);
                                break;
                        }
                        break;

                    case "MS-7B22_3":
                        switch (App.mb_control.MB_Info.Market)
                        {
                            default:
                                Panel_7B22_3_B360 = new UC_Panel_7B22_3_B360();
                                Canvas_DevicePanel.Children.Add(Panel_7B22_3_B360);
                                break;
                        }
                        break;

                    // Leo-3
                    case "MS-7B53_1":
                        // For this board, the Market string from the motherboard info picks the
                        // panel variant among three.
                        switch (App.mb_control.MB_Info.Market)
                        {
                            // Two Market strings share one variant.
                            case "B360M PRO-VH":
                            case "B360M FIRE":
                                Panel_7B53_1_B360M_VH = new UC_Panel_7B53_1_B360M_VH();
                                Canvas_DevicePanel.Children.Add(Panel_7B53_1_B360M_VH);
                                break;
                            case "B360M WIND":
                                Panel_7B53_1_B360M_WIND = new UC_Panel_7B53_1_B360M_WIND();
                                Canvas_DevicePanel.Children.Add(Panel_7B53_1_B360M_WIND);
                                break;

                            // Any Market value not listed above, including an unexpected one,
                            // falls back to this variant.
                            default:
                                Panel_7B53_1_B360M = new UC_Panel_7B53_1_B360M();
                                Canvas_DevicePanel.Children.Add(Panel_7B53_1_B360M);
                                break;
                        }
                        break;

                    // 2046
                    case "MS-7B75_1":
                        switch (App.mb_control.MB_Info.Market)
                        {
                            default:
                                Panel_7B75_1_H310M = new UC_Panel_7B75_1_H310M();
                                Canvas_DevicePanel.Children.Add(Panel_7B75_1_H310M);
                                break;
                        }
                        break;

                    // Leo-4
                    case "MS-7B28_1":
                        switch (App.mb_control.MB_Info.Market)
                        {
                            default:
                                Panel_7B28_1_H310 = new UC_Panel_7B28_1_H310();
                                Canvas_DevicePanel.Children.Add(Panel_7B28_1_H310);
                                break;
                        }
                        break;

                    // Leo-4
                    case "MS-7B28_3":
                        switch (App.mb_control.MB_Info.Market)
                        {
                            default:
                                Panel_7B28_3_H310 = new UC_Panel_7B28_3_H310();
                                Canvas_DevicePanel.Children.Add(Panel_7B28_3_H310);
                                break;
                        }
                        break;

                    // Leo-5
                    case "MS-7B23_1":
                        switch (App.mb_control.MB_Info.Market)
                        {
                            default:
                                Panel_7B23_1_B360M = new UC_Panel_7B23_1_B360M();
                                Canvas_DevicePanel.Children.Add(Panel_7B23_1_B360M);
                                break;
                        }
                        break;
                    // Leo-5
                    case "MS-7B23_2":
                        switch (App.mb_control.MB_Info.Market)
                        {
                            default:
                                Panel_7B23_2_B360M = new UC_Panel_7B23_2_B360M();
                                Canvas_DevicePanel.Children.Add(Panel_7B23_2_B360M);
                                break;
                        }
                        break;
                    // Leo-5
                    case "MS-7B23_3":
                        switch (App.mb_control.MB_Info.Market)
                        {
                            default:
                                Panel_7B23_3_B360M = new UC_Panel_7B23_3_B360M();
                                Canvas_DevicePanel.Children.Add(Panel_7B23_3_B360M);
                                break;
                        }
                        break;

                    // Leo-6
                    case "MS-7B24_1":
                        switch (App.mb_control.MB_Info.Market)
                        {
                            default:
                                Panel_7B24_1_B360M = new UC_Panel_7B24_1_B360M();
                                Canvas_DevicePanel.Children.Add(Panel_7B24_1_B360M);
                                break;
                        }
                        break;

                    // Leo-6
                    case "MS-7B24_2":
                        switch (App.mb_control.MB_Info.Market)
                        {
                            default:
                                Panel_7B24_2_B360M = new UC_Panel_7B24_2_B360M();
                                Canvas_DevicePanel.Children.Add(Panel_7B24_2_B360M);
                                break;
                        }

                        // Single Color White
                        pathColor0.Fill = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                        // After the panel is built, the first swatch is repainted white, with the
                        // free colour inputs left enabled.
                        break;

                    // Leo-7
                    case "MS-7B33_1":
                        // The Market string picks among four panel variants for this board.
                        switch (App.mb_control.MB_Info.Market)
                        {
                            case "H310M PRO-VD":
                                Panel_7B33_1_H310M_VD = new UC_Panel_7B33_1_H310M_VD();
                                Canvas_DevicePanel.Children.Add(Panel_7B33_1_H310M_VD);
                                break;
                            case "H310M PRO-D":
                                Panel_7B33_1_H310M_D = new UC_Panel_7B33_1_H310M_D();
                                Canvas_DevicePanel.Children.Add(Panel_7B33_1_H310M_D);
                                break;
                            case "H310M NANO":
                            case "H310M WIND":
                                Panel_7B33_1_H310M_NANO = new UC_Panel_7B33_1_H310M_NANO();
                                Canvas_DevicePanel.Children.Add(Panel_7B33_1_H310M_NANO);
                                break;
                            default:
                                // Market values not matched above get the base variant.
                                Panel_7B33_1_H310M = new UC_Panel_7B33_1_H310M();
                                Canvas_DevicePanel.Children.Add(Panel_7B33_1_H310M);
                                break;
                        }
                        break;

                    // Leo-9
                    case "MS-7B19_1":
                        switch (App.mb_control.MB_Info.Market)
                        {
                            default:
                                Panel_7B19_1_B360M = new UC_Panel_7B19_1_B360M();
                                Canvas_DevicePanel.Children.Add(Panel_7B19_1_B360M);
                                break;
                        }
                        break;

                    // Leo-10
                    case "MS-7B30_1":
                        switch (App.mb_control.MB_Info.Market)
                        {
                            default:
                                Panel_7B30_1_B360M = new UC_Panel_7B30_1_B360M();
                                Canvas_DevicePanel.Children.Add(Panel_7B30_1_B360M);
                                break;
                        }
                        break;

                    // Leo-12
                    case "MS-7B27_1":
                        switch (App.mb_control.MB_Info.Market)
                        {
                            default:
                                Panel_7B27_1_H310M = new UC_Panel_7B27_1_H310M();
                                Canvas_DevicePanel.Children.Add(Panel_7B27_1_H310M);
                                break;
                        }

                        // Single Color White
                        pathColor0.Fill = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                        break;

                    // Leo-13
                    case "MS-7B31_1":
                        switch (App.mb_control.MB_Info.Market)
                        {
                            default:
                                Panel_7B31_1_B360I = new UC_Panel_7B31_1_B360I();
                                Canvas_DevicePanel.Children.Add(Panel_7B31_1_B360I);
                                break;
                        }
                        break;

                    // Leo-14
                    case "MS-7B16_1":
                        // The panel is fixed, but this board also gets the three-box speed row
                        // used by other devices.
                        switch (App.mb_control.MB_Info.Market)
                        {
                            default:
                                Panel_7B16_1_B360 = new UC_Panel_7B16_1_B360();
                                Canvas_DevicePanel.Children.Add(Panel_7B16_1_B360);
                                break;
                        }

                        // Set different Speed level background
                        SpeedLevelBG.Source = new BitmapImage(new Uri("pack://application:,,,/Images/vol3_bg.png"));

                        // Same three-box layout as in the earlier case: box 0 at 1111, box 1 at
                        // 1289, box 2 at 1469, the rest of the speed row hidden, and the whole
                        // brightness row enabled and unchecked.
                        for (int i = 0; i < listBrightLevel.Count; i++)
                        {
                            // Speed Level Data
                            // Brightness Level
                            if (i <= 2)
                            {
                                listSpeedLevel[i].IsEnabled = true;
                                listSpeedLevel[i].IsChecked = false;
                                switch (i)
                                {
                                    // Brightness default
                                    case 0:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 1:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 178, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 2:
                                        listSpeedLevel[i].Width = 197;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 180, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value32");
                                        break;
                                }
                            }
                            else
                            {
                                // Brightness default
                                listSpeedLevel[i].Visibility = Visibility.Collapsed;
                            }
                            listBrightLevel[i].IsEnabled = true;
                            listBrightLevel[i].IsChecked = false;
                        }

                        // Brightness defaults to box 4 when no level is saved; otherwise the saved
                        // 1-based level minus one is checked.
                        if (tempList[0].Brightness[1] == 0)
                        {
                            listBrightLevel[4].IsChecked = true;
                        }
                        else
                        {
                            listBrightLevel[tempList[0].Brightness[1] - 1].IsChecked = true;
                        }

                        // This board differs from the other three-box devices in its speed
                        // default.
                        if (tempList[0].Speed[1] == 0)
                        {
                            // With no saved speed, the first box is checked here, not the middle
                            // one.
                            listSpeedLevel[0].IsChecked = true;
                        }
                        else
                        {
                            listSpeedLevel[tempList[0].Speed[1] - 1].IsChecked = true;
                        }
                        break;

                    // 10DE
                    case "10DE1C8233501462":
                    // Cards in this group get a back and a front panel, but only the back one is
                    // placed on the canvas.
                    case "10DE1C8233511462":
                    case "10DE1C8233521462":
                    case "10DE1C8133531462":
                    case "10DE1C8133541462":
                    case "10DE1C8133551462":
                    case "10DE1B0636051462":
                        // The back panel is the one shown at first, which matches the ShowBack box
                        // being checked for VGA styles above.
                        Panel_1080Ti_Gaming_Back = new UC_Panel_1080Ti_Gaming_Back();
                        // Built and kept in its field but not added to the canvas here.
                        Panel_1080Ti_Gaming_Front = new UC_Panel_1080Ti_Gaming_Front();
                        // Set right after construction, before the panel is added to the canvas.
                        Panel_1080Ti_Gaming_Back.bSingleSide = true;
                        Canvas_DevicePanel.Children.Add(Panel_1080Ti_Gaming_Back);
                        break;

                    // 10DE-V2
                    case "10DE1C038C941462":
                    // These three strings fall through to the shared case body below, together
                    // with the three that follow.
                    case "10DE1C028C951462":
                    case "10DE1C068C9A1462":

                    // 10DE-V3
                    case "10DE1C028C9B1462":
                    // Only a front panel is built for this group, and the strings are among those
                    // for which the ShowBack checkbox stays hidden above.
                    case "10DE1C038C9B1462":
                    case "10DE1C068C9B1462":
                        Panel_Duke_Front = new UC_Panel_Duke_Front();
                        // Flags the single front panel with bSingleSide before it is added.
                        Panel_Duke_Front.bSingleSide = true;
                        Canvas_DevicePanel.Children.Add(Panel_Duke_Front);
                        break;

                    // PELRAVEL-V2
                    case "10DE1B8033691462":
                    // Same front panel as the group above, without bSingleSide, and with the
                    // rainbow swatch.
                    case "10DE1B06360A1462":
                    case "10DE1B8133091462":
                    case "10DE1B82C3041462":
                        Panel_Duke_Front = new UC_Panel_Duke_Front();
                        Canvas_DevicePanel.Children.Add(Panel_Duke_Front);

                        // Marks the rainbow colour mode, so the other flag stays false.
                        bRainbowColor = true;
                        // The first swatch shows the imgRainbow brush instead of a solid colour.
                        pathColor0.Fill = imgRainbow;

                        break;

                    // 10DE
                    case "10DE1B0636011462":
                    // This larger group builds a back and a front panel, shows only the back, and
                    // switches to the rainbow swatch.
                    case "10DE1B0636021462":
                    case "10DE1B0636031462":
                    case "10DE1B8033621462":
                    case "10DE1B8033631462":
                    case "10DE1B8033651462":
                    case "10DE1B8133061462":
                    case "10DE1B8133021462":
                    case "10DE1B8133041462":
                    case "10DE1C0332801462":
                    case "10DE1C0332811462":
                    case "10DE1C0332821462":
                    case "10DE1C0232841462":
                    case "10DE1C0232851462":
                    case "10DE1C0232861462":
                    case "10DE1B82C3011462":
                    case "10DE1B82C3021462":
                    case "10DE1B82C3031462":
                    case "10DE1B82330F1462":
                    case "10DE1B82C3001462":
                    case "10DE1B82C3051462":
                    case "10DE1B82C3061462":
                    case "10DE1C0632891462":
                    case "10DE1C06328A1462":
                        Panel_1080Ti_Gaming_Back = new UC_Panel_1080Ti_Gaming_Back();
                        Panel_1080Ti_Gaming_Front = new UC_Panel_1080Ti_Gaming_Front();
                        // Only the back panel is added; the front one stays in its field.
                        Canvas_DevicePanel.Children.Add(Panel_1080Ti_Gaming_Back);

                        // Rainbow mode without seven-colour mode; the free colour inputs stay
                        // enabled.
                        bRainbowColor = true;
                        pathColor0.Fill = imgRainbow;
                        break;

                    // 10DE
                    case "10DE1B8033611462":
                    case "10DE1B80336A1462":
                    case "10DE1B8133031462":
                    case "10DE1B8133051462":
                    case "10DE1B81330C1462":
                    case "10DE1B81330D1462":
                        // Uses a second back-panel type with the same front panel and the rainbow
                        // swatch.
                        Panel_1080Ti_Gaming_Back2 = new UC_Panel_1080Ti_Gaming_Back2();
                        Panel_1080Ti_Gaming_Front = new UC_Panel_1080Ti_Gaming_Front();
                        Canvas_DevicePanel.Children.Add(Panel_1080Ti_Gaming_Back2);

                        bRainbowColor = true;
                        pathColor0.Fill = imgRainbow;
                        break;

                    // 10DE
                    case "10DE1B0636041462":
                        // Builds only this back panel, with no front panel. The string is also in
                        // the list that hides the ShowBack checkbox above.
                        Panel_1080Ti_Gaming_Back2 = new UC_Panel_1080Ti_Gaming_Back2();
                        // Flagged before the panel is added to the canvas.
                        Panel_1080Ti_Gaming_Back2.bOnlyBack = true;
                        Canvas_DevicePanel.Children.Add(Panel_1080Ti_Gaming_Back2);

                        bRainbowColor = true;
                        pathColor0.Fill = imgRainbow;
                        break;

                    // 1002
                    case "100267DF34171462MSV34113F0":
                    // These strings get the back and front pair, with the normal swatches and no
                    // rainbow flag.
                    case "100267DF34171462MSV34113F1":
                    case "100267DF34171462MSV34113F2":
                    case "100267DF34161462MSV34113F3":
                    case "100267DF34161462MSV34113F4":
                    case "100267DF34161462MSV34113F5":
                    case "100267DF34191462MSV34130F0":
                    case "100267DF34191462MSV34130F1":
                    case "100267DF34191462MSV34130F2":
                        // Only the back panel is added to the canvas.
                        Panel_1080Ti_Gaming_Back = new UC_Panel_1080Ti_Gaming_Back();
                        Panel_1080Ti_Gaming_Front = new UC_Panel_1080Ti_Gaming_Front();
                        Canvas_DevicePanel.Children.Add(Panel_1080Ti_Gaming_Back);
                        break;

                    // 10DE
                    case "10DE1B0636601462":
                    // This group pairs a different back and front panel with the three-box speed
                    // row and the rainbow swatch.
                    case "10DE1B0636611462":
                    case "10DE1B0636621462":
                    case "10DE1B0636641462":
                    case "10DE1B06120F10DE":
                        Panel_1080Ti_Lightning_Back = new UC_Panel_1080Ti_Lightning_Back();
                        Panel_1080Ti_Lightning_Front = new UC_Panel_1080Ti_Lightning_Front();
                        // As in the other pairs, only the back panel is placed.
                        Canvas_DevicePanel.Children.Add(Panel_1080Ti_Lightning_Back);

                        // Set different Speed level background
                        SpeedLevelBG.Source = new BitmapImage(new Uri("pack://application:,,,/Images/vol3_bg.png"));

                        // Boxes 0 to 2 of the speed row get the three-box geometry (1111, 1289,
                        // 1469). Boxes 3 and up are collapsed, and the reset loop makes them
                        // visible again on the next call.
                        for (int i = 0; i < listBrightLevel.Count; i++)
                        {
                            // Speed Level Data
                            // Brightness Level
                            if (i <= 2)
                            {
                                listSpeedLevel[i].IsEnabled = true;
                                listSpeedLevel[i].IsChecked = false;
                                switch (i)
                                {
                                    // Brightness default
                                    case 0:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 1:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 178, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 2:
                                        listSpeedLevel[i].Width = 197;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 180, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value32");
                                        break;
                                }
                            }
                            else
                            {
                                // Brightness default
                                listSpeedLevel[i].Visibility = Visibility.Collapsed;
                            }
                            listBrightLevel[i].IsEnabled = true;
                            listBrightLevel[i].IsChecked = false;
                        }

                        if (tempList[0].Brightness[1] == 0)
                        {
                            listBrightLevel[4].IsChecked = true;
                        }
                        else
                        {
                            listBrightLevel[tempList[0].Brightness[1] - 1].IsChecked = true;
                        }

                        if (tempList[0].Speed[1] == 0)
                        {
                            // With no saved speed, the middle box is checked.
                            listSpeedLevel[1].IsChecked = true;
                        }
                        else
                        {
                            listSpeedLevel[tempList[0].Speed[1] - 1].IsChecked = true;
                        }

                        // Rainbow mode is set after the levels, on top of the three-box layout.
                        bRainbowColor = true;
                        pathColor0.Fill = imgRainbow;
                        break;
                    // 10DE
                    case "10DE1B06360B1462":
                    case "10DE1B06360C1462":
                    case "10DE1B06360D1462":
                        // A third back and front panel pair, with the same three-box speed layout
                        // and rainbow swatch as the group above.
                        Panel_1080Ti_TRIO_Back = new UC_Panel_1080Ti_TRIO_Back();
                        Panel_1080Ti_TRIO_Front = new UC_Panel_1080Ti_TRIO_Front();
                        Canvas_DevicePanel.Children.Add(Panel_1080Ti_TRIO_Back);

                        // Set different Speed level background
                        SpeedLevelBG.Source = new BitmapImage(new Uri("pack://application:,,,/Images/vol3_bg.png"));

                        // Speed row: three boxes at 1111, 1289 and 1469, the rest hidden.
                        // Brightness row: all boxes enabled and unchecked.
                        for (int i = 0; i < listBrightLevel.Count; i++)
                        {
                            // Speed Level Data
                            // Brightness Level
                            if (i <= 2)
                            {
                                listSpeedLevel[i].IsEnabled = true;
                                listSpeedLevel[i].IsChecked = false;
                                switch (i)
                                {
                                    // Brightness default
                                    case 0:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 1:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 178, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 2:
                                        listSpeedLevel[i].Width = 197;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 180, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value32");
                                        break;
                                }
                            }
                            else
                            {
                                // Brightness default
                                listSpeedLevel[i].Visibility = Visibility.Collapsed;
                            }
                            listBrightLevel[i].IsEnabled = true;
                            listBrightLevel[i].IsChecked = false;
                        }

                        if (tempList[0].Brightness[1] == 0)
                        {
                            listBrightLevel[4].IsChecked = true;
                        }
                        else
                        {
                            listBrightLevel[tempList[0].Brightness[1] - 1].IsChecked = true;
                        }

                        if (tempList[0].Speed[1] == 0)
                        {
                            // With no saved speed, the middle box is checked; with a saved speed
                            // n, box n - 1 is.
                            listSpeedLevel[1].IsChecked = true;
                        }
                        else
                        {
                            listSpeedLevel[tempList[0].Speed[1] - 1].IsChecked = true;
                        }

                        bRainbowColor = true;
                        pathColor0.Fill = imgRainbow;
                        break;

                    /////////////////////////////////////////
                    // 10202-V1

                    case "VID_2516&PID_003B":
                        // Cooler-Master RH-218M Boosta (V1)
                        Panel_KeyBoard = new UC_Panel_KeyBoard();
                        // This case only adds the panel; both level rows stay disabled from the
                        // reset.
                        Canvas_DevicePanel.Children.Add(Panel_KeyBoard);
                        break;

                    // 10202-V2

                    case "VID_28DA&PID_1101":
                        // Cooler-Master RH-301M CUEBEE (V2)
                        Panel_KeyBoard = new UC_Panel_KeyBoard();
                        // Same panel type as the case above, created as a new instance.
                        Canvas_DevicePanel.Children.Add(Panel_KeyBoard);
                        break;

                    // Three device strings share one panel type with no level controls enabled.
                    case "VID_1B1C&PID_1B20":
                    case "VID_1532&PID_0221":
                    case "VID_1B1C&PID_1B2D":
                        // 1. Corsair K68
                        // 2. Razer BlackWidow Chroma
                        // 3. Corsair K95
                        Panel_KeyBoard = new UC_Panel_KeyBoard();
                        Canvas_DevicePanel.Children.Add(Panel_KeyBoard);
                        break;

                    // This device gets a three-box speed row over the full brightness row.
                    case "VID_0D22&PID_0B70":
                        // Flintar Slider PFGK-050
                        Panel_GK70 = new UC_Panel_GK70();
                        // The panel is added before the level rows are changed.
                        Canvas_DevicePanel.Children.Add(Panel_GK70);

                        // Set different Speed level background
                        SpeedLevelBG.Source = new BitmapImage(new Uri("pack://application:,,,/Images/vol3_bg.png"));

                        // Same layout as the earlier three-box devices: speed boxes at 1111, 1289
                        // and 1469, the rest hidden, and every brightness box enabled and
                        // unchecked.
                        for (int i = 0; i < listBrightLevel.Count; i++)
                        {
                            // Speed Level Data
                            // Brightness Level
                            if (i <= 2)
                            {
                                listSpeedLevel[i].IsEnabled = true;
                                listSpeedLevel[i].IsChecked = false;
                                switch (i)
                                {
                                    // Brightness default
                                    case 0:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 1:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 178, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 2:
                                        listSpeedLevel[i].Width = 197;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 180, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value32");
                                        break;
                                }
                            }
                            else
                            {
                                // Brightness default
                                listSpeedLevel[i].Visibility = Visibility.Collapsed;
                            }
                            listBrightLevel[i].IsEnabled = true;
                            listBrightLevel[i].IsChecked = false;
                        }

                        if (tempList[0].Brightness[1] == 0)
                        {
                            listBrightLevel[4].IsChecked = true;
                        }
                        else
                        {
                            listBrightLevel[tempList[0].Brightness[1] - 1].IsChecked = true;
                        }

                        if (tempList[0].Speed[1] == 0)
                        {
                            // With no saved speed, the middle box is checked.
                            listSpeedLevel[1].IsChecked = true;
                        }
                        else
                        {
                            listSpeedLevel[tempList[0].Speed[1] - 1].IsChecked = true;
                        }
                        break;

                    // Same control layout and defaults as the case above, with a different panel.
                    case "VID_0D22&PID_0B80":
                        // Flintar Slider PFGK-080
                        Panel_GK80 = new UC_Panel_GK80();
                        Canvas_DevicePanel.Children.Add(Panel_GK80);

                        // Set different Speed level background
                        SpeedLevelBG.Source = new BitmapImage(new Uri("pack://application:,,,/Images/vol3_bg.png"));

                        // Speed row: three boxes; brightness row: all boxes enabled and unchecked.
                        for (int i = 0; i < listBrightLevel.Count; i++)
                        {
                            // Speed Level Data
                            // Brightness Level
                            if (i <= 2)
                            {
                                listSpeedLevel[i].IsEnabled = true;
                                listSpeedLevel[i].IsChecked = false;
                                switch (i)
                                {
                                    // Brightness default
                                    case 0:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 1:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 178, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 2:
                                        listSpeedLevel[i].Width = 197;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 180, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value32");
                                        break;
                                }
                            }
                            else
                            {
                                // Brightness default
                                listSpeedLevel[i].Visibility = Visibility.Collapsed;
                            }
                            listBrightLevel[i].IsEnabled = true;
                            listBrightLevel[i].IsChecked = false;
                        }

                        if (tempList[0].Brightness[1] == 0)
                        {
                            listBrightLevel[4].IsChecked = true;
                        }
                        else
                        {
                            listBrightLevel[tempList[0].Brightness[1] - 1].IsChecked = true;
                        }

                        if (tempList[0].Speed[1] == 0)
                        {
                            listSpeedLevel[1].IsChecked = true;
                        }
                        else
                        {
                            listSpeedLevel[tempList[0].Speed[1] - 1].IsChecked = true;
                        }

                        break;

                    // For this device the roles are swapped: brightness gets the three-box row and
                    // speed keeps the full row.
                    case "VID_0DB0&PID_0B40":
                        // PELRAVEL Vigor GK30
                        Panel_GK40 = new UC_Panel_GK40();
                        // Only the brightness background switches to the three-box image; the
                        // speed background stays on the default image set above.
                        Canvas_DevicePanel.Children.Add(Panel_GK40);

                        // Set different Speed level background
                        BrightLevelBG.Source = new BitmapImage(new Uri("pack://application:,,,/Images/vol3_bg.png"));

                        // Loops over the speed row's length but indexes both rows, so here
                        // listBrightLevel must be at least as long as listSpeedLevel.
                        for (int i = 0; i < listSpeedLevel.Count; i++)
                        {
                            // Speed Level Data
                            // Brightness Level
                            if (i <= 2)
                            {
                                // Brightness boxes 0 to 2 get the widths and margins used
                                // elsewhere for speed: 1111, 1289 and 1469. Box 0 keeps the left
                                // edge copied from the speed row in the reset loop.
                                listBrightLevel[i].IsEnabled = true;
                                listBrightLevel[i].IsChecked = false;
                                switch (i)
                                {
                                    // Brightness default
                                    case 0:
                                        listBrightLevel[i].Width = 204;
                                        listBrightLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 1:
                                        listBrightLevel[i].Width = 204;
                                        listBrightLevel[i].Margin = new Thickness(listBrightLevel[i - 1].Margin.Left + 178, listBrightLevel[i].Margin.Top, 0, 0);
                                        listBrightLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 2:
                                        listBrightLevel[i].Width = 197;
                                        listBrightLevel[i].Margin = new Thickness(listBrightLevel[i - 1].Margin.Left + 180, listBrightLevel[i].Margin.Top, 0, 0);
                                        listBrightLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value32");
                                        break;
                                }
                            }
                            else
                            {
                                // Brightness default
                                listBrightLevel[i].Visibility = Visibility.Collapsed;
                            }
                            // Every speed box is enabled and unchecked, with the reset layout.
                            listSpeedLevel[i].IsEnabled = true;
                            listSpeedLevel[i].IsChecked = false;
                        }

                        // With only three visible brightness boxes, the no-saved-level default
                        // moves to box 2, the last visible one.
                        if (tempList[0].Brightness[1] == 0)
                        {
                            // A saved brightness n still checks box n - 1, so a value above 3
                            // would pick a hidden box.
                            listBrightLevel[2].IsChecked = true;
                        }
                        else
                        {
                            listBrightLevel[tempList[0].Brightness[1] - 1].IsChecked = true;
                        }

                        if (tempList[0].Speed[1] == 0)
                        {
                            // With no saved speed, the third speed box of the full row is checked.
                            listSpeedLevel[2].IsChecked = true;
                        }
                        else
                        {
                            listSpeedLevel[tempList[0].Speed[1] - 1].IsChecked = true;
                        }

                        break;

                    // Both rows use the three-box layout here, and both backgrounds switch to the
                    // three-box image.
                    case "VID_0DB0&PID_0B50":
                        // PELRAVEL Vigor GK50
                        Panel_GK50 = new UC_Panel_GK50();
                        Canvas_DevicePanel.Children.Add(Panel_GK50);

                        // Set different Speed level background
                        BrightLevelBG.Source = new BitmapImage(new Uri("pack://application:,,,/Images/vol3_bg.png"));
                        // The speed background is changed as well as the brightness one.
                        SpeedLevelBG.Source = new BitmapImage(new Uri("pack://application:,,,/Images/vol3_bg.png"));

                        // Each index updates both rows together; box 1 and box 2 of each row take
                        // their left edge from the box before them in the same row.
                        for (int i = 0; i < listSpeedLevel.Count; i++)
                        {
                            // Speed Level Data
                            // Brightness Level
                            if (i <= 2)
                            {
                                // Boxes 0 to 2 of both rows are enabled and unchecked. Boxes 3 and
                                // up are not enabled again, so they stay disabled from the reset.
                                listBrightLevel[i].IsEnabled = true;
                                listBrightLevel[i].IsChecked = false;
                                listSpeedLevel[i].IsEnabled = true;
                                listSpeedLevel[i].IsChecked = false;
                                switch (i)
                                {
                                    // Brightness default
                                    case 0:
                                        listBrightLevel[i].Width = 204;
                                        listBrightLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 1:
                                        listBrightLevel[i].Width = 204;
                                        listBrightLevel[i].Margin = new Thickness(listBrightLevel[i - 1].Margin.Left + 178, listBrightLevel[i].Margin.Top, 0, 0);
                                        listBrightLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 178, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 2:
                                        listBrightLevel[i].Width = 197;
                                        listBrightLevel[i].Margin = new Thickness(listBrightLevel[i - 1].Margin.Left + 180, listBrightLevel[i].Margin.Top, 0, 0);
                                        listBrightLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value32");
                                        listSpeedLevel[i].Width = 197;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 180, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value32");
                                        break;
                                }
                            }
                            else
                            {
                                // Brightness default
                                listBrightLevel[i].Visibility = Visibility.Collapsed;
                                // Boxes after the third are hidden in both rows.
                                listSpeedLevel[i].Visibility = Visibility.Collapsed;
                            }
                        }

                        if (tempList[0].Brightness[1] == 0)
                        {
                            // With no saved brightness, box 2 is checked, the last of the three.
                            listBrightLevel[2].IsChecked = true;
                        }
                        else
                        {
                            listBrightLevel[tempList[0].Brightness[1] - 1].IsChecked = true;
                        }

                        if (tempList[0].Speed[1] == 0)
                        {
                            // With no saved speed, the middle box is checked.
                            listSpeedLevel[1].IsChecked = true;
                        }
                        else
                        {
                            listSpeedLevel[tempList[0].Speed[1] - 1].IsChecked = true;
                        }
                        break;

                    // Same swapped layout as the earlier three-box brightness device: three
                    // brightness boxes and a full speed row.
                    case "VID_0DB0&PID_0D20":
                        // PELRAVEL GM20
                        Panel_GM20 = new UC_Panel_GM20();
                        Canvas_DevicePanel.Children.Add(Panel_GM20);

                        // Set different Speed level background
                        BrightLevelBG.Source = new BitmapImage(new Uri("pack://application:,,,/Images/vol3_bg.png"));

                        // Loops over the speed row's length while indexing the brightness row.
                        for (int i = 0; i < listSpeedLevel.Count; i++)
                        {
                            // Speed Level Data
                            // Brightness Level
                            if (i <= 2)
                            {
                                listBrightLevel[i].IsEnabled = true;
                                listBrightLevel[i].IsChecked = false;
                                switch (i)
                                {
                                    // Brightness default
                                    case 0:
                                        listBrightLevel[i].Width = 204;
                                        listBrightLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 1:
                                        listBrightLevel[i].Width = 204;
                                        listBrightLevel[i].Margin = new Thickness(listBrightLevel[i - 1].Margin.Left + 178, listBrightLevel[i].Margin.Top, 0, 0);
                                        listBrightLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 2:
                                        listBrightLevel[i].Width = 197;
                                        listBrightLevel[i].Margin = new Thickness(listBrightLevel[i - 1].Margin.Left + 180, listBrightLevel[i].Margin.Top, 0, 0);
                                        listBrightLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value32");
                                        break;
                                }
                            }
                            else
                            {
                                // Brightness default
                                listBrightLevel[i].Visibility = Visibility.Collapsed;
                            }
                            listSpeedLevel[i].IsEnabled = true;
                            listSpeedLevel[i].IsChecked = false;
                        }

                        if (tempList[0].Brightness[1] == 0)
                        {
                            listBrightLevel[2].IsChecked = true;
                        }
                        else
                        {
                            listBrightLevel[tempList[0].Brightness[1] - 1].IsChecked = true;
                        }

                        if (tempList[0].Speed[1] == 0)
                        {
                            // With no saved speed, the third box of the full speed row is checked,
                            // the same as in the other swapped-layout case.
                            listSpeedLevel[2].IsChecked = true;
                        }
                        else
                        {
                            listSpeedLevel[tempList[0].Speed[1] - 1].IsChecked = true;
                        }

                        break;

                    /////////////////////////////////////////
                    // 10203-V1

                    case "VID_28DA&PID_3101":
                    // These mouse cases only add the panel; no level row is enabled.
                    case "VID_1B1C&PID_1B1E":
                    case "VID_1532&PID_0060":
                    case "VID_1B1C&PID_1B34":
                        // One panel type serves all four device strings.
                        Panel_Mouse = new UC_Panel_Mouse();
                        Canvas_DevicePanel.Children.Add(Panel_Mouse);
                        break;

                    // 10203-V2

                    case "VID_0D22&PID_0D60":
                        // Flintar Slider PFGM-050
                        Panel_GM = new UC_Panel_GM();
                        // This device has a speed row only; the brightness boxes stay disabled
                        // from the reset and no brightness level is checked.
                        Canvas_DevicePanel.Children.Add(Panel_GM);

                        // Set different Speed level background
                        SpeedLevelBG.Source = new BitmapImage(new Uri("pack://application:,,,/Images/vol3_bg.png"));

                        // Only the speed row is touched: three boxes at 1111, 1289 and 1469, with
                        // the rest collapsed.
                        for (int i = 0; i < listSpeedLevel.Count; i++)
                        {
                            // Speed Level Data
                            // Brightness Level
                            if (i <= 2)
                            {
                                listSpeedLevel[i].IsEnabled = true;
                                listSpeedLevel[i].IsChecked = false;
                                switch (i)
                                {
                                    // Brightness default
                                    case 0:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 1:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 178, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 2:
                                        listSpeedLevel[i].Width = 197;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 180, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value32");
                                        break;
                                }
                            }
                            else
                            {
                                // Brightness default
                                listSpeedLevel[i].Visibility = Visibility.Collapsed;
                            }
                        }

                        // With no saved speed, the middle box is checked; a saved speed n checks
                        // box n - 1.
                        if (tempList[0].Speed[1] == 0)
                        {
                            listSpeedLevel[1].IsChecked = true;
                        }
                        else
                        {
                            listSpeedLevel[tempList[0].Speed[1] - 1].IsChecked = true;
                        }
                        break;

                    // Same panel type and speed-only layout as the case above.
                    case "VID_0D22&PID_0D7A":
                        // Flintar Slider PFGM-070
                        Panel_GM = new UC_Panel_GM();
                        Canvas_DevicePanel.Children.Add(Panel_GM);

                        // Only the speed background changes; the brightness background keeps the
                        // default image.
                        SpeedLevelBG.Source = new BitmapImage(new Uri("pack://application:,,,/Images/vol3_bg.png"));

                        for (int i = 0; i < listSpeedLevel.Count; i++)
                        {
                            // Speed Level Data
                            // Brightness Level
                            if (i <= 2)
                            {
                                listSpeedLevel[i].IsEnabled = true;
                                listSpeedLevel[i].IsChecked = false;
                                switch (i)
                                {
                                    // Brightness default
                                    case 0:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 1:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 178, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 2:
                                        listSpeedLevel[i].Width = 197;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 180, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value32");
                                        break;
                                }
                            }
                            else
                            {
                                // Brightness default
                                listSpeedLevel[i].Visibility = Visibility.Collapsed;
                            }
                        }

                        if (tempList[0].Speed[1] == 0)
                        {
                            listSpeedLevel[1].IsChecked = true;
                        }
                        else
                        {
                            listSpeedLevel[tempList[0].Speed[1] - 1].IsChecked = true;
                        }
                        break;

                    // A third device string with the same panel type and speed-only layout,
                    // repeated in full.
                    case "VID_0D22&PID_0D70":
                        // Flintar Slider PFGM-070
                        Panel_GM = new UC_Panel_GM();
                        Canvas_DevicePanel.Children.Add(Panel_GM);

                        SpeedLevelBG.Source = new BitmapImage(new Uri("pack://application:,,,/Images/vol3_bg.png"));

                        for (int i = 0; i < listSpeedLevel.Count; i++)
                        {
                            // Speed Level Data
                            // Brightness Level
                            if (i <= 2)
                            {
                                listSpeedLevel[i].IsEnabled = true;
                                listSpeedLevel[i].IsChecked = false;
                                switch (i)
                                {
                                    // Brightness default
                                    case 0:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 1:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 178, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 2:
                                        listSpeedLevel[i].Width = 197;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 180, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value32");
                                        break;
                                }
                            }
                            else
                            {
                                // Brightness default
                                listSpeedLevel[i].Visibility = Visibility.Collapsed;
                            }
                        }

                        if (tempList[0].Speed[1] == 0)
                        {
                            listSpeedLevel[1].IsChecked = true;
                        }
                        else
                        {
                            listSpeedLevel[tempList[0].Speed[1] - 1].IsChecked = true;
                        }
                        break;

                    /////////////////////////////////////////
                    // 10303-V1

                    case "ZADAK511 SHIELD RGB DDR4":
                    // These memory-module strings share one panel and leave both level rows
                    // disabled.
                    case "HyperX DIMM":
                    case "HyperX Pradator DDR4 RGB":
                    case "CORSAIR VENGEANCE RGB":
                    case "GALAX GAMER III Aurora RGB":
                    case "Ballistix Tracer":
                        // A new panel instance is created each time, even when the device string
                        // is unchanged.
                        Panel_DRAM = new UC_Panel_DRAM();
                        Canvas_DevicePanel.Children.Add(Panel_DRAM);
                        break;

                    // A separate case label that builds the same panel type as the list above.
                    case "DRAM":
                        Panel_DRAM = new UC_Panel_DRAM();
                        Canvas_DevicePanel.Children.Add(Panel_DRAM);
                        break;

                    /////////////////////////////////////////
                    // 10402

                    case "VID_0D22&PID_2871":
                        // Flintar PFGH-870
                        Panel_GH = new UC_Panel_GH();
                        // Three-box speed row with the full brightness row, as for the earlier
                        // devices with the same layout.
                        Canvas_DevicePanel.Children.Add(Panel_GH);

                        SpeedLevelBG.Source = new BitmapImage(new Uri("pack://application:,,,/Images/vol3_bg.png"));

                        // Loops over the brightness row's length; speed boxes 0 to 2 are placed at
                        // 1111, 1289 and 1469.
                        for (int i = 0; i < listBrightLevel.Count; i++)
                        {
                            // Speed Level Data
                            // Brightness Level
                            if (i <= 2)
                            {
                                listSpeedLevel[i].IsEnabled = true;
                                listSpeedLevel[i].IsChecked = false;
                                switch (i)
                                {
                                    // Brightness default
                                    case 0:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 1:
                                        listSpeedLevel[i].Width = 204;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 178, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value31");
                                        break;
                                    case 2:
                                        listSpeedLevel[i].Width = 197;
                                        listSpeedLevel[i].Margin = new Thickness(listSpeedLevel[i - 1].Margin.Left + 180, listSpeedLevel[i].Margin.Top, 0, 0);
                                        listSpeedLevel[i].Style = (Style)TryFindResource("Style_CheckBox_Value32");
                                        break;
                                }
                            }
                            else
                            {
                                // Brightness default
                                listSpeedLevel[i].Visibility = Visibility.Collapsed;
                            }
                            listBrightLevel[i].IsEnabled = true;
                            listBrightLevel[i].IsChecked = false;
                        }

                        if (tempList[0].Brightness[1] == 0)
                        {
                            // With no saved brightness, box 4 of the full row is checked.
                            listBrightLevel[4].IsChecked = true;
                        }
                        else
                        {
                            listBrightLevel[tempList[0].Brightness[1] - 1].IsChecked = true;
                        }

                        if (tempList[0].Speed[1] == 0)
                        {
                            listSpeedLevel[1].IsChecked = true;
                        }
                        else
                        {
                            listSpeedLevel[tempList[0].Speed[1] - 1].IsChecked = true;
                        }
                        break;

                    /////////////////////////////////////////
                    // 10601

                    case "VID_2516&PID_0053":
                        // Cooler-Master A70 RGB ARGB Cabinet Fan
                        Panel_Fan = new UC_Panel_Fan();
                        // Fan panel only; no level row is enabled.
                        Canvas_DevicePanel.Children.Add(Panel_Fan);
                        break;

                    // Another device string for the same fan panel type.
                    case "VID_1FC9&PID_000B":
                        // Flintar PFHF-120
                        Panel_Fan = new UC_Panel_Fan();
                        Canvas_DevicePanel.Children.Add(Panel_Fan);
                        break;

                    /////////////////////////////////////////
                    // 10801

                    case "ZADAK511 SHIELD RGB Dual Interface SSD":
                        // Single panel, with no level or colour changes.
                        Panel_SSD = new UC_Panel_SSD();
                        Canvas_DevicePanel.Children.Add(Panel_SSD);
                        break;

                    /////////////////////////////////////////
                    // 10b01

                    case "VID_1B1C&PID_1B3B":
                        // Corsair K55 RGB MousePad
                        Panel_Mousemat = new UC_Panel_Mousemat();
                        // The mouse-mat cases differ only in their device string; each builds the
                        // same panel type.
                        Canvas_DevicePanel.Children.Add(Panel_Mousemat);
                        break;
                    case "VID_1038&PID_1507":
                        // SteelSeries Qck MousePad
                        Panel_Mousemat = new UC_Panel_Mousemat();
                        Canvas_DevicePanel.Children.Add(Panel_Mousemat);
                        break;

                    case "VID_1532&PID_0C00":
                        // Razer Goliathus
                        Panel_Mousemat = new UC_Panel_Mousemat();
                        Canvas_DevicePanel.Children.Add(Panel_Mousemat);
                        break;

                    /////////////////////////////////////////
                    // WA02-H7
                    case "VID_1532&PID_0510":
                    // Two device strings share this panel.
                    case "VID_1B1C&PID_0A17":
                        Panel_Earphone = new UC_Panel_Earphone();
                        Canvas_DevicePanel.Children.Add(Panel_Earphone);
                        break;

                    /////////////////////////////////////////
                    // WA06-H7
                    case "VID_1B1C&PID_0A34":
                        // Single panel with no other control changes.
                        Panel_EarphoneStand = new UC_Panel_EarphoneStand();
                        Canvas_DevicePanel.Children.Add(Panel_EarphoneStand);
                        break;
                }
            }

            // Add all Part in combox
            ComboBox_Aera.Items.Clear();
            // Reuses Count for the final size of tempList, which no longer includes the leading
            // VGA entry if it was removed above.
            Count = tempList.Count;
            // Fills the area selector in the same order as tempList, so combo index i matches
            // tempList[i].
            for (int i = 0; i < Count; i++)
            {
                // Shows each item's ShowName; two items with the same name appear as two separate
                // entries.
                ComboBox_Aera.Items.Add(tempList[i].ShowName);
            }
            // Selects the first area, which is the first item left after the VGA removal.
            ComboBox_Aera.SelectedIndex = 0;


            // Check Profile 0
            string Str1 = PellaTia.CRegistry.GetKeyValue(
                "LED",
                "Current_" + App.uc_main.SyncSelectStyle.Substring(13) + "_Profile");


            // The key is built from the style name minus its first 13 characters. For example,
            // "Style_Button_VGA" becomes "VGA", so the key read is "Current_VGA_Profile". An empty
            // result means no current profile is stored, and the page falls back to profile 0.
            if (Str1 != "")
            {
                // Holds the 0-based index of the stored current profile.
                int Temp = 0;
                // The stored text may not be numeric.
                try
                {
                    Temp = System.Convert.ToInt32(Str1);
                }
                catch
                {
                    // Text that does not convert to an int falls back to profile index 0.
                    Temp = 0;
                }

                // Builds the key of the profile itself, numbered from 1 with a leading 0. For
                // example, Temp 2 with the VGA style reads "VGA_Profile 03".
                Str1 = PellaTia.CRegistry.GetKeyValue(
                    "LED",
                    (App.uc_main.SyncSelectStyle.Substring(13) + "_Profile 0" + (Temp + 1).ToString()));

                // Only a non-empty stored profile is parsed; otherwise the page resets to the
                // first profile with animation on.
                if (Str1 != "")
                {
                    // Set First Profile
                    bInitialProfile = true;
                    // bInitialProfile is true only while the index changes, so anything that
                    // reacts to this selection change can tell it comes from initialisation rather
                    // than from the user.
                    ComboBox_Profile.SelectedIndex = Temp;
                    // The flag is lowered before parsing, so ParseProfile runs outside the
                    // initialisation window.
                    bInitialProfile = false;
                    // Applies the stored profile text to the page after the combo box already
                    // points at its index.
                    ParseProfile(Str1);
                }
                else
                {
                    // Set First Profile
                    bInitialProfile = true;
                    // The current-profile key is set, but its profile entry is empty, so the page
                    // falls back to the first profile.
                    ComboBox_Profile.SelectedIndex = 0;
                    // Unlike the stored-profile path, animation is turned on while bInitialProfile
                    // is still true.
                    SetAnimationOn();
                    bInitialProfile = false;
                }
            }
            else
            {
                // Set First Profile
                bInitialProfile = true;
                // With no current-profile key at all, the page also starts at the first profile.
                ComboBox_Profile.SelectedIndex = 0;
                SetAnimationOn();
                bInitialProfile = false;
            }

            // Runs after the profile is applied, so its effect replaces whatever colour the
            // profile set.
            if (App.bMB_SingleWhite == true)
            {
                // Calls the swatch click handler directly with the first swatch as sender and null
                // event arguments, as if that swatch had been clicked.
                pathColor_MouseLeftButtonUp(listColor[0], null);
            }

            // Check Mask
            Int32 Count1 = 0;
            // Counts the items before the first one whose LEDEffect is true. Count1 reaches
            // tempList.Count only when no item has LEDEffect set.
            for (int i = 0; i < tempList.Count; i++)
            {
                // Stops at the first enabled item, because one is enough to keep the animation on.
                if (tempList[i].LEDEffect == true)
                {
                    // Leaving early keeps Count1 below the item count.
                    break;
                }

                // Incremented only for items whose LEDEffect is false.
                Count1++;
            }

            // For example, LEDEffect values false, true, false stop at Count1 = 1, which is not 3,
            // so the animation stays on. Three false values give Count1 = 3, so it is turned off.
            // An empty list also gives 0 = 0 and takes the off branch.
            if (Count1 == tempList.Count)
            {
                // Close Animation
                CheckBox_EnableSwitch.IsChecked = false;
                // The mask over the area controls is shown only in the off state.
                PartSwitchMask.Visibility = Visibility.Visible;
                // Runs after the profile was applied, so this off state takes effect even when the
                // profile path turned the animation on.
                SetAnimationOff();
            }
            else
            {
                // Open Animation
                CheckBox_EnableSwitch.IsChecked = true;
                // Hidden rather than collapsed, so the mask keeps its space in the layout.
                PartSwitchMask.Visibility = Visibility.Hidden;
                // May run a second time, after the profile fallback has already called
                // SetAnimationOn.
                SetAnimationOn();
            }
        }
    }
}
