/*
 * Code-behind for a small control whose disconnect button writes 2 to CCLED.RegEMControl; the
 * settings window reads any nonzero value there as remote enabled.
 */
using System.Windows;
using System.Windows.Controls;

using PellaTia;

namespace MysticLight2
{
    /// <summary>
    /// UserControl_mobileContact.xaml 的互動邏輯
    /// </summary>
    public partial class UserControl_MobileContact : UserControl
    {
        public UserControl_MobileContact()
        {
            InitializeComponent();
        }

        private void btnDisconnect_Click(object sender, RoutedEventArgs e)
        {
            PellaTia.CCLED.RegEMControl = 2;
        }
    }
}
