/*
 * Reacts to a selection change in any of three combo boxes on the device panel: the area box, the
 * effect box and the profile box, told apart by control name. Picking an area points
 * App.CurrentIndex at a part in PellaTia.CLEDParser.List_PartItem, starts a fresh
 * App.CurrentStatus, refills the effect box and loads that area's brightness, speed and RGB values
 * into the controls. Picking an effect records it in App.CurrentStatus. It then enables or
 * disables the color swatches and the palette according to the color mode flags, the area's
 * chipset and a device key. Picking a profile reads a stored string from the registry and applies
 * it through the main window. Nothing runs until bInited is set, and the area and effect paths
 * both end with SetAnimation().
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MysticLight2
{
    /// <summary>
    /// UserControl_Device.xaml 的互動邏輯
    /// </summary>
    public partial class UserControl_Device : UserControl
    {
        /// <summary>
        /// Shared handler for the three boxes. The sender is cast to ComboBox on every use, so it
        /// must only be attached to ComboBox controls; otherwise the cast yields null and the first
        /// property access throws NullReferenceException. The switch below compares the control's
        /// Name with literal strings, so renaming a box in the markup disconnects its branch
        /// without any error.
        /// </summary>
        private void ComboBoxDevice_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A ComboBox reports SelectedIndex -1 when nothing is selected, as happens while its
            // Items are cleared. Skipping that case keeps every position used below valid as an
            // index into tempList and into the Style arrays.
            if ((sender as ComboBox).SelectedIndex > -1)
            {
                // Selection changes raised while bInited is false are dropped entirely, and this
                // handler does not replay them later.
                if (bInited)
                {
                    // A Name matching none of the three cases falls through the switch and does
                    // nothing.
                    switch ((sender as ComboBox).Name)
                    {
                        // Area case: the box's SelectedIndex is used directly as a position in
                        // tempList, and each tempList entry's Index field points into
                        // PellaTia.CLEDParser.List_PartItem.
                        case "ComboBox_Aera":
                            // Every List_PartItem lookup in this case reads App.CurrentIndex, so
                            // it must be assigned first. Example: if the area box selects position
                            // 2 and tempList[2].Index is 5, all the following lookups use
                            // List_PartItem[5].
                            App.CurrentIndex = tempList[(sender as ComboBox).SelectedIndex].Index;
                            // The status object is replaced, not edited, so no field from the
                            // previously selected area survives; only ItemType and StyleIndex are
                            // filled here.
                            App.CurrentStatus = new App.CCurrentStatus();
                            App.CurrentStatus.ItemType = PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].ItemType;
                            // StyleIndex starts at the part's saved effect index, the same value
                            // assigned to ComboBox_Effect.SelectedIndex below.
                            App.CurrentStatus.StyleIndex = PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].StyleSelectIndex;
                            // Clearing the items drops the effect box's selection to -1, and the
                            // guard at the top ignores the event that raises.
                            this.ComboBox_Effect.Items.Clear();
                            // Effect texts are added in StyleText order. The ComboBox_Effect case
                            // indexes tempList[area].Style by the effect box position, so it
                            // relies on StyleText and that Style array having the same order.
                            foreach (string entry in PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].StyleText)
                                this.ComboBox_Effect.Items.Add(entry);
                            // Restores the part's remembered effect. When this changes the effect
                            // box's selection it raises SelectionChanged again; if that box is
                            // wired to this handler, the ComboBox_Effect case runs at this point.
                            // That case writes App.CurrentStatus.StyleIndex, which is why the new
                            // status object has to exist already.
                            this.ComboBox_Effect.SelectedIndex = PellaTia.CLEDParser.List_PartItem[App.CurrentIndex].StyleSelectIndex;
                            // Only areas whose ItemType contains the case-sensitive substring "SV"
                            // adjust the back-view checkbox; for every other area
                            // CheckBox_ShowBack keeps whatever state it had.
                            if (tempList[(sender as ComboBox).SelectedIndex].ItemType.IndexOf("SV") >  -1)
                            {
                                // The table is keyed on tempList[0].MainDevice, the first entry's
                                // device, not on the selected area's entry. A key that matches no
                                // case leaves the checkbox unchanged.
                                switch (tempList[0].MainDevice)
                                {
                                    // For this group the selected area's ShowName decides: a name
                                    // containing "Front" unchecks CheckBox_ShowBack, and any other
                                    // name checks it.
                                    case "10DE1B0636011462":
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
                                    case "10DE1B8033611462":
                                    case "10DE1B80336A1462":
                                    case "10DE1B8133031462":
                                    case "10DE1B8133051462":
                                    case "10DE1B81330C1462":
                                    case "10DE1B81330D1462":
                                    case "10DE1B82C3011462":
                                    case "10DE1B82C3021462":
                                    case "10DE1B82C3031462":
                                    case "10DE1B82330F1462":
                                    case "10DE1B82C3001462":
                                    case "10DE1B82C3051462":
                                    case "10DE1B82C3061462":
                                    case "10DE1C0632891462":
                                    case "10DE1C06328A1462":
                                    case "100267DF34171462MSV34113F0":
                                    case "100267DF34171462MSV34113F1":
                                    case "100267DF34171462MSV34113F2":
                                    case "100267DF34161462MSV34113F3":
                                    case "100267DF34161462MSV34113F4":
                                    case "100267DF34161462MSV34113F5":
                                    case "100267DF34191462MSV34130F0":
                                    case "100267DF34191462MSV34130F1":
                                    case "100267DF34191462MSV34130F2":
                                        // The ternary is the negation of the IndexOf test:
                                        // IsChecked becomes true exactly when "Front" is absent
                                        // from ShowName.
                                        CheckBox_ShowBack.IsChecked = (tempList[(sender as ComboBox).SelectedIndex].ShowName.IndexOf("Front") > -1) ? false : true;
                                        break;
                                    // This group tests for "Side" instead of "Front", so here a
                                    // side-named area is the one that unchecks the back view.
                                    case "10DE1B0636601462":
                                    case "10DE1B0636611462":
                                    case "10DE1B0636621462":
                                    case "10DE1B0636641462":
                                    case "10DE1B06120F10DE":
                                        CheckBox_ShowBack.IsChecked = (tempList[(sender as ComboBox).SelectedIndex].ShowName.IndexOf("Side") > -1) ? false : true;
                                        break;
                                    // Same "Front" rule as the first group, kept as a separate
                                    // case list.
                                    case "10DE1B06360B1462":
                                    case "10DE1B06360C1462":
                                    case "10DE1B06360D1462":
                                        CheckBox_ShowBack.IsChecked = (tempList[(sender as ComboBox).SelectedIndex].ShowName.IndexOf("Front") > -1) ? false : true;
                                        break;
                                }
                            }
                            # region 亮度、速度及顏色的應用
                            // The first brightness button's IsEnabled decides for the whole group.
                            // When it is disabled, no brightness button is touched and all keep
                            // their earlier states.
                            if (listBrightLevel[0].IsEnabled)
                            {
                                // 起始值先清除原始狀態
                                for (int i = 0; i < listBrightLevel.Count; i++)
                                {
                                    // Every button is unchecked first, so that after the branch
                                    // below exactly one brightness button is checked.
                                    listBrightLevel[i].IsChecked = false;
                                }
                                // 如果設定為零!?先不要閃~以免使用者沒有顯示風扇
                                if (tempList[(sender as ComboBox).SelectedIndex].Brightness[1] == 0 )
                                {
                                    // A stored brightness of zero maps to the fifth button (index
                                    // 4), so listBrightLevel needs at least five entries for this
                                    // branch.
                                    listBrightLevel[4].IsChecked = true;
                                }
                                else
                                {
                                    // Otherwise a stored level n checks button n - 1; for example,
                                    // a Brightness[1] of 3 checks listBrightLevel[2]. Only element
                                    // 1 of the Brightness array is read.
                                    listBrightLevel[tempList[(sender as ComboBox).SelectedIndex].Brightness[1] - 1].IsChecked = true;
                                }
                            }

                            // As with brightness, the first speed button's IsEnabled decides
                            // whether the speed group is updated at all.
                            if (listSpeedLevel[0].IsEnabled)
                            {
                                // 起始值先清除原始狀態
                                for (int i = 0; i < listBrightLevel.Count; i++)
                                {
                                    // Only speed buttons 0 through 2 are cleared, whatever the
                                    // loop's length.
                                    if (i <= 2)
                                    {
                                        listSpeedLevel[i].IsChecked = false;
                                    }
                                }
                                // 速度有零，所以如果設定出來是零，就是慢的速度
                                if (tempList[(sender as ComboBox).SelectedIndex].Speed[1] == 0)
                                {
                                    // Zero lands on index 1, the same button a stored speed of 2
                                    // selects.
                                    listSpeedLevel[1].IsChecked = true;
                                }
                                else
                                {
                                    // Stored speed n checks button n - 1. So 1 checks index 0,
                                    // both 2 and 0 check index 1, and 3 checks index 2.
                                    listSpeedLevel[tempList[(sender as ComboBox).SelectedIndex].Speed[1] - 1].IsChecked = true;
                                }
                            }
                            
                            // 不論是一般彩色或彩虹色都不執行底下的目的是為了設定風扇類固燈效
                            if (bSevenColor == false && bRainbowColor == false)
                            {
                                // Only the first element of Chipest is read; a chipset other than
                                // ASIC matches no case and nothing happens.
                                switch (tempList[(sender as ComboBox).SelectedIndex].Chipest[0])
                                {
                                    case SyncData.EnumChipest.ASIC:
                                        // The device type likewise comes from the first DeviceName
                                        // element only.
                                        switch (tempList[(sender as ComboBox).SelectedIndex].DeviceName[0])
                                        {
                                            // Fan areas are left alone here; in this mode the
                                            // ComboBox_Effect case decides their palette per
                                            // style.
                                            case SyncData.EnumDeviceName.FAN:
                                                break;
                                            default:
                                                ColorPaletteEnable(false);
                                                break;
                                        }
                                        break;
                                }
                            }
                            // The RGB text boxes always show the area's stored RGBValue, whatever
                            // the mode or chipset. Elements 0, 1 and 2 go to the R, G and B boxes.
                            TextBox_ColorR.Text = tempList[(sender as ComboBox).SelectedIndex].RGBValue[0].ToString();
                            TextBox_ColorG.Text = tempList[(sender as ComboBox).SelectedIndex].RGBValue[1].ToString();
                            TextBox_ColorB.Text = tempList[(sender as ComboBox).SelectedIndex].RGBValue[2].ToString();
                            # endregion
                            // Called only after every control in this case has been updated, so
                            // anything it reads from them reflects the newly selected area.
                            SetAnimation();
                            break;
                        // Effect case, run on a user pick and possibly also from the SelectedIndex
                        // assignment in the area case. The style is looked up as
                        // tempList[ComboBox_Aera.SelectedIndex].Style at the effect position, so
                        // the area box must already hold a valid selection.
                        case "ComboBox_Effect":
                            // Only StyleIndex is stored back, and only into App.CurrentStatus, not
                            // into List_PartItem. The status object must not be null here; the
                            // area case creates one on every area selection.
                            App.CurrentStatus.StyleIndex = (sender as ComboBox).SelectedIndex;
                            // Three exclusive branches follow. bSevenColor is tested first, so if
                            // both flags were set only the seven-color rules would apply.
                            if (bSevenColor)
                            {
                                // In seven-color mode only the swatch list is switched, never the
                                // palette. N_Disable and G_PELRAVELStar2 disable every swatch, and
                                // any other style enables them all.
                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                {
                                    case SyncData.EnumStyle.N_Disable:
                                    case SyncData.EnumStyle.G_PELRAVELStar2:
                                        for (int i = 0; i < listColor.Count; i++)
                                        {
                                            listColor[i].IsEnabled = false;
                                        }
                                        break;
                                    default:
                                        for (int i = 0; i < listColor.Count; i++)
                                        {
                                            listColor[i].IsEnabled = true;
                                        }
                                        break;
                                }
                            }
                            else if (bRainbowColor)
                            {
                                // In rainbow mode the rules depend on the selected area's first
                                // chipset entry. A chipset without a case here leaves swatches and
                                // palette unchanged.
                                switch (tempList[ComboBox_Aera.SelectedIndex].Chipest[0])
                                {
                                    // ASIC_ZXS areas keep their current swatch and palette state
                                    // in rainbow mode.
                                    case SyncData.EnumChipest.ASIC_ZXS:
                                        break;

                                    // Effect positions fall into three bands: 0 to 5, 6 to 8, and
                                    // 9 upward. These are positions in the effect box, not
                                    // EnumStyle values, so changing StyleText order changes which
                                    // band an effect falls in. This chipset never calls
                                    // ColorPaletteEnable.
                                    case SyncData.EnumChipest.IO1:// ITE Chipset 5216/5216A
                                        // Positions 0 to 5: swatch 0 is disabled and every other
                                        // swatch enabled.
                                        if ((sender as ComboBox).SelectedIndex < 6)
                                        {
                                            listColor[0].IsEnabled = false;
                                            for (int i = 1; i < listColor.Count; i++)
                                            {
                                                listColor[i].IsEnabled = true;
                                            }
                                            // If the current selection is the swatch just disabled
                                            // (iColorSelect 0), selection moves to swatch 1. The
                                            // click handler is called directly with null event
                                            // arguments to reuse its selection logic. Any other
                                            // selection is kept as it is.
                                            if (App.main_window.iColorSelect == 0)
                                            {
                                                pathColor_MouseLeftButtonUp(listColor[1], null);
                                            }
                                        }
                                        else if ((sender as ComboBox).SelectedIndex < 9)
                                        {
                                            // Positions 6 to 8: swatch 0 is the only usable one.
                                            // It is enabled and selected before the other swatches
                                            // are disabled.
                                            listColor[0].IsEnabled = true;
                                            pathColor_MouseLeftButtonUp(listColor[0], null);
                                            for (int i = 1; i < listColor.Count; i++)
                                            {
                                                listColor[i].IsEnabled = false;
                                            }
                                        }
                                        else
                                        {
                                            // Position 9 and above: all swatches are enabled.
                                            for (int i = 0; i < listColor.Count; i++)
                                            {
                                                listColor[i].IsEnabled = true;
                                            }
                                            // With RGBMode on, swatch 0 is selected. Otherwise the
                                            // previous selection is kept, except that 0 becomes 1.
                                            // Example: iColorSelect 3 reselects listColor[3], and
                                            // iColorSelect 0 selects listColor[1].
                                            if (tempList[ComboBox_Aera.SelectedIndex].RGBMode == true)
                                            {
                                                pathColor_MouseLeftButtonUp(listColor[0], null);
                                            }
                                            else
                                            {
                                                // The click handler runs even when the chosen index
                                                // equals the current one, so its logic is applied
                                                // again for the new effect.
                                                pathColor_MouseLeftButtonUp(listColor[((App.main_window.iColorSelect == 0) ? 1 : App.main_window.iColorSelect)], null);
                                            }
                                        }
                                        break;
                                    // Same three bands as the chipset above, with two differences.
                                    // An area whose ShowName contains "Front" only gets its
                                    // palette disabled, with its swatches untouched. Every other
                                    // area ends with the palette enabled.
                                    case SyncData.EnumChipest.IO5:// ITE Chipest 5702
                                        if (tempList[ComboBox_Aera.SelectedIndex].ShowName.IndexOf("Front") > -1)
                                        {
                                            ColorPaletteEnable(false);
                                        }
                                        else
                                        {
                                            // The band tests and swatch handling below match the
                                            // IO1 case line for line.
                                            if ((sender as ComboBox).SelectedIndex < 6)
                                            {
                                                listColor[0].IsEnabled = false;
                                                for (int i = 1; i < listColor.Count; i++)
                                                {
                                                    listColor[i].IsEnabled = true;
                                                }
                                                if (App.main_window.iColorSelect == 0)
                                                {
                                                    pathColor_MouseLeftButtonUp(listColor[1], null);
                                                }
                                            }
                                            else if ((sender as ComboBox).SelectedIndex < 9)
                                            {
                                                // Swatch 0 is enabled and selected before the others
                                                // are disabled, as in the IO1 case.
                                                listColor[0].IsEnabled = true;
                                                pathColor_MouseLeftButtonUp(listColor[0], null);
                                                for (int i = 1; i < listColor.Count; i++)
                                                {
                                                    listColor[i].IsEnabled = false;
                                                }
                                            }
                                            else
                                            {
                                                for (int i = 0; i < listColor.Count; i++)
                                                {
                                                    listColor[i].IsEnabled = true;
                                                }
                                                // RGBMode on selects swatch 0; off keeps the
                                                // selection, mapping 0 to 1.
                                                if (tempList[ComboBox_Aera.SelectedIndex].RGBMode == true)
                                                {
                                                    pathColor_MouseLeftButtonUp(listColor[0], null);
                                                }
                                                else
                                                {
                                                    pathColor_MouseLeftButtonUp(listColor[((App.main_window.iColorSelect == 0) ? 1 : App.main_window.iColorSelect)], null);
                                                }
                                            }
                                            // Enabled after the swatch selection, for every band,
                                            // including 6 to 8 where only swatch 0 is usable.
                                            ColorPaletteEnable(true);
                                        }
                                        break;
                                    // VIA areas: a "Front" area disables the palette and leaves
                                    // the swatches as they were.
                                    case SyncData.EnumChipest.VIA:
                                        if (tempList[ComboBox_Aera.SelectedIndex].ShowName.IndexOf("Front") > -1)
                                        {
                                            ColorPaletteEnable(false);
                                        }
                                        else
                                        {
                                            // Effect position 0 also disables the palette and
                                            // leaves the swatches untouched.
                                            if ((sender as ComboBox).SelectedIndex == 0)
                                            {
                                                ColorPaletteEnable(false);
                                            }
                                            else
                                            {
                                                // pathColor0 is switched directly. Position 1
                                                // disables it, and positions 2 and above enable it.
                                                pathColor0.IsEnabled = ((sender as ComboBox).SelectedIndex < 2) ? false : true;
                                                // With RGBMode on, position 1 selects swatch 1 and
                                                // enables the palette, while positions 2 and up
                                                // select swatch 0 and disable the palette.
                                                if (tempList[ComboBox_Aera.SelectedIndex].RGBMode == true)
                                                {
                                                    if ((sender as ComboBox).SelectedIndex < 2)
                                                    {
                                                        pathColor_MouseLeftButtonUp(listColor[1], null);
                                                        ColorPaletteEnable(true);
                                                    }
                                                    else
                                                    {
                                                        pathColor_MouseLeftButtonUp(listColor[0], null);
                                                        ColorPaletteEnable(false);
                                                    }
                                                }
                                                else
                                                {
                                                    // With RGBMode off, a selection on swatch 0 moves to
                                                    // swatch 1 and the palette is enabled, whatever the
                                                    // position.
                                                    if (App.main_window.iColorSelect == 0)
                                                    {
                                                        pathColor_MouseLeftButtonUp(listColor[1], null);
                                                    }
                                                    ColorPaletteEnable(true);
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                // 關燈、閃爍及平滑的時候不執行，模式關燈要關閉顏色；其他模式打開顏色調色板
                                switch (tempList[ComboBox_Aera.SelectedIndex].Chipest[0])
                                {
                                    // IO2 and IO3 areas never get the palette in this mode,
                                    // whatever the effect.
                                    case SyncData.EnumChipest.IO2:
                                    case SyncData.EnumChipest.IO3:
                                        ColorPaletteEnable(false);
                                        break;
                                    // ASIC areas: only fan devices can get the palette, and then
                                    // only for some styles.
                                    case SyncData.EnumChipest.ASIC: // Intel Chipset
                                        switch (tempList[ComboBox_Aera.SelectedIndex].DeviceName[0])
                                        {
                                            case SyncData.EnumDeviceName.FAN: // Intel ICH LPC fan
                                                // This key is the selected area's MainDevice, unlike
                                                // the default branch below, which reads tempList[0].
                                                switch (tempList[ComboBox_Aera.SelectedIndex].MainDevice)
                                                {
                                                    // These two device keys keep the palette off for
                                                    // every style.
                                                    case "MS-7B24_2": // "MAG B250 TOMAHAWK"
                                                    case "MS-7B27_1":// MAG B250M MORTAR ARCTIC
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        // Other fan devices enable the palette for six
                                                        // styles: N_Steady, N_Breathing, N_Flashing,
                                                        // N_DoubleFlashing, N_Flow and E_ColorShift. Any
                                                        // other style turns it off.
                                                        switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                        {
                                                            case SyncData.EnumStyle.N_Steady:
                                                            case SyncData.EnumStyle.N_Breathing:
                                                            case SyncData.EnumStyle.N_Flashing:
                                                            case SyncData.EnumStyle.N_DoubleFlashing:
                                                            case SyncData.EnumStyle.N_Flow:
                                                            case SyncData.EnumStyle.E_ColorShift:
                                                                ColorPaletteEnable(true);
                                                                break;
                                                            default:
                                                                ColorPaletteEnable(false);
                                                                break;
                                                        }
                                                        break;
                                                }
                                                break;
                                            // Any ASIC device that is not a fan has its palette
                                            // turned off.
                                            default:
                                                ColorPaletteEnable(false);
                                                break;
                                        }
                                        break;
                                    // VIA2 uses the same "Front" and position 0 tests as VIA in
                                    // rainbow mode but never touches the swatches. The palette is
                                    // on for any later position of an area that is not a front
                                    // one.
                                    case SyncData.EnumChipest.VIA2:
                                        if (tempList[ComboBox_Aera.SelectedIndex].ShowName.IndexOf("Front") > -1)
                                        {
                                            ColorPaletteEnable(false);
                                        }
                                        else if ((sender as ComboBox).SelectedIndex == 0)
                                        {
                                            ColorPaletteEnable(false);
                                        }
                                        else
                                        {
                                            ColorPaletteEnable(true);
                                        }
                                        break;
                                    // Every other chipset is looked up by the first tempList
                                    // entry's MainDevice. Each group either lists the styles that
                                    // turn the palette off and enables it otherwise, or lists the
                                    // styles that turn it on and disables it otherwise. A
                                    // MainDevice with no case leaves the palette as it was.
                                    default:
                                        switch (tempList[0].MainDevice)
                                        {
                                            // This group of board names uses an off-list:
                                            // N_Disable, P_Flow and the generated animations below
                                            // disable the palette, and every other style enables
                                            // it.
                                            case "X299 GAMING M7 ACK":
                                            case "X299 XPOWER GAMING AC":
                                            case "X299 SLI PLUS":
                                            case "X299 GAMING PRO CARBON":
                                            case "X299 GAMING PRO CARBON AC":
                                            case "Z270 GODLIKE GAMING PRO CARBON":
                                            case "Z370 GODLIKE GAMING":
                                            case "X299 TOMAHAWK":
                                            case "X299 TOMAHAWK AC":
                                            case "X299 TOMAHAWK ARCTIC":
                                            case "X299 TOMAHAWK ARCTIC AC":
                                            case "X299M GAMING PRO CARBON AC":
                                            case "X399 GAMING PRO CARBON AC":
                                            case "X399 SLI PLUS":
                                            case "Z370 GAMING CARBON":
                                            case "Z370 GAMING M5":
                                            case "Z370 KRAIT GAMING":
                                            case "Z370 SLI PLUS":
                                            case "Z370 TOMAHAWK":
                                            case "Z370 GAMING PRO CARBON":
                                            case "Z370 GAMING PRO CARBON AC":
                                            case "Z370I GAMING PRO CARBON AC":
                                            case "Z370 Gaming Aegis Ti3":
                                            case "B360 Gaming Aegis 3 8":
                                            case "MS-7B16_1":
                                                // Example: if the area's Style at the effect
                                                // position is G_Fire the palette goes off; if it is
                                                // N_Steady, which is not listed, the palette goes
                                                // on.
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Disable:
                                                    case SyncData.EnumStyle.P_Flow:
                                                    case SyncData.EnumStyle.G_ColorCycle:
                                                    case SyncData.EnumStyle.G_PELRAVELStar2:
                                                    case SyncData.EnumStyle.G_Rainbow:
                                                    case SyncData.EnumStyle.G_Planetary:
                                                    case SyncData.EnumStyle.G_Lightning:
                                                    case SyncData.EnumStyle.G_Fire:
                                                    case SyncData.EnumStyle.G_Laser:
                                                    case SyncData.EnumStyle.G_Stack:
                                                    case SyncData.EnumStyle.G_DoubleMeteor:
                                                    case SyncData.EnumStyle.G_Energy:
                                                    case SyncData.EnumStyle.G_WhirlWind:
                                                    case SyncData.EnumStyle.G_Crossing:
                                                    case SyncData.EnumStyle.G_NightRider:
                                                    case SyncData.EnumStyle.G_Marquee:
                                                    case SyncData.EnumStyle.G_Drop:
                                                    case SyncData.EnumStyle.G_Clock:
                                                    case SyncData.EnumStyle.G_Visor:
                                                    case SyncData.EnumStyle.G_Lava:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;

                                            // On-list of four styles for these two keys: N_Flow,
                                            // E_ColorShift, H_Breathing and H_Flashing. Every
                                            // other style turns the palette off.
                                            case "Z370 Gaming Infinite X":
                                            case "B360 Gaming Infinite A":
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Flow:
                                                    case SyncData.EnumStyle.E_ColorShift:
                                                    case SyncData.EnumStyle.H_Breathing:
                                                    case SyncData.EnumStyle.H_Flashing:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                }
                                                break;

                                            // Only N_Steady enables the palette for these two
                                            // keys.
                                            case "H310 Gaming Nightblade MI3 8":
                                            case "H310 Gaming Trident3":
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Steady:// 平滑
                                                        ColorPaletteEnable(true);
                                                        break;

                                                    default:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                }
                                                break;

                                            // Same N_Steady-only rule, kept as its own case for
                                            // this key.
                                            case "VID_2516&PID_003B":// Cooler Master Storm Trigger Z Mouse
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Steady:// 平滑
                                                        ColorPaletteEnable(true);
                                                        break;

                                                    default:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                }
                                                break;

                                            // Off-list of four styles: N_Disable, N_Dream, P_Monop
                                            // and N_Wave. Every other style enables the palette.
                                            case "VID_28DA&PID_1101":// G.Skill Ripjaws M.2
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Disable:// 關閉
                                                    case SyncData.EnumStyle.N_Dream:// 夢幻模式
                                                    case SyncData.EnumStyle.P_Monop:
                                                    case SyncData.EnumStyle.N_Wave:// 漩渦
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    // Listing N_Meteor beside default has the same
                                                    // effect as leaving it out: meteor enables the
                                                    // palette like any unlisted style.
                                                    case SyncData.EnumStyle.N_Meteor:// 流星
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;

                                            // Off-list for these two keys: N_Disable, E_Rainbow,
                                            // P_Flow, N_Meteor, N_Stack and N_RGBMixed. Everything
                                            // else turns the palette on.
                                            case "VID_1B1C&PID_1B20":// Corsair Hydro H100i Pro RGB
                                            case "VID_1B1C&PID_1B2D":// CORSAIR LINK COMMANDER PRO
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Disable:// 關閉
                                                    case SyncData.EnumStyle.E_Rainbow:
                                                    case SyncData.EnumStyle.P_Flow:
                                                    case SyncData.EnumStyle.N_Meteor:
                                                    case SyncData.EnumStyle.N_Stack:
                                                    case SyncData.EnumStyle.N_RGBMixed:// RGB混合
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;

                                            // Off-list of three styles for these two keys:
                                            // N_Disable, P_Flow and P_Monop.
                                            case "VID_0D22&PID_0B70":// Patriot Viper Gaming V760 MUS
                                            case "VID_0D22&PID_0B80":// Patriot Viper Gaming V770 MUS
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Disable:// 關閉
                                                    case SyncData.EnumStyle.P_Flow:// RGB揮灑
                                                    case SyncData.EnumStyle.P_Monop:// 二次元
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;

                                            // On-list: only N_Steady and N_Dream enable the
                                            // palette.
                                            case "VID_0DB0&PID_0B40":
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Steady:// 平滑
                                                    case SyncData.EnumStyle.N_Dream:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                }
                                                break;

                                            // Off-list of five styles, including N_Sparkle and
                                            // N_Spring.
                                            case "VID_0DB0&PID_0B50":
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Disable:
                                                    case SyncData.EnumStyle.P_Flow:
                                                    case SyncData.EnumStyle.N_Wave:
                                                    case SyncData.EnumStyle.N_Sparkle:
                                                    case SyncData.EnumStyle.N_Spring:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;

                                            // On-list: N_Steady, N_Breathing and N_Flashing.
                                            case "VID_0DB0&PID_0D20":
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Steady:// 平滑
                                                    case SyncData.EnumStyle.N_Breathing:
                                                    case SyncData.EnumStyle.N_Flashing:
                                                        ColorPaletteEnable(true);
                                                        break;

                                                    default:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                }
                                                break;

                                            // Off-list of four styles shared by three keys:
                                            // N_Disable, N_Wave, E_Rainbow and N_RGBMixed.
                                            case "VID_28DA&PID_3101":// G.Skill Trident Z RGB
                                            case "VID_1B1C&PID_1B1E":// CORSAIR VENGEANCE RGB
                                            case "VID_1B1C&PID_1B34":// CORSAIR VENGEANCE RGB PRO
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Disable:// 關閉
                                                    case SyncData.EnumStyle.N_Wave:// 漩渦
                                                    case SyncData.EnumStyle.E_Rainbow:
                                                    case SyncData.EnumStyle.N_RGBMixed:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;

                                            // Off-list of N_Disable, P_Flow and N_Wave for three
                                            // keys, the same list used for the "DRAM" key below.
                                            case "VID_0D22&PID_0D60":// Patriot Signature 4.0
                                            case "VID_0D22&PID_0D7A":
                                            case "VID_0D22&PID_0D70":// Patriot Viper Gaming V330
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Disable:// 關閉
                                                    case SyncData.EnumStyle.P_Flow:
                                                    case SyncData.EnumStyle.N_Wave:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;
                                            // These keys are plain names rather than VID/PID
                                            // strings, so MainDevice holds both forms. Their
                                            // off-list has eleven styles.
                                            case "ZADAK511 SHIELD RGB DDR4":// ZADAK511 SHIELD RGB DDR4
                                            case "HyperX DIMM":// HyperX DIMM
                                            case "CORSAIR VENGEANCE RGB":// CORSAIR VENGEANCE RGB
                                            case "GALAX GAMER III Aurora RGB":// GALAX GAMER III Aurora RGB
                                            case "Ballistix Tracer":// Ballistix Tracer
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Disable:// 關閉
                                                    case SyncData.EnumStyle.E_Rainbow:
                                                    case SyncData.EnumStyle.P_Flow:
                                                    case SyncData.EnumStyle.N_Ripple:
                                                    case SyncData.EnumStyle.N_Wave:// 漩渦
                                                    case SyncData.EnumStyle.N_RGBMixed:
                                                    case SyncData.EnumStyle.N_Bounce:
                                                    case SyncData.EnumStyle.N_Gradient:
                                                    case SyncData.EnumStyle.N_Pulse:
                                                    case SyncData.EnumStyle.N_Twinkle:
                                                    case SyncData.EnumStyle.N_Heartbeat:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;
                                            // A shorter off-list of three styles: N_Disable,
                                            // P_Flow and N_RGBMixed.
                                            case "HyperX Pradator DDR4 RGB":// HyperX Pradator DDR4 RGB
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Disable:// 關閉
                                                    case SyncData.EnumStyle.P_Flow:
                                                    case SyncData.EnumStyle.N_RGBMixed:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;
                                            // Same three-style off-list as the three-key group
                                            // above.
                                            case "DRAM":// DRAM
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Disable:// 關閉
                                                    case SyncData.EnumStyle.P_Flow:
                                                    case SyncData.EnumStyle.N_Wave:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;
                                            // Off-list that uses P_Monop in place of P_Flow,
                                            // together with N_Disable and N_Wave.
                                            case "VID_0D22&PID_2871":// Patriot Viper RGB Extended Edition
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Disable:// 關閉
                                                    case SyncData.EnumStyle.P_Monop:// 舞動
                                                    case SyncData.EnumStyle.N_Wave:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;
                                            // Off-list of only N_Disable and N_Wave. The SSD key
                                            // and the six-key group below use the same pair.
                                            case "VID_2516&PID_0053":// Cooler Master Storm Mizar Mouse
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Disable:// 關閉
                                                    case SyncData.EnumStyle.N_Wave:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;
                                            // Off-list of N_Disable, N_Flow and P_Flow; this is
                                            // the only group in this switch that turns the palette
                                            // off for N_Flow.
                                            case "VID_1FC9&PID_000B":// Ducky
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Disable:// 關閉
                                                    case SyncData.EnumStyle.N_Flow:// 揮灑
                                                    case SyncData.EnumStyle.P_Flow:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;
                                            // On-list of five styles: the four basic steady,
                                            // breathing and flashing styles plus G_PELRAVELStar1.
                                            case "VID_0DB0&PID_0537":
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Steady:// 平滑
                                                    case SyncData.EnumStyle.N_Breathing:
                                                    case SyncData.EnumStyle.N_Flashing:
                                                    case SyncData.EnumStyle.N_DoubleFlashing:
                                                    case SyncData.EnumStyle.G_PELRAVELStar1:// MSI星
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                }
                                                break;
                                            // On-list of sixteen M_ styles. Any other style,
                                            // including an M_ style not listed here, turns the
                                            // palette off.
                                            case "VID_0DB0&PID_48D1":
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.M_Pearl:// Pearl
                                                    case SyncData.EnumStyle.M_Fade:// Fade
                                                    case SyncData.EnumStyle.M_Strike:// Strike
                                                    case SyncData.EnumStyle.M_Flowing:// Flowing
                                                    case SyncData.EnumStyle.M_Flash:// Flash
                                                    case SyncData.EnumStyle.M_Back:// Back
                                                    case SyncData.EnumStyle.M_Wing:// Wing
                                                    case SyncData.EnumStyle.M_Lightning:// Lightning
                                                    case SyncData.EnumStyle.M_CombatArms:// Combat Arms
                                                    case SyncData.EnumStyle.M_Christmas:// Christmas
                                                    case SyncData.EnumStyle.M_Sensor:// Sensor
                                                    case SyncData.EnumStyle.M_Single:// Single
                                                    case SyncData.EnumStyle.M_Jarvis:// Jarvis
                                                    case SyncData.EnumStyle.M_Mystic:// Mystic
                                                    case SyncData.EnumStyle.M_PELRAVELStar:
                                                    case SyncData.EnumStyle.M_Breathing:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                }
                                                break;
                                            // Off-list of N_Disable and N_Wave.
                                            case "ZADAK511 SHIELD RGB Dual Interface SSD":// ZADAK511 SHIELD RGB Dual Interface SSD
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Disable:// 關閉
                                                    case SyncData.EnumStyle.N_Wave:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;
                                            // Six keys sharing the N_Disable and N_Wave off-list.
                                            case "VID_1532&PID_0221":// VID_1532&PID_0221
                                            case "VID_1B1C&PID_0A17":
                                            case "VID_1532&PID_0060":
                                            case "VID_1B1C&PID_0A34":
                                            case "VID_1532&PID_0C00":
                                            case "VID_1532&PID_0510":
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Disable:// 關閉
                                                    case SyncData.EnumStyle.N_Wave:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;
                                            // Like the six-style off-list of the two-key group
                                            // earlier, but without N_Stack, so N_Stack enables the
                                            // palette for this key.
                                            case "VID_1B1C&PID_1B3B":
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.E_Rainbow:
                                                    case SyncData.EnumStyle.P_Flow:
                                                    case SyncData.EnumStyle.N_Meteor:
                                                    case SyncData.EnumStyle.N_RGBMixed:// RGB混合
                                                    case SyncData.EnumStyle.N_Disable:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(true);
                                                        break;
                                                }
                                                break;
                                            // On-list of N_Steady alone.
                                            case "VID_1038&PID_1507":
                                                switch (tempList[ComboBox_Aera.SelectedIndex].Style[(sender as ComboBox).SelectedIndex])
                                                {
                                                    case SyncData.EnumStyle.N_Steady:// 平滑
                                                        ColorPaletteEnable(true);
                                                        break;
                                                    default:
                                                        ColorPaletteEnable(false);
                                                        break;
                                                }
                                                break;
                                        }
                                        break;
                                }
                            }
                            // Runs after every effect change, including the branches that changed
                            // no control.
                            SetAnimation();
                            break;
                        // Profile case: it runs only while bInitialProfile is false, so changing
                        // the profile box while that flag is true neither reads nor applies a
                        // profile.
                        case "ComboBox_Profile":
                            if (bInitialProfile == false)
                            {
                                string sData;
                                // The key name drops the first 13 characters of SyncSelectStyle,
                                // so that string must be at least 13 characters long or Substring
                                // throws ArgumentOutOfRangeException. Exactly 13 characters gives
                                // an empty prefix.
                                sData = App.uc_main.SyncSelectStyle.Substring(13) + "_Profile 0";
                                // Profile numbers are one-based and follow a literal 0. Position 0
                                // gives "_Profile 01" and position 8 gives "_Profile 09", but
                                // position 9 gives "_Profile 010", not "_Profile 10".
                                sData += ((sender as ComboBox).SelectedIndex + 1).ToString();
                                // Reads the value under the "LED" key through PellaTia.CRegistry,
                                // and the result replaces the key name held in sData.
                                sData = PellaTia.CRegistry.GetKeyValue("LED", sData);// sData=0111
                                // An empty result skips both parsing and applying, leaving the
                                // current state as it is.
                                if (sData != "")
                                {
                                    // ApplyProfile receives no arguments, so it is called only
                                    // after ParseProfile has handled the stored string.
                                    ParseProfile(sData);
                                    App.main_window.ApplyProfile();
                                }
                            }
                            // Unlike the area and effect cases, the profile case does not call
                            // SetAnimation.
                            break;
                    }
                }
            }
        }
    }
}
