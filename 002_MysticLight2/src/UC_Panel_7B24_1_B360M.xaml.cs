/*
 * Restyles Path_extend and Path1 of this panel from one SetStyleEffect call, giving Path_extend
 * the caller's colour and Path1 a fixed white. Path_extend takes whichever of eleven named Styles
 * the index picks, while Path1 takes it only for indexes 0 to 5 and otherwise falls back to
 * "Animation_NoAnimation". Both paths are tagged "Stop" before a pause and "Start" only once a
 * Style has been found.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_7B24_1_B360M.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_7B24_1_B360M : UserControl
    {
        #region Property

        private int SleepTime = 100;
        private Style StyleResource;
        private String[] ItemStylesName =
        {
            "Animation_Off", "Animation_NoAnimation", "Animation_Breathing", "Animation_Flashing", "Animation_Doubleflashing", "Animation_Random",
            "Animation_MusicColor", "Animation_CPUTemp", "Animation_Rainbow", "Animation_Breathing_cycle", "Animation_Flashing_cycle",
        };

        #endregion

        #region Constructor

        public UC_Panel_7B24_1_B360M()
        {
            InitializeComponent();
        }

        #endregion

        #region SetStyleEffect

        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
            Path_extend.Tag = "Stop";
            Path1.Tag = "Stop";
            System.Threading.Thread.Sleep(SleepTime);
            Path_extend.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
            // Path1 ignores In_ColorValue and is always filled opaque white.
            Path1.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            if (StyleResource != null)
            {
                // Indexes 0 to 5 give both paths the same Style; from 6 up Path1 receives
                // "Animation_NoAnimation", so index 6 gives Path_extend "Animation_MusicColor" and
                // Path1 "Animation_NoAnimation".
                if (In_StyleIndex < 6)
                {
                    Path1.Style = StyleResource;
                }
                else
                {
                    // Path1 gets its fallback only when the requested Style resolved, because this
                    // branch sits inside the null check.
                    Path1.Style = TryFindResource(ItemStylesName[1]) as Style;
                }

                Path_extend.Style = StyleResource;
                Path_extend.Tag = "Start";
                Path1.Tag = "Start";
            }
        }

        #endregion
    }
}
