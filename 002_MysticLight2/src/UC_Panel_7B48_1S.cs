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
    ///     UC_Panel_7B48_1S
    /// </summary>

    
    public class UC_Panel_7B48_1S : UserControl, IComponentConnector
    {

        Style StyleResource;

        internal Canvas VGA;
        internal Canvas _7B48;
        internal Canvas TextBlock;
        internal System.Windows.Shapes.Path Path_extend;

        bool _contentLoaded;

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
        public UC_Panel_7B48_1S()
		{
            InitializeComponent(); 
        }

        public void SetStyleEffect(Boolean In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {

            Color mC;
             
            StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;

            Path_extend.Tag = "Stop";
            Thread.Sleep(SleepTime);

            mC = Color.FromArgb(255, (byte)In_ColorValue[0], (byte)In_ColorValue[1], (byte)In_ColorValue[2]);
            Path_extend.Fill = new SolidColorBrush(mC);

            if (StyleResource != null)
            {
                Path_extend.Style = StyleResource;

                Path_extend.Tag = "Start";
            }
        }



        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            Uri resourceLocater = new Uri("/MysticLight;component/animation_mb/uc_panel_7b48_1s.xaml", UriKind.Relative);

            #line 1 "..\..\Animation_MB\Main_page\UC_Panel_7B48_1S.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);

            #line default
            #line hidden
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.VGA = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 2:
                    this._7B48 = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 3:
                    this.TextBlock = ((System.Windows.Controls.Canvas)(target));
                    return;
                case 4:
                    this.Path_extend = ((System.Windows.Shapes.Path)(target));
                    return;
            }
            this._contentLoaded = true;
        }
    }
}
