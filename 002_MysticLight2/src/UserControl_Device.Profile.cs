/*
 * Restores this device control's lighting settings from a semicolon-separated profile string,
 * resets them to defaults, and enables or disables the color palette. ParseProfile writes the
 * parsed colors into App.listSevenColorPart or App.listColorPart and into the swatch fills. It
 * then writes per-part style, brightness and speed values into tempList, and finally selects the
 * area and effect combo boxes. bParse stays true from the start of parsing until both combo boxes
 * are set, and SetAnimationOn runs after it is cleared. ParseToDefault paints the palette red and
 * ends with SetAnimation.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.IO;
using System.Management;
using System.ServiceProcess;
using System.Windows.Threading;
using PellaTia;
namespace MysticLight2
{
    public partial class UserControl_Device : UserControl
    {
        /// <summary>
        /// Color Palette
        /// </summary>
        public void ColorPaletteEnable(bool state)
        {
            // Enables or disables the palette, the three RGB boxes and every swatch in listColor
            // as one unit.
            ColorPalette.IsEnabled = state;
            TextBox_ColorR.IsEnabled = state;
            TextBox_ColorG.IsEnabled = state;
            TextBox_ColorB.IsEnabled = state;

            for (int i = 0; i < listColor.Count; i++)
            {
                listColor[i].IsEnabled = state;
            }
        }
        public void ParseProfile(string Settings_Buffer)
        {
            //>(+ is all switch, u is selected part, aera, effect, color+,style)
            bParse = true;
            // Fields are read by position: Temp[0] is "area+allswitch", Temp[1] is the effect
            // index, Temp[2] is the selected color index, Temp[3] holds the colors and Temp[4] the
            // per-part styles. A string with fewer than five fields throws here, because only the
            // area and effect reads are guarded.
            string[] Temp = Settings_Buffer.Split(';');

            // Compares only the text after the first '+', so "2+True" checks the box. If there is
            // no '+', IndexOf returns -1 and the whole field is compared instead.
            CheckBox_AllSwitch.IsChecked = Temp[0].Substring(Temp[0].IndexOf("+") + 1) == "True";
            // A non-numeric value throws here, and nothing catches it.
            App.main_window.iColorSelect = Convert.ToInt32(Temp[2]);

            //color
            string[] Temp1 = Temp[3].Split('|');
            string[] Temp2;
            // Seven-color, rainbow and normal palettes are mutually exclusive, and seven-color
            // takes priority. In each branch the loop count comes from the part list rather than
            // from Temp1, so a profile with fewer color entries throws.
            if (bSevenColor)
            {
                for (int i = 0; i < App.listSevenColorPart.Count; i++)
                {
                    Temp2 = Temp1[i].Split(',');
                    // Each color entry is "R,G,B". Convert.ToByte throws OverflowException for
                    // values above 255, for example "300,0,0".
                    App.listSevenColorPart[i].Color[0] = Convert.ToByte(Temp2[0]);
                    App.listSevenColorPart[i].Color[1] = Convert.ToByte(Temp2[1]);
                    App.listSevenColorPart[i].Color[2] = Convert.ToByte(Temp2[2]);
                    listColor[i].Fill = new SolidColorBrush
                    { Color = Color.FromRgb(Convert.ToByte(Temp2[0]), Convert.ToByte(Temp2[1]), Convert.ToByte(Temp2[2])) };

                }
                // Marks only the selected swatch with a black stroke and clears the stroke on all
                // the others.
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

                // iColorSelect comes straight from the profile and must be a valid index into
                // listSevenColorPart, or this throws.
                TextBox_ColorR.Text = App.listSevenColorPart[App.main_window.iColorSelect].Color[0].ToString();
                TextBox_ColorG.Text = App.listSevenColorPart[App.main_window.iColorSelect].Color[1].ToString();
                TextBox_ColorB.Text = App.listSevenColorPart[App.main_window.iColorSelect].Color[2].ToString();
            }
            else if (bRainbowColor)
            {

                // In rainbow mode swatch 0 shows the rainbow image. Its saved entry Temp1[0] is
                // still present in the string but is skipped by the loop below.
                listColor[0].Fill = imgRainbow;
                for (int i = 1; i < App.listColorPart.Count; i++)//0 is rainbow
                {
                    Temp2 = Temp1[i].Split(',');
                    App.listColorPart[i].Color[0] = Convert.ToByte(Temp2[0]);
                    App.listColorPart[i].Color[1] = Convert.ToByte(Temp2[1]);
                    App.listColorPart[i].Color[2] = Convert.ToByte(Temp2[2]);
                    listColor[i].Fill = new SolidColorBrush
                    { Color = Color.FromRgb(Convert.ToByte(Temp2[0]), Convert.ToByte(Temp2[1]), Convert.ToByte(Temp2[2])) };

                }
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
                // If the profile selects index 0 in rainbow mode, these boxes show
                // listColorPart[0], which this branch does not update.
                TextBox_ColorR.Text = App.listColorPart[App.main_window.iColorSelect].Color[0].ToString();
                TextBox_ColorG.Text = App.listColorPart[App.main_window.iColorSelect].Color[1].ToString();
                TextBox_ColorB.Text = App.listColorPart[App.main_window.iColorSelect].Color[2].ToString();

            }
            else
            {
                for (int i = 0; i < App.listColorPart.Count; i++)
                {
                    Temp2 = Temp1[i].Split(',');
                    App.listColorPart[i].Color[0] = Convert.ToByte(Temp2[0]);
                    App.listColorPart[i].Color[1] = Convert.ToByte(Temp2[1]);
                    App.listColorPart[i].Color[2] = Convert.ToByte(Temp2[2]);
                    listColor[i].Fill = new SolidColorBrush
                    { Color = Color.FromRgb(Convert.ToByte(Temp2[0]), Convert.ToByte(Temp2[1]), Convert.ToByte(Temp2[2])) };

                }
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
                TextBox_ColorR.Text = App.listColorPart[App.main_window.iColorSelect].Color[0].ToString();
                TextBox_ColorG.Text = App.listColorPart[App.main_window.iColorSelect].Color[1].ToString();
                TextBox_ColorB.Text = App.listColorPart[App.main_window.iColorSelect].Color[2].ToString();
            }
           
            // Each part's style entry is "style,R,G,B,rgbmode,brightness,speed", and one entry is
            // read for each tempList item.
            string[] Temp_Parts = Temp[4].Split('|');
            {
                string[] Temp_Styles;
                for (int i = 0; i < tempList.Count; i++)
                {
                    Temp_Styles = Temp_Parts[i].Split(',');

                    tempList[i].StyleSelectIndex = Convert.ToInt32(Temp_Styles[0]);
                    tempList[i].RGBMode = Temp_Styles[4] == "1";
                    // When RGB mode is "1", the stored RGB is zeroed whatever values were saved.
                    if (tempList[i].RGBMode)
                    {
                        tempList[i].RGBValue[0] = 0;
                        tempList[i].RGBValue[1] = 0;
                        tempList[i].RGBValue[2] = 0;
                    }
                    else
                    {
                        tempList[i].RGBValue[0] = Convert.ToByte(Temp_Styles[1]);
                        tempList[i].RGBValue[1] = Convert.ToByte(Temp_Styles[2]);
                        tempList[i].RGBValue[2] = Convert.ToByte(Temp_Styles[3]);
                    }

                    tempList[i].Brightness[1] = Convert.ToInt32(Temp_Styles[5]);
                    tempList[i].Speed[1] = Convert.ToInt32(Temp_Styles[6]);

                    // The level checkboxes are reset on every part's iteration, so after the loop
                    // they reflect only the last part. Brightness 0 maps to the fifth level, and
                    // any other value n maps to index n-1; for example, 3 checks
                    // listBrightLevel[2].
                    if (listBrightLevel[0].IsEnabled)
                    {
                        for (int j = 0; j < listBrightLevel.Count; j++)
                        {
                            listBrightLevel[j].IsChecked = false;
                        }

                        if (tempList[i].Brightness[1] == 0)
                        {
                            listBrightLevel[4].IsChecked = true;
                        }
                        else
                        {
                            listBrightLevel[tempList[i].Brightness[1] - 1].IsChecked = true;
                        }

                    }
                    if (listSpeedLevel[0].IsEnabled)
                    {
                        // Clears the first three speed levels, iterating as many times as there
                        // are brightness levels. Speed 0 maps to index 1, and any other value n
                        // maps to index n-1.
                        for (int j = 0; j < listBrightLevel.Count; j++)
                        {
                            if (j <= 2)
                            {
                                listSpeedLevel[j].IsChecked = false;
                            }
                        }
                        if (tempList[i].Speed[1] == 0)
                        {
                            listSpeedLevel[1].IsChecked = true;
                        }
                        else
                        {
                            listSpeedLevel[tempList[i].Speed[1] - 1].IsChecked = true;
                        }
                    }
                }
            }

            try
            {
                // The area index is the text before '+'. A missing '+' makes Substring(0, -1)
                // throw, and a non-numeric value also throws; both fall back to area 0.
                ComboBox_Aera.SelectedIndex = Convert.ToInt32(Temp[0].Substring(0, Temp[0].IndexOf("+")));
            }
            catch
            {
                ComboBox_Aera.SelectedIndex = 0;
            }
            // App.CurrentIndex takes the Index of the tempList entry for the chosen area.
            App.CurrentIndex = tempList[ComboBox_Aera.SelectedIndex].Index;
            try
            {
                // An unparsable effect falls back to index 1.
                ComboBox_Effect.SelectedIndex = Convert.ToInt32(Temp[1]);
            }
            catch
            {
                ComboBox_Effect.SelectedIndex = 1;
            }
            // Cleared only after both combo boxes are set.
            bParse = false;

            SetAnimationOn();
        }
        public void ParseToDefault()
        {
            CheckBox_AllSwitch.IsChecked = false;
            // Rainbow mode keeps swatch 0 as the disabled rainbow slot and starts the selection at
            // 1; other modes select swatch 0.
            if (bRainbowColor)
            {
                listColor[0].IsEnabled = false;
                App.main_window.iColorSelect = 1;
            }
            else
            {
                listColor[0].IsEnabled = true;
                App.main_window.iColorSelect = 0;
            }

            // The seven-color palette is not reset here, so its colors, strokes and RGB boxes keep
            // their current values.
            if (!bSevenColor)
            {
                for (int i = 0; i < App.listColorPart.Count; i++)
                {
                    // Every part, including index 0, becomes pure red (255, 0, 0).
                    App.listColorPart[i].Color[0] = 255;
                    App.listColorPart[i].Color[1] = 0;
                    App.listColorPart[i].Color[2] = 0;
                    // Swatch fills are repainted only in rainbow mode and only for indices above
                    // 0; in normal mode the fills keep their previous brushes.
                    if (bRainbowColor && i != 0)
                    {
                        listColor[i].Fill = new SolidColorBrush
                        { Color = Color.FromRgb(255, 0, 0) };
                    }
                }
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
                TextBox_ColorR.Text = App.listColorPart[App.main_window.iColorSelect].Color[0].ToString();
                TextBox_ColorG.Text = App.listColorPart[App.main_window.iColorSelect].Color[1].ToString();
                TextBox_ColorB.Text = App.listColorPart[App.main_window.iColorSelect].Color[2].ToString();
            }
            // Ends by calling SetAnimation, whereas ParseProfile ends with SetAnimationOn.
            SetAnimation();
        }
    }
}
