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

    
    public class UC_Panel_7B54_1 : UserControl, IComponentConnector
    {

        Style StyleResource;

        internal Canvas VGA;
        internal Canvas _7B54;
        internal Canvas TextBlock;
        internal Canvas LED;
        internal System.Windows.Shapes.Path Path1;
        internal System.Windows.Shapes.Path Path2;
        internal System.Windows.Shapes.Path Path3;
        internal System.Windows.Shapes.Path Path4;
        internal System.Windows.Shapes.Path Path5;
        internal System.Windows.Shapes.Path Path6;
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

            mC = Color.FromArgb(255, (byte)In_ColorValue[0], (byte)In_ColorValue[1], (byte)In_ColorValue[2]);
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

        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")] 
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            Uri resourceLocater = new Uri("/MysticLight;component/animation_mb/uc_panel_7b54_1.xaml", UriKind.Relative);

            #line 1 "..\..\Animation_MB\Main_page\UC_Panel_7B54_1.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        void IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
                this.VGA = ((System.Windows.Controls.Canvas)(target));
                return;
            case 2:
                this._7B54 = ((System.Windows.Controls.Canvas)(target));
                return;
            case 3:
                this.TextBlock = ((System.Windows.Controls.Canvas)(target));
                return;
            case 4:
                this.LED = ((System.Windows.Controls.Canvas)(target));
                return;
            case 5:
                this.Path1 = ((System.Windows.Shapes.Path)(target));
                return;
            case 6:
                this.Path2 = ((System.Windows.Shapes.Path)(target));
                return;
            case 7:
                this.Path3 = ((System.Windows.Shapes.Path)(target));
                return;
            case 8:
                this.Path4 = ((System.Windows.Shapes.Path)(target));
                return;
            case 9:
                this.Path5 = ((System.Windows.Shapes.Path)(target));
                return;
            case 10:
                this.Path6 = ((System.Windows.Shapes.Path)(target));
                return;
            case 11:
                this.Path_extend = ((System.Windows.Shapes.Path)(target));
                return;
            }
            this._contentLoaded = true;
        }
    }
}
