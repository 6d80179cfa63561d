/*
 * Sets the animation Style of this panel's only driven element, Path1, through SetStyleEffect,
 * always painting it opaque white. The call resolves one of six named Styles by index, tags Path1
 * "Stop", pauses, refills it, and applies the Style and tags it "Start" only when the lookup
 * succeeds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_7B24_2_B360M.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_7B24_2_B360M : UserControl
    {
        #region Property

        private int SleepTime = 100;
        private Style StyleResource;
        /// <summary>
        /// Only six names exist here, so valid style indexes are 0 to 5; index 6 or above throws
        /// IndexOutOfRangeException.
        /// </summary>
        private String[] ItemStylesName =
        {
            "Animation_Off", "Animation_NoAnimation", "Animation_Breathing", "Animation_Flashing", "Animation_Doubleflashing", "Animation_Random"
        };

        #endregion

        #region Constructor

        public UC_Panel_7B24_2_B360M()
        {
            InitializeComponent();
        }

        #endregion

        #region SetStyleEffect

        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
            Path1.Tag = "Stop";
            System.Threading.Thread.Sleep(SleepTime);
            // The fill does not depend on In_ColorValue; every call resets Path1 to opaque white.
            Path1.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            // When the Style is missing, Path1 keeps its old Style and its "Stop" tag.
            if (StyleResource != null)
            {
                Path1.Style = StyleResource;
                Path1.Tag = "Start";
            }
        }

        #endregion
    }
}
