/*
 * Drives two Path elements of this panel, Path1 and Path_extend, from one SetStyleEffect call. The
 * call resolves a Style from a fixed name list by index, tags both paths "Stop", waits, paints
 * both in the caller's colour, and then applies the Style and tags them "Start" only when the
 * Style resource exists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_7B23_2_B360M.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_7B23_2_B360M : UserControl
    {
        #region Property

        private int SleepTime = 100;
        private Style StyleResource;
        /// <summary>
        /// The index passed to SetStyleEffect selects an entry here, so valid values run 0 to 10;
        /// for example 8 selects "Animation_Rainbow", and anything outside that range throws
        /// IndexOutOfRangeException.
        /// </summary>
        private String[] ItemStylesName =
        {
            "Animation_Off", "Animation_NoAnimation", "Animation_Breathing", "Animation_Flashing", "Animation_Doubleflashing", "Animation_Random",
            "Animation_MusicColor", "Animation_CPUTemp", "Animation_Rainbow", "Animation_Breathing_cycle", "Animation_Flashing_cycle",
        };

        #endregion

        #region Constructor

        public UC_Panel_7B23_2_B360M()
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
            // Stalls the calling thread, which must be the UI thread that owns Path1 and
            // Path_extend, for SleepTime milliseconds.
            System.Threading.Thread.Sleep(SleepTime);
            Path_extend.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
            Path1.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
            // When no resource has that name, or it is not a Style, both paths keep their previous
            // Style and stay tagged "Stop" with only the new fill.
            if (StyleResource != null)
            {
                Path1.Style = StyleResource;
                Path_extend.Style = StyleResource;
                Path_extend.Tag = "Start";
                Path1.Tag = "Start";
            }
        }

        #endregion
    }
}
