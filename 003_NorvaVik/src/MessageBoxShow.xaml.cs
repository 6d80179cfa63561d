/*
 * Creates a message window that is kept above all other windows by setting Topmost once its layout
 * has been loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace NorvaVik
{
    /// <summary>
    /// MessageBoxShow.xaml 的互動邏輯
    /// </summary>
    public partial class MessageBoxShow : Window
    {
        public MessageBoxShow(String _MsgString, String _MsgTitle, MessageBoxButton _MsgButton )
        {
            InitializeComponent();

            Topmost = true;
        }
    }
}
