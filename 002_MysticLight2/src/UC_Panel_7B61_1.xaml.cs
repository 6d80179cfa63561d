/*
 * Applies one style effect to three shapes, Path_AUD, Path_BOT and Path_extend, on every call,
 * ignoring In_AllArea and In_Area. It tags the shapes Stop and sleeps for SleepTime milliseconds.
 * It then fills AUD and BOT red and fills Path_extend from the RGB bytes. Only if the Style key
 * exists does it assign Styles and tag the shapes Start.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MysticLight2
{
	public partial class UC_Panel_7B61_1 : UserControl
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

		public UC_Panel_7B61_1()
		{
			this.InitializeComponent();
		}

		public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
		{
			this.StyleResource = (this.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Style);
			this.Path_AUD.Tag = "Stop";
			this.Path_BOT.Tag = "Stop";
			this.Path_extend.Tag = "Stop";
			Thread.Sleep(this.SleepTime);
			this.Path_AUD.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
			this.Path_BOT.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
			this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
			if (this.StyleResource != null)
			{
				// Music and CPUTemp, indices 6 and 7, reach Path_extend only; AUD and BOT get the
				// NoAnimation style instead.
				if (In_StyleIndex < 6)
				{
					this.Path_AUD.Style = this.StyleResource;
					this.Path_BOT.Style = this.StyleResource;
				}
				else
				{
					this.Path_AUD.Style = (this.TryFindResource(this.ItemStylesName[1]) as Style);
					this.Path_BOT.Style = (this.TryFindResource(this.ItemStylesName[1]) as Style);
				}
				this.Path_extend.Style = this.StyleResource;
				this.Path_AUD.Tag = "Start";
				this.Path_BOT.Tag = "Start";
				this.Path_extend.Tag = "Start";
			}
		}
	}
}
