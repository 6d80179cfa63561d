using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Threading;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Baml2006;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Converters;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using System.Windows.Resources;
using System.Windows.Shapes;
using System.Windows.Shell;

namespace MysticLight2
{
	public partial class UC_Panel_7B47_1 : UserControl
	{
		private bool Animations;

		private Style StyleResource;

		private Storyboard[] Array_Storyboard = new Storyboard[4];

		private int SleepTime = 100;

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

		public UC_Panel_7B47_1()
		{
			this.InitializeComponent();
		}

		public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
		{
			if (In_Area > 3)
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
				if (!this.ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_CPUTemp"))
				{
					this.Path_AUD.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_logo.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_BOT.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
				}
				if (this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
				{
					if (this.Animations)
					{
						this.Path_AUD.Tag = "Stop";
						this.Path_logo.Tag = "Stop";
						this.Path_BOT.Tag = "Stop";
						this.Path_extend.Tag = "Stop";
						this.Path_AUD.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path_logo.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path_BOT.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Animations = false;
					}
					if (In_AllArea)
					{
						for (int j = 0; j < this.Array_Storyboard.Length; j++)
						{
							this.Array_Storyboard[j] = (base.TryFindResource(this.ItemStylesName[In_StyleIndex] + "_" + j.ToString()) as Storyboard);
							if (this.Array_Storyboard[j] != null)
							{
								this.Array_Storyboard[j].Begin();
							}
						}
						return;
					}
					switch (In_Area)
					{
					case 0:
						this.Path_AUD.Tag = "Stop";
						break;
					case 1:
						this.Path_BOT.Tag = "Stop";
						break;
					case 2:
						this.Path_logo.Tag = "Stop";
						break;
					case 3:
						this.Path_extend.Tag = "Stop";
						break;
					}
					this.Array_Storyboard[In_Area] = (base.TryFindResource(this.ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as Storyboard);
					if (this.Array_Storyboard[In_Area] != null)
					{
						this.Array_Storyboard[In_Area].Begin();
						return;
					}
				}
				else
				{
					this.Animations = true;
					this.Array_Storyboard[0] = (base.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Storyboard);
					if (this.Array_Storyboard[0] != null)
					{
						this.Array_Storyboard[0].Begin();
						return;
					}
				}
			}
			else
			{
				this.StyleResource = (base.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Style);
				if (this.Animations)
				{
					this.Path_AUD.Tag = "Stop";
					this.Path_logo.Tag = "Stop";
					this.Path_BOT.Tag = "Stop";
					this.Path_extend.Tag = "Stop";
					this.Path_AUD.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path_logo.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path_BOT.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Animations = false;
				}
				if (this.ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp") || this.ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
				{
					this.Animations = true;
					In_AllArea = true;
				}
				if (In_AllArea)
				{
					this.Path_AUD.Tag = "Stop";
					this.Path_logo.Tag = "Stop";
					this.Path_BOT.Tag = "Stop";
					this.Path_extend.Tag = "Stop";
					Thread.Sleep(this.SleepTime);
					this.Path_AUD.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_logo.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_BOT.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					if (this.StyleResource != null)
					{
						this.Path_AUD.Style = this.StyleResource;
						this.Path_logo.Style = this.StyleResource;
						this.Path_BOT.Style = this.StyleResource;
						this.Path_extend.Style = this.StyleResource;
						this.Path_AUD.Tag = "Start";
						this.Path_logo.Tag = "Start";
						this.Path_BOT.Tag = "Start";
						this.Path_extend.Tag = "Start";
						return;
					}
				}
				else if (In_Area > -1)
				{
					switch (In_Area)
					{
					case 0:
						this.Path_AUD.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path_AUD.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path_AUD.Style = this.StyleResource;
							this.Path_AUD.Tag = "Start";
							return;
						}
						return;
					case 1:
						this.Path_BOT.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path_BOT.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path_BOT.Style = this.StyleResource;
							this.Path_BOT.Tag = "Start";
							return;
						}
						return;
					case 2:
						this.Path_logo.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path_logo.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path_logo.Style = this.StyleResource;
							this.Path_logo.Tag = "Start";
							return;
						}
						return;
					case 3:
						this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path_extend.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path_extend.Style = this.StyleResource;
							this.Path_extend.Tag = "Start";
							return;
						}
						return;
					}
				}
			}
		}
	}
}
