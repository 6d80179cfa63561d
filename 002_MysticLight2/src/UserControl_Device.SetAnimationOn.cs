/*
 * Sends the lighting settings held in tempList to whichever on-screen panel matches the current
 * device, making one pass per list entry. Entry 0 alone picks the target. Its ItemType "S01"
 * selects Panel_SLI; otherwise its MainDevice string is matched against model names, board codes,
 * hexadecimal identifiers and VID/PID strings, and for several board codes the App-wide Market
 * string picks a variant panel. Most panels get the shared bAllSync flag plus each entry's index,
 * style index and RGB value, and some also get its RGBMode. A further group of panels gets only
 * the device string, a style looked up from entry 0, and entry 0's RGB value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PellaTia;
using System.Management;

namespace MysticLight2
{
    /// <summary>
    /// UserControl_Device.xaml 的互動邏輯
    /// </summary>
    public partial class UserControl_Device : UserControl
    {
        /// <summary>
        /// 執行轉換
        /// </summary>
        public void SetAnimationOn()
        {
            // When bParse is true, the method returns before any panel is called. Every
            // SetStyleEffect call below only happens while this flag is false.
            if (bParse) { return; }
            // ii is both the index into tempList and the zone index handed to the per-entry
            // panels. An empty list never enters the loop, so no panel is updated at all. Example:
            // a list of three entries produces calls with ii = 0, 1 and 2, each carrying that
            // entry's StyleSelectIndex and RGBValue.
            for (int ii = 0; ii < this.tempList.Count; ii++)
            {
                // The branch is chosen from entry 0 on every iteration, not from entry ii, so all
                // entries of one list go to the same panel family; only the per-entry values
                // change between passes. Index 0 always exists here because the loop only runs
                // when Count is at least 1. When entry 0's ItemType is "S01", MainDevice is never
                // consulted.
                if (this.tempList[0].ItemType == "S01")
                {
                    // This is the four-argument form shared by most panels: the sync flag, the
                    // zone index, and the current entry's style index and colour value.
                    this.Panel_SLI.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                }
                else
                {
                    // A C# switch on a string compares by exact, case-sensitive equality with each
                    // label. A MainDevice value that matches no label leaves the switch without
                    // any panel call, so such an entry changes nothing on screen.
                    switch (this.tempList[0].MainDevice)
                    {
                        case "X299 GAMING M7 ACK":
                            this.Panel_7A90_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "X299 XPOWER GAMING AC":
                            this.Panel_7A91_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "X299 SLI PLUS":
                            this.Panel_7A93_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        // Two labels stacked on one section send both strings to the same panel.
                        // The same stacking is used further down wherever several strings share
                        // one panel.
                        case "X299-S01":
                        case "X299 RAIDER":
                            this.Panel_7A94_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "X299M-A PRO":
                            this.Panel_7B40_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370 PC PRO":
                            this.Panel_7B49_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370 GAMING PLUS":
                            this.Panel_7B61_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370M MORTAR":
                            this.Panel_7B54_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370M GAMING PRO AC":
                            this.Panel_7B44_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370-S01":
                            this.Panel_7B48_1S.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370-A PRO":
                            this.Panel_7B48_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370-OC PRO":
                            this.Panel_7B48_1OC.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370 OC GAMING":
                            this.Panel_7B73_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "X299 GAMING PRO CARBON":
                        case "X299 GAMING PRO CARBON AC":
                            this.Panel_7A95_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z270 GODLIKE GAMING PRO CARBON":
                        case "Z370 GODLIKE GAMING":
                            this.Panel_7A98_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "X299 TOMAHAWK":
                        case "X299 TOMAHAWK AC":
                            this.Panel_7B05_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "X299 TOMAHAWK ARCTIC":
                        case "X299 TOMAHAWK ARCTIC AC":
                            this.Panel_7B05_2.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "X299M GAMING PRO CARBON AC":
                            this.Panel_7B06_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "X399 GAMING PRO CARBON AC":
                            this.Panel_7B09_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "X399 SLI PLUS":
                            this.Panel_7B09_2.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370 GAMING M5":
                            this.Panel_7B58_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370 KRAIT GAMING":
                            this.Panel_7B46_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370 SLI PLUS":
                            this.Panel_7B46_2.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370 TOMAHAWK":
                            this.Panel_7B47_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370 GAMING CARBON":
                            this.Panel_7B45_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370 GAMING PRO CARBON":
                        case "Z370 GAMING PRO CARBON AC":
                            this.Panel_7B45_2.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370I GAMING PRO CARBON AC":
                            this.Panel_7B43_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;

                        // From here on the labels use mixed case. Because matching is exact,
                        // MainDevice must carry exactly this capitalisation to reach these panels.
                        case "Z370 Gaming Infinite X":
                        case "B360 Gaming Infinite A":
                            this.Panel_B916_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "Z370 Gaming Aegis Ti3":
                            this.Panel_B917_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "B360 Gaming Aegis 3 8":
                            this.Panel_B918_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "H310 Gaming Nightblade MI3 8":
                            this.Panel_B919_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "H310 Gaming Trident3":
                            this.Panel_B920_1.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;

                        // For the board codes from here on, MainDevice names a board family and
                        // App.mb_control.MB_Info.Market chooses the concrete panel. In this case
                        // the inner switch holds only a default label, so Market is read but every
                        // value lands on the same panel.
                        case "MS-7B22_2":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B22_2_H370.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            // The inner break only ends the Market switch. This outer break ends
                            // the MainDevice case, which C# requires because a case section may
                            // not fall through into the next one.
                            break;
                        case "MS-7B22_3":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B22_3_B360.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;
                        // Here Market does change the target. Two Market strings share one variant
                        // panel, a third gets its own, and any other value goes to the default
                        // panel. Example: a Market string equal to neither listed label reaches
                        // Panel_7B53_1_B360M.
                        case "MS-7B53_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                case "B360M PRO-VH":
                                case "B360M FIRE":
                                    this.Panel_7B53_1_B360M_VH.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                                case "B360M WIND":
                                    this.Panel_7B53_1_B360M_WIND.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                                // The default also covers a Market value that is empty or
                                // unexpected, so this board code always reaches some panel.
                                default:
                                    this.Panel_7B53_1_B360M.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B75_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B75_1_H310M.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B28_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B28_1_H310.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;

                        case "MS-7B28_3":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B28_3_H310.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B23_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B23_1_B360M.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;

                        case "MS-7B23_2":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B23_2_B360M.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B23_3":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B23_3_B360M.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B24_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B24_1_B360M.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B24_2":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B24_2_B360M.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;


                        // Four Market labels map to three variant panels, with two labels sharing
                        // the NANO panel. Every other Market value, including one differing only
                        // in case, falls to Panel_7B33_1_H310M.
                        case "MS-7B33_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                case "H310M PRO-VD":
                                    this.Panel_7B33_1_H310M_VD.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                                case "H310M PRO-D":
                                    this.Panel_7B33_1_H310M_D.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                                case "H310M NANO":
                                case "H310M WIND":
                                    this.Panel_7B33_1_H310M_NANO.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                                default:
                                    this.Panel_7B33_1_H310M.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B19_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B19_1_B360M.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B30_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B30_1_B360M.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B27_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B27_1_H310M.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B31_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B31_1_B360I.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;
                        case "MS-7B16_1":
                            switch (App.mb_control.MB_Info.Market)
                            {
                                default:
                                    this.Panel_7B16_1_B360.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                    break;
                            }
                            break;
                        // These hexadecimal-looking identifiers all share one front and one back
                        // panel. Which of the two receives a given entry depends on bAllSync and
                        // on the zone label in ComboBox_Aera.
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
                            // With sync on, each entry goes to both panels, so a list of two
                            // entries produces four calls. Only the back panel also receives the
                            // entry's RGBMode; the front panel uses the four-argument form.
                            if (bAllSync)
                            {
                                this.Panel_1080Ti_Gaming_Front.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                this.Panel_1080Ti_Gaming_Back.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue, this.tempList[ii].RGBMode);
                            }
                            else
                            {
                                // With sync off, the text of the combo box item at the same index
                                // decides the target. Text containing "Front" sends the entry to
                                // the front panel; IndexOf is case-sensitive here and returns -1
                                // when the text is absent. Any other text sends it to the back
                                // panel. ComboBox_Aera must therefore hold at least tempList.Count
                                // items in the same order. Example: items "Front" and "Back" with
                                // two entries send entry 0 to the front panel and entry 1 to the
                                // back panel.
                                if (ComboBox_Aera.Items[ii].ToString().IndexOf("Front") > -1)
                                {
                                    this.Panel_1080Ti_Gaming_Front.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                }
                                else
                                {
                                    this.Panel_1080Ti_Gaming_Back.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue, this.tempList[ii].RGBMode);
                                }
                            }
                            break;
                        // Unlike the group above, these identifiers always feed both panels,
                        // whatever bAllSync or the combo box holds. Every entry therefore reaches
                        // front and back alike.
                        case "10DE1C8233501462":
                        case "10DE1C8233511462":
                        case "10DE1C8233521462":
                        case "10DE1C8133531462":                           
                        case "10DE1C8133541462":
                        case "10DE1C8133551462":
                        case "10DE1B0636051462":
                            this.Panel_1080Ti_Gaming_Front.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            this.Panel_1080Ti_Gaming_Back.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue, this.tempList[ii].RGBMode);
                            break;
                        // This group has a single panel, and it takes the five-argument form with
                        // RGBMode for every entry, whether or not sync is on.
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
                            this.Panel_Duke_Front.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue, this.tempList[ii].RGBMode);
                            break;
                        // The sync and zone split is the same as in the first card group, but the
                        // non-front target is Panel_1080Ti_Gaming_Back2 rather than
                        // Panel_1080Ti_Gaming_Back. ComboBox_Aera must again hold an item for
                        // every entry when sync is off.
                        case "10DE1B8033611462":
                        case "10DE1B80336A1462":
                        case "10DE1B8133031462":
                        case "10DE1B8133051462":
                        case "10DE1B81330C1462":
                        case "10DE1B81330D1462":
                            if (bAllSync)
                            {
                                this.Panel_1080Ti_Gaming_Front.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                this.Panel_1080Ti_Gaming_Back2.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue, this.tempList[ii].RGBMode);
                            }
                            else
                            {
                                if (ComboBox_Aera.Items[ii].ToString().IndexOf("Front") > -1)
                                {
                                    this.Panel_1080Ti_Gaming_Front.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                                }
                                else
                                {
                                    this.Panel_1080Ti_Gaming_Back2.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue, this.tempList[ii].RGBMode);
                                }
                            }
                            break;
                        // This single identifier feeds only the Back2 panel. No front panel call
                        // is made, even when sync is on.
                        case "10DE1B0636041462":
                            this.Panel_1080Ti_Gaming_Back2.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue, this.tempList[ii].RGBMode);                            
                            break;                        
                        // In this group both the front and the back panel receive RGBMode. In the
                        // other front/back pairs, the front panel uses the four-argument form.
                        case "10DE1B0636601462":
                        case "10DE1B0636611462":
                        case "10DE1B0636621462":
                        case "10DE1B0636641462":
                        case "10DE1B06120F10DE":
                            this.Panel_1080Ti_Lightning_Front.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue,this.tempList[ii].RGBMode);
                            this.Panel_1080Ti_Lightning_Back.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue, this.tempList[ii].RGBMode);
                            break;
                        // The front panel gets the four-argument form and the back panel the
                        // five-argument form with RGBMode, for every entry regardless of bAllSync.
                        case "10DE1B06360B1462":
                        case "10DE1B06360C1462":
                        case "10DE1B06360D1462":
                            this.Panel_1080Ti_TRIO_Front.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            this.Panel_1080Ti_TRIO_Back.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue, this.tempList[ii].RGBMode);
                            break;
                        // From here the VID/PID cases mostly use a different call shape: the
                        // device string itself, a style value taken from entry 0's Style
                        // collection at its StyleSelectIndex, and entry 0's RGB value. Neither ii
                        // nor bAllSync is passed in this form.
                        case "VID_2516&PID_003B":
                        case "VID_28DA&PID_1101":
                        case "VID_1B1C&PID_1B20":
                        case "VID_1532&PID_0221":
                        case "VID_1B1C&PID_1B2D":
                            // Every argument comes from entry 0, so a list of n entries makes this
                            // identical call n times, and entries after the first never reach this
                            // panel. Style[StyleSelectIndex] needs the selected index to lie
                            // inside entry 0's Style collection.
                            this.Panel_KeyBoard.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_0D22&PID_0B70":
                            // The panels from here to the mouse group each serve a single
                            // identifier, with the same entry-0 form and the same repetition per
                            // list entry.
                            this.Panel_GK70.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_0D22&PID_0B80":
                            this.Panel_GK80.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_0DB0&PID_0B40":
                            this.Panel_GK40.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_0DB0&PID_0B50":
                            this.Panel_GK50.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_0DB0&PID_0D20":
                            this.Panel_GM20.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_28DA&PID_3101":
                        case "VID_1B1C&PID_1B1E":
                        case "VID_1532&PID_0060":
                        case "VID_1B1C&PID_1B34":
                            this.Panel_Mouse.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_0D22&PID_0D60":
                        case "VID_0D22&PID_0D7A":
                        case "VID_0D22&PID_0D70":
                            // These identifiers break from their neighbours and use the per-entry
                            // form. Each entry therefore reaches Panel_GM with its own index,
                            // style index and colour.
                            this.Panel_GM.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;


                        // These display names, including the bare "DRAM" string, share one panel
                        // fed only from entry 0.
                        case "ZADAK511 SHIELD RGB DDR4":
                        case "HyperX DIMM":
                        case "HyperX Pradator DDR4 RGB":
                        case "CORSAIR VENGEANCE RGB":
                        case "GALAX GAMER III Aurora RGB":
                        case "Ballistix Tracer":
                        case "DRAM":
                            this.Panel_DRAM.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_0D22&PID_2871":
                            // This single VID/PID string uses the per-entry form, like the group
                            // feeding Panel_GM, so the sync flag and zone index reach this panel.
                            this.Panel_GH.SetStyleEffect(bAllSync, ii, this.tempList[ii].StyleSelectIndex, this.tempList[ii].RGBValue);
                            break;
                        case "VID_2516&PID_0053":
                        case "VID_1FC9&PID_000B":
                            // Both identifiers use the entry-0 form, so the same call repeats once
                            // per list entry.
                            this.Panel_Fan.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "ZADAK511 SHIELD RGB Dual Interface SSD":
                            // Only an exact match of this one display name reaches the panel; any
                            // other spelling passes through the switch with no call.
                            this.Panel_SSD.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;

                        case "VID_1B1C&PID_1B3B":
                        case "VID_1038&PID_1507":
                        case "VID_1532&PID_0C00":
                            // Three identifiers share Panel_Mousemat through the entry-0 form.
                            this.Panel_Mousemat.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_1532&PID_0510":
                        case "VID_1B1C&PID_0A17":
                            // Panel_Earphone and Panel_EarphoneStand both use the entry-0 form but
                            // are separate panels. An identifier reaches a panel only if it
                            // appears in that panel's label list.
                            this.Panel_Earphone.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                        case "VID_1B1C&PID_0A34":
                            this.Panel_EarphoneStand.SetStyleEffect(this.tempList[0].MainDevice, this.tempList[0].Style[this.tempList[0].StyleSelectIndex], this.tempList[0].RGBValue);
                            break;
                    }
                }
            }
        }
    }
}
