/*
 * Draws a lighting effect onto a panel picture whose ten shapes form three areas: area 0 is Path1,
 * area 1 is Path2 to Path9, and area 2 is Path_extend. SetStyleEffect maps a style index to a
 * resource name. Names beginning "Animations" start Storyboard resources; the rest apply a Style
 * resource and fill the shapes from the first three color bytes at full alpha. Two pieces of state
 * carry over between calls: the stored storyboards, which the next call stops, and the Animations
 * flag, which makes the next Lighting or Style call reset every shape to red. The method touches
 * WPF elements, so it runs on the control's thread, and each Thread.Sleep blocks that thread for
 * SleepTime milliseconds.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MysticLight2
{
	public partial class UC_Panel_7B58_1 : UserControl
	{
		/// <summary>
		/// Set after a non-Lighting storyboard or a CPUTemp or Music style starts. While it is
		/// true, the next call stops every storyboard slot. Unless that call starts another
		/// non-Lighting storyboard, it also tags all ten shapes Stop, fills them red and clears the
		/// flag.
		/// </summary>
		private bool Animations = false;

		/// <summary>
		/// One slot per area, 0 to 2, used by the Lighting storyboards; every other "Animations_"
		/// storyboard goes in slot 0. Slots are stopped at the start of each call, but a
		/// one-zone Lighting call leaves other zones' Lighting running.
		/// </summary>
		private Storyboard[] Array_Storyboard = new Storyboard[3];

		/// <summary>
		/// Pause in milliseconds between stopping the old effect and applying the new one.
		/// </summary>
		private int SleepTime = 100;

		/// <summary>
		/// Holds the Style found for the latest index whose name does not start with "Animations",
		/// and is read only later in the same call. It is null when no resource of that name
		/// exists; the shapes are then filled but get no new Style or Start tag.
		/// </summary>
		private Style StyleResource;

		/// <summary>
		/// Indexed by In_StyleIndex, which must be 0 to 16 or the lookup throws. The five entries
		/// from 12 to 16 are the same name, so those indices pick one resource. Each entry serves
		/// as a resource key, either whole or with "_0" to "_2" appended.
		/// </summary>
		private string[] ItemStylesName = new string[17]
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

		public UC_Panel_7B58_1()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// When In_AllArea is false, In_Area picks area 0, 1 or 2. In_ColorValue needs at least
		/// three bytes, read as red, green and blue.
		/// </summary>
		public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
		{
			// Values above 2 return before anything is stopped, so the running effect carries on
			// unchanged.
			if (In_Area > 2)
			{
				return;
			}
			// Stop storyboards first so an old animation does not keep driving the zones under
			// the new effect. A one-zone Lighting call leaves other zones' Lighting running.
			for (int i = 0; i < this.Array_Storyboard.Length; i++)
			{
				// Any new style other than Lighting stops every non-null slot. For example, after
				// an all-area Lighting call, the storyboards in slots 1 and 2 end when Marquee or
				// a Style is chosen.
				if (this.Array_Storyboard[i] != null && (this.Animations || In_AllArea || i == In_Area || !this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")))
				{
					this.Array_Storyboard[i].Stop();
				}
			}
			// Only names starting with "Animations" match, which are indices 5 to 9.
			// "Animation_Breathing" contains no "Animations", because its tenth character is '_'
			// rather than 's', so IndexOf returns -1.
			if (this.ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
			{
				Thread.Sleep(this.SleepTime);
				// Marquee, Meteor and Stack paint all ten shapes in the chosen color before their
				// storyboard starts. Rainbow and Lighting leave the current fills as they are.
				if (!this.ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting") && !this.ItemStylesName[In_StyleIndex].Equals("Animations_CPUTemp"))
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
					this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
				}
				if (this.ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
				{
					// Coming from a non-Lighting animation, all shapes are reset to Stop and red
					// before the Lighting storyboards begin.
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
						this.Path_extend.Tag = "Stop";
						this.Path1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path6.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path7.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path8.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path9.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
						this.Animations = false;
					}
					if (In_AllArea)
					{
						for (int i = 0; i < this.Array_Storyboard.Length; i++)
						{
							// Each area has its own storyboard, keyed for example
							// "Animations_Lighting_1" for area 1. A missing key leaves that slot
							// null, so both this call and the stop loop skip it.
							this.Array_Storyboard[i] = (this.TryFindResource(this.ItemStylesName[In_StyleIndex] + "_" + i.ToString()) as Storyboard);
							if (this.Array_Storyboard[i] != null)
							{
								this.Array_Storyboard[i].Begin();
							}
						}
					}
					else
					{
						// Only the chosen area's zones are tagged Stop here. A one-zone Lighting
						// call leaves other zones' Lighting running.
						switch (In_Area)
						{
						case 0:
							this.Path1.Tag = "Stop";
							break;
						case 1:
							this.Path9.Tag = "Stop";
							this.Path8.Tag = "Stop";
							this.Path7.Tag = "Stop";
							this.Path6.Tag = "Stop";
							this.Path5.Tag = "Stop";
							this.Path4.Tag = "Stop";
							this.Path3.Tag = "Stop";
							this.Path2.Tag = "Stop";
							break;
						case 2:
							this.Path_extend.Tag = "Stop";
							break;
						}
						// Only the chosen slot is written. The other slots keep their storyboard
						// objects, which later calls still stop when they meet the stop rule.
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
					// Every other storyboard uses the bare name as its key, such as
					// "Animations_Marquee", and always occupies slot 0. Animations is set even
					// when the key is missing.
					this.Array_Storyboard[0] = (this.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Storyboard);
					if (this.Array_Storyboard[0] != null)
					{
						this.Array_Storyboard[0].Begin();
					}
				}
			}
			else
			{
				// Reached for indices 0 to 4 and 10 to 16, whose names all start with
				// "Animation_".
				this.StyleResource = (this.TryFindResource(this.ItemStylesName[In_StyleIndex]) as Style);
				// This is the same red reset as in the Lighting branch. It runs before the fills
				// below, so they override the red.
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
					this.Path_extend.Tag = "Stop";
					this.Path1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path2.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path3.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path4.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path5.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path6.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path7.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path8.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path9.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0));
					this.Animations = false;
				}
				// CPUTemp (index 10) and Music (indices 12 to 16) always cover the whole panel and
				// set Animations, so the next call performs the red reset.
				if (this.ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp") || this.ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
				{
					this.Animations = true;
					In_AllArea = true;
				}
				// For each group of shapes the order is: tag Stop, pause, fill, assign the Style,
				// tag Start. With a null Style the shapes stay tagged Stop and only the new fill
				// shows.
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
					this.Path_extend.Tag = "Stop";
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
					this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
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
						this.Path_extend.Style = this.StyleResource;
						this.Path1.Tag = "Start";
						this.Path2.Tag = "Start";
						this.Path3.Tag = "Start";
						this.Path4.Tag = "Start";
						this.Path5.Tag = "Start";
						this.Path6.Tag = "Start";
						this.Path7.Tag = "Start";
						this.Path8.Tag = "Start";
						this.Path9.Tag = "Start";
						this.Path_extend.Tag = "Start";
					}
				}
				else
				{
					// A negative area on a per-area call returns after any red reset, leaving
					// fills and Styles untouched.
					if (In_Area <= -1)
					{
						return;
					}
					switch (In_Area)
					{
					case 0:
						this.Path1.Fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
						if (this.StyleResource != null)
						{
							this.Path1.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path1.Style = this.StyleResource;
							this.Path1.Tag = "Start";
						}
						break;
					case 1:
					{
						SolidColorBrush fill;
						// One brush instance is shared by all eight shapes of area 1.
						this.Path9.Fill = (fill = new SolidColorBrush(Color.FromArgb(byte.MaxValue, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2])));
						this.Path8.Fill = fill;
						this.Path7.Fill = fill;
						this.Path6.Fill = fill;
						this.Path5.Fill = fill;
						this.Path4.Fill = fill;
						this.Path3.Fill = fill;
						this.Path2.Fill = fill;
						if (this.StyleResource != null)
						{
							this.Path9.Tag = "Stop";
							this.Path8.Tag = "Stop";
							this.Path7.Tag = "Stop";
							this.Path6.Tag = "Stop";
							this.Path5.Tag = "Stop";
							this.Path4.Tag = "Stop";
							this.Path3.Tag = "Stop";
							this.Path2.Tag = "Stop";
							Thread.Sleep(this.SleepTime);
							this.Path2.Style = (this.Path3.Style = (this.Path4.Style = (this.Path5.Style = (this.Path6.Style = (this.Path7.Style = (this.Path8.Style = (this.Path9.Style = this.StyleResource)))))));
							this.Path9.Tag = "Start";
							this.Path8.Tag = "Start";
							this.Path7.Tag = "Start";
							this.Path6.Tag = "Start";
							this.Path5.Tag = "Start";
							this.Path4.Tag = "Start";
							this.Path3.Tag = "Start";
							this.Path2.Tag = "Start";
						}
						break;
					}
					case 2:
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
