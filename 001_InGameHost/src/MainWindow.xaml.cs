/*
 * Code-behind for the host's main window, which manages a list of live-stream links, overlay
 * settings and hotkeys, and switches an in-game overlay service on and off. The constructor loads
 * localized text from resources, finds the folder holding Supports.xml, and builds the view model.
 * It then turns the view model's service events into warning dialogs or shutdowns, and routes
 * control changes to the view model's async send methods. Order matters: saved settings are
 * restored before the radio-button and slider handlers are attached, so restoring them sends
 * nothing back. The service and overlay window start last, and the service checkbox is synced once
 * the in-game process reports ready.
 */
using System;
using System.IO;
using System.Management;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Controls;
using System.ComponentModel;
using InGameCommonLibrary;
using InGameHostLibrary;


namespace InGameHost
{
    public partial class MainWindow : Window
    {

        
        /// <summary>
        /// Created in the constructor; it stays null when a duplicate startup returns early, which
        /// is why OnClosing checks it.
        /// </summary>
        private InGameHostViewModel hostViewModel;
        /// <summary>
        /// Holds the most recent general warning; each notification replaces it with a new dialog.
        /// </summary>
        private WarningWindow WarningDialog;
        /// <summary>
        /// Kept separately so a later "visible" notification from the service can close the hide
        /// warning that is still open.
        /// </summary>
        private WarningWindow ManualHideOverlayWarningDialog;
        /// <summary>
        /// These localized texts are read once in the constructor, then passed to WarningWindow.
        /// </summary>
        private string QuitGameBeforeServiceOn1Text;
        private string QuitGameBeforeServiceOn2Text;
        private string SelectVideoBeforeServiceOnText;
        private string ServiceOnFailedText;
        private string UrlVerifyFailedText;
        private string VideoIsExistedText;
        private string OverlayWindowWasHideText;
        private string AppUpdateIsAvailableText;
        private string FileUpdateIsInterruptedText;
        private string FileUpdateIsCompletedText;
        private string FlashPlayerNotFoundText;
        private string FlashPlayerTooOldText;
        private string WindowsUpdateFlashPlayerText;
        /// <summary>
        /// Set by loadUISettings when no saved settings could be loaded; OnSourceInitialized then
        /// opens the help window.
        /// </summary>
        private bool isFirstTimeStartup;

        public MainWindow()
        {
            // A duplicate instance returns before InitializeComponent, so no controls are built
            // and hostViewModel stays null.
            if(App.IsDuplicateStartup)
            {
                return;
            }
            InitializeComponent();
            // FindResource throws if a key is absent from the window or application resources, so
            // every key here must be defined.
            QuitGameBeforeServiceOn1Text = (string)FindResource("QuitGameBeforeServiceOn1Text");
            QuitGameBeforeServiceOn2Text = (string)FindResource("QuitGameBeforeServiceOn2Text");
            SelectVideoBeforeServiceOnText = (string)FindResource("SelectVideoBeforeServiceOnText");
            ServiceOnFailedText = (string)FindResource("ServiceOnFailedText");
            UrlVerifyFailedText = (string)FindResource("UrlVerifyFailedText");
            VideoIsExistedText = (string)FindResource("VideoIsExistedText");
            OverlayWindowWasHideText = (string)FindResource("OverlayWindowWasHideText");
            AppUpdateIsAvailableText = (string)FindResource("AppUpdateIsAvailableText");
            FileUpdateIsInterruptedText = (string)FindResource("FileUpdateIsInterruptedText");
            FileUpdateIsCompletedText = (string)FindResource("FileUpdateIsCompletedText");
            FlashPlayerNotFoundText = (string)FindResource("FlashPlayerNotFoundText");
            FlashPlayerTooOldText = (string)FindResource("FlashPlayerTooOldText");
            WindowsUpdateFlashPlayerText = (string)FindResource("WindowsUpdateFlashPlayerText");

            /* locate the in game folder */
            App.CurrentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Replace(@"file:\", "");
            // Searches every subfolder; if several Supports.xml files exist, the first one
            // GetFiles returns is used. If none is found, InGameDirectory is left unchanged.
            var files = Directory.GetFiles(App.CurrentDirectory, "Supports.xml", SearchOption.AllDirectories);
            if (files != null && files.Length > 0)
            {
                App.InGameDirectory = Path.GetDirectoryName(files[0]);
            }

            /* loading data at the first time */
            try
            {
                // Only these two file exceptions are turned into a fatal message; any other
                // exception from loading propagates out of the constructor.
                hostViewModel = new InGameHostViewModel();
                hostViewModel.LoadSupportedGameCollection();
            }
            catch(FileNotFoundException)
            {
                MessageBox.Show("Fatal error! Can not found important file!", "Dragon Eye will be shutdown");
                // Shutdown does not end the constructor, so the return is needed to skip all the
                // wiring below.
                Application.Current.Shutdown();
                return;
            }
            catch (FileLoadException)
            {
                MessageBox.Show("Fatal error! Supported file reading failed!", "Dragon Eye will be shutdown");
                Application.Current.Shutdown();
                return;
            }


            /* host events from service */
            hostViewModel.OnOverlayTransparencyChangedFromService += delegate(object sender, EventArgs e)
            { 
                /* only happen when overlay transparency was changed */
                TransSlider.Value = 100 - (int)sender;
            };
            // As with the other service events, the int payload arrives in sender, not in
            // EventArgs. The hide value brings this window forward and shows a modal notice; any
            // other value closes that notice if one is open.
            hostViewModel.OnOverlayVisibleChangedFromService += delegate(object sender, EventArgs e)
            {
                if((int)sender == (int)HostOverlayVisibleType.HostOverlayHide)
                {
                    // An HwndSource only exists once the window has a native handle, so both null
                    // and a zero handle skip the restore-and-focus step.
                    HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
                    if(source != null && source.Handle != IntPtr.Zero)
                    {
                        Native.ShowWindowAsync(source.Handle, 1);
                        Native.SetForegroundWindow(source.Handle);
                    }
                    ManualHideOverlayWarningDialog = new WarningWindow(OverlayWindowWasHideText, false);
                    ManualHideOverlayWarningDialog.Owner = this;
                    ManualHideOverlayWarningDialog.ShowDialog();
                }
                else
                {
                    // A visible notification can arrive with no notice open; clearing the field
                    // makes a second one a no-op.
                    if(ManualHideOverlayWarningDialog != null)
                    {
                        ManualHideOverlayWarningDialog.Close();
                        ManualHideOverlayWarningDialog = null;
                    }
                }
            };
            // The three checks are independent ifs on the same payload. Unchecking the service box
            // raises its Unchecked handler, so an available update or an interrupted update also
            // sends a service stop.
            hostViewModel.OnAppUpdateStateChangedFromService += delegate(object sender, EventArgs e)
            {
                if ((int)sender == (int)HostUpdateStateType.HostNewAppIsAvailableToDownload)
                {
                    ServiceEnabledCheckBox.IsChecked = false;
                    this.WarningDialog = new WarningWindow(AppUpdateIsAvailableText, true);
                    this.WarningDialog.Owner = this;
                    this.WarningDialog.ShowDialog();
                }

                if ((int)sender == (int)HostUpdateStateType.HostUpdateTerminated)
                {
                    ServiceEnabledCheckBox.IsChecked = false;
                    this.WarningDialog = new WarningWindow(FileUpdateIsInterruptedText, true);
                    this.WarningDialog.Owner = this;
                    this.WarningDialog.ShowDialog();
                }

                // A completed update only informs the user and leaves the service checkbox as it
                // is.
                if ((int)sender == (int)HostUpdateStateType.HostUpdateOnCompleted)
                {
                    this.WarningDialog = new WarningWindow(FileUpdateIsCompletedText, true);
                    this.WarningDialog.Owner = this;
                    this.WarningDialog.ShowDialog();
                }
            };
            hostViewModel.OnEnvironmentNotifyFromService += delegate(object sender, EventArgs e)
            {
                // The version is split three ways: 6.2 or 6.3 gives enableWindowsUpdate, and a
                // major version above 6, such as 10.0, gives enableWindows8Update. Anything else,
                // such as 6.1, gets neither and falls through to the web-page link.
                bool enableWindowsUpdate = (System.Environment.OSVersion.Version.Major == 6) && (System.Environment.OSVersion.Version.Minor > 1);
                bool enableWindows8Update = (System.Environment.OSVersion.Version.Major > 6);
                // The "too old" case always ends with a shutdown once the modal dialog closes,
                // whichever link was offered.
                if ((int)sender == (int)HostLogInEnvironmentNotifyType.HostFlashPlayerIsTooOld)
                {
                    if(enableWindowsUpdate)
                    {
                        // Points the dialog's link at the system's update UI, launched through
                        // rundll32 from the System folder.
                        WarningDialog = new WarningWindow(WindowsUpdateFlashPlayerText, true, "Windows Update", new Uri(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + "/rundll32.exe url.dll,FileProtocolHandler wuapp.exe"));
                    }
                    else if(enableWindows8Update)
                    {
                        WarningDialog = new WarningWindow(WindowsUpdateFlashPlayerText, false, "Windows Update", new Uri("ms-settings:windowsupdate"));
                    }
                    else
                    {
                        // With no system update path, this case shows the NotFound text rather
                        // than the TooOld text.
                        this.WarningDialog = new WarningWindow(FlashPlayerNotFoundText, false, "Adobe Flash Player website", new Uri("https://helpx.adobe.com/flash-player.html"));
                    }
                    this.WarningDialog.Owner = this;
                    this.WarningDialog.ShowDialog();
                    Application.Current.Shutdown();
                }

                // Same link selection as above, but the app keeps running after the dialog closes.
                if ((int)sender == (int)HostLogInEnvironmentNotifyType.HostFlashPlayerNeedToUpdate)
                {
                    if(enableWindowsUpdate)
                    {
                        this.WarningDialog = new WarningWindow(WindowsUpdateFlashPlayerText, true, "Windows Update", new Uri(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + "/rundll32.exe url.dll,FileProtocolHandler wuapp.exe"));
                    }
                    else if(enableWindows8Update)
                    {
                        WarningDialog = new WarningWindow(WindowsUpdateFlashPlayerText, true, "Windows Update", new Uri("ms-settings:windowsupdate"));
                    }
                    else
                    {
                        this.WarningDialog = new WarningWindow(FlashPlayerTooOldText, true, "Adobe Flash Player website", new Uri("https://helpx.adobe.com/flash-player.html"));
                    }
                    this.WarningDialog.Owner = this;
                    this.WarningDialog.ShowDialog();
                }

                // A missing runtime is fatal: the dialog offers a download link, then the app
                // shuts down.
                if ((int)sender == (int)HostLogInEnvironmentNotifyType.HostDirectXIsNotReady)
                {
                    this.WarningDialog = new WarningWindow("Please install Microsoft DirectX end-user runtime before using Dragon Eye!", false, "Microsoft Download Center", new Uri("http://www.microsoft.com/download/details.aspx?id=8109"));
                    this.WarningDialog.Owner = this;
                    this.WarningDialog.ShowDialog();
                    Application.Current.Shutdown();
                }

                // A missing critical file gets a plain message box instead of a WarningWindow,
                // then a shutdown.
                if ((int)sender == (int) HostLogInEnvironmentNotifyType.HostCriticalFilesMissed)
                {
                    MessageBox.Show("Fatal error! Can not found important file!", "Dragon Eye will be shutdown", MessageBoxButton.OK, MessageBoxImage.Error);
                    Application.Current.Shutdown();
                }

                // The runtime-package check also ends the app after the modal dialog.
                if ((int)sender == (int)HostLogInEnvironmentNotifyType.HostMSVCRuntimeNotInstalled)
                {
                    this.WarningDialog = new WarningWindow("Please install Microsoft VC++ Redistributable Packages(x86 and x64) before using Dragon Eye!", false, "Microsoft Download Center", new Uri("https://www.microsoft.com/en-US/download/details.aspx?id=40784"));
                    this.WarningDialog.Owner = this;
                    this.WarningDialog.ShowDialog();
                    Application.Current.Shutdown();
                }

                // Unchecking the box stops the service through the Unchecked handler; the app
                // itself stays open.
                if ((int)sender == (int)HostLogInEnvironmentNotifyType.HostOtherOverlayAppIsDetected)
                {
                    ServiceEnabledCheckBox.IsChecked = false;
                    MessageBox.Show("Dragon Eye can not be ran with other in-game overlay apps likes "+
                    "Fraps, AfterBurner or GamingApp OSD function.", "Dragon Eye service has been stopped automatically",MessageBoxButton.OK,MessageBoxImage.Information);
                }
            };
            // Only the update-shutdown value is handled. The notice is shown modeless so execution
            // continues, and the one-second sleep on this thread runs before Shutdown.
            hostViewModel.OnAppShutdownFromService += delegate(object sender, EventArgs e)
            {
                if((int)sender == (int)HostChangedShutdownApplicationType.HostChangedShutdownApplicationForUpdate)
                {
                    this.WarningDialog = new WarningWindow("Dragon Eye will shutdown for update, and please quit playing game.", true);
                    this.WarningDialog.Owner = this;
                    this.WarningDialog.Show();
                    Thread.Sleep(1000);
                    Application.Current.Shutdown();
                }
            };
            // Binding to the view model's collection means adds and removes made there show up in
            // LiveStreamView.Items, which later checks rely on.
            LiveStreamView.ItemsSource = hostViewModel.LiveStreamCollection;

            // For example, a 32-bit process on a 64-bit OS shows OS64:True Proc64:False PtrSize:4.
            DebugTextBlock.Text = "OS64:"+Environment.Is64BitOperatingSystem.ToString() + " Proc64:" + Environment.Is64BitProcess.ToString() + " PtrSize:" + IntPtr.Size.ToString();

            
            /* mouse events */
            CloseButton.Click += delegate(object sender, RoutedEventArgs e)
            {
                // Application shutdown closes the windows, so OnClosing still runs and the view
                // model gets to clean up.
                Application.Current.Shutdown();
            };
            MinimizeButton.Click += delegate(object sender, RoutedEventArgs e)
            {
                this.WindowState = WindowState.Minimized;
            };
            
            // Every size change snaps the window back to 1033 by 754, so its size stays fixed.
            this.SizeChanged += delegate(object sender, SizeChangedEventArgs e) {
                this.Width = 1033.0;
                this.Height = 754.0;
            };
            // A change of display settings re-applies the same fixed size.
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += delegate(object sender, EventArgs e)
            {
                this.Width = 1033.0;
                this.Height = 754.0;
            };
            // This check runs on every left click in the window, since preview events tunnel from
            // the window first. A primary screen of 1024x768, for example, fails on width and
            // shuts the app down.
            this.PreviewMouseLeftButtonDown += delegate(object sender, MouseButtonEventArgs e)
            {
                if (SystemParameters.PrimaryScreenWidth < 1280 ||
                    SystemParameters.PrimaryScreenHeight < 720)
                {
                    MessageBox.Show(
                        "Dragon Eye can not be ran with low screen resolution, " +
                        "please change higher screen resolution and restart Dragon Eye again.", 
                        "Dragon Eye will be shutdown", MessageBoxButton.OK, MessageBoxImage.Error);
                    Application.Current.Shutdown();
                }
            };
            // The window-level preview handler above runs before this one, so at low resolution
            // shutdown is already requested; returning here skips DragMove.
            TitleThumb.PreviewMouseLeftButtonDown += delegate(object sender, MouseButtonEventArgs e)
            {
                if(SystemParameters.PrimaryScreenWidth < 1280 ||
                    SystemParameters.PrimaryScreenHeight < 720)
                {
                    return;
                }
                this.DragMove();
            };
            ShowHelpButton.Click += delegate(object sender, RoutedEventArgs e)
            {
                showHelpWindow();
            };
            /* in game service switch event */
            ServiceEnabledCheckBox.Checked += delegate(object sender, RoutedEventArgs e)
            {
                // Readiness is checked before the list is checked. Either failure unchecks the
                // box, which raises Unchecked and sends a stop, then shows the matching warning.
                if(!hostViewModel.IsInGameProcessReady())
                {
                    ServiceEnabledCheckBox.IsChecked = false;
                    this.WarningDialog = new WarningWindow(ServiceOnFailedText, false);
                    this.WarningDialog.Owner = this;
                    this.WarningDialog.ShowDialog();
                    return;
                }
                else if(this.LiveStreamView.Items.Count == 0)
                {
                    ServiceEnabledCheckBox.IsChecked = false;
                    this.WarningDialog = new WarningWindow(SelectVideoBeforeServiceOnText, false);
                    this.WarningDialog.Owner = this;
                    this.WarningDialog.ShowDialog();
                    return;
                }

                // Falls back to the first stream when nothing is selected, so the start request
                // always carries an item.
                if(LiveStreamView.SelectedIndex == -1)
                {
                    LiveStreamView.SelectedIndex = 0;
                }

                // Selection changes only send URLs while the service is on. Unchecked removes this
                // handler again, and removing one that was never added is a no-op.
                LiveStreamView.SelectionChanged += LiveStreamView_SelectionChanged;
                var livestream = LiveStreamView.SelectedItem as LiveStream;
                // The continuation runs on the UI context so UnselectAll touches the control on
                // its own thread. Result rethrows if the start task faulted. UnselectAll raises
                // SelectionChanged with no added items, which that handler ignores.
                hostViewModel.SendServiceStartAsync(livestream).ContinueWith((antecedent) =>{
                    /* fail to start in game service */
                    if(!antecedent.Result)
                    {
                        LiveStreamView.UnselectAll();
                    }
                }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

            };
            ServiceEnabledCheckBox.Unchecked += delegate(object sender, RoutedEventArgs e)
            {
                // Detaching first stops any later selection from sending a URL while the stop is
                // in flight.
                LiveStreamView.SelectionChanged -= LiveStreamView_SelectionChanged;
                // A failed stop is retried once; only a second failure is logged. No scheduler is
                // given, so these continuations run off the UI thread and touch only the view
                // model and console.
                hostViewModel.SendServiceStopAsync().ContinueWith((antecedent) =>{
                    if(!antecedent.Result)
                    {
                        /* retry for stopping service if stop failed */
                        hostViewModel.SendServiceStopAsync().ContinueWith((antec2) =>{
                            if(!antec2.Result)
                            {
                                System.Console.WriteLine("fail to stop in game service");
                            }
                        });
                    }
                });
            };
            LiveStreamAddTextBox.GotFocus += delegate(object sender, RoutedEventArgs e)
            {
                // The placeholder dims while the box has focus and returns to full opacity when
                // focus leaves.
                LiveStreamAddTextBlock.Opacity = 0.5;
            };
            LiveStreamAddTextBox.LostFocus += delegate(object sender, RoutedEventArgs e)
            {
                LiveStreamAddTextBlock.Opacity = 1.0;
            };
            LiveStreamAddTextBox.TextChanged += delegate(object sender, TextChangedEventArgs e)
            {
                // The placeholder is hidden only when the box holds non-whitespace text, so spaces
                // alone keep it visible.
                if(!string.IsNullOrWhiteSpace(LiveStreamAddTextBox.Text))
                {
                    LiveStreamAddTextBlock.Visibility = Visibility.Hidden;
                }
                else
                {
                    LiveStreamAddTextBlock.Visibility = Visibility.Visible;
                }
            };
            LiveStreamAddButton.Click += async delegate(object sender, RoutedEventArgs e)
            {
                // The URL is trimmed, and an empty or all-space entry does nothing.
                string url = LiveStreamAddTextBox.Text.Trim();
                if(url.Length > 0)
                {
                    try
                    {
                        // The result is the index of an existing entry with this URL, or -1 when a
                        // new entry was added. For example, 2 selects and scrolls to the third
                        // item.
                        int result = await hostViewModel.AddLiveStreamFromUrlAsync(url);
                        if(result != -1)
                        {
                            /* if found result is in list already */
                            WarningDialog = new WarningWindow(VideoIsExistedText, false);
                            WarningDialog.Owner = this;
                            WarningDialog.ShowDialog();
                            LiveStreamView.SelectedItem = LiveStreamView.Items[result];
                            LiveStreamView.ScrollIntoView(LiveStreamView.SelectedItem);
                        }
                        else
                        {
                            /* if not found in list, add a new item into listview */
                            LiveStreamAddTextBox.Text = "";
                            // When the new entry is the only one, it is selected. If the service
                            // is on, that selection also sends its URL.
                            if(LiveStreamView.Items.Count == 1)
                            {
                                LiveStreamView.SelectedIndex = 0;
                            }  
                        }
                        
                    }
                    catch(ArgumentException)
                    {
                        /* just notify user in comfused popup */
                        WarningDialog = new WarningWindow(UrlVerifyFailedText, false);
                        WarningDialog.Owner = this;
                        WarningDialog.ShowDialog();
                    }
                }
                
            };

            /* Dynamic creation in livestreamview xaml */
            LiveStreamView.PreviewMouseDown += async delegate(object sender, MouseButtonEventArgs e)
            {
                // Clicks on an item's remove button are detected by hit-testing and left to that
                // button's Click handler.
                var listview = sender as ListView;
                var button = FindVisualChildren<Button>(listview,e);
                if(button != null)
                {
                    return; /* user clicked remove button */
                }

                // Preview events fire before the ListView changes selection, so IsSelected shows
                // the state before this click. Clicking an already-selected item raises no
                // SelectionChanged, so its URL is re-sent here. This path does not check whether
                // the service checkbox is on.
                var lvItem = FindVisualChildren<ListViewItem>(listview, e);
                if(lvItem != null && lvItem.IsSelected)
                {
                    LiveStream selectedLiveStream = (lvItem.Content is LiveStream) ? lvItem.Content as LiveStream : null;
                    if (selectedLiveStream != null)
                    {
                        if(!await hostViewModel.SendOverlayVideoUrlAsync(selectedLiveStream))
                        {
                            WarningDialog = new WarningWindow(ServiceOnFailedText, false);
                            WarningDialog.Owner = this;
                            WarningDialog.ShowDialog();
                        }
                    }
                }
            };

            // Runs before the radio-button and slider handlers below are attached, so restoring
            // saved values does not send them back to the service.
            loadUISettings();
 
            // Checked fires only on the button becoming checked. The button's Tag must hold an
            // integer string: a missing Tag leaves an empty string, and int.Parse then throws
            // FormatException.
            RoutedEventHandler clickedEventHandler = delegate(object sender, RoutedEventArgs e)
            {
                string optionValue = "";
                if (sender is RadioButton)
                    optionValue = (sender as RadioButton).Tag as string;
                int newSize = int.Parse(optionValue);
                // The continuation has no scheduler, so it runs off the UI thread; a failure is
                // only traced.
                hostViewModel.SendOverlaySettingsAsync("size", newSize).ContinueWith((antecedent) =>
                {
                    if (!antecedent.Result)
                    {
                        /* saving user settings failed */
                        System.Diagnostics.Trace.WriteLine("fail to change overlay size");
                    }
                });
            };
            this.SizeWQVGAButton.Checked += clickedEventHandler;
            this.SizeHVGAWButton.Checked += clickedEventHandler;
            this.SizeWVGAButton.Checked += clickedEventHandler;

            // Eight location buttons share this handler, numbered 0 to 3 and 5 to 8, each with its
            // location id in Tag.
            RoutedEventHandler locidEventHandler = delegate(object sender, RoutedEventArgs e)
            {
                string optionValue = "";
                if (sender is RadioButton)
                    optionValue = (sender as RadioButton).Tag as string;
                int newLocId = int.Parse(optionValue);
                hostViewModel.SendOverlaySettingsAsync("locid", newLocId).ContinueWith((antecedent) =>
                {
                    if (!antecedent.Result)
                    {
                        /* saving user settings failed */
                        System.Diagnostics.Trace.WriteLine("fail to change overlay location");
                    }
                });
            };
            this.LocId0Button.Checked += locidEventHandler;
            this.LocId1Button.Checked += locidEventHandler;
            this.LocId2Button.Checked += locidEventHandler;
            this.LocId3Button.Checked += locidEventHandler;
            this.LocId5Button.Checked += locidEventHandler;
            this.LocId6Button.Checked += locidEventHandler;
            this.LocId7Button.Checked += locidEventHandler;
            this.LocId8Button.Checked += locidEventHandler;
            // The slider shows opacity while the overlay receives alpha as 100 minus the value, so
            // a slider at 30 sends 70. loadUISettings and the service transparency event set the
            // slider the inverse way. A service-driven change that moves the slider therefore also
            // sends that alpha back.
            TransSlider.ValueChanged += delegate(object sender, RoutedPropertyChangedEventArgs<double> e)
            {
                int alpha = 100 - (int)TransSlider.Value;
                hostViewModel.SendOverlaySettingsAsync("alpha", alpha).ContinueWith((antecedent) =>
                {
                    if (!antecedent.Result)
                    {
                        /* saving user settings failed */
                        System.Diagnostics.Trace.WriteLine("fail to change overlay alpha");
                    }
                });
            };

        
            // A modifier pressed alone is swallowed, so it never becomes a hotkey; the modifiers
            // are read from Keyboard.Modifiers when the main key arrives. With Alt held, WPF
            // reports Key.System and puts the real key in SystemKey, so both properties are
            // tested.
            KeyEventHandler hotkeyBoxKeyDownEventHandler = delegate(object sender, KeyEventArgs e)
            {
                if (e.Key == Key.LeftAlt || e.Key == Key.RightAlt ||
                       e.SystemKey == Key.LeftAlt || e.SystemKey == Key.RightAlt ||
                       e.Key == Key.LeftShift || e.Key == Key.RightShift ||
                       e.SystemKey == Key.LeftShift || e.SystemKey == Key.RightShift ||
                       e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl ||
                       e.SystemKey == Key.LeftCtrl || e.SystemKey == Key.RightCtrl ||
                       e.Key == Key.LWin || e.Key == Key.RWin ||
                       e.SystemKey == Key.LWin || e.SystemKey == Key.RWin)
                {
                    e.Handled = true;
                    return;
                }

                HotkeySettingTypes t;
                // Both the keyboard focus and the sender must match a box; that choice decides
                // which hotkey setting is changed.
                if (this.OverlayVisibilityHotkeyBox.IsKeyboardFocused && (sender == this.OverlayVisibilityHotkeyBox))
                    t = HotkeySettingTypes.HostOverlayVisibilityHotkey;
                else if (this.OverlayMouseStatusHotkeyBox.IsKeyboardFocused && (sender == this.OverlayMouseStatusHotkeyBox))
                    t = HotkeySettingTypes.HostOverlayMouseStatusHotkey;
                else if(this.OverlayAlphaDecreaseHotkeyBox.IsKeyboardFocused && (sender == this.OverlayAlphaDecreaseHotkeyBox))
                    t = HotkeySettingTypes.HostOverlayOpacityDCRHotkey;
                else
                {
                    System.Diagnostics.Trace.WriteLine("you can not set hotkey without focus on hotkey setting box!");
                    return;
                }

                
                // For example, Alt+F arrives as Key.System with SystemKey F, so F is sent along
                // with the Alt modifier.
                Key k = e.Key == Key.System ? e.SystemKey : e.Key;
                // The WPF key is converted to a Win32 virtual-key code. A null result means the
                // hotkey was rejected; otherwise the returned display text replaces the box text.
                // Dispatcher.Invoke is needed because this continuation runs off the UI thread.
                hostViewModel.SendHotkeySettingsAsync(t,Keyboard.Modifiers, KeyInterop.VirtualKeyFromKey(k))
                    .ContinueWith((antecedent) =>
                    {
                        if(antecedent.Result == null)
                        {
                            System.Diagnostics.Trace.WriteLine("fail to set hotkey or hotkey is invalid");
                            return;
                        }
                        
                        this.Dispatcher.Invoke(new Action(() => {
                            (sender as TextBox).Text = antecedent.Result;
                        }));
                    });

                // Marking the event handled stops the keystroke from being typed into the TextBox
                // as ordinary text.
                e.Handled = true;
            };
            // Losing focus detaches the capture handler, so keys typed elsewhere are never taken
            // as hotkeys, and greys the border again.
            KeyboardFocusChangedEventHandler hotkeyBoxLostFocusEventHandler = delegate(object sender, KeyboardFocusChangedEventArgs e)
           {
               if (sender is TextBox)
               {
                   (sender as TextBox).PreviewKeyDown -= hotkeyBoxKeyDownEventHandler;
                   (sender as TextBox).BorderBrush = Brushes.Gray;
               }
           };
            // Capture is attached only while a box has focus, and the lighter border marks which
            // box is active.
            KeyboardFocusChangedEventHandler hotkeyBoxGotFocusEventHandler = delegate(object sender, KeyboardFocusChangedEventArgs e)
            {
                if(sender is TextBox)
                {
                    (sender as TextBox).PreviewKeyDown += hotkeyBoxKeyDownEventHandler;
                    (sender as TextBox).BorderBrush = Brushes.WhiteSmoke;
                }
            };
            this.OverlayVisibilityHotkeyBox.GotKeyboardFocus += hotkeyBoxGotFocusEventHandler;
            this.OverlayVisibilityHotkeyBox.LostKeyboardFocus += hotkeyBoxLostFocusEventHandler;
            this.OverlayMouseStatusHotkeyBox.GotKeyboardFocus += hotkeyBoxGotFocusEventHandler;
            this.OverlayMouseStatusHotkeyBox.LostKeyboardFocus += hotkeyBoxLostFocusEventHandler;
            this.OverlayAlphaDecreaseHotkeyBox.GotKeyboardFocus += hotkeyBoxGotFocusEventHandler;
            this.OverlayAlphaDecreaseHotkeyBox.LostKeyboardFocus += hotkeyBoxLostFocusEventHandler;

            // The in-game service must start before the overlay window. Neither dialog below sets
            // Owner, because a window that has not yet been shown cannot own another, so they are
            // centered on screen instead.
            try
            {
                hostViewModel.StartupInGameService(App.IsSupportAppInstallerUpdate);

                /* start overlay service */
                hostViewModel.StartupOverlayWindow();
            }
            catch (System.ComponentModel.Win32Exception)
            {
                /* We cannot kill the elevated process because we don't have admin privileges */
                this.WarningDialog = new WarningWindow("You must allow Dragon Eye service to work through User Access Control!", false);
                // The constructor's own comment ties this Win32Exception to the UAC prompt being
                // refused; the app exits after the dialog.
                this.WarningDialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                this.WarningDialog.ShowDialog();
                Application.Current.Shutdown();
                return;
            }
            catch (Exception)
            {
                /* notice user service start fail */
                this.WarningDialog = new WarningWindow(ServiceOnFailedText, false);
                // Any other startup failure gets the generic service-failed text and also ends the
                // app.
                this.WarningDialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                this.WarningDialog.ShowDialog();
                Application.Current.Shutdown();
                return;
            }
            
            /* waiting for in game service environment ready */
            hostViewModel.WaitInGameProcessStartupAsync().ContinueWith((antecedent) =>
            {
                if (antecedent.Result)
                {
                    #region ForcelyShowHostWindow
                    HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
                    if (source != null && source.Handle != IntPtr.Zero)
                    {
                        Native.ShowWindowAsync(source.Handle, 1);
                        Native.SetForegroundWindow(source.Handle);
                    }
                    #endregion

                    // Only exactly 1 means enabled; any other value leaves the service off.
                    if (hostViewModel.ServiceEnabled == 1)
                    {
                        ServiceEnabledCheckBox.IsChecked = true;
                    }
                    else
                    {
                        ServiceEnabledCheckBox.IsChecked = false;
                    }
                }
            },System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Restores the saved state into the controls. When no settings file loads, the default
        /// stream list is used (chosen with App.IsForChina) instead of the user's saved list.
        /// Either loader returns the index to select, or -1 for none.
        /// </summary>
        private void loadUISettings()
        {
            /* loading settings */
            if (!hostViewModel.LoadInGameSettings())
            {
                /* can not found user setting files, load and save default one */
                isFirstTimeStartup = true;
            }

            int defaultSelectedItemIndex = -1;

            if (isFirstTimeStartup)
            {
                /* can not found user save file, 
                 * load video link list frome default, and save */
                defaultSelectedItemIndex = hostViewModel.LoadLiveStreamCollectionFromDefault(null,App.IsForChina);
            }
            else
            {
                /* load video link list frome user save file */
                defaultSelectedItemIndex = hostViewModel.LoadLiveStreamCollectionFromUserSaved();
            }
            if (defaultSelectedItemIndex != -1)
            {
                // This selection is set before SelectionChanged is subscribed, so it sends nothing
                // to the service.
                LiveStreamView.SelectedIndex = defaultSelectedItemIndex;
            }

            // A size value that matches none of the three leaves every size button unchecked.
            if(hostViewModel.OverlaySize == (int)HostOverlaySize.HostSizeWQVGA)
            {
                /* default overlay size */
                SizeWQVGAButton.IsChecked = true;
            }
            else if(hostViewModel.OverlaySize == (int)HostOverlaySize.HostSizeHVGAWide)
            {
                SizeHVGAWButton.IsChecked = true;
            }
            else if (hostViewModel.OverlaySize == (int)HostOverlaySize.HostSizeWVGAWide)
            {
                SizeWVGAButton.IsChecked = true;
            }

            /* set default overlay location */
            switch (hostViewModel.OverlayLocId)
            {
                // Each location id maps to its button; an unmatched id leaves every location
                // button unchecked.
                case (int)HostOverlayLocId.HostRight_top:
                    LocId0Button.IsChecked = true;
                    break;
                case (int)HostOverlayLocId.HostCenter_top:
                    LocId1Button.IsChecked = true;
                    break;
                case (int)HostOverlayLocId.HostLeft_top:
                    LocId2Button.IsChecked = true;
                    break;
                case (int)HostOverlayLocId.HostLeft_center:
                    LocId3Button.IsChecked = true;
                    break;
                case (int)HostOverlayLocId.HostRight_center:
                    LocId5Button.IsChecked = true;
                    break;
                case (int)HostOverlayLocId.HostRight_bottom:
                    LocId6Button.IsChecked = true;
                    break;
                case (int)HostOverlayLocId.HostCenter_bottom:
                    LocId7Button.IsChecked = true;
                    break;
                case (int)HostOverlayLocId.HostLeft_bottom:
                    LocId8Button.IsChecked = true;
                    break;
                default:
                    break;
            }

            /* set default opacity */
            TransSlider.Value = 100 - hostViewModel.OverlayAlpha;

            /* set hotkey box text */
            this.OverlayVisibilityHotkeyBox.Text = hostViewModel.OverlayVisibilityHotkeyText;
            // The hotkey boxes show the view model's display text; they are edited only through
            // the key handler above.
            this.OverlayMouseStatusHotkeyBox.Text = hostViewModel.OverlayMouseStatusHotkeyText;
            this.OverlayAlphaDecreaseHotkeyBox.Text = hostViewModel.OverlayAlphaDecreaseHotkeyText;
        }

        /// <summary>
        /// OnSourceInitialized runs once the native window handle exists but before the window is
        /// shown, so the view model gets a window with a usable handle here.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            /* delay initialize by source init */
            this.hostViewModel.OnInitialized(this);
            // Only a first startup, as decided in loadUISettings, opens the help window
            // automatically.
            if(isFirstTimeStartup)
            {
                showHelpWindow();
            }
        }

        /// <summary>
        /// Lets the view model shut down its side before the window closes; the null check covers
        /// the duplicate-startup path.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if(this.hostViewModel != null)
            {
                this.hostViewModel.OnClosing();
            }
            base.OnClosing(e);
        }
        /// <summary>
        /// The button's Tag holds the stream id. The selected id is read before removal, since
        /// removing the item can change the selection. Only deleting the selected stream sends a
        /// video stop.
        /// </summary>
        private async void LiveStreamViewItemDeleteButton_Click(object sender, RoutedEventArgs e)
        {
            var button = (Button)sender;
            LiveStream selectedLiveStream = hostViewModel.GetLiveStream((string)button.Tag);
            if(selectedLiveStream != null)
            {
                /* current playing url was removed, so need stop it */
                string currentPlayingId = (LiveStreamView.SelectedItem != null) ? ((LiveStream)LiveStreamView.SelectedItem).Id : null;
                string deleteId = selectedLiveStream.Id;
                hostViewModel.RemoveLiveStream(deleteId);
                if(currentPlayingId != null && currentPlayingId.Equals(deleteId))
                {
                    if(!await hostViewModel.SendOverlayVideoStopAsync())
                    {
                        WarningDialog = new WarningWindow(ServiceOnFailedText, false);
                        WarningDialog.Owner = this;
                        WarningDialog.ShowDialog();
                    }
                }
            }
            
        }
        
        /// <summary>
        /// Events with no added items, such as those raised by UnselectAll or by removing the
        /// selected entry, are ignored. Otherwise the newly selected stream's URL is sent, and a
        /// failure shows the service warning.
        /// </summary>
        private async void LiveStreamView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(e.AddedItems == null || e.AddedItems.Count == 0)
            {
                return;
            }
            var listview = sender as ListView;
            LiveStream selectedLiveStream = (listview.SelectedItem != null) ? listview.SelectedItem as LiveStream : null;
            if(selectedLiveStream != null)
            {
                if (!await hostViewModel.SendOverlayVideoUrlAsync(selectedLiveStream))
                {
                    WarningDialog = new WarningWindow(ServiceOnFailedText, false);
                    WarningDialog.Owner = this;
                    WarningDialog.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Places the modal help window at MainGrid's top-left. PointToScreen returns device
        /// pixels, and TransformFromDevice converts them to WPF units, so at 150% scaling (300,150)
        /// becomes (200,100).
        /// </summary>
        void showHelpWindow()
        {
            HelpWindow help = new HelpWindow(hostViewModel.SupportedGameCollection);

            Point position = this.MainGrid.PointToScreen(new Point(0, 0));
            PresentationSource source = PresentationSource.FromVisual(this.MainGrid);
            position = source.CompositionTarget.TransformFromDevice.Transform(position);

            help.Owner = this;
            help.Left = position.X;
            help.Top = position.Y;
            help.ShowDialog();
        }

        /// <summary>
        /// Depth-first search over the visual tree that returns the first child of type T under the
        /// mouse. Each candidate is hit-tested at the mouse position relative to that child. A T
        /// that is not hit is still searched into, and null is returned for a null root or when
        /// nothing matches.
        /// </summary>
        public static T FindVisualChildren<T>(DependencyObject depObj, MouseEventArgs e) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T && VisualTreeHelper.HitTest((Visual)child, e.GetPosition(((UIElement)child))) != null)
                    {
                        return (T)child;
                    }
                    else
                    {
                        T childItem = FindVisualChildren<T>(child, e);
                        if (childItem != null) return childItem;
                    }
                }
            }
            return null;
        }
    }
}
