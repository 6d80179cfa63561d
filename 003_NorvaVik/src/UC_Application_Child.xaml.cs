using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using cfos_obj;

namespace NorvaVik
{
    /// <summary>
    /// One program row of the application page: icon, name, priority and the rate texts and bars
    /// the page fills in.
    /// </summary>
    public partial class UC_Application_Child : UserControl
    {
        /// <summary>
        /// Row position among the shown rows; the page sets it when it lays the rows out.
        /// </summary>
        public int index = 0;

        MainWindow ThisMainWindow;
        string sKey = "";
        // Set while the priority box is filled from the settings, so only a user's choice is
        // written back.
        bool bUpdateLevel = false;

        /// <summary>
        /// _sKey is the lower-case exe name, _sPath the exe file ("" when it could not be read).
        /// Each row places itself 70 px per index.
        /// </summary>
        public UC_Application_Child(int _index, MainWindow _MainWindow, string _sKey, string _sPath)
        {
            InitializeComponent();

            index = _index;
            ThisMainWindow = _MainWindow;
            sKey = _sKey;

            this.Margin = new Thickness(0, _index * 70, 0, 0);

            if (_sPath != "" && File.Exists(_sPath))
            {
                using (System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(_sPath))
                {
                    Im_App_Icon.Source = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }
            }

            // The five levels in the order of the cLevel_* sections, highest first.
            string[] array = (string[])this.FindResource("Str_cb_Priority");
            for (int i = 0; i < array.Length; i++)
            {
                cb_App_Priority.Items.Add(array[i]);
            }
            UpdatePriorityUI();
        }

        /// <summary>
        /// Shows the user's level if there is one, else the shipped level, else normal (2).
        /// </summary>
        private void UpdatePriorityUI()
        {
            cfos_setting.priority current = new cfos_setting.priority(sKey, cfos.cType_OTHER, 2, sKey);
            if (ThisMainWindow.c_setting.dUserPriority.ContainsKey(sKey))
            {
                current = ThisMainWindow.c_setting.dUserPriority[sKey];
            }
            else if (ThisMainWindow.c_setting.dSettingPriority.ContainsKey(sKey))
            {
                current = ThisMainWindow.c_setting.dSettingPriority[sKey];
            }
            tk_App_Name.Text = current.sDesc;
            bUpdateLevel = true;
            cb_App_Priority.SelectedIndex = current.iLevel;
            bUpdateLevel = false;
        }

        private void cb_App_Priority_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!bUpdateLevel && cb_App_Priority.SelectedIndex >= 0)
            {
                ThisMainWindow.c_setting.c_priority(sKey, cb_App_Priority.SelectedIndex);
            }
        }

        /// <summary>
        /// Reset of all applications: a level the user chose is dropped, so the shipped or default
        /// level applies again.
        /// </summary>
        public void Send_App_Reset_Item_Click_Handler(object sender, EventArgs e)
        {
            if (ThisMainWindow.c_setting.dUserPriority.ContainsKey(sKey))
            {
                ThisMainWindow.c_setting.c_reset_priority(sKey);
                UpdatePriorityUI();
            }
        }
    }
}
