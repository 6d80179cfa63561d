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
    public class UC_Panel_7A94_1 : UserControl, IComponentConnector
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

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            Uri resourceLocator = new Uri("/MysticLight;component/animation_mb/uc_panel_7a94_1.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.VGA = (Canvas)target;
                    return;
                case 2:
                    this._7A94 = (Canvas)target;
                    return;
                case 3:
                    this.TextBlock3 = (Canvas)target;
                    return;
                case 4:
                    this.Path_extend = (Path)target;
                    return;
                default:
                    this._contentLoaded = true;
                    return;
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

        internal Canvas VGA;

        internal Canvas _7A94;

        internal Canvas TextBlock3;

        internal Path Path_extend;

        private bool _contentLoaded;
    }
}
