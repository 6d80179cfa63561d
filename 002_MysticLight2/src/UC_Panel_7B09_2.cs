using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace MysticLight2
{
	public partial class UC_Panel_7B09_2 : UserControl
	{
		private bool Animations;

		private int SleepTime = 100;

		private Style StyleResource;

		private Storyboard[] Array_Storyboard = new Storyboard[5];

		private string[] ItemStylesName = new string[]
		{
			"Animation_Off",
			"Animation_NoAnimation",
			"Animation_Breathing",
			"Animation_Flashing",
			"Animation_Doubleflashing",
			"Animations_Marquee",
			"Animations_Meteor",
			"Animations_Stack",
			"Animations_Rainbow",
			"Animations_Lighting",
			"Animation_CPUTemp",
			"Animation_Random",
			"Animation_Music",
			"Animation_Music",
			"Animation_Music",
			"Animation_Music",
			"Animation_Music"
		};

		public UC_Panel_7B09_2()
		{
			this.InitializeComponent();
		}

		public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
		{
			if (In_Area > 4)
			{
				return;
			}
			for (int i = 0; i < this.Array_Storyboard.Length; i++)
			{
				if (this.Array_Storyboard[i] != null && (this.Animations || In_AllArea || i == In_Area || !this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")))
				{
					this.Array_Storyboard[i].Stop();
				}
			}
			if (this.ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
			{
				Thread.Sleep(this.SleepTime);
				if (!this.ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
				{
					this.Path1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path6.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path7.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path8.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path9.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path10.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path11.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path12.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path13.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path14.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_extend1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_extend2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
				}
				if (this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
				{
					if (this.Animations)
					{
						this.Path1.Tag = "Stop";
						this.Path2.Tag = "Stop";
						this.Path3.Tag = "Stop";
						this.Path4.Tag = "Stop";
						this.Path5.Tag = "Stop";
						this.Path6.Tag = "Stop";
						this.Path7.Tag = "Stop";
						this.Path8.Tag = "Stop";
						this.Path9.Tag = "Stop";
						this.Path10.Tag = "Stop";
						this.Path11.Tag = "Stop";
						this.Path12.Tag = "Stop";
						this.Path13.Tag = "Stop";
						this.Path14.Tag = "Stop";
						this.Path_extend1.Tag = "Stop";
						this.Path_extend2.Tag = "Stop";
						this.Path1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Path2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Path3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Path4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Path5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Path6.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Path7.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Path8.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Path9.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Path10.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Path11.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Path12.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Path13.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Path14.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Path_extend1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Path_extend2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
						this.Animations = false;
					}
					if (In_AllArea)
					{
						for (int i = 0; i < this.Array_Storyboard.Length; i++)
						{
							this.Array_Storyboard[i] = (base.TryFindResource(this.ItemStylesName[In_StyleIndex] + "_" + i) as Storyboard);
							if (this.Array_Storyboard[i] != null)
							{
								this.Array_Storyboard[i].Begin();
							}
						}
					}
					else
					{
						switch (In_Area)
						{
						case 0:
							this.Path12.Tag = (this.Path13.Tag = (this.Path14.Tag = "Stop"));
							break;
						case 1:
							this.Path9.Tag = (this.Path10.Tag = (this.Path11.Tag = "Stop"));
							break;
						case 2:
							this.Path1.Tag = (this.Path2.Tag = (this.Path3.Tag = (this.Path4.Tag = (this.Path5.Tag = (this.Path6.Tag = (this.Path7.Tag = (this.Path8.Tag = "Stop")))))));
							break;
						case 3:
							this.Path_extend1.Tag = "Stop";
							break;
						case 4:
							this.Path_extend2.Tag = "Stop";
							break;
						}
						this.Array_Storyboard[In_Area] = (base.TryFindResource(this.ItemStylesName[In_StyleIndex] + "_" + In_Area) as Storyboard);
						if (this.Array_Storyboard[In_Area] != null)
						{
							this.Array_Storyboard[In_Area].Begin();
						}
					}
				}
				else
				{
					this.Animations = true;
					this.Array_Storyboard[0] = (base.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Storyboard);
					if (this.Array_Storyboard[0] != null)
					{
						this.Array_Storyboard[0].Begin();
					}
				}
			}
			else
			{
				this.StyleResource = (base.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Style);
				if (this.Animations)
				{
					this.Path1.Tag = "Stop";
					this.Path2.Tag = "Stop";
					this.Path3.Tag = "Stop";
					this.Path4.Tag = "Stop";
					this.Path5.Tag = "Stop";
					this.Path6.Tag = "Stop";
					this.Path7.Tag = "Stop";
					this.Path8.Tag = "Stop";
					this.Path9.Tag = "Stop";
					this.Path10.Tag = "Stop";
					this.Path11.Tag = "Stop";
					this.Path12.Tag = "Stop";
					this.Path13.Tag = "Stop";
					this.Path14.Tag = "Stop";
					this.Path_extend1.Tag = "Stop";
					this.Path_extend2.Tag = "Stop";
					this.Path1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Path2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Path3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Path4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Path5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Path6.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Path7.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Path8.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Path9.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Path10.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Path11.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Path12.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Path13.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Path14.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Path_extend1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Path_extend2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
					this.Animations = false;
				}
				if (this.ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp") || this.ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
				{
					this.Animations = true;
					In_AllArea = true;
				}
				if (In_AllArea)
				{
					this.Path1.Tag = "Stop";
					this.Path2.Tag = "Stop";
					this.Path3.Tag = "Stop";
					this.Path4.Tag = "Stop";
					this.Path5.Tag = "Stop";
					this.Path6.Tag = "Stop";
					this.Path7.Tag = "Stop";
					this.Path8.Tag = "Stop";
					this.Path9.Tag = "Stop";
					this.Path10.Tag = "Stop";
					this.Path11.Tag = "Stop";
					this.Path12.Tag = "Stop";
					this.Path13.Tag = "Stop";
					this.Path14.Tag = "Stop";
					this.Path_extend1.Tag = "Stop";
					this.Path_extend2.Tag = "Stop";
					Thread.Sleep(this.SleepTime);
					this.Path1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path6.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path7.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path8.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path9.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path10.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path11.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path12.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path13.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path14.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_extend1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_extend2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					if (this.StyleResource != null)
					{
						this.Path1.Style = this.StyleResource;
						this.Path2.Style = this.StyleResource;
						this.Path3.Style = this.StyleResource;
						this.Path4.Style = this.StyleResource;
						this.Path5.Style = this.StyleResource;
						this.Path6.Style = this.StyleResource;
						this.Path7.Style = this.StyleResource;
						this.Path8.Style = this.StyleResource;
						this.Path9.Style = this.StyleResource;
						this.Path10.Style = this.StyleResource;
						this.Path11.Style = this.StyleResource;
						this.Path12.Style = this.StyleResource;
						this.Path13.Style = this.StyleResource;
						this.Path14.Style = this.StyleResource;
						this.Path_extend1.Style = this.StyleResource;
						this.Path_extend2.Style = this.StyleResource;
						this.Path1.Tag = "Start";
						this.Path2.Tag = "Start";
						this.Path3.Tag = "Start";
						this.Path4.Tag = "Start";
						this.Path5.Tag = "Start";
						this.Path6.Tag = "Start";
						this.Path7.Tag = "Start";
						this.Path8.Tag = "Start";
						this.Path9.Tag = "Start";
						this.Path10.Tag = "Start";
						this.Path11.Tag = "Start";
						this.Path12.Tag = "Start";
						this.Path13.Tag = "Start";
						this.Path14.Tag = "Start";
						this.Path_extend1.Tag = "Start";
						this.Path_extend2.Tag = "Start";
					}
				}
				else
				{
					if (In_Area <= -1)
					{
						return;
					}
					switch (In_Area)
					{
					case 0:
						this.Path12.Fill = (this.Path13.Fill = (this.Path14.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]))));
						if (this.StyleResource == null)
						{
							return;
						}
						this.Path12.Tag = (this.Path13.Tag = (this.Path14.Tag = "Stop"));
						Thread.Sleep(this.SleepTime);
						this.Path12.Style = (this.Path13.Style = (this.Path14.Style = this.StyleResource));
						this.Path12.Tag = (this.Path13.Tag = (this.Path14.Tag = "Start"));
						return;
					case 1:
						this.Path9.Fill = (this.Path10.Fill = (this.Path11.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]))));
						if (this.StyleResource == null)
						{
							return;
						}
						this.Path9.Tag = (this.Path10.Tag = (this.Path11.Tag = "Stop"));
						Thread.Sleep(this.SleepTime);
						this.Path9.Style = (this.Path10.Style = (this.Path11.Style = this.StyleResource));
						this.Path9.Tag = (this.Path10.Tag = (this.Path11.Tag = "Start"));
						return;
					case 2:
						this.Path1.Fill = (this.Path2.Fill = (this.Path3.Fill = (this.Path4.Fill = (this.Path5.Fill = (this.Path6.Fill = (this.Path7.Fill = (this.Path8.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2])))))))));
						if (this.StyleResource == null)
						{
							return;
						}
						this.Path1.Tag = (this.Path2.Tag = (this.Path3.Tag = (this.Path4.Tag = (this.Path5.Tag = (this.Path6.Tag = (this.Path7.Tag = (this.Path8.Tag = "Stop")))))));
						Thread.Sleep(this.SleepTime);
						this.Path1.Style = (this.Path2.Style = (this.Path3.Style = (this.Path4.Style = (this.Path5.Style = (this.Path6.Style = (this.Path7.Style = (this.Path8.Style = this.StyleResource)))))));
						this.Path1.Tag = (this.Path2.Tag = (this.Path3.Tag = (this.Path4.Tag = (this.Path5.Tag = (this.Path6.Tag = (this.Path7.Tag = (this.Path8.Tag = "Start")))))));
						return;
					case 3:
						this.Path_extend1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path_extend1.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path_extend1.Style = this.StyleResource;
							this.Path_extend1.Tag = "Start";
						}
						return;
					case 4:
						this.Path_extend2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path_extend2.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path_extend2.Style = this.StyleResource;
							this.Path_extend2.Tag = "Start";
						}
						return;
					}
					if (this.StyleResource != null)
					{
						Thread.Sleep(this.SleepTime);
					}
				}
			}
		}
	}
}
