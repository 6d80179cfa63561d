using Microsoft.Win32;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.ServiceProcess;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace MysticLight2
{
	public partial class UC_Panel_7A95_1 : UserControl
	{
		private Storyboard[] Array_Storyboard = new Storyboard[17];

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

		private bool Animations;

		private Style StyleResource;

		public UC_Panel_7A95_1()
		{
			this.InitializeComponent();
		}

		public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
		{
			if (In_Area > 16)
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
					this.PathA1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathB1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathB2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathB3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathB4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathB5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathC1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathC2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathC3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathD1_1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathD1_2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathD2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_PCIE_1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_PCIE_2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_PCIE_3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_PCIE_4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path6.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path7.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path8.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
				}
				if (this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
				{
					if (this.Animations)
					{
						this.PathA1.Tag = "Stop";
						this.PathA2.Tag = "Stop";
						this.PathA3.Tag = "Stop";
						this.PathB1.Tag = "Stop";
						this.PathB2.Tag = "Stop";
						this.PathB3.Tag = "Stop";
						this.PathB4.Tag = "Stop";
						this.PathB5.Tag = "Stop";
						this.PathC1.Tag = "Stop";
						this.PathC2.Tag = "Stop";
						this.PathC3.Tag = "Stop";
						this.PathD1_1.Tag = "Stop";
						this.PathD1_2.Tag = "Stop";
						this.PathD2.Tag = "Stop";
						this.Path_PCIE_1.Tag = "Stop";
						this.Path_PCIE_2.Tag = "Stop";
						this.Path_PCIE_3.Tag = "Stop";
						this.Path_PCIE_4.Tag = "Stop";
						this.Path1.Tag = "Stop";
						this.Path2.Tag = "Stop";
						this.Path3.Tag = "Stop";
						this.Path4.Tag = "Stop";
						this.Path5.Tag = "Stop";
						this.Path6.Tag = "Stop";
						this.Path7.Tag = "Stop";
						this.Path8.Tag = "Stop";
						this.Path_extend.Tag = "Stop";
						this.PathA1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.PathA2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.PathA3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.PathB1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.PathB2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.PathB3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.PathB4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.PathB5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.PathC1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.PathC2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.PathC3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.PathD1_1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.PathD1_2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.PathD2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path_PCIE_1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path_PCIE_2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path_PCIE_3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path_PCIE_4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path6.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path7.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path8.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Animations = false;
					}
					if (In_AllArea)
					{
						for (int j = 0; j < this.Array_Storyboard.Length; j++)
						{
							this.Array_Storyboard[j] = (this.TryFindResource(this.ItemStylesName[In_StyleIndex] + "_" + j.ToString()) as Storyboard);
							if (this.Array_Storyboard[j] != null)
							{
								this.Array_Storyboard[j].Begin();
							}
						}
					}
					else
					{
						switch (In_Area)
						{
						case 0:
							this.PathA1.Tag = (this.PathA2.Tag = (this.PathA3.Tag = "Stop"));
							break;
						case 1:
							this.PathB1.Tag = (this.PathB2.Tag = (this.PathB3.Tag = (this.PathB4.Tag = (this.PathB5.Tag = "Stop"))));
							break;
						case 2:
							this.PathC1.Tag = (this.PathC2.Tag = (this.PathC3.Tag = "Stop"));
							break;
						case 3:
							this.PathD1_1.Tag = (this.PathD1_2.Tag = (this.PathD2.Tag = "Stop"));
							break;
						case 4:
							this.Path_PCIE_1.Tag = "Stop";
							break;
						case 5:
							this.Path_PCIE_2.Tag = "Stop";
							break;
						case 6:
							this.Path_PCIE_3.Tag = "Stop";
							break;
						case 7:
							this.Path_PCIE_4.Tag = "Stop";
							break;
						case 8:
							this.Path1.Tag = "Stop";
							break;
						case 9:
							this.Path2.Tag = "Stop";
							break;
						case 10:
							this.Path3.Tag = "Stop";
							break;
						case 11:
							this.Path4.Tag = "Stop";
							break;
						case 12:
							this.Path5.Tag = "Stop";
							break;
						case 13:
							this.Path6.Tag = "Stop";
							break;
						case 14:
							this.Path7.Tag = "Stop";
							break;
						case 15:
							this.Path8.Tag = "Stop";
							break;
						case 16:
							this.Path_extend.Tag = "Stop";
							break;
						}
						this.Array_Storyboard[In_Area] = (this.TryFindResource(this.ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as Storyboard);
						if (this.Array_Storyboard[In_Area] != null)
						{
							this.Array_Storyboard[In_Area].Begin();
						}
					}
				}
				else
				{
					this.Animations = true;
					this.Array_Storyboard[0] = (this.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Storyboard);
					if (this.Array_Storyboard[0] != null)
					{
						this.Array_Storyboard[0].Begin();
					}
				}
			}
			else
			{
				this.StyleResource = (this.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Style);
				if (this.Animations)
				{
					this.PathA1.Tag = "Stop";
					this.PathA2.Tag = "Stop";
					this.PathA3.Tag = "Stop";
					this.PathB1.Tag = "Stop";
					this.PathB2.Tag = "Stop";
					this.PathB3.Tag = "Stop";
					this.PathB4.Tag = "Stop";
					this.PathB5.Tag = "Stop";
					this.PathC1.Tag = "Stop";
					this.PathC2.Tag = "Stop";
					this.PathC3.Tag = "Stop";
					this.PathD1_1.Tag = "Stop";
					this.PathD1_2.Tag = "Stop";
					this.PathD2.Tag = "Stop";
					this.Path_PCIE_1.Tag = "Stop";
					this.Path_PCIE_2.Tag = "Stop";
					this.Path_PCIE_3.Tag = "Stop";
					this.Path_PCIE_4.Tag = "Stop";
					this.Path1.Tag = "Stop";
					this.Path2.Tag = "Stop";
					this.Path3.Tag = "Stop";
					this.Path4.Tag = "Stop";
					this.Path5.Tag = "Stop";
					this.Path6.Tag = "Stop";
					this.Path7.Tag = "Stop";
					this.Path8.Tag = "Stop";
					this.Path_extend.Tag = "Stop";
					this.PathA1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.PathA2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.PathA3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.PathB1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.PathB2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.PathB3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.PathB4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.PathB5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.PathC1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.PathC2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.PathC3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.PathD1_1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.PathD1_2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.PathD2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path_PCIE_1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path_PCIE_2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path_PCIE_3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path_PCIE_4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path6.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path7.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path8.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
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
					this.PathA1.Tag = "Stop";
					this.PathA2.Tag = "Stop";
					this.PathA3.Tag = "Stop";
					this.PathB1.Tag = "Stop";
					this.PathB2.Tag = "Stop";
					this.PathB3.Tag = "Stop";
					this.PathB4.Tag = "Stop";
					this.PathB5.Tag = "Stop";
					this.PathC1.Tag = "Stop";
					this.PathC2.Tag = "Stop";
					this.PathC3.Tag = "Stop";
					this.PathD1_1.Tag = "Stop";
					this.PathD1_2.Tag = "Stop";
					this.PathD2.Tag = "Stop";
					this.Path_PCIE_1.Tag = "Stop";
					this.Path_PCIE_2.Tag = "Stop";
					this.Path_PCIE_3.Tag = "Stop";
					this.Path_PCIE_4.Tag = "Stop";
					this.Path1.Tag = "Stop";
					this.Path2.Tag = "Stop";
					this.Path3.Tag = "Stop";
					this.Path4.Tag = "Stop";
					this.Path5.Tag = "Stop";
					this.Path6.Tag = "Stop";
					this.Path7.Tag = "Stop";
					this.Path8.Tag = "Stop";
					this.Path_extend.Tag = "Stop";
					Thread.Sleep(this.SleepTime);
					this.PathA1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathB1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathB2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathB3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathB4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathB5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathC1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathC2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathC3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathD1_1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathD1_2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathD2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_PCIE_1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_PCIE_2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_PCIE_3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_PCIE_4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path6.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path7.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path8.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					if (this.StyleResource != null)
					{
						this.PathA1.Style = this.StyleResource;
						this.PathA2.Style = this.StyleResource;
						this.PathA3.Style = this.StyleResource;
						this.PathB1.Style = this.StyleResource;
						this.PathB2.Style = this.StyleResource;
						this.PathB3.Style = this.StyleResource;
						this.PathB4.Style = this.StyleResource;
						this.PathB5.Style = this.StyleResource;
						this.PathC1.Style = this.StyleResource;
						this.PathC2.Style = this.StyleResource;
						this.PathC3.Style = this.StyleResource;
						this.PathD1_1.Style = this.StyleResource;
						this.PathD1_2.Style = this.StyleResource;
						this.PathD2.Style = this.StyleResource;
						this.Path_PCIE_1.Style = this.StyleResource;
						this.Path_PCIE_2.Style = this.StyleResource;
						this.Path_PCIE_3.Style = this.StyleResource;
						this.Path_PCIE_4.Style = this.StyleResource;
						this.Path1.Style = this.StyleResource;
						this.Path2.Style = this.StyleResource;
						this.Path3.Style = this.StyleResource;
						this.Path4.Style = this.StyleResource;
						this.Path5.Style = this.StyleResource;
						this.Path6.Style = this.StyleResource;
						this.Path7.Style = this.StyleResource;
						this.Path8.Style = this.StyleResource;
						this.Path_extend.Style = this.StyleResource;
						this.PathA1.Tag = "Start";
						this.PathA2.Tag = "Start";
						this.PathA3.Tag = "Start";
						this.PathB1.Tag = "Start";
						this.PathB2.Tag = "Start";
						this.PathB3.Tag = "Start";
						this.PathB4.Tag = "Start";
						this.PathB5.Tag = "Start";
						this.PathC1.Tag = "Start";
						this.PathC2.Tag = "Start";
						this.PathC3.Tag = "Start";
						this.PathD1_1.Tag = "Start";
						this.PathD1_2.Tag = "Start";
						this.PathD2.Tag = "Start";
						this.Path_PCIE_1.Tag = "Start";
						this.Path_PCIE_2.Tag = "Start";
						this.Path_PCIE_3.Tag = "Start";
						this.Path_PCIE_4.Tag = "Start";
						this.Path1.Tag = "Start";
						this.Path2.Tag = "Start";
						this.Path3.Tag = "Start";
						this.Path4.Tag = "Start";
						this.Path5.Tag = "Start";
						this.Path6.Tag = "Start";
						this.Path7.Tag = "Start";
						this.Path8.Tag = "Start";
						this.Path_extend.Tag = "Start";
					}
				}
				else if (In_Area > -1)
				{
					switch (In_Area)
					{
					default:
						return;
					case 0:
						this.PathA1.Fill = (this.PathA2.Fill = (this.PathA3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]))));
						if (this.StyleResource != null)
						{
							this.PathA1.Tag = (this.PathA2.Tag = (this.PathA3.Tag = "Stop"));
							Thread.Sleep(this.SleepTime);
							this.PathA1.Style = (this.PathA2.Style = (this.PathA3.Style = this.StyleResource));
							this.PathA1.Tag = (this.PathA2.Tag = (this.PathA3.Tag = "Start"));
						}
						break;
					case 1:
						this.PathB1.Fill = (this.PathB2.Fill = (this.PathB3.Fill = (this.PathB4.Fill = (this.PathB5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]))))));
						if (this.StyleResource != null)
						{
							this.PathB1.Tag = (this.PathB2.Tag = (this.PathB3.Tag = (this.PathB4.Tag = (this.PathB5.Tag = "Stop"))));
							Thread.Sleep(this.SleepTime);
							this.PathB1.Style = (this.PathB2.Style = (this.PathB3.Style = (this.PathB4.Style = (this.PathB5.Style = this.StyleResource))));
							this.PathB1.Tag = (this.PathB2.Tag = (this.PathB3.Tag = (this.PathB4.Tag = (this.PathB5.Tag = "Start"))));
						}
						break;
					case 2:
						this.PathC1.Fill = (this.PathC2.Fill = (this.PathC3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]))));
						if (this.StyleResource != null)
						{
							this.PathC1.Tag = (this.PathC2.Tag = (this.PathC3.Tag = "Stop"));
							Thread.Sleep(this.SleepTime);
							this.PathC1.Style = (this.PathC2.Style = (this.PathC3.Style = this.StyleResource));
							this.PathC1.Tag = (this.PathC2.Tag = (this.PathC3.Tag = "Start"));
						}
						break;
					case 3:
						this.PathD1_1.Fill = (this.PathD1_2.Fill = (this.PathD2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]))));
						if (this.StyleResource != null)
						{
							this.PathD1_1.Tag = (this.PathD1_2.Tag = (this.PathD2.Tag = "Stop"));
							Thread.Sleep(this.SleepTime);
							this.PathD1_1.Style = (this.PathD1_2.Style = (this.PathD2.Style = this.StyleResource));
							this.PathD1_1.Tag = (this.PathD1_2.Tag = (this.PathD2.Tag = "Start"));
						}
						break;
					case 4:
						this.Path_PCIE_1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path_PCIE_1.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path_PCIE_1.Style = this.StyleResource;
							this.Path_PCIE_1.Tag = "Start";
						}
						break;
					case 5:
						this.Path_PCIE_2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path_PCIE_2.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path_PCIE_2.Style = this.StyleResource;
							this.Path_PCIE_2.Tag = "Start";
						}
						break;
					case 6:
						this.Path_PCIE_3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path_PCIE_3.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path_PCIE_3.Style = this.StyleResource;
							this.Path_PCIE_3.Tag = "Start";
						}
						break;
					case 7:
						this.Path_PCIE_4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path_PCIE_4.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path_PCIE_4.Style = this.StyleResource;
							this.Path_PCIE_4.Tag = "Start";
						}
						break;
					case 8:
						this.Path1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path1.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path1.Style = this.StyleResource;
							this.Path1.Tag = "Start";
						}
						break;
					case 9:
						this.Path2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path2.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path2.Style = this.StyleResource;
							this.Path2.Tag = "Start";
						}
						break;
					case 10:
						this.Path3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path3.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path3.Style = this.StyleResource;
							this.Path3.Tag = "Start";
						}
						break;
					case 11:
						this.Path4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path4.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path4.Style = this.StyleResource;
							this.Path4.Tag = "Start";
						}
						break;
					case 12:
						this.Path5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path5.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path5.Style = this.StyleResource;
							this.Path5.Tag = "Start";
						}
						break;
					case 13:
						this.Path6.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path6.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path6.Style = this.StyleResource;
							this.Path6.Tag = "Start";
						}
						break;
					case 14:
						this.Path7.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path7.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path7.Style = this.StyleResource;
							this.Path7.Tag = "Start";
						}
						break;
					case 15:
						this.Path8.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path8.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path8.Style = this.StyleResource;
							this.Path8.Tag = "Start";
						}
						break;
					case 16:
						this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path_extend.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path_extend.Style = this.StyleResource;
							this.Path_extend.Tag = "Start";
						}
						break;
					}
				}
			}
		}
	}
}
