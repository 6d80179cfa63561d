/*
 * A WPF control that lets the user pick a color in one of two ways: a hue ring with a vertical
 * brightness bar, or a grid of up to nine radio-button swatches. Callers configure it through the
 * two SetColorData overloads, which drive the ShowColorView setter: code 1 shows the ring, codes
 * 71, 81 and 91 to 95 lay out the grid, and other codes reset to defaults and store 0. Ring clicks
 * and bar drags produce a hue angle and a brightness offset. Both feed HSV2RGB, which updates the
 * current color and the pure-hue base color, then ParseBrightness rebuilds the shared bar
 * gradient. Grid choices flow through GridViewSelectIndex and the Checked handler, and
 * UpdateColorView copies the chosen swatch into the current color fields.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


namespace SupportModule
{
    /// <summary>
    /// UC_ColorPalette.xaml 的互動邏輯
    /// </summary>
    public partial class UC_ColorPalette : UserControl
    {
        /// <summary>
        /// Scratch values for HSV2RGB: H is the hue position in sixtieths of the circle, f its
        /// fractional part, and p, q, t the usual HSV intermediate channel levels.
        /// </summary>
        private double H, f, p, q, t;

        /// <summary>
        /// Hue angle in whole degrees, kept in 0 to 359 by ParseCirclePoint; 0 gives red and is the
        /// reset value.
        /// </summary>
        public int CurrentCircleR = 0;
        /// <summary>
        /// HSV2RGB copies its result into this array in place, and UpdateColorView also overwrites
        /// its elements, so a held reference sees updates; resets replace it with a new array.
        /// </summary>
        public int[] Array_CurrentRGB = { 255, 0, 0 };
        public SolidColorBrush SolidColorBrush_Current = new SolidColorBrush(Colors.Red);
        /// <summary>
        /// True when the checked grid swatch uses the Color7 style; UpdateColorView then shows an
        /// image brush and leaves the RGB fields unchanged.
        /// </summary>
        public bool IsColor7 = false;

        /// <summary>
        /// Bar position from 0 at the top to 1 at the bottom: 0 gives white, 0.5 the full hue, and
        /// 1 black, matching the gradient stops in ParseBrightness.
        /// </summary>
        private double BrightnessOffestValue = 0.5;
        /// <summary>
        /// Full-saturation, full-value color of the current hue, produced by the second pass of
        /// HSV2RGB and used as the middle gradient stop.
        /// </summary>
        private SolidColorBrush SolidColorBrush_Base = new SolidColorBrush(Colors.Red);
        private int[] Array_CurrentRGB_Buffer = new int[3];

        private bool IsShowColorRGB = false;
        private bool IsColorRGB = false;
        /// <summary>
        /// Set while rainbow mode is on; the ring and bar press and move handlers return at once
        /// while it is set.
        /// </summary>
        private bool IsLockControl = false;
        /// <summary>
        /// The two focus flags are set on press and cleared on mouse up or leave, so mouse moves
        /// only pick colors while a drag is in progress.
        /// </summary>
        private bool Image_ColorPalette_Focus = false;
        private bool Rectangle_Brightness_Focus = false;

        /// <summary>
        /// Ring geometry in squared pixels, so hit tests need no square root; see
        /// UserControl_Loaded and ParseCirclePoint.
        /// </summary>
        private double CircleRadius = 0, Area_Circle_Sum = 0, Area_InSideCircle = 0, Area_OutSideCircle = 0, CircleAngle = 0;

        /// <summary>
        /// One brush shared by every path. ParseBrightness rewrites its stops in place rather than
        /// making a new brush.
        /// </summary>
        private LinearGradientBrush LinearGradientBrush_Brush = new LinearGradientBrush();

        /// <summary>
        /// View code: 0 none, 1 ring, and 71, 81 or 91 to 95 for grid layouts.
        /// </summary>
        private int IsColorViewType = 0;
        private bool IsEnableColorView = true;
        /// <summary>
        /// Index of the selected grid swatch; ring mode sets it to -1.
        /// </summary>
        private int IsGridViewSelectIndex = 0;
        /// <summary>
        /// Integer hue sector 0 to 5, used to choose the channel order in HSV2RGB.
        /// </summary>
        private int Mod = 0;

        public UC_ColorPalette()
        {
            InitializeComponent();
        }

        #region Initialization
        /// <summary>
        /// Ring geometry comes from the image Width. With Width 200, the radius is 100, the inner
        /// bound (0.6 × 100)² = 3600 and the outer bound 10000. Until this runs the radius is 0, so
        /// ring clicks are only meaningful after load. ParseBrightness then builds the first
        /// gradient from the red base color.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Image_SwitchIcon.SetValue(RenderOptions.BitmapScalingModeProperty, BitmapScalingMode.HighQuality);
            Image_ColorSwitch.SetValue(RenderOptions.BitmapScalingModeProperty, BitmapScalingMode.HighQuality);
            Image_ColorPalette.SetValue(RenderOptions.BitmapScalingModeProperty, BitmapScalingMode.HighQuality);
            Image_CurrentColor.SetValue(RenderOptions.BitmapScalingModeProperty, BitmapScalingMode.HighQuality);
            Image_BrightnessSlider.SetValue(RenderOptions.BitmapScalingModeProperty, BitmapScalingMode.HighQuality);

            CircleRadius = Image_ColorPalette.Width / 2;
            Area_InSideCircle = (int)(CircleRadius * 0.6 * (CircleRadius * 0.6));
            Area_OutSideCircle = CircleRadius * CircleRadius;

            ParseBrightness();
        }
        #endregion

        #region ColorView
        /// <summary>
        /// Puts the given texts into the two caption labels.
        /// </summary>
        public void SetColorText(string SelectColorText, string CurrentColorText)
        {
            Label_SelectColor.Content = SelectColorText;
            Label_CurrentColor.Content = CurrentColorText;
        }

        /// <summary>
        /// ShowColorView is set to 1 first because the BrightnessOffest setter ignores values while
        /// the view code is 0. The slider top is placed so that its center sits at the offset along
        /// the bar. For example, bar top 10, height 200, offset 0.25 and slider height 20 give 10 +
        /// 50 − 10 = 50. The grid index is reset to 0 at the end, after the view setter has set it
        /// to -1.
        /// </summary>
        public void SetColorData(bool In_EnableColorView, int In_CurrentR, double In_Offset, bool In_ShowColorRGB, bool In_IsColorRGB) // 高階MEA
        {
            ShowColorView = 1;
            EnableColorView = In_EnableColorView;
            CurrentCircleR = In_CurrentR;
            BrightnessOffest = In_Offset;

            // Values of 0.5 or less control saturation at full value, and values above 0.5 control
            // value at full saturation; HSV2RGB doubles each half to the range 0 to 1.
            if (In_Offset <= 0.5) HSV2RGB(In_CurrentR, In_Offset, 1);
            else HSV2RGB(In_CurrentR, 1, 1 - In_Offset);

            Image_BrightnessSlider.Margin = new Thickness(Image_BrightnessSlider.Margin.Left, Rectangle_Brightness.Margin.Top + Rectangle_Brightness.Height * In_Offset - Image_BrightnessSlider.Height / 2, 0, 0);
            Ellipse_CurrentColor.Fill = new SolidColorBrush(SolidColorBrush_Current.Color);
            Rectangle_Brightness.Fill = LinearGradientBrush_Brush;

            ShowColorRGB = In_ShowColorRGB;
            ColorRGBStatus = In_IsColorRGB;
            IsGridViewSelectIndex = 0;
        }

        /// <summary>
        /// Only acts for grid codes above 1; lower codes leave everything unchanged. The ring state
        /// is reset first. The view code is set before the selection because the
        /// GridViewSelectIndex setter reads the stored code, which forces index 8 under 95, and
        /// reads the IsEnabled flags that the view code sets.
        /// </summary>
        public void SetColorData(int In_ShowColorView, bool In_EnableColorView, int In_GridViewSelectIndex) // MEA & 高階MEA
        {
            if (In_ShowColorView > 1)
            {
                CurrentCircleR = 0;
                BrightnessOffest = 0.5;
                Array_CurrentRGB = new int[] { 255, 0, 0 };
                SolidColorBrush_Current = new SolidColorBrush(Colors.Red);

                ShowColorView = In_ShowColorView;
                EnableColorView = In_EnableColorView;
                GridViewSelectIndex = In_GridViewSelectIndex;
                ShowColorRGB = false;
                ColorRGBStatus = false;
            }
        }

        /// <summary>
        /// Shows or hides the two switch images. Hiding them also forces ColorRGBStatus off, which
        /// unlocks the ring and bar.
        /// </summary>
        public bool ShowColorRGB
        {
            get { return IsShowColorRGB; }
            set
            {
                IsShowColorRGB = value;
                Image_SwitchIcon.Visibility = Image_ColorSwitch.Visibility = IsShowColorRGB ? Visibility.Visible : Visibility.Collapsed;
                if (!IsShowColorRGB) ColorRGBStatus = false;
            }
        }

        /// <summary>
        /// The getter reports false whenever the switch is hidden, and clears the backing flag
        /// while doing so.
        /// </summary>
        public bool ColorRGBStatus
        {
            get
            {
                if (!ShowColorRGB) IsColorRGB = false;
                return IsColorRGB;
            }
            // Turning the mode on locks the ring and bar and swaps in the disabled and rainbow
            // images; turning it off restores the default images. Both paths rebuild the gradient,
            // so the bar's alpha follows the lock state.
            set
            {
                IsColorRGB = value;

                if (IsColorRGB)
                {
                    IsLockControl = true; //一切控制線全部反灰，改顏色、拉亮度、沒動作。

                    Image_ColorSwitch.Source = (ImageSource)this.FindResource("ImageBrush_PaletteSwitch_Red");
                    Image_CurrentColor.Source = (ImageSource)this.FindResource("ImageBrush_Palette_Rainbow");
                    Image_ColorPalette.Source = (ImageSource)this.FindResource("ImageBrush_Palette_Disable");
                    Ellipse_CurrentColor.Visibility = Visibility.Hidden;
                    Image_CurrentColor.Visibility = Visibility.Visible;
                    Image_BrightnessSlider.Source = (ImageSource)this.FindResource("ImageBrush_Brightness_Slider_Disable");
                }
                else
                {
                    IsLockControl = false;

                    Image_ColorSwitch.Source = (ImageSource)this.FindResource("ImageBrush_PaletteSwitch_Rainbow");
                    Image_ColorPalette.Source = (ImageSource)this.FindResource("ImageBrush_Palette_Default");
                    Ellipse_CurrentColor.Visibility = Visibility.Visible;
                    Image_CurrentColor.Visibility = Visibility.Hidden;
                    Image_BrightnessSlider.Source = (ImageSource)this.FindResource("ImageBrush_Brightness_Slider_Default");
                }

                ParseBrightness();
                Rectangle_Brightness.Fill = LinearGradientBrush_Brush;
            }
        }

        /// <summary>
        /// The getter rounds to two decimals through a US-culture format and parse; for example
        /// 0.347 becomes "0.35" and then 0.35. The setter is ignored while ShowColorView is 0.
        /// </summary>
        public double BrightnessOffest
        {
            get { return Double.Parse(string.Format(DataCenter.CultureInfoUS, "{0:0.00}", BrightnessOffestValue), DataCenter.CultureInfoUS); }
            set { if (ShowColorView > 0) BrightnessOffestValue = value; }
        }

        /// <summary>
        /// The palette is hidden first and only case 1 shows it again; the grid is visible for any
        /// value above 1. The rebuild block restores all nine swatches for codes 91 to 95, and the
        /// switch then disables some of them. Code 92 disables index 8, 93 disables index 7, 94
        /// leaves only index 0 enabled, and 95 leaves only index 8 enabled.
        /// </summary>
        public int ShowColorView
        {
            get { return IsColorViewType; }
            set
            {
                Canvas_ColorPalette.Visibility = Visibility.Hidden;

                if (value > 1) Canvas_GridColor.Visibility = Visibility.Visible;
                else Canvas_GridColor.Visibility = Visibility.Hidden;

                //以下條件在 Set 端須作用 (關閉調色盤/Grid顏色)
                //在MEA DisableView和高階MEA RestoreLight時適用

                if (value > 90 && value < 96) // MEA Disable Color
                {
                    for (int i = 0; i < 9; i++)
                    {
                        Canvas_GridColor.Children[i].SetCurrentValue(RadioButton.StyleProperty, FindResource("Style_RadioButton_Color"));
                        Canvas_GridColor.Children[i].Visibility = Visibility.Visible;
                        Canvas_GridColor.Children[i].IsEnabled = true;
                    }
                    Canvas_GridColor.Children[7].SetCurrentValue(RadioButton.StyleProperty, FindResource("Style_RadioButton_ColorWhite"));
                    Canvas_GridColor.Children[8].SetCurrentValue(RadioButton.StyleProperty, FindResource("Style_RadioButton_Color7"));
                    Canvas_GridColor.Children[0].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Red"));
                    Canvas_GridColor.Children[1].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Orange"));
                    Canvas_GridColor.Children[2].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Yellow"));
                    Canvas_GridColor.Children[3].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Green"));
                    Canvas_GridColor.Children[4].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("LightBlue"));
                    Canvas_GridColor.Children[5].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Blue"));
                    Canvas_GridColor.Children[6].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Purple"));
                }

                switch (value)
                {
                    case 1:
                        IsGridViewSelectIndex = -1;
                        Canvas_ColorPalette.Visibility = Visibility.Visible;
                        break;

                    // Seven-swatch layout: indexes 7 and 8 are hidden and index 6 is white.
                    case 71:
                        Canvas_GridColor.Children[7].Visibility = Visibility.Hidden;
                        Canvas_GridColor.Children[8].Visibility = Visibility.Hidden;

                        for (int i = 0; i < 7; i++)
                        {
                            Canvas_GridColor.Children[i].SetCurrentValue(RadioButton.StyleProperty, FindResource("Style_RadioButton_Color"));
                            Canvas_GridColor.Children[i].Visibility = Visibility.Visible;
                            Canvas_GridColor.Children[i].IsEnabled = true;
                        }
                        Canvas_GridColor.Children[6].SetCurrentValue(RadioButton.StyleProperty, FindResource("Style_RadioButton_ColorWhite"));
                        Canvas_GridColor.Children[0].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Red"));
                        Canvas_GridColor.Children[1].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Yellow"));
                        Canvas_GridColor.Children[2].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Green"));
                        Canvas_GridColor.Children[3].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("LightBlue"));
                        Canvas_GridColor.Children[4].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Blue"));
                        Canvas_GridColor.Children[5].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Purple"));
                        Canvas_GridColor.Children[6].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("White"));
                        break;

                    // Eight-swatch layout: index 8 is hidden, index 6 is white and index 7 uses
                    // the Color7 style.
                    case 81:
                        Canvas_GridColor.Children[8].Visibility = Visibility.Hidden;

                        for (int i = 0; i < 8; i++)
                        {
                            Canvas_GridColor.Children[i].SetCurrentValue(RadioButton.StyleProperty, FindResource("Style_RadioButton_Color"));
                            Canvas_GridColor.Children[i].Visibility = Visibility.Visible;
                            Canvas_GridColor.Children[i].IsEnabled = true;
                        }
                        Canvas_GridColor.Children[6].SetCurrentValue(RadioButton.StyleProperty, FindResource("Style_RadioButton_ColorWhite"));
                        Canvas_GridColor.Children[7].SetCurrentValue(RadioButton.StyleProperty, FindResource("Style_RadioButton_Color7"));
                        Canvas_GridColor.Children[0].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Red"));
                        Canvas_GridColor.Children[1].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Yellow"));
                        Canvas_GridColor.Children[2].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Green"));
                        Canvas_GridColor.Children[3].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("LightBlue"));
                        Canvas_GridColor.Children[4].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Blue"));
                        Canvas_GridColor.Children[5].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("Purple"));
                        Canvas_GridColor.Children[6].SetCurrentValue(RadioButton.BackgroundProperty, FindResource("White"));
                        break;

                    case 91:
                        break;
                    case 92:
                        Canvas_GridColor.Children[8].IsEnabled = false;
                        break;
                    case 93:
                        Canvas_GridColor.Children[7].IsEnabled = false;
                        break;
                    case 94:
                        for (int i = 1; i < 9; i++) Canvas_GridColor.Children[i].IsEnabled = false;
                        break;
                    case 95:
                        for (int i = 0; i < 8; i++) Canvas_GridColor.Children[i].IsEnabled = false;
                        break;

                    // Any unlisted code, including 0, resets the ring state and stores 0. The
                    // enable flag is written directly here, so the mask visibility is not changed
                    // by this path.
                    default:
                        IsEnableColorView = false;
                        CurrentCircleR = 0;
                        Array_CurrentRGB = new int[] { 255, 0, 0 };
                        SolidColorBrush_Current = new SolidColorBrush(Colors.Red);
                        BrightnessOffestValue = 0.5;
                        IsGridViewSelectIndex = 0;
                        value = 0;
                        break;
                }

                IsColorViewType = value;

                // Any nonzero code re-enables the view through the property and hides the mask, so
                // a caller's EnableColorView value only holds if it is set after ShowColorView.
                if (IsColorViewType != 0) EnableColorView = true;
            }
        }

        /// <summary>
        /// When disabled, the mask rectangle is shown over the control.
        /// </summary>
        public bool EnableColorView
        {
            get { return IsEnableColorView; }
            set
            {
                IsEnableColorView = value;
                Rectangle_Mask.Visibility = IsEnableColorView ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Under code 95 the selection is always index 8. Otherwise a nonnegative index that points
        /// at a disabled swatch falls back to 0, and a negative value keeps the current index.
        /// </summary>
        public int GridViewSelectIndex
        {
            get { return IsGridViewSelectIndex; }
            set
            {
                if (IsColorViewType == 95) IsGridViewSelectIndex = 8;
                else
                {
                    if (value >= 0)
                    {
                        if (!Canvas_GridColor.Children[value].IsEnabled) value = 0;
                        IsGridViewSelectIndex = value;
                    }
                    else { }// 只影響星圖開啟時選中的顏色是白色或(Inverse)白色，IsGridViewSelectIndex 不變
                }

                // Setting IsChecked to true on a button that is already checked raises no Checked
                // event, so the event is raised by hand to make RadioButton_GridColor_Checked run
                // again.
                if ((Canvas_GridColor.Children[IsGridViewSelectIndex] as RadioButton).IsChecked.Value)
                    (Canvas_GridColor.Children[IsGridViewSelectIndex] as RadioButton).RaiseEvent(new RoutedEventArgs(RadioButton.CheckedEvent));
                else (Canvas_GridColor.Children[IsGridViewSelectIndex] as RadioButton).IsChecked = true;
            }
        }
        #endregion

        #region RadioButton of Grid Color Event
        /// <summary>
        /// Pushes the selected grid swatch into both preview canvases. For a plain swatch it also
        /// copies the swatch's brush and its R, G and B into the current color fields, writing into
        /// the existing array.
        /// </summary>
        public void UpdateColorView()
        {
            if (IsColor7)
            {
                Canvas_SelectColor.Background = Canvas_CurrentColor.Background = (ImageBrush)this.FindResource("ImageBrush_Color7");
            }
            else
            {
                Canvas_SelectColor.Background = Canvas_GridColor.Children[GridViewSelectIndex].GetValue(RadioButton.BackgroundProperty) as Brush;
                Canvas_CurrentColor.Background = Canvas_GridColor.Children[GridViewSelectIndex].GetValue(RadioButton.BackgroundProperty) as Brush;
                SolidColorBrush_Current = Canvas_CurrentColor.GetValue(RadioButton.BackgroundProperty) as SolidColorBrush;

                Array_CurrentRGB[0] = SolidColorBrush_Current.Color.R;
                Array_CurrentRGB[1] = SolidColorBrush_Current.Color.G;
                Array_CurrentRGB[2] = SolidColorBrush_Current.Color.B;
            }
        }
        #endregion

        #region Image_ColorSwitch Event
        /// <summary>
        /// Toggles rainbow mode; the ColorRGBStatus setter handles the locking and image swaps.
        /// </summary>
        public void Image_ColorSwitch_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ColorRGBStatus = !ColorRGBStatus;
        }
        #endregion

        #region Image_ColorPalette Event
        /// <summary>
        /// While locked, presses are ignored, so no drag starts.
        /// </summary>
        private void Image_ColorPalette_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (IsLockControl) return;
            Image_ColorPalette_Focus = true;
            ParseCirclePoint(e.GetPosition(Image_ColorPalette).X, e.GetPosition(Image_ColorPalette).Y);
        }

        private void Image_ColorPalette_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (IsLockControl) return;
            if (Image_ColorPalette_Focus) ParseCirclePoint(e.GetPosition(Image_ColorPalette).X, e.GetPosition(Image_ColorPalette).Y);
        }

        private void Image_ColorPalette_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            Image_ColorPalette_Focus = false;
        }

        private void Image_ColorPalette_MouseLeave(object sender, MouseEventArgs e)
        {
            Image_ColorPalette_Focus = false;
        }

        /// <summary>
        /// The squared distance from the center must fall between the inner and outer squared
        /// radii, so clicks in the hole or in the image corners are ignored. With radius 100, the
        /// point (100, 30) gives 4900, which lies in the band.
        /// </summary>
        private void ParseCirclePoint(double X, double Y)
        {
            Area_Circle_Sum = (X - CircleRadius) * (X - CircleRadius) + (Y - CircleRadius) * (Y - CircleRadius);

            if (Area_Circle_Sum >= Area_InSideCircle && Area_Circle_Sum <= Area_OutSideCircle)
            {
                // Screen Y grows downward, so the angle runs clockwise from the right. A point
                // straight below the center gives π/2, which is 90°; a point straight above gives
                // −π/2, which becomes 360 − 90 = 270.
                CircleAngle = (float)Math.Atan2(Y - CircleRadius, X - CircleRadius);

                if (CircleAngle < 0) CurrentCircleR = 360 + (int)(CircleAngle * (360 / (2 * Math.PI)));
                else CurrentCircleR = (int)(CircleAngle * (360 / (2 * Math.PI)));

                // A tiny negative angle such as −0.5° truncates to 0 and becomes 360, which this
                // line folds back to 0.
                if (CurrentCircleR < 0 || CurrentCircleR >= 360) CurrentCircleR = 0; //↑轉角度正數化，內圈255，外圈360。

                //亮度影響合併
                if (BrightnessOffest <= 0.5) HSV2RGB(CurrentCircleR, BrightnessOffest, 1);
                else HSV2RGB(CurrentCircleR, 1, 1 - BrightnessOffest);

                // A new brush is made from the color so that the ellipse does not share the
                // SolidColorBrush_Current instance.
                Ellipse_CurrentColor.Fill = new SolidColorBrush(SolidColorBrush_Current.Color);
                Rectangle_Brightness.Fill = LinearGradientBrush_Brush;
            }
        }
        #endregion

        #region Rectangle_Brightness Event
        private void Rectangle_Brightness_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (IsLockControl) return;
            Rectangle_Brightness_Focus = true;
            ParseRectanglePoint(e.GetPosition(Rectangle_Brightness).Y);
        }

        private void Rectangle_Brightness_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (IsLockControl) return;
            if (Rectangle_Brightness_Focus) ParseRectanglePoint(e.GetPosition(Rectangle_Brightness).Y);
        }

        private void Rectangle_Brightness_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            Rectangle_Brightness_Focus = false;
        }

        private void Rectangle_Brightness_MouseLeave(object sender, MouseEventArgs e)
        {
            Rectangle_Brightness_Focus = false;
        }

        /// <summary>
        /// The slider's center follows the pointer, and the offset is the fraction of the bar
        /// height. For example, Y = 50 on a 200-high bar gives 0.25; HSV2RGB doubles that to
        /// saturation 0.5, a pale tint.
        /// </summary>
        private void ParseRectanglePoint(double Y)
        {
            Image_BrightnessSlider.Margin = new Thickness(Image_BrightnessSlider.Margin.Left, Rectangle_Brightness.Margin.Top + Y - Image_BrightnessSlider.Height / 2, 0, 0);
            BrightnessOffest = Y / Rectangle_Brightness.Height;

            //亮度影響合併
            if (CurrentCircleR > 351 || CurrentCircleR < 9) CurrentCircleR = 0; //亮度值極小值判斷預防差值，該Case下轉紅。
            else if (CurrentCircleR > 111 && CurrentCircleR < 129) CurrentCircleR = 120;//亮度值極小值判斷預防差值，該Case下轉綠。
            else if (CurrentCircleR > 231 && CurrentCircleR < 249) CurrentCircleR = 240;//亮度值極小值判斷預防差值，該Case下轉藍。

            if (BrightnessOffest <= 0.5) HSV2RGB(CurrentCircleR, BrightnessOffest, 1);
            else HSV2RGB(CurrentCircleR, 1, 1 - BrightnessOffest);

            Ellipse_CurrentColor.Fill = new SolidColorBrush(SolidColorBrush_Current.Color);
        }
        #endregion

        #region Others
        /// <summary>
        /// Runs the hue-to-RGB formula twice. The first pass uses the given saturation and value
        /// and produces the current color. The second pass uses full saturation and value and
        /// produces the base color for the gradient. Then the gradient is rebuilt.
        /// </summary>
        private void HSV2RGB(int In_CurrentR, double S, double V)
        {
            // Each half of the bar is stretched to the range 0 to 1. For example, offset 0.25
            // gives saturation 0.5, and offset 0.75 gives value (1 − 0.75) × 2 = 0.5. A value of
            // exactly 1 is left as it is.
            if (S != 1) S *= 2; //對HSV補色，使色彩復原動了動畫
            if (V != 1) V *= 2; //對HSV補色，使色彩復原動了動畫

            // Hue runs opposite to the ring angle. For angle 0, H = 359 / 60 ≈ 5.983, so the
            // sector is 5 and f ≈ 0.983; at full saturation this gives (255, 0, 4) before the snap
            // below. For angle 90, H = 269 / 60 ≈ 4.483, so the sector is 4 and the result is
            // about (123, 0, 255).
            if (In_CurrentR == 360) H = 0;
            else H = (359 - In_CurrentR) / 60f;

            Mod = (int)Math.Truncate(H);
            f = H - Mod;

            for (int i = 0; i < 2; i++)
            {
                // The second pass forces full saturation and value, so the base color ignores the
                // bar position.
                if (i == 1) S = V = 1;

                p = V * (1 - S);
                q = V * (1 - S * f);
                t = V * (1 - S * (1 - f));

                switch (Mod)
                {
                    case 0:
                        // All p, q, t and V values lie between 0 and 1, so multiplying by 255 fits
                        // in a byte.
                        Array_CurrentRGB_Buffer = new int[] { (byte)(V * 255), (byte)(t * 255), (byte)(p * 255) };
                        break;
                    case 1:
                        Array_CurrentRGB_Buffer = new int[] { (byte)(q * 255), (byte)(V * 255), (byte)(p * 255) };
                        break;
                    case 2:
                        Array_CurrentRGB_Buffer = new int[] { (byte)(p * 255), (byte)(V * 255), (byte)(t * 255) };
                        break;
                    case 3:
                        Array_CurrentRGB_Buffer = new int[] { (byte)(p * 255), (byte)(q * 255), (byte)(V * 255) };
                        break;
                    case 4:
                        Array_CurrentRGB_Buffer = new int[] { (byte)(t * 255), (byte)(p * 255), (byte)(V * 255) };
                        break;
                    case 5:
                        Array_CurrentRGB_Buffer = new int[] { (byte)(V * 255), (byte)(p * 255), (byte)(q * 255) };
                        break;
                }

                // 邊界修正：EX:R(210) + V(1,0.5,0) -> (255,0^,0^)
                if (Array_CurrentRGB_Buffer[0] > 210 && Array_CurrentRGB_Buffer[1] < 50 && Array_CurrentRGB_Buffer[2] < 50)
                {
                    Array_CurrentRGB_Buffer[0] = 255;
                    Array_CurrentRGB_Buffer[1] = 0;
                    Array_CurrentRGB_Buffer[2] = 0;
                }
                else if (Array_CurrentRGB_Buffer[0] < 30 && Array_CurrentRGB_Buffer[1] > 230 && Array_CurrentRGB_Buffer[2] < 30)
                {
                    Array_CurrentRGB_Buffer[0] = 0;
                    Array_CurrentRGB_Buffer[1] = 255;
                    Array_CurrentRGB_Buffer[2] = 0;
                }
                else if (Array_CurrentRGB_Buffer[0] < 30 && Array_CurrentRGB_Buffer[1] < 30 && Array_CurrentRGB_Buffer[2] > 230)
                {
                    Array_CurrentRGB_Buffer[0] = 0;
                    Array_CurrentRGB_Buffer[1] = 0;
                    Array_CurrentRGB_Buffer[2] = 255;
                }

                switch (i)
                {
                    case 0:
                        // CopyTo writes into the existing current array instead of replacing it.
                        Array_CurrentRGB_Buffer.CopyTo(Array_CurrentRGB, 0);
                        SolidColorBrush_Current = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)Array_CurrentRGB_Buffer[0], (byte)Array_CurrentRGB_Buffer[1], (byte)Array_CurrentRGB_Buffer[2]));
                        break;
                    case 1:
                        SolidColorBrush_Base = new SolidColorBrush(System.Windows.Media.Color.FromRgb((byte)Array_CurrentRGB_Buffer[0], (byte)Array_CurrentRGB_Buffer[1], (byte)Array_CurrentRGB_Buffer[2]));
                        break;
                }
            }

            ParseBrightness();
        }

        /// <summary>
        /// Rebuilds the bar gradient: white at 0, the base hue at 0.5 and black at 1, which matches
        /// how offsets map to saturation and value. Alpha is 60 while locked and 255 otherwise. The
        /// stops are changed on the shared brush, so any Fill that references it shows the change.
        /// </summary>
        private void ParseBrightness()
        {
            LinearGradientBrush_Brush.GradientStops.Clear();

            if (IsLockControl)
            {
                LinearGradientBrush_Brush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromArgb(60, 255, 255, 255), 0));
                LinearGradientBrush_Brush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromArgb(60, SolidColorBrush_Base.Color.R, SolidColorBrush_Base.Color.G, SolidColorBrush_Base.Color.B), 0.5));
                LinearGradientBrush_Brush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromArgb(60, 0, 0, 0), 1));
            }
            else
            {
                LinearGradientBrush_Brush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromArgb(255, 255, 255, 255), 0));
                LinearGradientBrush_Brush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromArgb(255, SolidColorBrush_Base.Color.R, SolidColorBrush_Base.Color.G, SolidColorBrush_Base.Color.B), 0.5));
                LinearGradientBrush_Brush.GradientStops.Add(new GradientStop(System.Windows.Media.Color.FromArgb(255, 0, 0, 0), 1));
            }
        }
        #endregion

        #region All RadioButton of Grid Color Event -> Checked
        /// <summary>
        /// Only acts while the grid is visible, so Checked events fired during ring mode are
        /// ignored. The index comes from the button's Tag, parsed as an integer. A swatch counts as
        /// Color7 when its style equals the Color7 style resource. Only the selected-color canvas
        /// is updated here; UpdateColorView updates the current-color canvas and the RGB fields.
        /// </summary>
        private void RadioButton_GridColor_Checked(object sender, RoutedEventArgs e)
        {
            if (Canvas_GridColor.Visibility == Visibility.Visible)
            {
                IsGridViewSelectIndex = int.Parse((sender as RadioButton).Tag.ToString());

                if ((sender as RadioButton).GetValue(RadioButton.StyleProperty).Equals(this.FindResource("Style_RadioButton_Color7")))
                {
                    IsColor7 = true;
                    Canvas_SelectColor.Background = (ImageBrush)this.FindResource("ImageBrush_Color7");
                }
                else
                {
                    IsColor7 = false;
                    Canvas_SelectColor.Background = (sender as RadioButton).GetValue(RadioButton.BackgroundProperty) as Brush;
                }
            }
        }
        #endregion
    }
}
