/*
 * Ring color picker. A press or drag on the plate image turns a point into a hue, taken from its
 * angle around the center, and a saturation, taken from its distance from it. It converts these to
 * RGB and writes the result to a rectangle and three text boxes that the host hands over through
 * SetFeedBackUI. UserControl_Loaded derives the radius from the control's width, and
 * ColorPalette_Focus tracks a drag across the mouse handlers. ParseCirclePoint sorts each point
 * into the white center, the ring or outside. SetRGBValue goes the other way, turning an RGB
 * triple back into an angle and a brightness.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PellaTia
{
    /// <summary>
    /// UC_ColorPalette.xaml 的互動邏輯
    /// </summary>
    public partial class UC_ColorPalette : UserControl
    {
        /// <summary>
        /// Working values of the conversions, overwritten on every call.
        /// </summary>
        private double H = 0, f = 0, p = 0, q = 0, t = 0, Max = 0, Min = 0, Offset = 0, R = 0, G = 0, B = 0;
        /// <summary>
        /// Last computed color in R, G, B order; it starts as pure red, matching the text
        /// SetFeedBackUI writes.
        /// </summary>
        public byte[] Array_ColorValue = new byte[3] { 255, 0, 0 };
        public bool ColorPalette_Focus = false;//是否被選取到
        private int CircleR = 0;//環的角度值(0~360)
        private double BrightnessOffest = 0.5;//亮度(0.5最亮,1最白)
        private double CircleRadius = 0;//環的半徑
        /// <summary>
        /// Squared distance of the last point from the plate center, compared against the two
        /// squared radii below.
        /// </summary>
        private double Area_Circle_Sum = 0;//面積總和
        private double Area_OutSideCircle = 0;//環圓的面積
        /// <summary>
        /// Squared radius of the white center: 100 means points within 10 units of the center pick
        /// white.
        /// </summary>
        private double Area_WhiteSideCircle = 100;//白色的面積
        private double CircleAngle = 0;//環中央的角度(弧度)
        private double WhiteCenterX = 0;//白色的X座標
        private double WhiteCenterY = 0;//白色的Y座標
        private double ColorPlate_Cur_HalfSize = 0;//選色器的一半
        private Rectangle OriginalRectangle = null;//色框
        private TextBox[] Array_TextBox = new TextBox[3];//色碼
        private int Mod = 0;//正規化後的計算值
        private int Value_CircleR = 0;//環的角度值(0~360)反推
        private double Value_Brightness = 0.5;//亮度(0.5最亮,1最白)反推

        public UC_ColorPalette()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The center sits at (radius, radius) in plate coordinates. For a width of 200 and a
            // cursor image 20 wide, the radius is 100, the squared radius 10000 and the half-size
            // 10, so a centered cursor has margin (90, 90).
            CircleRadius = this.ActualWidth / 2;                                 //環的半徑
            Area_OutSideCircle = CircleRadius * CircleRadius;                    //環圓的面積
            WhiteCenterX = WhiteCenterY = CircleRadius - Image_ColorPlate_Cur.Width / 2;//白色中心的X座標和寬度的一半
            ColorPlate_Cur_HalfSize = Image_ColorPlate_Cur.Width / 2;            //選色器的一半
        }

        private void Image_ColorPlate_Cur_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image_ColorPlate_PreviewMouseLeftButtonDown(sender, e);
        }

        private void Image_ColorPlate_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The cursor image stays disabled until the drag ends. Its own press handler forwards
            // here, so pressing on the cursor acts like pressing on the plate.
            Image_ColorPlate_Cur.IsEnabled = false;
            ColorPalette_Focus = true;
            //解析圓心位置
            ParseCirclePoint(e.GetPosition(this.Image_ColorPlate).X, e.GetPosition(this.Image_ColorPlate).Y);
        }

        private void Image_ColorPlate_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            //是否按鍵移動
            if (ColorPalette_Focus == true)
                //解析圓心位置
                ParseCirclePoint(e.GetPosition(this.Image_ColorPlate).X, e.GetPosition(this.Image_ColorPlate).Y);
        }

        private void Image_ColorPlate_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (ColorPalette_Focus == true)
            {
                //(圓心距離X-半徑)^2+(圓心距離Y-半徑)^2
                Area_Circle_Sum = Math.Pow(e.GetPosition(this.Image_ColorPlate).X - CircleRadius, 2) + Math.Pow(e.GetPosition(this.Image_ColorPlate).Y - CircleRadius, 2);
                // Releasing inside the outer circle centers the cursor on that point.
                // ParseCirclePoint has already cleared ColorPalette_Focus for the white center and
                // for points outside, so in those cases the cursor keeps the place
                // ParseCirclePoint gave it.
                if ((Area_Circle_Sum >= 0) && (Area_Circle_Sum <= Area_OutSideCircle))
                {
                    Image_ColorPlate_Cur.Margin = new Thickness(e.GetPosition(this.Image_ColorPlate).X - ColorPlate_Cur_HalfSize, e.GetPosition(this.Image_ColorPlate).Y - ColorPlate_Cur_HalfSize, 0, 0);
                    Image_ColorPlate_Cur.IsEnabled = true;
                }
                else
                    Image_ColorPlate_Cur.IsEnabled = false;
            }
            ColorPalette_Focus = false;
        }

        private void Image_ColorPlate_MouseLeave(object sender, MouseEventArgs e)
        {
            if (ColorPalette_Focus == true)
                //解析圓心位置
                ParseCirclePoint(e.GetPosition(this.Image_ColorPlate).X, e.GetPosition(this.Image_ColorPlate).Y);
            // Leaving the plate handles the last point and ends the drag, so moving back in does
            // not resume it.
            ColorPalette_Focus = false;
        }

        /// <summary>
        /// A squared distance of 100 or less picks white, keeping the hue at saturation 0, and
        /// snaps the cursor to the center. Up to the squared radius it picks a ring color without
        /// moving the cursor, which the release handler then places. Anything farther leaves the
        /// color unchanged, moves the cursor image and ends the drag.
        /// </summary>
        private void ParseCirclePoint(double X, double Y)
        {
            //(圓心距離X-半徑)^2+(圓心距離Y-半徑)^2
            Area_Circle_Sum = Math.Pow(X - CircleRadius, 2) + Math.Pow(Y - CircleRadius, 2);

            if ((Area_Circle_Sum >= 0) && (Area_Circle_Sum <= Area_WhiteSideCircle))
            { //目標在白色的面積內
                //環的角度值(0~360)
                CircleAngle = 0;
                BrightnessOffest = 0;
                HSV2RGB(CircleR, BrightnessOffest, 1);
                OriginalRectangle.Fill = new SolidColorBrush(Color.FromRgb(Array_ColorValue[0], Array_ColorValue[1], Array_ColorValue[2]));
                Array_TextBox[0].Text = Array_ColorValue[0].ToString();
                Array_TextBox[1].Text = Array_ColorValue[1].ToString();
                Array_TextBox[2].Text = Array_ColorValue[2].ToString();

                //改變指標位置
                Image_ColorPlate_Cur.Margin = new Thickness(WhiteCenterX, WhiteCenterY, 0, 0);
                Image_ColorPlate_Cur.IsEnabled = true;
                ColorPalette_Focus = false;
            }
            else if ((Area_Circle_Sum > Area_WhiteSideCircle) && (Area_Circle_Sum <= Area_OutSideCircle))
            { //目標在環的面積內
                // Atan2 returns −π..π, and Y grows downward. Negative angles get 360 added, so a
                // point straight above the center, atan2(−d, 0), gives −90 + 360 = 270.
                CircleAngle = (float)Math.Atan2(Y - CircleRadius, X - CircleRadius);
                //計算環的角度值(0~360)
                if (CircleAngle < 0)
                    CircleR = 360 + (int)(CircleAngle * (180 / Math.PI));
                else
                    CircleR = (int)(CircleAngle * (180 / Math.PI));
                if ((CircleR < 0) || (CircleR >= 360))
                    CircleR = 0;

                //計算白的的遞減百分比
                BrightnessOffest = (Math.Sqrt(Math.Pow(X - CircleRadius, 2) + Math.Pow(Y - CircleRadius, 2))) / CircleRadius / 2;

                //計算結果
                HSV2RGB(CircleR, BrightnessOffest, 1);
                OriginalRectangle.Fill = new SolidColorBrush(Color.FromRgb(Array_ColorValue[0], Array_ColorValue[1], Array_ColorValue[2]));
                Array_TextBox[0].Text = Array_ColorValue[0].ToString();
                Array_TextBox[1].Text = Array_ColorValue[1].ToString();
                Array_TextBox[2].Text = Array_ColorValue[2].ToString();
            }
            else
            {
                Image_ColorPlate_Cur.Margin = new Thickness(1960 + X - Image_ColorPlate_Cur.Width / 2, 1420 + Y - Image_ColorPlate_Cur.Height / 2, 0, 0);
                Image_ColorPlate_Cur.IsEnabled = true;
                ColorPalette_Focus = false;
            }
        }

        /// <summary>
        /// 設定回圖面的指標
        /// </summary>
        /// <param name="In_OriginalRectangle">原始色框</param>
        /// <param name="In_TextBox_R">Red色塊</param>
        /// <param name="In_TextBox_G">Green色塊</param>
        /// <param name="In_TextBox_B">Blue色塊</param>
        public void SetFeedBackUI(Rectangle In_OriginalRectangle, TextBox In_TextBox_R, TextBox In_TextBox_G, TextBox In_TextBox_B)
        {
            // Must run before any mouse input or SetRGBValue, because the other methods write to
            // these controls without a null check. It resets the text to red's 255, 0, 0 without
            // touching Array_ColorValue.
            OriginalRectangle = In_OriginalRectangle;
            Array_TextBox[0] = In_TextBox_R;
            Array_TextBox[1] = In_TextBox_G;
            Array_TextBox[2] = In_TextBox_B;

            Array_TextBox[0].Text = "255";
            Array_TextBox[1].Text = "0";
            Array_TextBox[2].Text = "0";
        }

        /// <summary>
        /// Only the rectangle fill changes; the text boxes keep their values.
        /// </summary>
        public void SetRGBValue(byte In_ColorR, byte In_ColorG, byte In_ColorB)
        {
            RGB2R(In_ColorR, In_ColorG, In_ColorB);
        }

        /// <summary>
        /// HSV轉RGB
        /// </summary>
        /// <param name="In_CurrentR">當前輪胎的角度</param>
        /// <param name="S">百分比(0.5最亮,1最白)</param>
        /// <param name="V">亮度(0~1)</param>
        private void HSV2RGB(int In_CurrentR, double S, double V)
        {
            // Six-sector HSV conversion with a reversed hue, H = (359 − angle) / 60. Only values
            // other than 1 are doubled, so ParseCirclePoint's 0..0.5 becomes 0..1. Angle 0 on the
            // rim (S 1, V 1) gives H ≈ 5.98, sector 5 and f ≈ 0.983, so p = 0 and q ≈ 0.017,
            // giving (255, 0, 4) before snapping. S 0 gives p = q = t = 1, which is white.
            if (S != 1)
                S *= 2;  //0.5~1
            if (V != 1)
                V *= 2;  //0.0~1
            if (In_CurrentR == 360)
                H = 0;
            else
                H = (359 - In_CurrentR) / 60f;
            Mod = (int)Math.Truncate(H);
            f = H - Mod;
            p = V * (1 - S);
            q = V * (1 - S * f);
            t = V * (1 - S * (1 - f));
            // Each sector puts V, the rising t or falling q, and p into different channels. Byte
            // casts truncate: angle 270 on the rim gives q ≈ 0.517, and 0.517 × 255 ≈ 131.8
            // becomes 131, so the color is (131, 255, 0).
            switch (Mod)
            {
                case 0: Array_ColorValue = new byte[3] { (byte)(V * 255), (byte)(t * 255), (byte)(p * 255) }; break;
                case 1: Array_ColorValue = new byte[3] { (byte)(q * 255), (byte)(V * 255), (byte)(p * 255) }; break;
                case 2: Array_ColorValue = new byte[3] { (byte)(p * 255), (byte)(V * 255), (byte)(t * 255) }; break;
                case 3: Array_ColorValue = new byte[3] { (byte)(p * 255), (byte)(q * 255), (byte)(V * 255) }; break;
                case 4: Array_ColorValue = new byte[3] { (byte)(t * 255), (byte)(p * 255), (byte)(V * 255) }; break;
                case 5: Array_ColorValue = new byte[3] { (byte)(V * 255), (byte)(p * 255), (byte)(q * 255) }; break;
            }
            //Fix 靠近 255
            if ((Array_ColorValue[0] > 210) && (Array_ColorValue[1] < 50) && (Array_ColorValue[2] < 50))
            {
                // Near-primary results snap to the exact primary. Red accepts a wider band (above
                // 210 with the others below 50) than green or blue (above 230 with the others
                // below 30), so (255, 0, 4) becomes (255, 0, 0).
                Array_ColorValue[0] = 255;//Red
                Array_ColorValue[1] = 0;
                Array_ColorValue[2] = 0;
            }
            else if ((Array_ColorValue[0] < 30) && (Array_ColorValue[1] > 230) && (Array_ColorValue[2] < 30))
            {
                Array_ColorValue[0] = 0;
                Array_ColorValue[1] = 255;//Green
                Array_ColorValue[2] = 0;
            }
            else if ((Array_ColorValue[0] < 30) && (Array_ColorValue[1] < 30) && (Array_ColorValue[2] > 230))
            {
                Array_ColorValue[0] = 0;
                Array_ColorValue[1] = 0;
                Array_ColorValue[2] = 255;//Blue
            }
        }

        /// <summary>
        /// RGB轉HSV(Hue=R)
        /// </summary>
        private void RGB2R(byte In_R, byte In_G, byte In_B)
        {
            // Grays have no hue, so for R = G = B the rectangle is filled with white at alpha R
            // instead: (128, 128, 128) gives white at alpha 128, and no angle or brightness is
            // computed.
            if (In_R == In_G && In_G == In_B)
            {
                Array_ColorValue[0] = Array_ColorValue[1] = Array_ColorValue[2] = In_R;
                OriginalRectangle.Fill = new SolidColorBrush(Color.FromArgb(In_R, 255, 255, 255));
            }
            else
            {
                Array_ColorValue[0] = In_R;
                Array_ColorValue[1] = In_G;
                Array_ColorValue[2] = In_B;
                R = Array_ColorValue[0] / 255d;
                G = Array_ColorValue[1] / 255d;
                B = Array_ColorValue[2] / 255d;
                Max = Math.Max(R, Math.Max(G, B));
                Min = Math.Min(R, Math.Min(G, B));
                Offset = Max - Min;
                // Reverses HSV2RGB's reversed hue. For (255, 128, 0), R = 1, G ≈ 0.502, B = 0 and
                // Offset is 1, so 360 − 30.1 ≈ 329.9, which Convert.ToInt32 rounds to 330. Feeding
                // 330 back through HSV2RGB at full saturation gives (255, 123, 0).
                if (Max == R)
                {
                    if (G >= B)
                        Value_CircleR = Convert.ToInt32(360 - (60 * ((G - B) / Offset)));
                    else
                        Value_CircleR = Convert.ToInt32(Math.Abs(60 * ((G - B) / Offset)));
                }
                else if (Max == G)
                    Value_CircleR = Convert.ToInt32(360 - ((60 * ((B - R) / Offset)) + 120));
                else
                if (Max == B)
                    Value_CircleR = Convert.ToInt32(360 - ((60 * ((R - G) / Offset)) + 240));
                // One minus the mean of Max and Min, so (255, 128, 0) gives 0.5. The angle and
                // this value are stored, and the rectangle fill is the only visible change.
                Value_Brightness = 1 - ((Max + Min) / 2.0f);
                OriginalRectangle.Fill = new SolidColorBrush(Color.FromRgb(Array_ColorValue[0], Array_ColorValue[1], Array_ColorValue[2]));
            }
        }
    }
}
