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
    ///     UC_Panel_7B53_1_B360M
    /// </summary>

    
    public partial class UC_Panel_7B53_1_B360M : UserControl
    {

        Style StyleResource;

        int SleepTime = 100;
        String[] ItemStylesName = {
                                      "Animation_Off",
                                      "Animation_NoAnimation",
                                      "Animation_Breathing",
                                      "Animation_Flashing",
                                      "Animation_Doubleflashing",
                                      "Animation_Random"
 
                                  };
        public UC_Panel_7B53_1_B360M()
		{
            InitializeComponent(); 
        }

        public void SetStyleEffect(Boolean In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

            Path_audio.Tag = "Stop";
          
            Thread.Sleep(SleepTime);

            Color mC = Color.FromArgb(255, 255, 255, 255);
            Path_audio.Fill = new SolidColorBrush(mC);
   

            if (StyleResource != null)
            {
                Path_audio.Style = StyleResource;

                Path_audio.Tag = "Start";

            }

        }
      

    }
}
