/*
 * Event handlers for a device lighting panel. Speed and brightness checkboxes act as a fill-up
 * meter. Colour swatches choose an entry whose RGB is loaded into three text boxes, and the
 * palette writes back through SetSelectColor. Text boxes, the all-area switch, sleep-mode register
 * bits, front/back device images and the default profile button are handled here as well. Most
 * handlers return early until bInited is set. They share App.main_window's iSpeed, iBright and
 * iColorSelect, the iColorR/G/B fields, and guard flags that stop the handlers from re-entering
 * while they set IsChecked themselves.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using SyncData;
using PellaTia;

namespace MysticLight2
{
    public partial class UserControl_Device : UserControl
    {
        #region Speed & Brightness
        /// <summary>
        /// Gets the level from the last character of the clicked checkbox's name, so names must end
        /// in a single digit (levels 0–9); otherwise Convert.ToInt32 throws. For example, a box
        /// named "…3" sets iSpeed to 3, checks boxes 0–3 and unchecks the rest. bSpeedChecked is
        /// raised for the loop, so any Checked events fired by the loop's own assignments return
        /// without redoing the work.
        /// </summary>
        private void SpeedLevel_Checked(object sender, RoutedEventArgs e)
        {
            if (bInited == false || App.main_window == null) return;

            if (bSpeedChecked == false)
            {
                bSpeedChecked = true;
                CheckBox fe = sender as CheckBox;
                int iSpeed = Convert.ToInt32(fe.Name.Substring(fe.Name.Length - 1));
                App.main_window.iSpeed = iSpeed;
                for (int i = 0; i < listSpeedLevel.Count; i++)
                {
                    if (i <= App.main_window.iSpeed) listSpeedLevel[i].IsChecked = true;
                    else listSpeedLevel[i].IsChecked = false;
                }
                bSpeedChecked = false;
            }
        }

        /// <summary>
        /// Re-checks a box the moment it is unchecked, so a click cannot clear a level directly;
        /// only SpeedLevel_Checked's loop decides the pattern. bSpeedUnChecked blocks re-entry
        /// while the box is set back.
        /// </summary>
        private void SpeedLevel_Unchecked(object sender, RoutedEventArgs e)
        {
            if (bInited == false) return;

            if (bSpeedUnChecked == false)
            {
                bSpeedUnChecked = true;
                CheckBox fe = sender as CheckBox;
                fe.IsChecked = true;
                bSpeedUnChecked = false;
            }
        }

        /// <summary>
        /// Same scheme as SpeedLevel_Checked, for brightness: the trailing digit of the name
        /// becomes iBright, and boxes 0 to iBright are checked. bBrightChecked stops nested Checked
        /// events from repeating the loop.
        /// </summary>
        private void BrightLevel_Checked(object sender, RoutedEventArgs e)
        {
            if (bInited == false || App.main_window == null) return;

            if (bBrightChecked == false)
            {
                bBrightChecked = true;
                CheckBox fe = sender as CheckBox;
                int iBright = Convert.ToInt32(fe.Name.Substring(fe.Name.Length - 1));
                App.main_window.iBright = iBright;
                for (int i = 0; i < listBrightLevel.Count; i++)
                {
                    if (i <= App.main_window.iBright) listBrightLevel[i].IsChecked = true;
                    else listBrightLevel[i].IsChecked = false;
                }
                bBrightChecked = false;
            }
        }

        /// <summary>
        /// Re-checks any brightness box that gets unchecked, under bBrightUnChecked, matching
        /// SpeedLevel_Unchecked.
        /// </summary>
        private void BrightLevel_Unchecked(object sender, RoutedEventArgs e)
        {
            if (bInited == false) return;

            if (bBrightUnChecked == false)
            {
                bBrightUnChecked = true;
                CheckBox fe = sender as CheckBox;
                fe.IsChecked = true;
                bBrightUnChecked = false;
            }
        }
        #endregion

        #region Color
        /// <summary>
        /// The swatch index is the last digit of the Path's name. The selected swatch gets a black
        /// outline and the others a transparent one.
        /// </summary>
        private void pathColor_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (bInited == false || App.main_window == null) return;
            System.Windows.Shapes.Path fe = sender as System.Windows.Shapes.Path;
            App.main_window.iColorSelect = Convert.ToInt32(fe.Name.Substring(fe.Name.Length - 1));
            for (int i = 0; i < listColor.Count; i++)
            {
                if (i == App.main_window.iColorSelect) listColor[i].Stroke = Brushes.Black;
                else listColor[i].Stroke = Brushes.Transparent;
            }

            // Three cases pick the RGB source. Seven-colour mode reads listSevenColorPart. Rainbow
            // mode with a non-zero index, or neither mode, reads listColorPart, or pure white
            // 255/255/255 when bMB_SingleWhite is set. Rainbow mode at index 0 matches neither
            // branch, so iColorR/G/B and the text boxes keep their previous values.
            if (bSevenColor)
            {
                iColorR = App.listSevenColorPart[App.main_window.iColorSelect].Color[0];
                iColorG = App.listSevenColorPart[App.main_window.iColorSelect].Color[1];
                iColorB = App.listSevenColorPart[App.main_window.iColorSelect].Color[2];
                TextBox_ColorR.Text = App.listSevenColorPart[App.main_window.iColorSelect].Color[0].ToString();
                TextBox_ColorG.Text = App.listSevenColorPart[App.main_window.iColorSelect].Color[1].ToString();
                TextBox_ColorB.Text = App.listSevenColorPart[App.main_window.iColorSelect].Color[2].ToString();
            }
            else if ((bRainbowColor && App.main_window.iColorSelect != 0) || (bSevenColor == false && bRainbowColor == false))
            {
                if (App.bMB_SingleWhite)
                {
                    iColorR = 255;
                    iColorG = 255;
                    iColorB = 255;
                    TextBox_ColorR.Text = "255";
                    TextBox_ColorG.Text = "255";
                    TextBox_ColorB.Text = "255";
                }
                else
                {
                    iColorR = App.listColorPart[App.main_window.iColorSelect].Color[0];
                    iColorG = App.listColorPart[App.main_window.iColorSelect].Color[1];
                    iColorB = App.listColorPart[App.main_window.iColorSelect].Color[2];
                    TextBox_ColorR.Text = App.listColorPart[App.main_window.iColorSelect].Color[0].ToString();
                    TextBox_ColorG.Text = App.listColorPart[App.main_window.iColorSelect].Color[1].ToString();
                    TextBox_ColorB.Text = App.listColorPart[App.main_window.iColorSelect].Color[2].ToString();
                }
            }

            bool bEnable = true;
            // Editing is disabled in exactly the cases where the colour is not user-set: rainbow
            // slot 0 and seven-colour mode. These mirror the conditions SetSelectColor checks
            // before it writes.
            if ((bRainbowColor && App.main_window.iColorSelect == 0) || bSevenColor)
            {
                bEnable = false;
            }
            else
            {
                bEnable = true;
            }
            ColorPalette.IsEnabled = bEnable;
            TextBox_ColorR.IsEnabled = bEnable;
            TextBox_ColorG.IsEnabled = bEnable;
            TextBox_ColorB.IsEnabled = bEnable;

            // Called after the colour fields are updated, so the animation uses the new selection.
            SetAnimation();
        }

        /// <summary>
        /// Copies the palette's current Array_ColorValue into three places: the selected swatch's
        /// fill, the matching App.listColorPart entry, and iColorR/G/B. It does nothing in
        /// seven-colour mode or for rainbow slot 0, the same cases in which the palette is
        /// disabled. The RGB text boxes are not updated here.
        /// </summary>
        public void SetSelectColor()
        {
            if (bSevenColor == false)
            {
                if (bRainbowColor == false || App.main_window.iColorSelect != 0)
                {
                    listColor[App.main_window.iColorSelect].Fill = new SolidColorBrush(Color.FromRgb(uc_color.Array_ColorValue[0], uc_color.Array_ColorValue[1], uc_color.Array_ColorValue[2]));
                    byte iColorValueR = uc_color.Array_ColorValue[0];
                    byte iColorValueG = uc_color.Array_ColorValue[1];
                    byte iColorValueB = uc_color.Array_ColorValue[2];
                    App.listColorPart[App.main_window.iColorSelect].Color[0] = iColorValueR;
                    App.listColorPart[App.main_window.iColorSelect].Color[1] = iColorValueG;
                    App.listColorPart[App.main_window.iColorSelect].Color[2] = iColorValueB;

                    iColorR = iColorValueR;
                    iColorG = iColorValueG;
                    iColorB = iColorValueB;
                }
            }
        }
        #endregion

        #region Global / Save / Load
        private void TextBox_Color_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Allows top-row and numpad digits, Backspace, Delete and the Left/Right arrows. Every
            // other key is marked handled, so it never reaches the text box. Minus and letters are
            // therefore blocked at the keyboard.
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) ||
                (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                e.Key == Key.Back ||
                e.Key == Key.Delete ||
                e.Key == Key.Left ||
                e.Key == Key.Right)
            {

            }
            else
                e.Handled = true;
        }

        /// <summary>
        /// Parses the box's text and updates the one channel named by the box. It then sends all
        /// three channels to the palette.
        /// </summary>
        private void TextBox_Color_TextChanged(object sender, TextChangedEventArgs e)
        {
            int c;
            // Skipped while the palette has focus, so text written as the palette moves is not
            // pushed back into it. Empty or unparsable text fails TryParse and changes nothing.
            if (!uc_color.ColorPalette_Focus && int.TryParse((sender as TextBox).Text, out c))
            {
                // Clamps values above 255. Typing "300" sets c to 255 and rewrites the text to
                // "255", which raises TextChanged once more with the valid value, so the byte cast
                // never wraps.
                if (c > 255)
                {
                    c = 255;
                    (sender as TextBox).Text = "255";
                }

                // Boxes whose names match none of the three cases change no channel, but still
                // trigger SetRGBValue with the current values.
                switch ((sender as TextBox).Name)
                {
                    case "TextBox_ColorR":
                        iColorR = (byte)c;
                        break;
                    case "TextBox_ColorG":
                        iColorG = (byte)c;
                        break;
                    case "TextBox_ColorB":
                        iColorB = (byte)c;
                        break;
                    default:
                        break;
                }

                uc_color.SetRGBValue(iColorR, iColorG, iColorB);
            }
        }

        /// <summary>
        /// A box left empty is reset to "0" when it loses focus. That raises TextChanged, which
        /// sets the channel to 0, so no channel keeps a stale value behind a blank box.
        /// </summary>
        private void TextBox_Color_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (String.IsNullOrWhiteSpace((sender as TextBox).Text))
                (sender as TextBox).Text = "0";
        }

        /// <summary>
        /// Saves the current area index before forcing it to 0 and locking the combo box. The
        /// unchecked handler restores that saved index, so the save has to come before the
        /// overwrite.
        /// </summary>
        private void CheckBox_AllSwitch_Checked(object sender, RoutedEventArgs e)
        {
            bAllSync = true;
            iAllSwitchIndex = ComboBox_Aera.SelectedIndex;
            ComboBox_Aera.SelectedIndex = 0;
            ComboBox_Aera.IsEnabled = false;
            SetAnimation();
        }

        /// <summary>
        /// Restores the area remembered in iAllSwitchIndex, re-enables the combo box and calls
        /// SetAnimationOn.
        /// </summary>
        private void CheckBox_AllSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            bAllSync = false;
            ComboBox_Aera.SelectedIndex = iAllSwitchIndex;
            ComboBox_Aera.IsEnabled = true;
            SetAnimationOn();
        }

        /// <summary>
        /// Acts only on the first chip of the first entry in tempList. Chip types other than the
        /// two listed leave the register untouched.
        /// </summary>
        private void CheckBox_SPB_SleepMode_Checked(object sender, RoutedEventArgs e)
        {
            int iVal = 0;
            switch (tempList[0].Chipest[0])
            {
                case EnumChipest.LED_DRAGON:
                    // Read-modify-write, so the other bits in the register are kept. LED_DRAGON sets
                    // bit 3 (0x8).
                    MB.GetECSpace(8, 0, out iVal);
                    iVal |= 0x8;
                    MB.SetECSpace(8, 0, iVal);
                    break;
                case EnumChipest.LED_DRAGON2:
                    // LED_DRAGON2 uses register 16 and sets bit 7 (0x80).
                    MB.GetECSpace(8, 16, out iVal);
                    iVal |= 0x80;
                    MB.SetECSpace(8, 16, iVal);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clears the bit that the checked handler sets, again read-modify-write. 0xF7 clears bit 3
        /// and also any bits above bit 7; for example, 0x8C &amp; 0xF7 gives 0x84. 0x7F clears bit
        /// 7 for LED_DRAGON2.
        /// </summary>
        private void CheckBox_SPB_SleepMode_Unchecked(object sender, RoutedEventArgs e)
        {
            int iVal = 0;
            switch (tempList[0].Chipest[0])
            {
                case EnumChipest.LED_DRAGON:
                    MB.GetECSpace(8, 0, out iVal);
                    iVal &= 0xF7;
                    MB.SetECSpace(8, 0, iVal);
                    break;
                case EnumChipest.LED_DRAGON2:
                    MB.GetECSpace(8, 16, out iVal);
                    iVal &= 0x7F;
                    MB.SetECSpace(8, 16, iVal);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Replaces the device image with a back view chosen by the full device ID string of
        /// tempList[0]. Four panel groups exist, and an ID outside all of them leaves the canvas
        /// empty, because it was cleared first.
        /// </summary>
        private void CheckBox_ShowBack_Checked(object sender, RoutedEventArgs e)
        {
            if (bInited == false) return;

            Canvas_DevicePanel.Children.Clear();

            switch (tempList[0].MainDevice)
            {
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
                case "10DE1C8233501462":
                case "10DE1C8233511462":
                case "10DE1C8233521462":
                case "10DE1C8133531462":
                case "10DE1C8133541462":
                case "10DE1C8133551462":
                case "10DE1B0636051462":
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
                    Canvas_DevicePanel.Children.Add(Panel_1080Ti_Gaming_Back);
                    break;
                case "10DE1B8033611462":
                case "10DE1B80336A1462":
                case "10DE1B8133031462":
                case "10DE1B8133051462":
                case "10DE1B81330C1462":
                case "10DE1B81330D1462":
                    Canvas_DevicePanel.Children.Add(Panel_1080Ti_Gaming_Back2);
                    break;
                case "10DE1B0636601462":
                case "10DE1B0636611462":
                case "10DE1B0636621462":
                case "10DE1B0636641462":
                case "10DE1B06120F10DE":
                    Canvas_DevicePanel.Children.Add(Panel_1080Ti_Lightning_Back);
                    break;
                case "10DE1B06360B1462":
                case "10DE1B06360C1462":
                case "10DE1B06360D1462":
                    Canvas_DevicePanel.Children.Add(Panel_1080Ti_TRIO_Back);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows the front view, chosen by the same device IDs. Both back groups Gaming_Back and
        /// Gaming_Back2 share the single Gaming_Front panel here. Unknown IDs again leave the
        /// canvas cleared.
        /// </summary>
        private void CheckBox_ShowBack_Unchecked(object sender, RoutedEventArgs e)
        {
            if (bInited == false) return;

            Canvas_DevicePanel.Children.Clear();

            switch (tempList[0].MainDevice)
            {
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
                case "10DE1C8233501462":
                case "10DE1C8233511462":
                case "10DE1C8233521462":
                case "10DE1C8133531462":
                case "10DE1C8133541462":
                case "10DE1C8133551462":
                case "10DE1B0636051462":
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
                case "10DE1B8033611462":
                case "10DE1B80336A1462":
                case "10DE1B8133031462":
                case "10DE1B8133051462":
                case "10DE1B81330C1462":
                case "10DE1B81330D1462":
                    Canvas_DevicePanel.Children.Add(Panel_1080Ti_Gaming_Front);
                    break;
                case "10DE1B0636601462":
                case "10DE1B0636611462":
                case "10DE1B0636621462":
                case "10DE1B0636641462":
                case "10DE1B06120F10DE":
                    Canvas_DevicePanel.Children.Add(Panel_1080Ti_Lightning_Front);
                    break;
                case "10DE1B06360B1462":
                case "10DE1B06360C1462":
                case "10DE1B06360D1462":
                    Canvas_DevicePanel.Children.Add(Panel_1080Ti_TRIO_Front);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Selects the first profile entry. It then builds the registry value name from
        /// SyncSelectStyle minus its first 13 characters plus "_Profile 01"; a style string shorter
        /// than 13 characters makes Substring throw.
        /// </summary>
        private void Button_ProfileDefault_Click(object sender, RoutedEventArgs e)
        {
            ComboBox_Profile.SelectedIndex = 0;
            string strDefault = App.uc_main.SyncSelectStyle.Substring(13) + "_Profile 01";
            string strValue = CRegistry.GetKeyValue("LED", strDefault);
            // An empty registry value means nothing is applied. Otherwise ParseProfile fills the
            // settings before ApplyProfile uses them, so the two calls must stay in this order.
            if (strValue != "")
            {
                ParseProfile(strValue);
                App.main_window.ApplyProfile();
            }
        }
        #endregion
    }
}
