/*
 * Code-behind for a settings dialog that loads auto-start, remote and transparency choices from
 * the app's registry values and CCLED.RegEMControl, then writes them back on Confirm. The
 * constructor fills the flags and the transparency list, and Loaded sets the check boxes and the
 * information text. Confirm saves the Auto and Transparency values, sets RegEMControl to 2 or 0,
 * and adds or removes a "MysticLight" entry under the machine-wide Run key. The two registry
 * helpers share the Registry_Path field and return false on any failure.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Documents;

using Microsoft.Win32;

using PellaTia;


namespace MysticLight2
{
    /// <summary>
    /// Window_Setting.xaml 的互動邏輯
    /// </summary>
    /// 

    public partial class Window_Setting : Window
    {
        /// <summary>
        /// True only when the stored Auto value is exactly "1".
        /// </summary>
        public bool bAuto = false;
        /// <summary>
        /// Mirrors CCLED.RegEMControl: 0 gives false and any other value gives true.
        /// </summary>
        public bool bRemote = true;
        /// <summary>
        /// On a 64-bit OS this is SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Run;
        /// otherwise it is SOFTWARE\Microsoft\Windows\CurrentVersion\Run.
        /// </summary>
        private string RunKey = String.Format(@"SOFTWARE{0}\Microsoft\Windows\CurrentVersion\Run", Environment.Is64BitOperatingSystem ? @"\Wow6432Node" : "");
        /// <summary>
        /// All writes and deletes under RunKey target HKEY_LOCAL_MACHINE.
        /// </summary>
        private RegistryKey Registry_Base = Registry.LocalMachine;
        /// <summary>
        /// Reassigned by each helper call, so it only ever points to the key opened most recently.
        /// </summary>
        private RegistryKey Registry_Path;
        /// <summary>
        /// Index into the three transparency entries, 0 to 2, saved as its decimal string.
        /// </summary>
        public int iTransIndex = 0;

        //======================================================================//
        //
        //[Window_Setting]
        //
        //========================================================================
        //
        public Window_Setting()
        {
            InitializeComponent();
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
            bAuto = (CRegistry.GetKeyValue("", "Auto").Equals("1")) ? true : false;
            bRemote = ((CCLED.RegEMControl == 0x0) ? false : true);
            try
            {
                // Non-numeric text makes Convert.ToInt32 throw, which falls back to 0; a null
                // string converts to 0 without throwing.
                iTransIndex = Convert.ToInt32(CRegistry.GetKeyValue("", "Transparency"));
            }
            catch
            {
                iTransIndex = 0;
            }

            // The order of these entries fixes what each saved index means, so changing the order
            // changes stored settings.
            ComboBox_Transparency.Items.Add("Background Low");
            ComboBox_Transparency.Items.Add("Background Medium");
            ComboBox_Transparency.Items.Add("Background High");
            ComboBox_Transparency.SelectedIndex = iTransIndex;     
        }

        private void DisplayChangeUpdateUISize()
        {
            // Sized from the color selection window's dimensions, using the same 2160-pixel
            // reference scaling as the other dialogs.
            double _ViewSize = (App.ColorSelectionWindowViewSize.Height / 2160);
            double _AspectRatio = (App.ColorSelectionWindowViewSize.Width / App.ColorSelectionWindowViewSize.Height);

            App.GetResolutionAndDpi(this, _ViewSize, _AspectRatio);

            MainViewBox.Width = this.Width;
            MainViewBox.Height = this.Height;
        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            DisplayChangeUpdateUISize();
        }

        //======================================================================//
        //
        //[Window_Loaded]                                                 
        //
        //========================================================================
        //
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DisplayChangeUpdateUISize();

            // Adds the lines as Runs separated by LineBreaks; the version line shows the stored
            // AppVersion value.
            TextBlock_Information.Inlines.Add(new Run("Mystic Light Information"));
            TextBlock_Information.Inlines.Add(new LineBreak());
            TextBlock_Information.Inlines.Add(new LineBreak());
            TextBlock_Information.Inlines.Add(new Run("Version  " + CRegistry.GetKeyValue("", "AppVersion")));
            TextBlock_Information.Inlines.Add(new LineBreak());
            TextBlock_Information.Inlines.Add(new Run("Copyright © 2017 SyvaNo INT'L CO., LTD."));
            TextBlock_Information.Inlines.Add(new LineBreak());
            TextBlock_Information.Inlines.Add(new Run("All Rights Reserved."));

            // The check boxes are read again from the stored state, not from bAuto and bRemote, so
            // they show what is saved now.
            ckbAutoStart.IsChecked = CRegistry.GetKeyValue("", "Auto").Equals("1") ? true : false;
            ckbRemote.IsChecked = ((CCLED.RegEMControl == 0x0) ? false : true);
        }

        //======================================================================//
        //
        //[ThumbTop_Move]                                                 
        //
        //========================================================================
        //
        private void ThumbTop_Move(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        //======================================================================//
        //
        //[Hyperlink_RequestNavigate]                                                 
        //
        //========================================================================
        //
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Starts the default handler for a fixed address, not for the hyperlink's own
                // target; any failure to start is ignored.
                System.Diagnostics.Process.Start(new ProcessStartInfo("http://www.pelravel.com/"));
            }
            catch
            {
            }
        }

        private void http_Hyperlink_MouseEnter(object sender, MouseEventArgs e)
        {
            // Opaque red while hovered, back to white on leave.
            Hyperlink_URL.Foreground = new SolidColorBrush(Color.FromArgb(255,
                                                                          255,
                                                                          0,
                                                                          0));
        }

        private void http_Hyperlink_MouseLeave(object sender, MouseEventArgs e)
        {
            Hyperlink_URL.Foreground = new SolidColorBrush(Colors.White);
        }

        //======================================================================//
        //
        //[btnConfirm_Click]                                                 
        //
        //========================================================================
        //
        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            bAuto = ckbAutoStart.IsChecked.Value;
            bRemote = ckbRemote.IsChecked.Value;

            // Stores "1" for on and an empty string for off; the constructor and Loaded only treat
            // "1" as on.
            CRegistry.SetKeyValue("", 
                                  "Auto", 
                                  ckbAutoStart.IsChecked.Value && ckbAutoStart.IsChecked.HasValue ? "1" : "",
                                  RegistryValueKind.String);

            // 2 when remote is checked, 0 when not; the constructor and Loaded read any nonzero
            // value as enabled.
            CCLED.RegEMControl = ckbRemote.IsChecked.Value && ckbRemote.IsChecked.HasValue ? 2 : 0;

            CRegistry.SetKeyValue("",
                                   "Transparency",
                                   ComboBox_Transparency.SelectedIndex.ToString(),
                                   RegistryValueKind.String);


            // The Run entry points to SMysticLight.exe in the application's base directory, which
            // already ends with a path separator.
            if (ckbAutoStart.IsChecked.Value && ckbAutoStart.IsChecked.HasValue)
            {
                SetExternalKeyValue(RunKey, "MysticLight", AppDomain.CurrentDomain.BaseDirectory + "SMysticLight.exe", RegistryValueKind.String);
            }
            else
            {
                DeleteExternalKeyName(RunKey, "MysticLight");
            }
            this.Hide();
        }

        /// <summary>
        /// Opens the key for writing and creates it if it is missing, then sets the value. It
        /// returns false if the key can't be created or any step throws, such as when rights to
        /// write under HKLM are missing; btnConfirm_Click does not check the result.
        /// </summary>
        private bool SetExternalKeyValue(string ExternalKeyPath, string KeyName, object KeyValue, RegistryValueKind Kind)
        {
            try
            {
                Registry_Path = Registry_Base.OpenSubKey(ExternalKeyPath, true); 
                if (Registry_Path == null)
                {
                    Registry_Path = Registry_Base.CreateSubKey(ExternalKeyPath); 
                    if (Registry_Path != null)
                    {                      
                        Registry_Path.SetValue(KeyName, KeyValue, Kind); 
                    }
                    else
                    {               
                        return false;
                    }
                }
                else
                {            
                    Registry_Path.SetValue(KeyName, KeyValue, Kind);
                }
                return true;
            }
            catch
            {         
                return false;
            }
        }

        /// <summary>
        /// Returns false when the key is missing. DeleteValue throws ArgumentException when the
        /// value doesn't exist, so removing an entry that was never added also returns false.
        /// </summary>
        private bool DeleteExternalKeyName(string ExternalKeyPath, string KeyName)
        {
            try
            {
                Registry_Path = Registry_Base.OpenSubKey(ExternalKeyPath, true);
                if (Registry_Path == null)
                {
                    return false;
                }

                Registry_Path.DeleteValue(KeyName);                
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
