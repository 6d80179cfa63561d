/*
 * Code-behind for a color picker dialog that hosts a palette control and three RGB text boxes that
 * feed each other. Typing in a box clamps the value to 255, stores it in iColor and pushes all
 * three channels to the palette. SetColorView goes the other way, filling the boxes and the
 * palette from a caller's color. Apply copies the palette's value into iColor; Apply and Cancel
 * both set bApply, refresh the main view's path color and hide the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using Microsoft.Win32;

using PellaTia;

namespace MysticLight2
{
    /// <summary>
    /// Window_Color_Selection.xaml 的互動邏輯
    /// </summary>
    /// 
    public partial class Window_Color_Selection : Window
    {
        //UC: user control
        private UC_ColorPalette uc_color = new UC_ColorPalette();
        
        /// <summary>
        /// Holds the working RGB triple in R, G, B order; it starts as pure red and is rebuilt from
        /// each box edit.
        /// </summary>
        public byte[] iColor = { 255, 0, 0 };
        /// <summary>
        /// Set before the window hides so the caller can tell Apply from Cancel.
        /// </summary>
        public bool bApply = false;

        public Window_Color_Selection()
        {
            InitializeComponent();
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
        }
        
        private void DisplayChangeUpdateUISize()
        {
            // Same scaling as the other dialogs, computed from this window's own view size against
            // a 2160-pixel reference height.
            double _ViewSize = (App.ColorSelectionWindowViewSize.Height / 2160);
            double _AspectRatio = (App.ColorSelectionWindowViewSize.Width / App.ColorSelectionWindowViewSize.Height);

            App.GetResolutionAndDpi(this, _ViewSize, _AspectRatio);

            MainViewBox.Width = this.Width;
            MainViewBox.Height = this.Height;
        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            DisplayChangeUpdateUISize();
        }

        /// <summary>
        /// 視窗載入完成時，將調色盤裝置整至面版上
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DisplayChangeUpdateUISize();
            // Any exception while attaching the palette is swallowed, so the window still opens,
            // possibly without a working palette.
            try
            {
                //Loading Color Palette
                ColorPalette.Children.Add(uc_color);

                //Add original color & textbox data
                uc_color.SetFeedBackUI(Rectangle_Original, TextBox_ColorR, TextBox_ColorG, TextBox_ColorB);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 移動顏色選擇視窗
        /// </summary>
        private void ThumbTop_Move(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// 設定目前的顏色數值
        /// </summary>
        /// <param name="Color"></param>
        public void SetColorView(byte[] Color)
        {
            // Color needs at least three entries. Setting each box's text raises TextChanged,
            // which writes the channel into iColor unless the palette has focus.
            TextBox_ColorR.Text = Color[0].ToString();
            TextBox_ColorG.Text = Color[1].ToString();
            TextBox_ColorB.Text = Color[2].ToString();

            uc_color.SetRGBValue(Color[0], Color[1], Color[2]);
        }

        /// <summary>
        /// RGB限制只能輸入數值
        /// </summary>
        private void TextBox_Color_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only digit keys, Backspace, Delete and the left and right arrows get through; every
            // other key is marked handled so the box never sees it.
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Left || e.Key == Key.Right))
            {
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// RGB取得數值變色調盤隨之改變
        /// </summary>
        private void TextBox_Color_TextChanged(object sender, TextChangedEventArgs e)
        {
            Int32 iValue;

            //如果改變的數值來自色調盤會繞回來，質量稍微再調整
            if (uc_color.ColorPalette_Focus == false)
            {
                // Empty or non-numeric text fails TryParse and leaves iColor unchanged. For
                // example, "300" becomes 255, and rewriting the text to "255" raises this handler
                // again with 255.
                if (Int32.TryParse(((TextBox)sender).Text, out iValue) == true)
                {
                    if (iValue > 255)
                    {
                        iValue = 255;
                        ((TextBox)sender).Text = "255";
                    }

                    // The box's XAML name picks the channel; a box with another name changes
                    // nothing, but the palette is still refreshed.
                    switch (((TextBox)sender).Name)
                    {
                        case "TextBox_ColorR":
                            iColor[0] = (Byte)iValue;
                            break;
                        case "TextBox_ColorG":
                            iColor[1] = (Byte)iValue;
                            break;
                        case "TextBox_ColorB":
                            iColor[2] = (Byte)iValue;
                            break;
                    }

                    // All three channels are sent together, so the palette always shows the full
                    // current triple.
                    uc_color.SetRGBValue(iColor[0], iColor[1], iColor[2]);
                }
            }
        }

        /// <summary>
        /// RGB焦點移動時判斷數值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_Color_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // An empty box becomes "0" when focus leaves, and the TextChanged handler then sets
            // that channel to 0.
            if (string.IsNullOrWhiteSpace(((TextBox)sender).Text))
            {
                ((TextBox)sender).Text = "0";
            }
        }

        /// <summary>
        /// 按下Apply按鈕時將視窗的結果呈現
        /// </summary>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // On Apply, the palette's current array replaces the one built from the text boxes.
            iColor = uc_color.Array_ColorValue;
            this.bApply = true;
            // bApply is already set when SetPathColor runs, in both button handlers.
            App.uc_main.SetPathColor();
            this.Hide();
        }

        /// <summary>
        /// 按下Cancel按鈕時將視窗的結果呈現
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.bApply = false;
            App.uc_main.SetPathColor();
            this.Hide();
        }
    }
}
