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
    ///     UC_Panel_7B49_1
    /// </summary>

    
    public partial class UC_Panel_7B49_1 : UserControl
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
        public UC_Panel_7B49_1()
		{
            InitializeComponent(); 
        }

        public void SetStyleEffect(Boolean In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            Color mC;

            StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

            Path_AUD.Tag = "Stop";
            Path_BOT.Tag = "Stop";
            Path_extend.Tag = "Stop";
            Thread.Sleep(SleepTime);

            mC = Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]);
            Path_AUD.Fill = new SolidColorBrush(mC);
            Path_BOT.Fill = new SolidColorBrush(mC);
            Path_extend.Fill = new SolidColorBrush(mC);

            if (StyleResource != null)
            {
                Path_AUD.Style = StyleResource;
                Path_BOT.Style = StyleResource;
                Path_extend.Style = StyleResource;

                Path_AUD.Tag = "Start";
                Path_BOT.Tag = "Start";
                Path_extend.Tag = "Start";
            }
        }

    }
}
