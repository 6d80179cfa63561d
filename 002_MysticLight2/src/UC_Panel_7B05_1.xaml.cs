/*
 * Previews a board's lighting effect by recoloring 21 WPF Path shapes and driving them with
 * storyboards or styles that are looked up by effect name. SetStyleEffect is the only entry point.
 * It first stops running storyboards, then takes the storyboard route for effect names beginning
 * with "Animations" and the style route for all other names. The Animations field carries state
 * between calls: after a whole-board effect has been started, the next storyboard-Lighting or
 * style-route call resets every path's Tag to "Stop" and its fill to red before the new effect is
 * applied. The paths form seven zones, 0 to 6, and each zone owns one slot of Array_Storyboard.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MysticLight2
{
	/// <summary>
	/// UC_Panel_7B05_1.xaml 的互動邏輯
	/// </summary>
	public partial class UC_Panel_7B05_1 : System.Windows.Controls.UserControl
	{
		#region Field

		/// <summary>
		/// Set when a whole-board effect starts (a non-Lighting storyboard, CPUTemp or Music).
		/// While it is true, the next call stops every storyboard. A storyboard-Lighting or
		/// style-route call also resets all paths to red with Tag "Stop" and then clears the flag.
		/// </summary>
		private bool Animations = false;
		/// <summary>
		/// Style found for the last style-route effect name, or null if no resource had that name.
		/// When it is null, paths get only the solid fill and no style or "Start" tag.
		/// </summary>
		private System.Windows.Style StyleResource;
		/// <summary>
		/// Pause in milliseconds taken on the calling thread between stopping paths and restyling
		/// them. It blocks that thread for 100 ms on each pause, and a single call can pause twice.
		/// </summary>
		private int SleepTime = 100;

		#endregion

		#region Constructor

		/// <summary>
		/// UC of mb 7B05
		/// </summary>
		public UC_Panel_7B05_1()
		{
			InitializeComponent();
		}

		#endregion

		#region Private Field

		/// <summary>
		/// One storyboard slot per zone, 0 to 6. Lighting fills slots by zone, while the other
		/// storyboard effects use only slot 0 for the whole board.
		/// </summary>
		private System.Windows.Media.Animation.Storyboard[] Array_Storyboard = new System.Windows.Media.Animation.Storyboard[7];

		/// <summary>
		/// Lookup table from In_StyleIndex to a resource name, with valid indices 0 to 16; any
		/// other index throws IndexOutOfRangeException. Indices 12 through 16 all map to
		/// "Animation_Music". Names beginning with "Animations" (indices 5 to 9) take the
		/// storyboard route; those beginning with "Animation_" do not match that prefix and take
		/// the style route.
		/// </summary>
		private string[] ItemStylesName = new string[] { "Animation_Off", "Animation_NoAnimation", "Animation_Breathing", "Animation_Flashing", "Animation_Doubleflashing", "Animations_Marquee", "Animations_Meteor", "Animations_Stack", "Animations_Rainbow", "Animations_Lighting", "Animation_CPUTemp", "Animation_Random", "Animation_Music", "Animation_Music", "Animation_Music", "Animation_Music", "Animation_Music" };

		#endregion

		#region Method

		/// <summary>
		/// set effect of mb.
		/// </summary>
		/// <param name="In_AllArea">If area == -1 or In_Area = -1 do this.</param>
		/// <param name="In_Area">Led number in the controller board.</param>
		/// <param name="In_StyleIndex">Index of the effect name</param>
		/// <param name="In_ColorValue">[0] is R, [1] is G, [2] is B.</param>
		public void SetStyleEffect(bool In_AllArea, int In_Area, int In_StyleIndex, byte[] In_ColorValue)
		{
			// In_Area above 6 ends the call before anything is stopped or changed. In_ColorValue
			// needs at least three bytes, read as R, G, B, and alpha is always 255.
			if (In_Area > 6)
				return;

			// Stops storyboards before the new effect starts. A stopped storyboard stays in its
			// slot until a later call overwrites it.
			for (int i = 0; i < Array_Storyboard.Length; i++)
			{
				// This local shadows the field of the same name, so the condition below reaches
				// the field through this.Animations.
				var Animations = Array_Storyboard[i];

				// A storyboard keeps running only when the new effect is Lighting on one zone, the
				// flag is clear, and the slot belongs to another zone. For example, with index 9
				// and In_Area 3, only slot 3 is stopped. Every other effect stops all slots.
				if (Animations != null && (this.Animations || In_AllArea || i == In_Area || !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting")))
					Animations.Stop();
			}

			// IndexOf returns 0 only for names that begin with "Animations", which are Marquee,
			// Meteor, Stack, Rainbow and Lighting.
			if (ItemStylesName[In_StyleIndex].IndexOf("Animations") == 0)
			{
				System.Threading.Thread.Sleep(SleepTime);

				// Rainbow and Lighting ignore In_ColorValue. Every other storyboard effect first
				// paints all 21 paths with the requested color.
				if (!ItemStylesName[In_StyleIndex].Equals("Animations_Rainbow") && !ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
				{
					// Set Color
					this.PathA1_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA1_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA2_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA2_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA3_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA3_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA4_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA4_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA5_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA5_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path9.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path10.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
				}

				// Lighting runs one storyboard per zone, so zones can be started independently of
				// each other.
				if (ItemStylesName[In_StyleIndex].Equals("Animations_Lighting"))
				{
					// Coming from a whole-board effect, every path is returned to red with Tag
					// "Stop" so no leftover look remains. The flag is then cleared, so later
					// single-zone Lighting calls leave the other zones running.
					if (this.Animations)
					{
						this.PathA1_1.Tag = "Stop";
						this.PathA1_2.Tag = "Stop";
						this.PathA2_1.Tag = "Stop";
						this.PathA2_2.Tag = "Stop";
						this.PathA3_1.Tag = "Stop";
						this.PathA3_2.Tag = "Stop";
						this.PathA4_1.Tag = "Stop";
						this.PathA4_2.Tag = "Stop";
						this.PathA5_1.Tag = "Stop";
						this.PathA5_2.Tag = "Stop";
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
						this.Path_extend.Tag = "Stop";
						this.PathA1_1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.PathA1_2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.PathA2_1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.PathA2_2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.PathA3_1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.PathA3_2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.PathA4_1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.PathA4_2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.PathA5_1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.PathA5_2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.Path3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.Path4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.Path5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.Path6.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.Path7.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.Path8.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.Path9.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.Path10.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
						this.Animations = false;
					}

					// For all areas, the method looks up "Animations_Lighting_0" through
					// "Animations_Lighting_6" and begins each one it finds. A missing name leaves
					// a null slot, which the stop loop skips.
					if (In_AllArea)
					{
						for (int i = 0; i < Array_Storyboard.Length; i++)
						{
							Array_Storyboard[i] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_" + i.ToString()) as System.Windows.Media.Animation.Storyboard;

							if (Array_Storyboard[i] != null)
								Array_Storyboard[i].Begin();
						}
					}
					else
					{
						// Sets Tag "Stop" on the paths of the one zone being restarted. Zone 0 is
						// PathA1_x through zone 4 PathA5_x, zone 5 is Path1 to Path10, and zone 6
						// is Path_extend.
						switch (In_Area)
						{
							case 0: this.PathA1_1.Tag = this.PathA1_2.Tag = "Stop"; break;
							case 1: this.PathA2_1.Tag = this.PathA2_2.Tag = "Stop"; break;
							case 2: this.PathA3_1.Tag = this.PathA3_2.Tag = "Stop"; break;
							case 3: this.PathA4_1.Tag = this.PathA4_2.Tag = "Stop"; break;
							case 4: this.PathA5_1.Tag = this.PathA5_2.Tag = "Stop"; break;
							case 5: this.Path1.Tag = this.Path2.Tag = this.Path3.Tag = this.Path4.Tag = this.Path5.Tag = this.Path6.Tag = this.Path7.Tag = this.Path8.Tag = this.Path9.Tag = this.Path10.Tag = "Stop"; break;
							case 6: this.Path_extend.Tag = "Stop"; break;
							default: break;
						}

						// Only this area's storyboard is restarted. A one-zone Lighting call
						// leaves other zones' Lighting running.
						Array_Storyboard[In_Area] = this.TryFindResource(ItemStylesName[In_StyleIndex] + "_" + In_Area.ToString()) as System.Windows.Media.Animation.Storyboard;

						if (Array_Storyboard[In_Area] != null)
							Array_Storyboard[In_Area].Begin();
					}
				}
				else
				{
					// Marks a whole-board effect, so the next call stops all slots and resets the
					// paths first.
					this.Animations = true;

					// These effects use a storyboard named exactly like the effect, with no zone
					// suffix, always stored in slot 0. For example, index 6 looks up
					// "Animations_Meteor".
					Array_Storyboard[0] = this.TryFindResource(ItemStylesName[In_StyleIndex]) as System.Windows.Media.Animation.Storyboard;

					if (Array_Storyboard[0] != null)
						Array_Storyboard[0].Begin();
				}
			}
			else
			{
				// Style-route names, such as "Animation_Breathing" for index 2, are looked up as a
				// Style. A resource that is missing or of another type leaves StyleResource null.
				this.StyleResource = this.TryFindResource(ItemStylesName[In_StyleIndex]) as System.Windows.Style;

				// Same reset as in the Lighting branch: leaving a whole-board effect returns every
				// path to red and "Stop" and clears the flag.
				if (this.Animations)
				{
					this.PathA1_1.Tag = "Stop";
					this.PathA1_2.Tag = "Stop";
					this.PathA2_1.Tag = "Stop";
					this.PathA2_2.Tag = "Stop";
					this.PathA3_1.Tag = "Stop";
					this.PathA3_2.Tag = "Stop";
					this.PathA4_1.Tag = "Stop";
					this.PathA4_2.Tag = "Stop";
					this.PathA5_1.Tag = "Stop";
					this.PathA5_2.Tag = "Stop";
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
					this.Path_extend.Tag = "Stop";
					this.PathA1_1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.PathA1_2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.PathA2_1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.PathA2_2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.PathA3_1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.PathA3_2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.PathA4_1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.PathA4_2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.PathA5_1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.PathA5_2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.Path1.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.Path2.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.Path3.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.Path4.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.Path5.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.Path6.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.Path7.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.Path8.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.Path9.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.Path10.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
					this.Animations = false;
				}

				// CPUTemp and Music set the flag again and are always applied to the whole board,
				// whatever In_Area and In_AllArea say. For example, index 14 behaves as an
				// all-area Music call.
				if (ItemStylesName[In_StyleIndex].Equals("Animation_CPUTemp") || ItemStylesName[In_StyleIndex].Equals("Animation_Music"))
				{
					this.Animations = true;
					In_AllArea = true;
				}

				// All-area order: tag every path "Stop", pause, paint the color, then apply the
				// style and tag "Start". Each path's Tag therefore moves to "Start" only after it
				// has its new fill and style.
				if (In_AllArea)
				{
					this.PathA1_1.Tag = "Stop";
					this.PathA1_2.Tag = "Stop";
					this.PathA2_1.Tag = "Stop";
					this.PathA2_2.Tag = "Stop";
					this.PathA3_1.Tag = "Stop";
					this.PathA3_2.Tag = "Stop";
					this.PathA4_1.Tag = "Stop";
					this.PathA4_2.Tag = "Stop";
					this.PathA5_1.Tag = "Stop";
					this.PathA5_2.Tag = "Stop";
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
					this.Path_extend.Tag = "Stop";

					// This pause comes after the tags are set to "Stop" and before the fills and
					// styles change.
					System.Threading.Thread.Sleep(SleepTime);

					// The solid color is set even when no style was found, so effects such as
					// "Animation_NoAnimation" at least show the requested color.
					this.PathA1_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA1_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA2_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA2_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA3_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA3_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA4_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA4_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA5_1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.PathA5_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path1.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path3.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path4.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path5.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path6.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path7.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path8.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path9.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path10.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));
					this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

					// Without a style, the paths keep their fill and remain tagged "Stop".
					if (this.StyleResource != null)
					{
						this.PathA1_1.Style = this.StyleResource;
						this.PathA1_2.Style = this.StyleResource;
						this.PathA2_1.Style = this.StyleResource;
						this.PathA2_2.Style = this.StyleResource;
						this.PathA3_1.Style = this.StyleResource;
						this.PathA3_2.Style = this.StyleResource;
						this.PathA4_1.Style = this.StyleResource;
						this.PathA4_2.Style = this.StyleResource;
						this.PathA5_1.Style = this.StyleResource;
						this.PathA5_2.Style = this.StyleResource;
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
						this.Path_extend.Style = this.StyleResource;
						// "Start" is written after the style is assigned, so anything in the style
						// keyed on the Tag value sees a change to "Start" with the new style
						// already in place.
						this.PathA1_1.Tag = "Start";
						this.PathA1_2.Tag = "Start";
						this.PathA2_1.Tag = "Start";
						this.PathA2_2.Tag = "Start";
						this.PathA3_1.Tag = "Start";
						this.PathA3_2.Tag = "Start";
						this.PathA4_1.Tag = "Start";
						this.PathA4_2.Tag = "Start";
						this.PathA5_1.Tag = "Start";
						this.PathA5_2.Tag = "Start";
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
						this.Path_extend.Tag = "Start";
					}
				}
				else
				{
					// A single-zone call with In_Area below zero changes nothing here, apart from
					// any red reset done above.
					if (In_Area > -1)
					{
						switch (In_Area)
						{
							// Each zone case repeats the all-area order for just its own paths:
							// fill, then if a style exists Stop, pause, style, Start. Paths
							// outside the zone are left as they were.
							case 0:
								// One brush object is shared by both paths of the zone, because
								// the chained assignment passes the same value along.
								this.PathA1_1.Fill = this.PathA1_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

								if (this.StyleResource != null)
								{
									this.PathA1_1.Tag = this.PathA1_2.Tag = "Stop";
									System.Threading.Thread.Sleep(SleepTime);
									this.PathA1_1.Style = this.PathA1_2.Style = this.StyleResource;
									this.PathA1_1.Tag = this.PathA1_2.Tag = "Start";
								}
								break;
							case 1:
								this.PathA2_1.Fill = this.PathA2_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

								if (this.StyleResource != null)
								{
									this.PathA2_1.Tag = this.PathA2_2.Tag = "Stop";
									System.Threading.Thread.Sleep(SleepTime);
									this.PathA2_1.Style = this.PathA2_2.Style = this.StyleResource;
									this.PathA2_1.Tag = this.PathA2_2.Tag = "Start";
								}
								break;
							case 2:
								this.PathA3_1.Fill = this.PathA3_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

								if (this.StyleResource != null)
								{
									this.PathA3_1.Tag = this.PathA3_2.Tag = "Stop";
									System.Threading.Thread.Sleep(SleepTime);
									this.PathA3_1.Style = this.PathA3_2.Style = this.StyleResource;
									this.PathA3_1.Tag = this.PathA3_2.Tag = "Start";
								}
								break;
							case 3:
								this.PathA4_1.Fill = this.PathA4_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

								if (this.StyleResource != null)
								{
									this.PathA4_1.Tag = this.PathA4_2.Tag = "Stop";
									System.Threading.Thread.Sleep(SleepTime);
									this.PathA4_1.Style = this.PathA4_2.Style = this.StyleResource;
									this.PathA4_1.Tag = this.PathA4_2.Tag = "Start";
								}
								break;
							case 4:
								this.PathA5_1.Fill = this.PathA5_2.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

								if (this.StyleResource != null)
								{
									this.PathA5_1.Tag = this.PathA5_2.Tag = "Stop";
									System.Threading.Thread.Sleep(SleepTime);
									this.PathA5_1.Style = this.PathA5_2.Style = this.StyleResource;
									this.PathA5_1.Tag = this.PathA5_2.Tag = "Start";
								}
								break;
							case 5:
								// Zone 5 covers ten paths, Path1 to Path10, which all share one
								// brush and are stopped, styled and started together.
								this.Path1.Fill = this.Path2.Fill = this.Path3.Fill = this.Path4.Fill = this.Path5.Fill = this.Path6.Fill = this.Path7.Fill = this.Path8.Fill = this.Path9.Fill = this.Path10.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

								if (this.StyleResource != null)
								{
									this.Path1.Tag = this.Path2.Tag = this.Path3.Tag = this.Path4.Tag = this.Path5.Tag = this.Path6.Tag = this.Path7.Tag = this.Path8.Tag = this.Path9.Tag = this.Path10.Tag = "Stop";
									System.Threading.Thread.Sleep(SleepTime);
									this.Path1.Style = this.Path2.Style = this.Path3.Style = this.Path4.Style = this.Path5.Style = this.Path6.Style = this.Path7.Style = this.Path8.Style = this.Path9.Style = this.Path10.Style = this.StyleResource;
									this.Path1.Tag = this.Path2.Tag = this.Path3.Tag = this.Path4.Tag = this.Path5.Tag = this.Path6.Tag = this.Path7.Tag = this.Path8.Tag = this.Path9.Tag = this.Path10.Tag = "Start";
								}
								break;
							case 6:
								// Zone 6 is the single Path_extend shape.
								this.Path_extend.Fill = new SolidColorBrush(Color.FromArgb(255, In_ColorValue[0], In_ColorValue[1], In_ColorValue[2]));

								if (this.StyleResource != null)
								{
									this.Path_extend.Tag= "Stop";
									System.Threading.Thread.Sleep(SleepTime);
									this.Path_extend.Style = this.StyleResource;
									this.Path_extend.Tag = "Start";
								}
								break;
							default:
								break;
						}
					}
				}
			}
		}

		#endregion
	}
}
