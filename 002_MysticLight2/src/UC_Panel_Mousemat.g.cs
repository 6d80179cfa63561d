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
    /// UC_Panel_Mousemat
    /// </summary>
    public class UC_Panel_Mousemat : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        
        #region 字﹃喊㈠甫瀛椤典紮鍓ㄦ埛 
 
            private Style StyleResource;
            private Storyboard[] Array_Storyboard = new Storyboard[1];
        private int SleepTime = 100; //鎻愬崌鍔╂弧灏戞姈鍕曠殑鍟忛

        #endregion   

            
        #line 16 "..\..\..\Animation_3rd\UC_Panel_Mousemat.xaml"
        internal System.Windows.Controls.Canvas VGA;
        
        #line default
        #line hidden
        
        
        #line 23 "..\..\..\Animation_3rd\UC_Panel_Mousemat.xaml"
        internal System.Windows.Controls.Canvas LED;
        
        #line default
        #line hidden
        
        
        #line 35 "..\..\..\Animation_3rd\UC_Panel_Mousemat.xaml"
        internal System.Windows.Shapes.Path Path1;
        
        #line default
        #line hidden
        
        
        #line 139 "..\..\..\Animation_3rd\UC_Panel_Mousemat.xaml"
        internal System.Windows.Shapes.Path Path_spiral;
        
        #line default
        #line hidden
        
        
        #line 178 "..\..\..\Animation_3rd\UC_Panel_Mousemat.xaml"
        internal System.Windows.Shapes.Path Path_rainbow_wave;
        
        #line default
        #line hidden
        
        
        #line 194 "..\..\..\Animation_3rd\UC_Panel_Mousemat.xaml"
        internal System.Windows.Controls.Canvas shape;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        public UC_Panel_Mousemat() {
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
                    case "VID_1B1C&PID_1B3B": //Corsair PID : VID_1B1C&PID_1B3B
                        switch (style) //璩穫浣跨敤鑰呭沔瑚┘鍗＄殑閰嶈壊妯″紡
                        {
                                case EnumStyle.Type_DoubleFlash:
                                case EnumStyle.Type_Flash:
                            case EnumStyle.Type_Meteor:
                            
                                StyleResource = this.TryFindResource(AnimationText + "_" + style.ToString()) as Style;
                                Path1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

                                if (StyleResource != null)
                                {
                                    Path1.Style = StyleResource;
                                    Path1.Tag = "Start";
                                }
                                break;
                            default:
                                //鎺掗櫎鎺夌姩鐢婂溅瑭插鍒
                                if (style == EnumStyle.Rainbow) Path1.Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                                Array_Storyboard[0] = this.TryFindResource(AnimationText + "s_" + style.ToString()) as Storyboard;

                                if (Array_Storyboard[0] != null)
                                    Array_Storyboard[0].Begin();
                                break;
                        }
                        break;
                    case "VID_1038&PID_1507": //Steelseries PID : VID_1038&PID_1507
                    switch (style)
                    {                      
                        case EnumStyle.Type_Breathing:
                        case EnumStyle.Type_Double_Glow:
                            Array_Storyboard[0] = this.TryFindResource(AnimationText + "s_" + style.ToString()) as Storyboard; //瑰彁獙瑭茶◣鐢闅庢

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
                    case "VID_1532&PID_0C00":      //Razer
                    switch (style)
                    {
                        case EnumStyle.Type_Breathing:
                            Array_Storyboard[0] = this.TryFindResource(AnimationText + "s_" + style.ToString()) as Storyboard;
                            if (Array_Storyboard[0] != null)
                            {
                                Array_Storyboard[0].Begin();
                            }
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
            System.Uri resourceLocater = new System.Uri("/MysticLight;component/animation_3rd/uc_panel_mousemat.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\Animation_3rd\UC_Panel_Mousemat.xaml"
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
            this.Path_spiral = ((System.Windows.Shapes.Path)(target));
            return;
            case 5:
            this.Path_rainbow_wave = ((System.Windows.Shapes.Path)(target));
            return;
            case 6:
            this.shape = ((System.Windows.Controls.Canvas)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
