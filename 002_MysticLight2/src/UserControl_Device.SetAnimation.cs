/*
 * Sends the user's current lighting choice to the preview panel that draws the selected device.
 * SetAnimation reads the first entry of tempList, the selected indices of ComboBox_Aera and
 * ComboBox_Effect, the colors in uc_color.Array_ColorValue and the bAllSync flag. It picks a panel
 * by ItemType first, and otherwise by an exact match on MainDevice, with a second match on
 * App.mb_control.MB_Info.Market for two device values. Most panels take the sync flag, area index,
 * effect index and colors; others take the device string, the Style entry picked by the effect
 * index, and the colors. Some groups drive a front and a back panel together, a few add a flag
 * built from bRainbowColor and App.main_window.iColorSelect, and nothing runs while bParse is set.
 */
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace MysticLight2
{
    /// <summary>
    /// UserControl_Device.xaml 的互動邏輯
    /// </summary>
    public partial class UserControl_Device : UserControl
    {
        /// <summary>
        /// Returns nothing; its only effect is one or two SetStyleEffect calls on the panels chosen
        /// from the current selection. Only tempList[0] is read, so the list must hold at least one
        /// entry. Every value is read at call time, so the call must come after the combo boxes,
        /// the color array and the flags hold the values to preview.
        /// </summary>
        public void SetAnimation()
        {
            // While bParse is true the method returns at once, so no panel is updated and nothing
            // is indexed. Another call after bParse is cleared is needed before the current
            // selection shows.
            if (bParse) return;
            // ItemType is checked before MainDevice, so an entry whose ItemType is exactly "S01"
            // always goes to Panel_SLI, whatever MainDevice holds. String == in C# is ordinal and
            // case-sensitive, so a lower-case "s01" falls through to the switch below.
            if (tempList[0].ItemType == "S01")
            {
                // Panel_SLI gets the common four-argument form: the sync flag, the selected area
                // index, the selected effect index and the color array, all passed unchanged.
                Panel_SLI.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
            }
            else
            {
                // Matching is on the exact MainDevice string of the first list entry. A string
                // switch compares ordinally, so a value that differs only in case or spacing
                // matches no label. Several labels may share one panel, and C# does not let a
                // label repeat, so each string maps to exactly one branch.
                switch (tempList[0].MainDevice)
                {
                    // Every board branch from here through the MS- style labels uses the same
                    // four-argument SetStyleEffect call and differs only in the target panel. To
                    // add a board, add a label and point it at its panel with the same arguments.
                    case "X299 GAMING M7 ACK":
                        Panel_7A90_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "X299 XPOWER GAMING AC":
                        Panel_7A91_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "X299 SLI PLUS":
                        Panel_7A93_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    // Two labels stacked on one branch get identical handling. C# only allows this
                    // stacking when the earlier label has no statements of its own.
                    case "X299-S01":
                    case "X299 RAIDER":
                        Panel_7A94_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "X299M-A PRO":
                        Panel_7B40_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370 PC PRO":
                        Panel_7B49_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370 GAMING PLUS":
                        Panel_7B61_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370M MORTAR":
                        Panel_7B54_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370M GAMING PRO AC":
                        Panel_7B44_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370-S01":
                        // Panel_7B48_1S, Panel_7B48_1 and Panel_7B48_1OC are three separate panels
                        // reached by three separate labels. Pairing a label with the wrong suffix
                        // would draw the wrong panel without any error.
                        Panel_7B48_1S.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370-A PRO":
                        Panel_7B48_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370-OC PRO":
                        Panel_7B48_1OC.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370 OC GAMING":
                        Panel_7B73_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "X299 GAMING PRO CARBON":
                    case "X299 GAMING PRO CARBON AC":
                        Panel_7A95_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z270 GODLIKE GAMING PRO CARBON":
                    case "Z370 GODLIKE GAMING":
                        Panel_7A98_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "X299 TOMAHAWK":
                    case "X299 TOMAHAWK AC":
                        Panel_7B05_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "X299M GAMING PRO CARBON AC":
                        Panel_7B06_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "X399 GAMING PRO CARBON AC":
                        Panel_7B09_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "X399 SLI PLUS":
                        Panel_7B09_2.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "X299 TOMAHAWK ARCTIC":
                    case "X299 TOMAHAWK ARCTIC AC":
                        Panel_7B05_2.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370 GAMING M5":
                        Panel_7B58_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370 KRAIT GAMING":
                        Panel_7B46_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370 SLI PLUS":
                        Panel_7B46_2.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370 TOMAHAWK":
                        Panel_7B47_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370 GAMING CARBON":
                        Panel_7B45_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370 GAMING PRO CARBON":
                    case "Z370 GAMING PRO CARBON AC":
                        Panel_7B45_2.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370I GAMING PRO CARBON AC":
                        Panel_7B43_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    // The labels in this group use mixed case, unlike most labels above. Because
                    // matching is exact, MainDevice must carry the same casing to land here.
                    case "Z370 Gaming Infinite X":
                    case "B360 Gaming Infinite A":
                        Panel_B916_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "Z370 Gaming Aegis Ti3":
                        Panel_B917_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "B360 Gaming Aegis 3 8":
                        Panel_B918_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "H310 Gaming Nightblade MI3 8":
                        Panel_B919_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "H310 Gaming Trident3":
                        Panel_B920_1.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    // From here the labels are MS- style strings with a suffix after the
                    // underscore, and each suffix selects its own panel. For example, the labels
                    // ending _2 and _3 on this number go to different panels.
                    case "MS-7B22_2":
                        Panel_7B22_2_H370.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "MS-7B22_3":
                        Panel_7B22_3_B360.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "MS-7B53_1":
                        // For this MainDevice the panel is chosen by a second exact match on
                        // App.mb_control.MB_Info.Market. That value comes from the application
                        // object rather than from tempList, so it must already be set when this
                        // runs. Example: a Market equal to either of the first two labels goes to
                        // Panel_7B53_1_B360M_VH, the third label goes to Panel_7B53_1_B360M_WIND,
                        // and anything else goes to Panel_7B53_1_B360M, including a value that
                        // differs only in case.
                        switch (App.mb_control.MB_Info.Market)
                        {
                            case "B360M PRO-VH":
                            case "B360M FIRE":
                                Panel_7B53_1_B360M_VH.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                                break;
                            case "B360M WIND":
                                Panel_7B53_1_B360M_WIND.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                                break;
                            // The default takes every other Market value, including null, so this
                            // MainDevice always updates exactly one panel.
                            default:
                                Panel_7B53_1_B360M.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                                break;
                        }
                        // This break leaves the outer switch; the inner breaks only leave the
                        // Market match.
                        break;
                    case "MS-7B75_1":
                        Panel_7B75_1_H310M.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "MS-7B28_1":
                        Panel_7B28_1_H310.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "MS-7B28_3":
                        Panel_7B28_3_H310.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "MS-7B23_1":
                        Panel_7B23_1_B360M.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "MS-7B23_2":
                        Panel_7B23_2_B360M.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "MS-7B23_3":
                        Panel_7B23_3_B360M.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;

                    // Each of the two suffixes on this number has its own panel, in the same
                    // four-argument form as the boards above.
                    case "MS-7B24_1":
                        Panel_7B24_1_B360M.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "MS-7B24_2":
                        Panel_7B24_2_B360M.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    /*****H310M ***/
                    case "MS-7B33_1":
                        // Same two-level match as the earlier Market switch: four named Market
                        // values map to three panels, with a default for the rest.
                        switch (App.mb_control.MB_Info.Market)
                        {
                            case "H310M PRO-VD":
                                Panel_7B33_1_H310M_VD.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                                break;
                            case "H310M PRO-D":
                                Panel_7B33_1_H310M_D.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                                break;
                            // Two Market values share Panel_7B33_1_H310M_NANO through label
                            // stacking.
                            case "H310M NANO":
                            case "H310M WIND":
                                Panel_7B33_1_H310M_NANO.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                                break;

                            // Any other Market value, including null, falls to the default and
                            // draws Panel_7B33_1_H310M.
                            default:
                                Panel_7B33_1_H310M.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                                break;
                        }
                        break;
                    case "MS-7B19_1":
                        Panel_7B19_1_B360M.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "MS-7B30_1":
                        Panel_7B30_1_B360M.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "MS-7B27_1":
                        Panel_7B27_1_H310M.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "MS-7B31_1":
                        Panel_7B31_1_B360I.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    case "MS-7B16_1":
                        Panel_7B16_1_B360.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    // Long identifier strings select the two-panel groups that follow. Each match
                    // needs every character to agree exactly, and labels are grouped only by which
                    // panels they drive. In this group the panel choice also depends on bAllSync.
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
                        // With sync on, both Panel_1080Ti_Gaming_Front and
                        // Panel_1080Ti_Gaming_Back receive the same sync flag, area index, effect
                        // index and colors, so one selection drives both.
                        if (bAllSync)
                        {
                            Panel_1080Ti_Gaming_Front.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                            // The fifth argument is true only when bRainbowColor is true and
                            // App.main_window.iColorSelect is 0; the ?: yields the same value as
                            // the && test alone. Example: bRainbowColor true with iColorSelect 1
                            // gives false, and so does bRainbowColor false with iColorSelect 0. In
                            // this group only the back panel gets the flag.
                            Panel_1080Ti_Gaming_Back.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue, bRainbowColor && App.main_window.iColorSelect == 0 ? true : false);
                        }
                        else
                        {
                            // With sync off, only one panel is updated. The choice comes from the
                            // text that the selected area item's ToString returns: if it contains
                            // "Front" anywhere, case-sensitively, the front panel is drawn, and
                            // otherwise the back one. Example: text reading "Back" goes to the
                            // back panel, and so would text containing "front" in lower case.
                            // SelectedIndex is used directly as an index into Items, so an area
                            // must be selected.
                            if (ComboBox_Aera.Items[ComboBox_Aera.SelectedIndex].ToString().IndexOf("Front") > -1)
                            {
                                Panel_1080Ti_Gaming_Front.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                            }
                            else
                            {
                                // The back panel gets the same rainbow flag here as in the sync
                                // branch, so the flag behaves the same whichever way the back
                                // panel is reached.
                                Panel_1080Ti_Gaming_Back.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue, bRainbowColor && App.main_window.iColorSelect == 0 ? true : false);
                            }
                        }
                        break;
                    // This group ignores bAllSync when choosing panels: front and back are both
                    // called every time, and bAllSync is still passed through to each.
                    case "10DE1C8233501462":
                    case "10DE1C8233511462":
                    case "10DE1C8233521462":
                    case "10DE1C8133531462":
                    case "10DE1C8133541462":
                    case "10DE1C8133551462":
                    case "10DE1B0636051462":
                        Panel_1080Ti_Gaming_Front.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        Panel_1080Ti_Gaming_Back.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue, bRainbowColor && App.main_window.iColorSelect == 0 ? true : false);
                        break;
                    // This group drives only Panel_Duke_Front, which also gets the rainbow flag;
                    // no back panel is touched.
                    case "10DE1C038C941462":
                    case "10DE1C028C951462":
                    case "10DE1C068C9A1462":
                    case "10DE1C028C9B1462":
                    case "10DE1C038C9B1462":
                    case "10DE1C068C9B1462":
                    case "10DE1B8033691462":
                    case "10DE1B06360A1462":
                    case "10DE1B8133091462":
                    case "10DE1B82C3041462":
                        Panel_Duke_Front.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue, bRainbowColor && App.main_window.iColorSelect == 0 ? true : false);
                        break;
                    // Same sync-dependent front/back choice as the first identifier group, but the
                    // back side is Panel_1080Ti_Gaming_Back2 rather than Panel_1080Ti_Gaming_Back.
                    case "10DE1B8033611462":
                    case "10DE1B80336A1462":
                    case "10DE1B8133031462":
                    case "10DE1B8133051462":
                    case "10DE1B81330C1462":
                    case "10DE1B81330D1462":
                        if (bAllSync)
                        {
                            Panel_1080Ti_Gaming_Front.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                            Panel_1080Ti_Gaming_Back2.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue, bRainbowColor && App.main_window.iColorSelect == 0 ? true : false);
                        }
                        else
                        {
                            // When sync is off, the same "Front" substring test on the selected
                            // area text decides between Panel_1080Ti_Gaming_Front and
                            // Panel_1080Ti_Gaming_Back2.
                            if (ComboBox_Aera.Items[ComboBox_Aera.SelectedIndex].ToString().IndexOf("Front") > -1)
                            {
                                Panel_1080Ti_Gaming_Front.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                            }
                            else
                            {
                                Panel_1080Ti_Gaming_Back2.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue, bRainbowColor && App.main_window.iColorSelect == 0 ? true : false);
                            }
                        }
                        break;
                    // A single identifier that updates only Panel_1080Ti_Gaming_Back2, with the
                    // rainbow flag, whatever bAllSync holds.
                    case "10DE1B0636041462":
                        Panel_1080Ti_Gaming_Back2.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue, bRainbowColor && App.main_window.iColorSelect == 0 ? true : false);
                        break;
                    // Both Lightning panels are called every time. Unlike the Gaming groups, each
                    // of the two gets the rainbow flag.
                    case "10DE1B0636601462":
                    case "10DE1B0636611462":
                    case "10DE1B0636621462":
                    case "10DE1B0636641462":
                    case "10DE1B06120F10DE":
                        Panel_1080Ti_Lightning_Front.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue, bRainbowColor && App.main_window.iColorSelect == 0 ? true : false);
                        Panel_1080Ti_Lightning_Back.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue, bRainbowColor && App.main_window.iColorSelect == 0 ? true : false);
                        break;
                    // Both TRIO panels are called every time; as with the Gaming pair, only the
                    // back panel gets the rainbow flag.
                    case "10DE1B06360B1462":
                    case "10DE1B06360C1462":
                    case "10DE1B06360D1462":
                        Panel_1080Ti_TRIO_Front.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        Panel_1080Ti_TRIO_Back.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue, bRainbowColor && App.main_window.iColorSelect == 0 ? true : false);
                        break;

                    // From here the labels are VID_/PID_ style strings and plain names. Most
                    // branches use the second SetStyleEffect form: the MainDevice string, the
                    // Style entry at the selected effect index, and the colors. Area and sync are
                    // not passed in this form.
                    case "VID_2516&PID_003B"://Razor Cynosa Chroma
                    case "VID_28DA&PID_1101"://Corsair K70
                    case "VID_1B1C&PID_1B20"://Corsair K95PRO
                    case "VID_1532&PID_0221"://Razor Huntsman Elite
                    case "VID_1B1C&PID_1B2D"://Corsair STRAFE RGB MK.2
                        // Style is indexed by ComboBox_Effect.SelectedIndex, so the listed effects
                        // must line up with tempList[0].Style entry for entry, and the index must
                        // be within Style's bounds. Example: effect index 2 sends the third Style
                        // entry. The MainDevice string is the only argument that differs among the
                        // labels that share Panel_KeyBoard.
                        Panel_KeyBoard.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[ComboBox_Effect.SelectedIndex], uc_color.Array_ColorValue);
                        break;
                    // Each of the next five labels has its own panel, and all of them use the
                    // device-string form.
                    case "VID_0D22&PID_0B70":
                        Panel_GK70.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[ComboBox_Effect.SelectedIndex], uc_color.Array_ColorValue);
                        break;
                    case "VID_0D22&PID_0B80":
                        Panel_GK80.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[ComboBox_Effect.SelectedIndex], uc_color.Array_ColorValue);
                        break;
                    case "VID_0DB0&PID_0B40":
                        Panel_GK40.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[ComboBox_Effect.SelectedIndex], uc_color.Array_ColorValue);
                        break;
                    case "VID_0DB0&PID_0B50":
                        Panel_GK50.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[ComboBox_Effect.SelectedIndex], uc_color.Array_ColorValue);
                        break;
                    case "VID_0DB0&PID_0D20":
                        Panel_GM20.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[ComboBox_Effect.SelectedIndex], uc_color.Array_ColorValue);
                        break;
                    // Four labels share Panel_Mouse in the device-string form, so the panel
                    // receives the matching MainDevice value.
                    case "VID_28DA&PID_3101"://Corsair M65
                    case "VID_1B1C&PID_1B1E"://Corsair M65 Pro
                    case "VID_1532&PID_0060"://Razor Abyssus
                    case "VID_1B1C&PID_1B34"://Corsair Scimitar RGB Elite
                        Panel_Mouse.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[ComboBox_Effect.SelectedIndex], uc_color.Array_ColorValue);
                        break;
                    // Unlike the VID_/PID_ branches around it, Panel_GM takes the four-argument
                    // form with sync flag and area index. Its effect index therefore goes in as an
                    // int instead of selecting a Style entry.
                    case "VID_0D22&PID_0D60"://GM
                    case "VID_0D22&PID_0D7A"://Gigabyte Aorus M4
                    case "VID_0D22&PID_0D70"://GMF3-II
                        Panel_GM.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;
                    // Seven labels share Panel_DRAM in the device-string form, including the
                    // generic "DRAM".
                    case "ZADAK511 SHIELD RGB DDR4":
                    case "HyperX DIMM":
                    case "HyperX Pradator DDR4 RGB":
                    case "CORSAIR VENGEANCE RGB":
                    case "GALAX GAMER III Aurora RGB":
                    case "Ballistix Tracer":
                    case "DRAM":
                        Panel_DRAM.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[ComboBox_Effect.SelectedIndex], uc_color.Array_ColorValue);
                        break;
                    // Like Panel_GM, Panel_GH takes the four-argument form, so area and sync reach
                    // it while Style is not read.
                    case "VID_0D22&PID_2871":
                        Panel_GH.SetStyleEffect(bAllSync, ComboBox_Aera.SelectedIndex, ComboBox_Effect.SelectedIndex, uc_color.Array_ColorValue);
                        break;

                    // Two labels share Panel_Fan in the device-string form.
                    case "VID_2516&PID_0053":
                    case "VID_1FC9&PID_000B":
                        Panel_Fan.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[ComboBox_Effect.SelectedIndex], uc_color.Array_ColorValue);
                        break;
                    // A single label maps to Panel_SSD in the device-string form.
                    case "ZADAK511 SHIELD RGB Dual Interface SSD":
                        Panel_SSD.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[ComboBox_Effect.SelectedIndex], uc_color.Array_ColorValue);
                        break;
                    // Three labels share Panel_Mousemat, each passing its own MainDevice string.
                    case "VID_1B1C&PID_1B3B":
                    case "VID_1038&PID_1507":
                    case "VID_1532&PID_0C00":
                        Panel_Mousemat.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[ComboBox_Effect.SelectedIndex], uc_color.Array_ColorValue);
                        break;
                    // Two labels share Panel_Earphone in the device-string form.
                    case "VID_1532&PID_0510":
                    case "VID_1B1C&PID_0A17":
                        Panel_Earphone.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[ComboBox_Effect.SelectedIndex], uc_color.Array_ColorValue);
                        break;
                    // This is the last label, and the switch has no default: a MainDevice that
                    // matches none of the labels returns without updating any panel and without
                    // any message.
                    case "VID_1B1C&PID_0A34":
                        Panel_EarphoneStand.SetStyleEffect(tempList[0].MainDevice, tempList[0].Style[ComboBox_Effect.SelectedIndex], uc_color.Array_ColorValue);
                        break;
                }
            }
        }
    }
}
