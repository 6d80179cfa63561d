/*
 * Previews a fan's lighting on two paths, choosing per device between a XAML Style and a
 * Storyboard resource whose key is built from the effect enum. Each call first stops the
 * storyboard kept from the previous call, tags both paths "Stop" and blocks for SleepTime
 * milliseconds. It then sets the paths' opacity and picks the resource. The single storyboard slot
 * lets the next call stop an animation started here.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;


namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_Fan.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_Fan : UserControl
    {

        Style StyleResource;
        /// <summary>
        /// Holds the last storyboard started by SetStyleEffect, so the following call can stop it
        /// before choosing a new effect.
        /// </summary>
        Storyboard[] Array_Storyboard = new Storyboard[1];
        private int SleepTime = 100;
        public UC_Panel_Fan()
        {
            InitializeComponent();
        }

        public void SetStyleEffect(string MainDevice, SyncData.EnumStyle style, byte[] In_ColorValue)
        {
            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                if (Array_Storyboard[i] != null)
                {
                    Array_Storyboard[i].Stop();
                }
            }
            Path1.Tag = Path2.Tag = "Stop";
            Thread.Sleep(SleepTime);
            string keyName = "Animation";

            // Opacity is decided before the device switch, so the off effect hides both paths even
            // for identifiers with no case below, and any other effect makes them visible again.
            if (style == SyncData.EnumStyle.SfanX6_Off)
            {
                Path1.Opacity = Path2.Opacity = 0;
            }
            else
            {
                Path1.Opacity = Path2.Opacity = 1;
            }

            switch (MainDevice)
            {
                case "VID_2516&PID_0053":
                    {
                        switch (style)
                        {
                            case SyncData.EnumStyle.G550_Fan_Colorful:
                                {
                                    // The key uses "s_", so G550_Fan_Colorful looks up
                                    // "Animations_G550_Fan_Colorful"; the fill is not touched and
                                    // both Tags stay "Stop".
                                    Array_Storyboard[0] = this.TryFindResource(keyName + "s_" + style) as Storyboard;
                                    if (Array_Storyboard[0] != null)
                                    {
                                        Array_Storyboard[0].Begin();
                                    }
                                }
                                break;
                            default:
                                {
                                    //在此設置初始值
                                    StyleResource = this.TryFindResource(keyName + "_" + style) as Style;
                                    // Other effects look up "Animation_" plus the enum name,
                                    // "Animation_X" for a value named X, and the colour from the
                                    // first three bytes is applied even when that Style is
                                    // missing.
                                    Path1.Fill = Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                    if (StyleResource != null)
                                    {
                                        Path1.Style = Path2.Style = StyleResource;
                                        Path1.Tag = Path2.Tag = "Start";
                                    }
                                }
                                break;
                        }
                    }
                    break;
                case "VID_1FC9&PID_000B":
                    {
                        switch (style)
                        {
                            case SyncData.EnumStyle.SfanX6_Music:
                                {
                                    // The music effect uses one fixed key, "Animation_Music",
                                    // instead of a key built from the enum name.
                                    StyleResource = this.TryFindResource(keyName + "_Music") as Style;
                                    Path1.Fill = Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                    if (StyleResource != null)
                                    {
                                        Path1.Style = Path2.Style = StyleResource;
                                        Path1.Tag = Path2.Tag = "Start";
                                    }
                                }
                                break;
                            // A missing or non-Style resource leaves the previous style in place
                            // with both Tags still "Stop".
                            default:
                                {
                                    StyleResource = this.TryFindResource(keyName + "_" + style) as Style;
                                    Path1.Fill = Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                    if (StyleResource != null)
                                    {
                                        Path1.Style = Path2.Style = StyleResource;
                                        Path1.Tag = Path2.Tag = "Start";
                                    }
                                }
                                break;
                        }
                    }
                    break;
            }
        }
    }
}
