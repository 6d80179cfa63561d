/*
 * Previews a lighting effect on one path, chosen by an index into ItemStylesName rather than by
 * enum. Names beginning with "Animations" are started as Storyboard resources. The rest are
 * applied as Style resources: the path is tagged "Stop", the thread pauses for SleepTime, and the
 * Tag becomes "Start" once a Style is found.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Threading;
namespace MysticLight2
{
    /// <summary>
    /// UC_Panel_GH.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Panel_GH : UserControl
    {
        Style StyleResource;
        Storyboard[] Array_Storyboard = new Storyboard[1];
        private int SleepTime = 100;
        /// <summary>
        /// Indices 0 to 2 name Style resources and 3 to 4 name Storyboard resources; an
        /// In_StyleIndex outside 0 to 4 throws IndexOutOfRangeException.
        /// </summary>
        string[] ItemStylesName = {"Animation_Off", "Animation_NoAnimation", "Animation_Flashing",
                               "Animations_Wave", "Animations_ColorCycle"};
        public UC_Panel_GH()
        {
            InitializeComponent();
        }

        public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
        {

            for (int i = 0; i < Array_Storyboard.Length; i++)
            {
                if (Array_Storyboard[i] != null)
                {
                    Array_Storyboard[i].Stop();
                }
            }

            // IndexOf returning 0 means the name starts with "Animations", as for index 3
            // "Animations_Wave"; "Animation_Flashing" at index 2 lacks the final s and goes to the
            // else branch.
            if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
            {
                Path1.Tag = "Stop";
                Thread.Sleep(SleepTime);
                // Wave and ColorCycle keep their current fill, so the colour bytes are not read
                // for them.
                if (!ItemStylesName[In_StyleIndex].Equals("Animations_Wave") && !ItemStylesName[In_StyleIndex].Equals("Animations_ColorCycle"))
                {
                    Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                }

                Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Storyboard;
                if (Array_Storyboard[0] != null)
                {
                    Array_Storyboard[0].Begin();
                }
            }
            else
            {
                StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as Style;
                Path1.Tag = "Stop";
                Thread.Sleep(SleepTime);
                Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
                if (StyleResource != null)
                {
                    Path1.Style = StyleResource;
                    Path1.Tag = "Start";
                }
            }            
        }
    }
}
