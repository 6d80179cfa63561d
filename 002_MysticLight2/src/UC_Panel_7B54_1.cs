using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Markup;
using System.Threading;
using System.IO;

namespace MysticLight2
{
    /// <summary>
    ///     UC_Panel_7B54_1
    /// </summary>

    
    public partial class UC_Panel_7B54_1 : UserControl
    {

        Style StyleResource;

        int SleepTime = 100;
        String[] ItemStylesName = {
                                      "Animation_Off",
                                      "Animation_NoAnimation",
                                      "Animation_Breathing",
                                      "Animation_Flashing",
                                      "Animation_Doubleflashing",
                                      "Animation_Random",
                                      "Animation_Music",
                                      "Animation_CPUTemp",

                                  };
        public UC_Panel_7B54_1()
		{
            InitializeComponent(); 
        }

        public void SetStyleEffect(Boolean In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            Color mC;

            StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

            Path1.Tag = "Stop";
            Path2.Tag = "Stop";
            Path3.Tag = "Stop";
            Path4.Tag = "Stop";
            Path5.Tag = "Stop";
            Path6.Tag = "Stop";
            Path_extend.Tag = "Stop";
            Thread.Sleep(SleepTime);

            mC = Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]);
            Path1.Fill = new SolidColorBrush(mC);
            Path2.Fill = new SolidColorBrush(mC);
            Path3.Fill = new SolidColorBrush(mC);
            Path4.Fill = new SolidColorBrush(mC);
            Path5.Fill = new SolidColorBrush(mC);
            Path6.Fill = new SolidColorBrush(mC);
            Path_extend.Fill = new SolidColorBrush(mC);

            if (StyleResource != null)
            {
                Path1.Style = StyleResource;
                Path2.Style = StyleResource;
                Path3.Style = StyleResource;
                Path4.Style = StyleResource;
                Path5.Style = StyleResource;
                Path6.Style = StyleResource;
                Path_extend.Style = StyleResource;

                Path1.Tag = "Start";
                Path2.Tag = "Start";
                Path3.Tag = "Start";
                Path4.Tag = "Start";
                Path5.Tag = "Start";
                Path6.Tag = "Start";
                Path_extend.Tag = "Start";
            }
        }

    }
}
