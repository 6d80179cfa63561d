/*
 * Defines a WPF user control whose constructor only loads its XAML layout, with a public integer
 * index that starts at -1.
 */
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace NorvaVik
{
    /// <summary>
    /// UC_WlanAnalysis_Child.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UC_WlanAnalysis_Child : System.Windows.Controls.UserControl
    {
        public int index = -1;
        public UC_WlanAnalysis_Child()
        {
            // Builds the elements declared in the paired XAML; named elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
