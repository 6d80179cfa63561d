namespace MysticLight2 {
    using Logitech_LEDLib;
    using Microsoft.Win32.SafeHandles;
    using MLInterface;
    using PellaTia;
    using MLSDK;
    using MysticLight2.Properties;
    using SpectraPanel;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.IO.Ports;
    using System.Management;
    using System.Media;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ServiceProcess;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;
    using SyncData;
    using Window = System.Windows.Window;
    
    
    /// <summary>
    /// UC_Panel_SSD
    /// </summary>
    public class UC_Panel_SSD : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #region 字﹃喊㈠甫瀛椤典紮鍓ㄦ埛 
 
            private Style StyleResource;
            private Storyboard[] Array_Storyboard = new Storyboard[1];
        private int SleepTime = 100; //鎻愬崌鍔╂弧灏戞姈鍕曠殑鍟忛

        #endregion   

            
        #line 11 "..\..\..\Animation_3rd\UC_Panel_SSD.xaml"
        internal System.Windows.Controls.Canvas VGA;
        
        #line default
        #line hidden
        
        
        #line 19 "..\..\..\Animation_3rd\UC_Panel_SSD.xaml"
        internal System.Windows.Controls.Canvas LED;
        
        #line default
        #line hidden
        
        
        #line 29 "..\..\..\Animation_3rd\UC_Panel_SSD.xaml"
        internal System.Windows.Shapes.Path Path1;
        
        #line default
        #line hidden
        
        
        #line 67 "..\..\..\Animation_3rd\UC_Panel_SSD.xaml"
        internal System.Windows.Controls.Canvas SSD;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        public UC_Panel_SSD() {
            InitializeComponent();
        }

        #region Animation璁師鍑芥＊
            public void SetStyleEffect(string MainDevice, EnumStyle style, byte[] In_ColorValue)
            {
                for (int i = 0; i < Array_Storyboard.Length; i++)
                {
                    if (Array_Storyboard[i] != null)
                    {
                        Array_Storyboard[i].Stop();
                    }
                }
            
                Path1.Tag = "Stop";
                Thread.Sleep(SleepTime); //鎻愬崌鍔╂弧灏戞姈鍕曠殑鍟忛
                string AnimationText = "Animation";

                switch (MainDevice)
                {
                    case "ZADAK511 SHIELD RGB Dual Interface SSD":
                        switch (style)
                        {
                            case EnumStyle.Type_Breathing: //鑼茰瑾逛繖閂滄敞搴舵枥鐢愬溅
                                Array_Storyboard[0] = this.TryFindResource(AnimationText + "s_" + style.ToString()) as Storyboard;

                                if (Array_Storyboard[0] != null)
                                    Array_Storyboard[0].Begin();
                                break;
                            default:
                                StyleResource = this.TryFindResource(AnimationText + "_" + style.ToString()) as Style;
                                Path1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                
                                if (StyleResource != null)
                                {
                                    Path1.Style = StyleResource;
                                    Path1.Tag = "Start";
                                }
                                break;
                        }
                    break;
                }
            }

        #endregion
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/MysticLight;component/animation_3rd/uc_panel_ssd.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Animation_3rd\UC_Panel_SSD.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.VGA = ((System.Windows.Controls.Canvas)(target));
            return;
            case 2:
            this.LED = ((System.Windows.Controls.Canvas)(target));
            return;
            case 3:
            this.Path1 = ((System.Windows.Shapes.Path)(target));
            return;
            case 4:
            this.SSD = ((System.Windows.Controls.Canvas)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
