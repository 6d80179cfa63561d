using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace MysticLight2
{
    public partial class UC_Panel_7A93_1 : UserControl
    {
        public UC_Panel_7A93_1()
        {
            InitializeComponent();
        }

        private LinearGradientBrush SetBrush1(Color C0, Color C1)
        {
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush
            {
                StartPoint = new Point(1.265, 0.75),
                EndPoint = new Point(-0.265, 0.25)
            };
            GradientStop item = new GradientStop
            {
                Color = C0,
                Offset = 0.0
            };
            linearGradientBrush.GradientStops.Add(item);
            GradientStop item2 = new GradientStop
            {
                Color = C1,
                Offset = 1.0
            };
            linearGradientBrush.GradientStops.Add(item2);
            return linearGradientBrush;
        }

        private LinearGradientBrush SetBrush2(Color C0, Color C1)
        {
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush
            {
                StartPoint = new Point(0.5, 0.0),
                EndPoint = new Point(0.5, 1.0)
            };
            GradientStop item = new GradientStop
            {
                Color = C0,
                Offset = 0.0
            };
            linearGradientBrush.GradientStops.Add(item);
            GradientStop item2 = new GradientStop
            {
                Color = C1,
                Offset = 1.0
            };
            linearGradientBrush.GradientStops.Add(item2);
            return linearGradientBrush;
        }

        public void SetRainbowOpacity(bool bRainbow)
        {
            int num = bRainbow ? 1 : 0;
            Path1_rainbow.Opacity = num;
            Path2_rainbow.Opacity = num;
            Path1.Opacity = 1 - num;
            Path2.Opacity = 1 - num;
        }

        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            if (In_Area > 2)
            {
                return;
            }
            for (int i = 0; i < 3; i++)
            {
                if (this.Array_Storyboard[i] != null && (this.Animations || In_AllArea || i == In_Area || !this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")))
                {
                    this.Array_Storyboard[i].Stop();
                }
            }
            if (this.ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                System.Threading.Thread.Sleep(this.SleepTime);
                if (!this.ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_CPUTemp"))
                {
                    this.Path1.Fill = this.SetBrush1(Color.FromArgb(byte.MaxValue, In_ColorValue[1], In_ColorValue[2], In_ColorValue[0]), Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path2.Fill = this.SetBrush2(Color.FromArgb(byte.MaxValue, In_ColorValue[1], In_ColorValue[2], In_ColorValue[0]), Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                if (this.ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow"))
                {
                    this.SetRainbowOpacity(true);
                }
                else
                {
                    this.SetRainbowOpacity(false);
                }

                if (this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
                {
                    if (this.Animations)
                    {
                        this.Path1.Tag = "Stop";
                        this.Path2.Tag = "Stop";
                        this.Path_extend.Tag = "Stop";
                        this.Path1.Fill = this.SetBrush1(Color.FromArgb(byte.MaxValue, 0, 0, byte.MaxValue), Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
                        this.Path2.Fill = this.SetBrush2(Color.FromArgb(byte.MaxValue, 0, 0, byte.MaxValue), Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
                        this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
                        this.Animations = false;
                    }
                    if (In_AllArea)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            this.Array_Storyboard[i] = (base.TryFindResource(this.ItemStylesName[In_StyleIndex] + "_" + i.ToString()) as Storyboard);
                            if (this.Array_Storyboard[i] != null)
                            {
                                this.Array_Storyboard[i].Begin();
                            }
                        }
                        return;
                    }
                    if (In_Area != 0)
                    {
                        if (In_Area != 1)
                        {
                            if (In_Area == 2)
                            {
                                this.Path_extend.Tag = "Stop";
                            }
                        }
                        else
                        {
                            this.Path1.Tag = "Stop";
                        }
                    }
                    else
                    {
                        this.Path2.Tag = "Stop";
                    }
                    this.Array_Storyboard[In_Area] = (base.TryFindResource(this.ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as Storyboard);
                    if (this.Array_Storyboard[In_Area] != null)
                    {
                        this.Array_Storyboard[In_Area].Begin();
                        return;
                    }
                }
                else
                {
                    this.Animations = true;
                    this.Array_Storyboard[0] = (base.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Storyboard);
                    if (this.Array_Storyboard[0] != null)
                    {
                        this.Array_Storyboard[0].Begin();
                        return;
                    }
                }
            }
            else
            {
                this.Path1_rainbow.Opacity = 0.0;
                this.Path2_rainbow.Opacity = 0.0;
                this.Path1.ClearValue(UIElement.OpacityProperty);
                this.Path2.ClearValue(UIElement.OpacityProperty);
                this.StyleResource = (base.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Style);
                if (this.Animations)
                {
                    this.Path1.Tag = "Stop";
                    this.Path2.Tag = "Stop";
                    this.Path_extend.Tag = "Stop";
                    this.Path1.Fill = this.SetBrush1(Color.FromArgb(byte.MaxValue, 0, 0, byte.MaxValue), Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
                    this.Path2.Fill = this.SetBrush2(Color.FromArgb(byte.MaxValue, 0, 0, byte.MaxValue), Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
                    this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
                    this.Animations = false;
                }
                if (this.ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
                {
                    this.Animations = true;
                    In_AllArea = true;
                }
                if (In_AllArea)
                {
                    this.Path1.Tag = "Stop";
                    this.Path2.Tag = "Stop";
                    this.Path_extend.Tag = "Stop";
                    System.Threading.Thread.Sleep(this.SleepTime);
                    this.Path1.Fill = this.SetBrush1(Color.FromArgb(byte.MaxValue, In_ColorValue[1], In_ColorValue[2], In_ColorValue[0]), Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path2.Fill = this.SetBrush2(Color.FromArgb(byte.MaxValue, In_ColorValue[1], In_ColorValue[2], In_ColorValue[0]), Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                    if (this.StyleResource != null)
                    {
                        this.Path1.Style = this.StyleResource;
                        this.Path2.Style = this.StyleResource;
                        this.Path_extend.Style = this.StyleResource;
                        this.Path1.Tag = "Start";
                        this.Path2.Tag = "Start";
                        this.Path_extend.Tag = "Start";
                        return;
                    }
                }
                else if (In_Area > -1)
                {
                    if (In_Area != 0)
                    {
                        if (In_Area != 1)
                        {
                            if (In_Area == 2)
                            {
                                this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                if (this.StyleResource != null)
                                {
                                    this.Path_extend.Tag = "Stop";
                                    System.Threading.Thread.Sleep(this.SleepTime);
                                    this.Path_extend.Style = this.StyleResource;
                                    this.Path_extend.Tag = "Start";
                                    return;
                                }
                            }
                        }
                        else
                        {
                            this.Path1.Fill = this.SetBrush1(Color.FromArgb(byte.MaxValue, In_ColorValue[1], In_ColorValue[2], In_ColorValue[0]), Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                            if (this.StyleResource != null)
                            {
                                this.Path1.Tag = "Stop";
                                System.Threading.Thread.Sleep(this.SleepTime);
                                this.Path1.Style = this.StyleResource;
                                this.Path1.Tag = "Start";
                                return;
                            }
                        }
                    }
                    else
                    {
                        this.Path2.Fill = this.SetBrush2(Color.FromArgb(byte.MaxValue, In_ColorValue[1], In_ColorValue[2], In_ColorValue[0]), Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        if (this.StyleResource != null)
                        {
                            this.Path2.Tag = "Stop";
                            System.Threading.Thread.Sleep(this.SleepTime);
                            this.Path2.Style = this.StyleResource;
                            this.Path2.Tag = "Start";
                        }
                    }
                }
            }
        }

        private bool Animations;

        private Style StyleResource;

        private Storyboard[] Array_Storyboard = new Storyboard[3];

        private int SleepTime = 100;

        private string[] ItemStylesName = new string[]
        {
            "Animation_Off",
            "Animation_NoAnimation",
            "Animation_Breathing",
            "Animation_Flashing",
            "Animation_Doubleflashing",
            "Animations_Marquee",
            "Animations_Meteor",
            "Animations_Stack",
            "Animations_Rainbow",
            "Animations_Lighting",
            "Animations_CPUTemp",
            "Animation_Random",
            "Animation_Music",
            "Animation_Music",
            "Animation_Music",
            "Animation_Music",
            "Animation_Music"
        };
    }
}
