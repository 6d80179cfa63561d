//區域名稱 0 JRGB 1 Onboard LED
//區域名稱 1 LED_C

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;
namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_7B19_1_B360M.xaml 的交互逻辑
    /// </summary>
    public partial class UC_Panel_7B19_1_B360M : UserControl
    {
        /// <summary>
        /// Previews a lighting style on this board's two shapes, Path1 and Path_extend, which the
        /// header lists as the JRGB 1 and LED_C zones. SetStyleEffect looks up a Style resource
        /// keyed by ItemStylesName[In_StyleIndex], ignores In_AllArea and In_Area, and always
        /// treats both shapes the same way. It sets their Tag to Stop, pauses SleepTime, applies
        /// the caller's colour, and then applies the Style and sets Start. StyleResource is
        /// reassigned at the start of every call, so no state carries over between calls.
        /// </summary>
        Style StyleResource = null;

        int SleepTime = 100; //毫秒

        //外部调用时的參数:
        //當區域是 Configure All 時，色彩會被忽略，由於各區色彩已經由 Designer 設定好
        //bool In_AllArea， 只有 true或 false兩種
        //int In_StyleIndex，只接受 0到 Style陣列總個數
        //且 UC_Panel_xxxxx.cs裡面 private string[] ItemStylesName 一定要有 Animation_Off，原因相同
        /*ComboxItem的索引必須和資源陣列相同，否則會找不到 StyleResource*/
        string[] ItemStylesName = new string[] { "Animation_Off",
                                                 "Animation_NoAnimation",
                                                 "Animation_Breathing",
                                                 "Animation_Flashing",
                                                 "Animation_Doubleflashing",
                                                 "Animation_Random",
                                                 "Animation_MusicColor",
                                                 "Animation_CPUTemp",
                                                 "Animation_Rainbow",
                                                 "Animation_Breathing_cycle",
                                                 "Animation_Flashing_cycle"};
        public UC_Panel_7B19_1_B360M()
        {
            InitializeComponent();
        }
        /// <summary>
        /// In_StyleIndex must be 0..10 to index ItemStylesName. In_ColorValue must hold at least
        /// three bytes, read as red, green and blue with alpha fixed at 255. Both are used on every
        /// call.
        /// </summary>
        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
            Path_extend.Tag = "Stop";
            Path1.Tag = "Stop";
            // Blocks the calling thread for SleepTime after both shapes are set to Stop and before
            // the new fill and Style are applied.
            System.Threading.Thread.Sleep(SleepTime);
            Path_extend.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
            Path1.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
            // If no Style matches the key, both shapes keep their previous Style and stay at Tag
            // Stop, with only the new fill applied.
            if (StyleResource != null)
            {
                Path1.Style = StyleResource;
                Path_extend.Style = StyleResource;
                Path_extend.Tag = "Start";
                Path1.Tag = "Start";
            }
        }
    }
}
