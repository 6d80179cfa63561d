/*
 * Builds one toggle button with two arrow controls on a shared canvas, styled from a resource key
 * and identified by a "device|startIndex|count" string. The parsed fields and the toggle's Tag
 * both carry that identity, and ModifyTag lowers the start index by one in both. Mouse enter and
 * leave handlers on the toggle and both arrows set two flags, and ShowArrows turns those flags
 * into the arrows' visibility.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MysticLight2
{
    /// <summary>
    /// UserControl_SyncBTN.xaml 的互動邏輯
    /// </summary>
    public partial class UserControl_SyncBTN : UserControl
    {
        #region Variable
		/// <summary>
		/// Tracked separately so that leaving one region doesn't hide the arrows while the mouse is
		/// still inside the other.
		/// </summary>
		bool bInArrow = false;
        bool bInButton = false;

        #endregion

        #region Property

        #endregion

        #region Event

        #endregion

        #region Method
        /// <summary>
        /// Public so callers can reach the toggle directly, for example to read its Tag or
        /// IsChecked.
        /// </summary>
        public ToggleButton stack_button = new ToggleButton();
        public int iCount = 0;
        public string ButtonStyle = "";

		/// <summary>
		/// Both values come from the name string; -1 and "" remain only if the constructor never
		/// sets them.
		/// </summary>
		public int iStartIndex = -1;
        public string sMainDevice = "";

        /// <summary>
        /// _ButtonName must hold at least three '|' fields, the second and third numeric; with
        /// fewer, split indexing throws, and a non-numeric field makes Convert.ToInt32 throw
        /// FormatException.
        /// </summary>
        public UserControl_SyncBTN(string _ButtonStyle, string _ButtonName)
        {
            InitializeComponent();          

            ButtonStyle = _ButtonStyle;
            string[] split = _ButtonName.Split('|');
            sMainDevice = split[0];
            iStartIndex = Convert.ToInt32(split[1]);
            iCount = Convert.ToInt32(split[2]);

            // Clearing first means the canvas holds exactly the toggle and the two arrows, in that
            // order, so the arrows draw above the toggle.
            main_canvas.Children.Clear();
            stack_button.MouseEnter += stack_button_MouseEnter;
            stack_button.MouseLeave += stack_button_MouseLeave;
            stack_button.Width = 111;
            stack_button.Height = 111;
            stack_button.Style = (Style)FindResource(_ButtonStyle);
            stack_button.Margin = new Thickness(30, 0, 0, 0);
            // ModifyTag depends on this four-field layout, with the start index at position 2.
            stack_button.Tag = _ButtonStyle + "|" + _ButtonName; //"button_style|device_name|idx|count"
            stack_button.IsChecked = true;
            main_canvas.Children.Add(stack_button);
            
            arrowL.Width = 41;
            arrowL.Height = 41;
            arrowL.Margin = new Thickness(0, 35, 0, 0);
            arrowL.MouseEnter += arrow_MouseEnter;
            arrowL.MouseLeave += arrow_MouseLeave;
            main_canvas.Children.Add(arrowL);
            // The arrows start hidden and appear only through ShowArrows once the mouse enters the
            // toggle.
            arrowL.Visibility = Visibility.Hidden;
            
            arrowR.Width = 41;
            arrowR.Height = 41;
            arrowR.Margin = new Thickness(130, 35, 0, 0);
            arrowR.MouseEnter += arrow_MouseEnter;
            arrowR.MouseLeave += arrow_MouseLeave;
            main_canvas.Children.Add(arrowR);
            arrowR.Visibility = Visibility.Hidden;
        }

		/// <summary>
		/// Moves the start index down by one and rewrites only the index field of the Tag, so the
		/// field and the Tag stay in step. Example: Tag "S|Dev|3|2" with iStartIndex 3 becomes
		/// iStartIndex 2 and Tag "S|Dev|2|2". Each call lowers it again, with no lower bound.
		/// </summary>
		public void ModifyTag()
		{
            string[] split = ((string)stack_button.Tag).Split('|');
			
            iStartIndex--;
            split[2] = iStartIndex.ToString();

            stack_button.Tag = split[0] + "|" + split[1] + "|" + split[2] +"|" + split[3];
        }

        private void arrow_MouseLeave(object sender, MouseEventArgs e)
        {
            bInArrow = false;
            ShowArrows();
		}

        private void arrow_MouseEnter(object sender, MouseEventArgs e)
        {
            bInArrow = true;
            ShowArrows();
        }

        private void stack_button_MouseLeave(object sender, MouseEventArgs e)
        {
            bInButton = false;
            ShowArrows();
        }

        private void stack_button_MouseEnter(object sender, MouseEventArgs e)
        {
            bInButton = true;
            ShowArrows();
        }

        /// <summary>
        /// The arrows show while the mouse is over the toggle or over one of them. They overlap the
        /// toggle's edges, so the mouse can move from the toggle onto an arrow.
        /// </summary>
        private void ShowArrows()
        {
            Visibility visibility = (bInButton || bInArrow) ? Visibility.Visible : Visibility.Hidden;
            arrowL.Visibility = visibility;
            arrowR.Visibility = visibility;
        }
        #endregion
    }
}
