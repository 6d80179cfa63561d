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
    public partial class UC_Panel_7A94_1 : UserControl
    {
        public UC_Panel_7A94_1()
        {
            InitializeComponent();
        }

        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            this.StyleResource = (base.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Style);
            this.Path_extend.Tag = "Stop";
            System.Threading.Thread.Sleep(this.SleepTime);
            this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
            if (this.StyleResource != null)
            {
                this.Path_extend.Style = this.StyleResource;
                this.Path_extend.Tag = "Start";
            }
        }

        private Style StyleResource;

        private int SleepTime = 100;

        private string[] ItemStylesName = new string[]
        {
            "Animation_Off",
            "Animation_NoAnimation",
            "Animation_Breathing",
            "Animation_Flashing",
            "Animation_Doubleflashing",
            "Animation_Random",
            "Animation_Music",
            "Animation_CPUTemp"
        };
    }
}
