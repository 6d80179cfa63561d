/*
 * Drives two Path elements, Path_extend and Path_audio, from one SetStyleEffect call and always
 * fills them opaque white. The call resolves a Style from six names by index, tags both paths
 * "Stop", blocks the calling thread for SleepTime milliseconds, refills them, and then applies the
 * Style and tags them "Start" only when the resource was found.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_7B28_3_H310.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_7B28_3_H310 : UserControl
    {
        #region Property

        private int SleepTime = 100;
        private Style StyleResource;
        /// <summary>
        /// Valid style indexes are 0 to 5; index 1 selects "Animation_NoAnimation", and 6 or above
        /// throws IndexOutOfRangeException.
        /// </summary>
        private String[] ItemStylesName =
        {
            "Animation_Off", "Animation_NoAnimation", "Animation_Breathing", "Animation_Flashing", "Animation_Doubleflashing", "Animation_Random"
        };

        #endregion

        #region Constructor

        public UC_Panel_7B28_3_H310()
        {
            InitializeComponent();
        }

        #endregion

        #region SetStyleEffect

        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {
            StyleResource = TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
            Path_extend.Tag = "Stop";
            Path_audio.Tag = "Stop";
            System.Threading.Thread.Sleep(SleepTime);
            // The colour argument is not read; both paths become opaque white each time.
            Path_extend.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            Path_audio.Fill = new System.Windows.Media.SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            // Without a matching Style both paths keep their old Style and the "Stop" tag.
            if (StyleResource != null)
            {
                Path_audio.Style = StyleResource;
                Path_extend.Style = StyleResource;
                Path_extend.Tag = "Start";
                Path_audio.Tag = "Start";
            }
        }

        #endregion
    }
}
