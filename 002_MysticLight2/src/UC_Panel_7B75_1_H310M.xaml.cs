/*
 * Switches this panel's two paths, Path_extend and Path_audio, to the Style named by
 * In_StyleIndex. Only that index is read; the area, all-area and colour arguments are ignored.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Media;

namespace MysticLight2
{
    public partial class UC_Panel_7B75_1_H310M
    {
        private readonly string[] ItemStylesName = new string[]
        {
            "Animation_Off",
            "Animation_NoAnimation",
            "Animation_Breathing",
            "Animation_Flashing",
            "Animation_Doubleflashing",
            "Animation_Random"
        };
        private Style StyleResource;
        private int SleepTime = 100;

        public UC_Panel_7B75_1_H310M()
        {
            this.InitializeComponent();
        }

        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, Byte[] In_ColorValue)
        {
            // In_StyleIndex must be 0 to 5. Any other value throws IndexOutOfRangeException before
            // any Tag or fill changes.
            this.StyleResource = (TryFindResource(ItemStylesName[In_StyleIndex]) as Style);

            Path_extend.Tag = "Stop";
            Path_audio.Tag = "Stop";
            Thread.Sleep(SleepTime);

            // Fills are fixed at red and white and are reset even when no Style is found. In that
            // case both Tags stay "Stop".
            Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
            Path_audio.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));

            if (this.StyleResource != null)
            {
                Path_audio.Style = this.StyleResource;
                Path_extend.Style = this.StyleResource;

                Path_extend.Tag = "Start";
                Path_audio.Tag = "Start";
            }
        }
    }
}
