/*
 * Previews a lighting effect using two paths, path and path_rainbow. The steady and breathing
 * effects apply the colour and a Style to path and give path_rainbow the "Animation_Off" Style.
 * Every other effect starts a Storyboard named "Animations_" plus the enum name. That storyboard
 * is kept in Array_Storyboard[0], so the next call stops it first.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Threading;
namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_GK40.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_GK40 : UserControl
    {
        Style StyleResource;        
        Storyboard[] Array_Storyboard = new Storyboard[1];
        private int SleepTime = 100;
        public UC_Panel_GK40()
        {
            InitializeComponent();
        }

        public void SetStyleEffect(string MainDevice, SyncData.EnumStyle style, byte[] In_ColorValue)
        {
            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                if (Array_Storyboard[i] != null)
                {
                    Array_Storyboard[i].Stop();
                }
            }
            path.Tag = path_rainbow.Tag = "Stop";
            Thread.Sleep(SleepTime);
            string keyName = "Animation";            
            switch (style)
            {
                case SyncData.EnumStyle.GK350_FrontLED_Steady:
                case SyncData.EnumStyle.GK350_FrontLED_Breathing:
                    {
                        StyleResource = this.TryFindResource(keyName + "_" + style) as Style;
                        path.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                        if (StyleResource != null)
                        {
                            path.Style = StyleResource;
                            path.Tag = "Start";
                        }
                        
                        // path_rainbow is switched to the off Style during these two effects, and
                        // StyleResource is reused for this second lookup.
                        StyleResource = this.TryFindResource(keyName + "_Off") as Style;
                        if (StyleResource != null)
                        {
                            path_rainbow.Style = StyleResource;
                            path_rainbow.Tag = "Start";
                        }
                    }
                    break;                
                default:
                    // The colour bytes are not read here and both Tags stay "Stop"; a value named
                    // X looks up "Animations_X".
                    Array_Storyboard[0] = this.TryFindResource(keyName + "s_" + style) as Storyboard;
                    if (Array_Storyboard[0] != null)
                    {
                        Array_Storyboard[0].Begin();
                    }
                    break;
            }
        }
    }
}
