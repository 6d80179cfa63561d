/*
 * Lets the user type an application speed limit using digits only, and reports it to the caller
 * when the box loses focus. The constructor shows the starting value divided by 1000 and
 * subscribes the caller's handler. While typing, the text-input and paste filters keep out
 * non-digits. On focus loss the text is converted and raised as the event's sender, or -1 if the
 * box is empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorvaVik
{
    /// <summary>
    /// UC_Application_Speed_Limit_Item.xaml 的互動邏輯
    /// </summary>
    public partial class UC_Application_Speed_Limit_Item : UserControl
    {
        protected bool bMouseEnter = false;
        protected bool bGetFocused = false;

        //失去焦點後傳回輸入的限制數值(未輸入則為-1),代碼為Send_App_Speed_Limit_Item_Click_Handler
        event EventHandler Send_App_Speed_Limit_Item_Click_Handler;

        public UC_Application_Speed_Limit_Item(EventHandler _Speed_Limit_Handler, long _iValue)
        {
            InitializeComponent();

            // A negative starting value leaves the box as the XAML defines it; otherwise integer
            // division drops the remainder, so 2500 shows as 2.
            if (_iValue >= 0)
            {
                tb_App_Speed_Limit.Text = (_iValue / 1000).ToString();
            }

            this.Send_App_Speed_Limit_Item_Click_Handler += _Speed_Limit_Handler;
        }

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            bMouseEnter = true;
            bool tb_Info_Link_Speed_Text = bGetFocused;
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            bMouseEnter = false;
            bool tb_Info_Link_Speed_Text = bGetFocused;
        }

        private void UserControl_GotFocus(object sender, RoutedEventArgs e)
        {
            bGetFocused = true;
        }

        private void UserControl_LostFocus(object sender, RoutedEventArgs e)
        {
            bGetFocused = false;
            bool tb_Info_Link_Speed_Text = bMouseEnter;

            if (tb_App_Speed_Limit.Text != "")
            {
                // The number travels in the sender slot of EventHandler, boxed as a long, with the
                // routed event args as the second argument.
                Send_App_Speed_Limit_Item_Click_Handler(Convert.ToInt64(tb_App_Speed_Limit.Text), e);
            }
            else if (tb_App_Speed_Limit.Text == "")
            {
                Send_App_Speed_Limit_Item_Click_Handler(-1, e);
            }
        }

        private void tb_App_Speed_Limit_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (e.Text != "")
            {
                // Length is checked first, so char.Parse only ever sees a single character;
                // anything longer, or outside 0 to 9, is rejected.
                if (e.Text.Length > 1 || char.Parse(e.Text) < '0' || char.Parse(e.Text) > '9')
                {
                    e.Handled = true;

                    if (e.Text == "\r")
                    {
                        var tb = sender as TextBox;
                        // Enter arrives here as a rejected character; moving focus away fires
                        // LostFocus, which reports the value.
                        tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    }
                    else
                    {
                        tb_App_Speed_Limit.Text = tb_App_Speed_Limit.Text.Replace(e.Text, "");
                    }
                }
            }
        }

        private void textBox_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Paste is swallowed so text can't enter without passing the per-character filter
            // above.
            if (e.Command == ApplicationCommands.Paste)
            {
                e.Handled = true;
            }
        }
    }
}
