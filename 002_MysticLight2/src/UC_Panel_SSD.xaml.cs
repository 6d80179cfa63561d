/*
 * Plays the lighting effect of the ZADAK511 SSD panel on its Path1 shape. SetStyleEffect first
 * stops the storyboard kept from an earlier call, marks Path1 as stopped and waits. It then looks
 * up a resource named after the style. A breathing storyboard is started and kept in
 * Array_Storyboard so the next call can stop it. Any other style instead gets a solid colour fill
 * and a Style applied to Path1.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SyncData;

namespace MysticLight2 {
    
    
    /// <summary>
    /// UC_Panel_SSD
    /// </summary>
    public partial class UC_Panel_SSD : System.Windows.Controls.UserControl {
        
        
        #region 字﹃喊㈠甫瀛椤典紮鍓ㄦ埛 
 
            private Style StyleResource;
            /// <summary>
            /// This single slot is filled only by the breathing branch, and the next call stops
            /// whatever it holds before starting anything new.
            /// </summary>
            private Storyboard[] Array_Storyboard = new Storyboard[1];
        private int SleepTime = 100; //鎻愬崌鍔╂弧灏戞姈鍕曠殑鍟忛

        #endregion   

        public UC_Panel_SSD() {
            InitializeComponent();
        }

        #region Animation璁師鍑芥＊
            /// <summary>
            /// On the default branch In_ColorValue must hold R, G and B in its first three bytes.
            /// Any other MainDevice leaves Path1 with Tag "Stop" and no effect.
            /// </summary>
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
                // Blocks the calling thread for SleepTime milliseconds, which is 100 by default.
                Thread.Sleep(SleepTime); //鎻愬崌鍔╂弧灏戞姈鍕曠殑鍟忛
                string AnimationText = "Animation";

                switch (MainDevice)
                {
                    case "ZADAK511 SHIELD RGB Dual Interface SSD":
                        switch (style)
                        {
                            case EnumStyle.Type_Breathing: //鑼茰瑾逛繖閂滄敞搴舵枥鐢愬溅
                                // The key is "Animations_Type_Breathing", with the "s" that the
                                // other styles' keys lack.
                                Array_Storyboard[0] = this.TryFindResource(AnimationText + "s_" + style.ToString()) as Storyboard;

                                if (Array_Storyboard[0] != null)
                                    Array_Storyboard[0].Begin();
                                break;
                            default:
                                StyleResource = this.TryFindResource(AnimationText + "_" + style.ToString()) as Style;
                                // As a local value, this Fill outranks any Fill setter in the
                                // style applied below.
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
    }
}
