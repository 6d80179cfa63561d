/*
 * Applies one style effect to two shapes, Path_extend and Path_all, ignoring In_AllArea and
 * In_Area. Both shapes are tagged Stop and a SleepTime pause follows. Path_extend then takes the
 * RGB bytes and Path_all is filled white. Styles and Start tags are set only when the Style key
 * exists.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MysticLight2
{
	public partial class UC_Panel_7B73_1 : UserControl
	{
		private Style StyleResource;

		private int SleepTime = 100;

		/// <summary>
		/// In_StyleIndex must be 0 to 7, or the lookup throws.
		/// </summary>
		private string[] ItemStylesName = new string[8]
		{
			"Animation_Off",
			"Animation_NoAnimation",
			"Animation_Breathing",
			"Animation_Flashing",
			"Animation_Doubleflashing",
			"Animation_Random",
			"Animation_Music",
			"Animation_CPUTemp"
		};

		public UC_Panel_7B73_1()
		{
			this.InitializeComponent();
		}

		public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
		{
			this.StyleResource = (this.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Style);
			this.Path_extend.Tag = "Stop";
			this.Path_all.Tag = "Stop";
			Thread.Sleep(this.SleepTime);
			this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
			this.Path_all.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
			if (this.StyleResource != null)
			{
				// Indices 6 and 7, Music and CPUTemp, give Path_all the NoAnimation style, so only
				// Path_extend shows them.
				if (In_StyleIndex <= 5)
				{
					this.Path_all.Style = this.StyleResource;
				}
				else
				{
					this.Path_all.Style = (this.TryFindResource(this.ItemStylesName[1]) as Style);
				}
				this.Path_extend.Style = this.StyleResource;
				this.Path_extend.Tag = "Start";
				this.Path_all.Tag = "Start";
			}
		}
	}
}
