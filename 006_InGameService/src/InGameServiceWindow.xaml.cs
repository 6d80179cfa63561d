using AutoUpdateLibrary;
using InGameCommonLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Xml;

namespace InGameService
{
    public partial class MainWindow : Window
    {
        const UInt32 WM_INGAME_SERVICE = 32785;

        OverlayService overlayService;

        UserActivityHook activityHook;

        Thread pipeRoutineThread;

        IntPtr hHostWnd;

        bool isServiceEnabled;

        int isDisableAntiScaling;

        string InGameDirectory;
        string HostDirectory;

        static AutoUpdateWindow updateWindow;
        AutoUpdate autoUpdate;

        bool AllowAppInstallerUpdate;

        string InstallerIsAvailable1Text;
        string InstallerIsAvailable2Text;
        string InstallerIsAvailable3Text;

        string QuitGameBeforeUpdate1Text;
        string QuitGameBeforeUpdate2Text;

        String DoNotTurnOffPCText;
        string CloseAppText;

        string CloseAppFailed1Text;
        string CloseAppFailed2Text;

        string DownloadText;
        string DownloadFailed1Text;
        string DownloadFailed2Text;

        string InstallText;
        string InstallFailed1Text;
        string InstallFailed2Text;

        string UpdateSucceededText;
        string RestartAppAgainText;

        private void loadLanguage()
        {
            InstallerIsAvailable1Text  = (string)FindResource("InstallerIsAvailable1Text");
            InstallerIsAvailable2Text  = (string)FindResource("InstallerIsAvailable2Text");
            InstallerIsAvailable3Text  = (string)FindResource("InstallerIsAvailable3Text");

            QuitGameBeforeUpdate1Text  = (string)FindResource("QuitGameBeforeUpdate1Text");
            QuitGameBeforeUpdate2Text  = (string)FindResource("QuitGameBeforeUpdate2Text");


            DoNotTurnOffPCText         = (string)FindResource("DoNotTurnOffPCText");
            CloseAppText               = (string)FindResource("CloseAppText");
            CloseAppFailed1Text        = (string)FindResource("CloseAppFailed1Text");
            CloseAppFailed2Text        = (string)FindResource("CloseAppFailed2Text");

            DownloadText               = (string)FindResource("DownloadText");
            DownloadFailed1Text        = (string)FindResource("DownloadFailed1Text");
            DownloadFailed2Text        = (string)FindResource("DownloadFailed2Text");

            InstallText                = (string)FindResource("InstallText");
            InstallFailed1Text         = (string)FindResource("InstallFailed1Text");
            InstallFailed2Text         = (string)FindResource("InstallFailed2Text");

            UpdateSucceededText = (string)FindResource("UpdateSucceededText");
            RestartAppAgainText = (string)FindResource("RestartAppAgainText");
        }

        private bool forceShutdownApp()
        {
            bool shutdownSucceeded = false;

            for (int i = 6; i > 0; i--)
            {
                Thread.Sleep(500);

                if ( Process.GetProcessesByName("DragonEye").Count() == 0 &&
                     Process.GetProcessesByName("InGameService").Count() == 1 &&
                     Process.GetProcessesByName("browser_renderer").Count() == 0 )
                {
                    shutdownSucceeded = true;
                    break;
                }

                Thread.Sleep(500);

                if(i < 4)
                {
                    try
                    {
                        foreach (var procItem in Process.GetProcessesByName("DragonEye"))
                        {
                            procItem.Kill();
                        }

                        foreach (var procItem in Process.GetProcessesByName("InGameService"))
                        {
                            if(procItem.Id != Process.GetCurrentProcess().Id)
                                procItem.Kill();
                        }

                        foreach (var procItem in Process.GetProcessesByName("browser_renderer"))
                        {
                            procItem.Kill();
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.LogMessage(ex.Message + "\n" + ex.StackTrace);
                    }
                }
            }

            return shutdownSucceeded;
        }

        private void uninstallApp()
        {
            using (var writer = new StreamWriter(Path.GetTempPath() + "\\PELRAVEL\\uninst.iss"))
            {
                writer.WriteLine("[{B746827A-3219-4EF8-8053-CEA5AEC12D33}-DlgOrder]");
                writer.WriteLine("Dlg0={B746827A-3219-4EF8-8053-CEA5AEC12D33}-MessageBox-0");
                writer.WriteLine("Count=2");
                writer.WriteLine("Dlg1={B746827A-3219-4EF8-8053-CEA5AEC12D33}-SdFinish-0");
                writer.WriteLine("[{B746827A-3219-4EF8-8053-CEA5AEC12D33}-MessageBox-0]");
                writer.WriteLine("Result=6");
                writer.WriteLine("[{B746827A-3219-4EF8-8053-CEA5AEC12D33}-SdFinish-0]");
                writer.WriteLine("Result=1");
                writer.WriteLine("bOpt1=0");
                writer.WriteLine("bOpt2=0");
            }

            string REGKEY = @"software\microsoft\windows\currentversion\uninstall";

            string guidName = "";
            using (var hk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REGKEY))
            {
                foreach (string subKeyName in hk.GetSubKeyNames())
                {
                    try
                    {
                        if (((string)hk.OpenSubKey(subKeyName).GetValue("DisplayName")).Contains("Dragon Eye"))
                        {
                            guidName = subKeyName;
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }

            using (var writer = new StreamWriter("updatelog.txt", true))
            {
                writer.WriteLine("app guid=" + guidName);
            }

            string uninstallStrings = "";

            if (!String.IsNullOrWhiteSpace(guidName))
            {
                REGKEY = @"software\wow6432node\microsoft\windows\currentversion\uninstall";
                using (var hk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REGKEY))
                {
                    var subInfos = hk.GetSubKeyNames().Where(n => n.Contains(guidName));

                    if (subInfos.Count() > 0)
                        uninstallStrings = hk.OpenSubKey(subInfos.First()).GetValue("UninstallString") as string;
                }
            }

            using (var writer = new StreamWriter("updatelog.txt", true))
            {
                writer.WriteLine("app uninststr=" + uninstallStrings);
            }

            string fileName = "";
            string fileArguments = "";

            if (!String.IsNullOrWhiteSpace(uninstallStrings)){
                if (uninstallStrings.First().Equals('"'))
                {
                    fileName = uninstallStrings.Remove(uninstallStrings.IndexOf('"', 1) + 1);
                    fileArguments = uninstallStrings.Remove(0, uninstallStrings.IndexOf('"', 1) + 1);
                }
                else if (uninstallStrings.Contains(' '))
                {
                    fileName = uninstallStrings.Split(' ')[0];
                    fileArguments = uninstallStrings.Remove(0, uninstallStrings.IndexOf(' ') + 1);
                }
                else
                {
                    fileName = uninstallStrings;
                }
            }

            using (var writer = new StreamWriter("updatelog.txt", true))
            {
                writer.WriteLine("uninst path=" + fileName + " argu=" + fileArguments);
            }

            if (!String.IsNullOrWhiteSpace(fileName))
            {
                var uninstProcess = Process.Start(new ProcessStartInfo(fileName, fileArguments + " /s /f1" + Path.GetTempPath() + "\\PELRAVEL\\uninst.iss"));
                uninstProcess.WaitForExit();
                int exitCode = uninstProcess.ExitCode;
                using (var writer = new StreamWriter("updatelog.txt", true))
                {
                    writer.WriteLine("uninstall code=" + exitCode.ToString());
                }
            }
        }

        private async void autoUpdate_OnVersionCheckCompleted(object sender, UpdateEventArgs e)
        {
            if (e.Result == UpdateStatus.VersionConfigurationXmlDownloadSucceeded){

                if (sender != null && sender.GetType().IsGenericType && sender.GetType() == typeof(List<UpdateStatus>))
                {
                    List<UpdateStatus> uStatusList = sender as List<UpdateStatus>;

                    if(uStatusList.Count == 0)
                    {
                        Application.Current.Shutdown();
                        return;
                    }

                    if (uStatusList.Contains(UpdateStatus.RestartToApplyAppPackageRequired))
                    {
                        setHostWndUpdateState(11);
                        autoUpdate.DownloadPatchFilesAsync();
                        return;
                    }

                    if (uStatusList.Contains(UpdateStatus.AppInstallerAvailable))
                    {
                        if (this.AllowAppInstallerUpdate == false)
                        {
                            Application.Current.Shutdown();
                            return;
                        }

                        setHostWndUpdateState(1);

                        updateWindow = new AutoUpdateWindow(InstallerIsAvailable1Text, InstallerIsAvailable2Text);
                        updateWindow.CancelVisibility = Visibility.Visible;
                        bool? dialogResult = updateWindow.ShowDialog();

                        if (dialogResult == null || dialogResult == false)
                        {
                            Application.Current.Shutdown();
                            return;
                        }

                        try
                        {
                            var appProcesses = Process.GetProcesses();

                            var supportsDocument = new XmlDocument();
                            supportsDocument.Load("Supports.xml");

                            var supportGameList = supportsDocument.GetElementsByTagName("SupportedGameList")[0] as XmlElement;
                            foreach (XmlNode xNode in supportGameList.GetElementsByTagName("SupportedGame"))
                            { 
                                var eGame = xNode as XmlElement;
                                foreach (XmlAttribute attr in eGame.GetElementsByTagName("FileName")[0].Attributes)
                                {
                                    string procName = attr.Value.ToLowerInvariant();
                                    string gameDisName = eGame.GetElementsByTagName("DisplayName")[0].InnerText;

                                    IEnumerable<Process> procItems = appProcesses.Where(p => procName.Contains(p.ProcessName.ToLowerInvariant()));

                                    if (procItems.Count() > 0)
                                    {
                                        updateWindow = new AutoUpdateWindow(QuitGameBeforeUpdate1Text+ gameDisName + QuitGameBeforeUpdate2Text);
                                        updateWindow.ShowDialog();
                                        Application.Current.Shutdown();
                                        return;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

                        updateWindow = new AutoUpdateWindow(CloseAppText);
                        updateWindow.ConfirmVisibility = Visibility.Collapsed;
                        updateWindow.Show();

                        setHostWndAppShutdown(0);

                        var shutdownRes = await Task<bool>.Factory.StartNew(forceShutdownApp);
                        if (shutdownRes == false)
                        {
                            updateWindow = new AutoUpdateWindow(CloseAppFailed1Text, CloseAppFailed2Text);
                            dialogResult = updateWindow.ShowDialog();
                            Application.Current.Shutdown();
                        }
                        else
                        {
                            updateWindow = new AutoUpdateWindow(DownloadText);
                            updateWindow.ConfirmVisibility = Visibility.Collapsed;
                            updateWindow.CancelVisibility = Visibility.Visible;
                            updateWindow.ProgressVisibility = Visibility.Visible;
                            updateWindow.ProgressValue = 5;
                            autoUpdate.DownloadAppInstallerAsync();
                            dialogResult = updateWindow.ShowDialog();
                            if (dialogResult != null && dialogResult == false)
                            {
                                Application.Current.Shutdown();
                            }
                        }
                        return;
                    }

                    Application.Current.Shutdown();
                }
                else
                {
                    Application.Current.Shutdown();
                }
            }
            else
            {
                Application.Current.Shutdown();
            }
        }

        private void autoUpdate_OnPatchFilesDownloadCompleted(object sender, UpdateEventArgs e)
        {
            if (e.Result == UpdateStatus.PatchFilesDownloadFailed)
            {
                setHostWndUpdateState(12);
                Application.Current.Shutdown();
            }

            if (e.Result == UpdateStatus.PatchFilesDownloadSucceeded)
            {
                setHostWndUpdateState(13);
                autoUpdate.ApplyPatchFiles();
            }
        }


        private void autoUpdate_OnPatchFilesApplyCompleted(object sender, UpdateEventArgs e)
        {
            if (e.Result == UpdateStatus.PatchFilesApplyFailed)
            {
                if(e.InnerException != null && e.InnerException.HResult == -2147024864)
                {
                    setHostWndUpdateState(14);
                }
                else
                {
                    setHostWndUpdateState(15);
                }

            }

            if(e.Result == UpdateStatus.PatchFilesApplySucceeded)
            {
                setHostWndUpdateState(16);
            }
            Application.Current.Shutdown();
        }

        private void autoUpdate_OnAppInstallerDownloadProgressed(object sender, UpdateEventArgs e)
        {
            if (e.Result == UpdateStatus.AppInstallerDownloadProgressChanged && e.InnerEventArgs is DownloadProgressChangedEventArgs)
            {
                int progrossValue = ((DownloadProgressChangedEventArgs)e.InnerEventArgs).ProgressPercentage;
                if (updateWindow != null && progrossValue > 5 && updateWindow.ProgressValue != progrossValue)
                {
                    updateWindow.ProgressValue = progrossValue;
                }
            }
        }

        private void autoUpdate_OnAppInstallerDownloadCompleted(object sender, UpdateEventArgs e)
        {
            if (e.Result == UpdateStatus.AppInstallerDownloadFailed)
            {
                updateWindow = new AutoUpdateWindow(DownloadFailed1Text, DownloadFailed2Text);
                updateWindow.ShowDialog();
                Application.Current.Shutdown();
            }

            if (e.Result == UpdateStatus.AppInstallerDownloadSucceeded)
            {
                updateWindow = new AutoUpdateWindow(InstallText, DoNotTurnOffPCText);
                updateWindow.ConfirmButton.Visibility = Visibility.Hidden;
                updateWindow.Show();

                Process.Start(new ProcessStartInfo("reg", "export hkcu\\software\\pelravel\\dxhook \"" + Path.GetTempPath() + "\\PELRAVEL\\dxhook.reg\" /y"));
                autoUpdate.InstallAppAsync((string)sender);
            }
        }

        private void autoUpdate_OnAppInstallCompleted(object sender, UpdateEventArgs e)
        {
            if (e.Result == UpdateStatus.AppInstallSucceeded)
            {
                updateWindow = new AutoUpdateWindow(UpdateSucceededText, RestartAppAgainText);

                if (File.Exists(Path.GetTempPath() + "\\PELRAVEL\\dxhook.reg"))
                {
                    Process.Start(new ProcessStartInfo("reg", "import \"" + Path.GetTempPath() + "\\PELRAVEL\\dxhook.reg\""));
                }
            }
            else
            {
                updateWindow = new AutoUpdateWindow(InstallFailed1Text, InstallFailed2Text);
            }

            updateWindow.ShowDialog();
            Application.Current.Shutdown();
        }

        private void autoUpdateProcess(string localDirectory, bool allowAppInstallerUpdate = false)
        {
            this.AllowAppInstallerUpdate = allowAppInstallerUpdate;

            loadLanguage();

            autoUpdate = new AutoUpdate(localDirectory, null, "Versions.xml", false, null);

            this.autoUpdate.OnAppInstallCompleted += autoUpdate_OnAppInstallCompleted;
            this.autoUpdate.OnAppInstallerDownloadCompleted += autoUpdate_OnAppInstallerDownloadCompleted;
            this.autoUpdate.OnAppInstallerDownloadProgressed += autoUpdate_OnAppInstallerDownloadProgressed;

            this.autoUpdate.OnPatchFilesApplyCompleted += autoUpdate_OnPatchFilesApplyCompleted;
            this.autoUpdate.OnPatchFileApplyProgressed += ((object sender, UpdateEventArgs e) =>
            {

            });
            
            this.autoUpdate.OnPatchFilesDownloadCompleted += autoUpdate_OnPatchFilesDownloadCompleted;
            this.autoUpdate.OnPatchFileDownloadProgressed += ((object sender, UpdateEventArgs e) =>
            {

            });

            this.autoUpdate.OnVersionCheckCompleted += autoUpdate_OnVersionCheckCompleted;
            this.autoUpdate.CheckVersionAsync();
        }

        public MainWindow()
        {
            hHostWnd = IntPtr.Zero;

            string[] cmdArgs = Environment.GetCommandLineArgs();
            if (cmdArgs.Length > 1 && cmdArgs[1].ToLowerInvariant().Equals("autoupdate"))
            {
                string localPath = "";
                if (File.Exists("LocalPath"))
                {
                    using (var reader = new StreamReader("LocalPath"))
                    {
                        localPath = reader.ReadLine();
                    }
                }

                if (App.IsAllowAppInstallerUpdate)
                {
                    this.autoUpdateProcess(localPath,true);
                }
                else
                {
                    this.autoUpdateProcess(localPath, false);
                    
                }

                return;
            }

            if (App.IsDuplicateStartup == true)
            {
                return;
            }

            Log.Cleanup();

            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess || IntPtr.Size != 8)
                {
                    MessageBox.Show("This application does not compatible with operation system architecture", "In game service will be shutdown");
                    Application.Current.Shutdown();
                    return;
                }
            }

            Native.SetPriorityClass(Process.GetCurrentProcess().Handle, Native.PriorityClass.HIGH_PRIORITY_CLASS);

            InitializeComponent();

            if (!checkD3DXLibraries())
            {
                setHostWndEnvNotification(2);
                Application.Current.Shutdown();
                return;
            }

            if (!checkVCRedist())
            {
                setHostWndEnvNotification(4);
                Application.Current.Shutdown();
                return;
            }

            InGameDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Replace(@"file:\", "");
            HostDirectory = Directory.GetParent(InGameDirectory).FullName;

            string parentArgs = App.IsAllowAppInstallerUpdate == true ? "autoupdate allowappupdate" : "autoupdate";
            AutoUpdate.UseNewCallerInstance(HostDirectory, parentArgs, null, new string[] { InGameDirectory + "\\Supports.xml" });

            overlayService = new OverlayService();

            overlayService.OnLoadingGameListFailed += (object sender, EventArgs e) =>
            {
                this.Dispatcher.Invoke(new Action(() => {
                    setHostWndEnvNotification(3);
                    Application.Current.Shutdown();
                    return;
                }));
            };

            overlayService.OnLoadingInjectionLibraryFailed += (object sender, EventArgs e) =>
            {
                this.Dispatcher.Invoke(new Action(() => {
                    setHostWndEnvNotification(4);
                    Application.Current.Shutdown();
                    return;
                }));
            };

            overlayService.OnOtherInGameAppsExists += (object sender, EventArgs e) =>
            {
                this.Dispatcher.Invoke(new Action(() => {
                    setHostWndEnvNotification(5);
                    return;
                }));
            };

            overlayService.OnGameIsReady += (object sender, EventArgs e) =>
            {
                this.Dispatcher.Invoke(new Action(() => {

                    isDisableAntiScaling = 0;

                    try
                    {
                        int valueW = (int)sender;

                        var info = PresentationSource.FromVisual(this);
                        if(info != null)
                        {
                            int valueH = (int)(SystemParameters.PrimaryScreenHeight * info.CompositionTarget.TransformToDevice.M22);
                            double sysDpiY = 96d * info.CompositionTarget.TransformToDevice.M22;

                            if (valueH >= 1440 && valueW >= 1440 && sysDpiY > 144)
                            {
                                isDisableAntiScaling = 1;
                            }
                        }
                        
                    }
                    catch (Exception) { }

                    openOverlayWindow();
                    return;
                }));
            };

            overlayService.OnTempWndCreated += (object sender, EventArgs e) =>
            {
                return;
            };

            overlayService.OnTempWndDestoryed += (object sender, EventArgs e) =>
            {
                closeOverlayWindow();
            };

            overlayService.OnProcessAttached += (object sender, EventArgs e) =>
            {
                return;
            };

            overlayService.OnProcessDetached += (object sender, EventArgs e) =>
            {
                closeOverlayWindow();
            };

            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(1000);
                overlayService.LoadInjectionLibrary();
            });

            pipeRoutineThread = new Thread(servicePipeRoutineRun) { IsBackground = true };
            pipeRoutineThread.Start();

            Loaded += (object sender, RoutedEventArgs e) =>
            {
                Visibility = Visibility.Hidden;
            };
        }


        private bool checkD3DXLibraries()
        {
            string dirLocal = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Replace(@"file:\", "");
            try
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    string dirSystem64 = Environment.GetFolderPath(Environment.SpecialFolder.System);
                    string dirSystem32 = Environment.GetFolderPath(Environment.SpecialFolder.SystemX86);

                    if (!File.Exists(dirSystem64 + @"\D3DCompiler_43.dll"))
                    {
                        File.Copy(dirLocal + @"\x64\D3DCompiler_43.dll", dirSystem64 + @"\D3DCompiler_43.dll");
                    }

                    if (!File.Exists(dirSystem64 + @"\d3dx9_43.dll"))
                    {
                        File.Copy(dirLocal + @"\x64\d3dx9_43.dll", dirSystem64 + @"\d3dx9_43.dll");
                    }

                    if (!File.Exists(dirSystem64 + @"\d3dx11_43.dll"))
                    {
                        File.Copy(dirLocal + @"\x64\d3dx11_43.dll", dirSystem64 + @"\d3dx11_43.dll");
                    }

                    if (!File.Exists(dirSystem32 + @"\D3DCompiler_43.dll"))
                    {
                        File.Copy(dirLocal + @"\x86\D3DCompiler_43.dll", dirSystem32 + @"\D3DCompiler_43.dll");
                    }

                    if (!File.Exists(dirSystem32 + @"\d3dx9_43.dll"))
                    {
                        File.Copy(dirLocal + @"\x86\d3dx9_43.dll", dirSystem32 + @"\d3dx9_43.dll");
                    }

                    if (!File.Exists(dirSystem32 + @"\d3dx11_43.dll"))
                    {
                        File.Copy(dirLocal + @"\x86\d3dx11_43.dll", dirSystem32 + @"\d3dx11_43.dll");
                    }
                }
                else
                {
                    string dirSystem = Environment.GetFolderPath(Environment.SpecialFolder.System);

                    if (!File.Exists(dirSystem + @"\D3DCompiler_43.dll"))
                    {
                        File.Copy(dirLocal + @"\x86\D3DCompiler_43.dll", dirSystem + @"\D3DCompiler_43.dll");
                    }

                    if (!File.Exists(dirSystem + @"\d3dx9_43.dll"))
                    {
                        File.Copy(dirLocal + @"\x86\d3dx9_43.dll", dirSystem + @"\d3dx9_43.dll");
                    }

                    if (!File.Exists(dirSystem + @"\d3dx11_43.dll"))
                    {
                        File.Copy(dirLocal + @"\x86\d3dx11_43.dll", dirSystem + @"\d3dx11_43.dll");
                    }
                }

            }
            catch (Exception ex)
            {
                Log.LogMessage(ex.Message + "\n" + ex.StackTrace);
                return false;
            }

            return true;
        }

        private bool checkVCRedist()
        {
            try
            {
                if (Environment.Is64BitOperatingSystem)
                {
                    string dirSystem64 = Environment.GetFolderPath(Environment.SpecialFolder.System);
                    string dirSystem32 = Environment.GetFolderPath(Environment.SpecialFolder.SystemX86);

                    if (!File.Exists(dirSystem32 + @"\msvcp120.dll") ||
                        !File.Exists(dirSystem32 + @"\msvcr120.dll") ||
                        !File.Exists(dirSystem32 + @"\vccorlib120.dll") ||
                        !File.Exists(dirSystem64 + @"\msvcp120.dll") ||
                        !File.Exists(dirSystem64 + @"\msvcr120.dll") ||
                        !File.Exists(dirSystem64 + @"\vccorlib120.dll"))
                    {
                        return false;
                    }
                }
                else
                {
                    string dirSystem = Environment.GetFolderPath(Environment.SpecialFolder.System);

                    if (!File.Exists(dirSystem + @"\msvcp120.dll") ||
                        !File.Exists(dirSystem + @"\msvcr120.dll") ||
                        !File.Exists(dirSystem + @"\vccorlib120.dll"))
                    {
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.LogMessage(ex.Message + "\n" + ex.StackTrace);

                return false;
            }

            return true;
        }

        private void servicePipeRoutineRun()
        {
            bool enabled = true;

            string pipeMessageStr = "";
            string pipeMsgTypeStr = "";
            string pipeMsgArguStr = "";

            while (enabled)
            {
                pipeMessageStr = "";
                pipeMsgTypeStr = "";
                pipeMsgArguStr = "";

                PipeSecurity pipeSecurity = new PipeSecurity();

                pipeSecurity.SetAccessRule(new PipeAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), PipeAccessRights.ReadWrite, AccessControlType.Allow));

                try
                {
                    using (NamedPipeServerStream pipeServer = NamedPipeServerStreamAcl.Create(
                            "RalnemexInGameServicePipe", PipeDirection.InOut, 1, PipeTransmissionMode.Message, PipeOptions.Asynchronous, 4096, 4096, pipeSecurity))
                    {
                        pipeServer.WaitForConnection();
                            
                        using (StreamReader sr = new StreamReader(pipeServer))
                        {
                            pipeMessageStr = sr.ReadToEnd();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.LogMessage("PipeServerException:" + ex.HResult + " " + ex.StackTrace);
                }

                Log.LogMessage("PipeMessage " + pipeMessageStr);

                if (pipeMessageStr.ToLowerInvariant().Equals("stop"))
                {
                    isServiceEnabled = false;
                    overlayService.InjectionDisable();
                    closeOverlayWindow();
                }
                else if (pipeMessageStr.ToLowerInvariant().Equals("shutdown"))
                {
                    isServiceEnabled = false;
                    overlayService.InjectionDisable();
                    closeOverlayWindow();
                    enabled = false;
                    this.Dispatcher.Invoke(new Action( () => {
                        Application.Current.Shutdown();
                    }));
                    return;
                }
                else if (pipeMessageStr.ToLowerInvariant().Contains("start|"))
                {
                    isServiceEnabled = true;
                    overlayService.InjectionEnable();

                    pipeMessageStr = pipeMessageStr.Remove(0, pipeMessageStr.IndexOf('|') + 1);
                }

                if (pipeMessageStr.Contains("="))
                {
                    pipeMsgTypeStr = pipeMessageStr.Split('=')[0].ToLowerInvariant().Trim();
                    pipeMsgArguStr = pipeMessageStr.Remove(0, pipeMessageStr.IndexOf('=') + 1).Trim();

                    try
                    {
                        switch (pipeMsgTypeStr)
                        {
                            case "hostwnd":
                                hHostWnd = new IntPtr(int.Parse(pipeMsgArguStr));
                                break;
                            case "overlaywnd":
                                overlayService.SetOverlayWndHandle(int.Parse(pipeMsgArguStr));
                                break;
                            case "overlayenabled":
                                overlayService.ChangeOverlayEnabled(int.Parse(pipeMsgArguStr));

                                //host wnd off
                                if (int.Parse(pipeMsgArguStr) == 0)
                                {
                                    changeHostWndOverlayEnabled(0);
                                }
                                break;
                            case "htempwnd":
                                if (pipeMsgArguStr.Split(',').Length >= 2)
                                {
                                    overlayService.SetHookedTempWindowHandle(int.Parse(pipeMsgArguStr.Split(',')[0]), int.Parse(pipeMsgArguStr.Split(',')[1]));
                                }
                                break;
                            case "gameready":
                                if (pipeMsgArguStr.Split(',').Length >= 5)
                                {
                                    overlayService.SetHookedGameReadyProperties(int.Parse(pipeMsgArguStr.Split(',')[0]),
                                                                                    int.Parse(pipeMsgArguStr.Split(',')[1]),
                                                                                    int.Parse(pipeMsgArguStr.Split(',')[2]),
                                                                                    int.Parse(pipeMsgArguStr.Split(',')[3]),
                                                                                    int.Parse(pipeMsgArguStr.Split(',')[4]));
                                }
                                else if (pipeMsgArguStr.Split(',').Length >= 2)
                                {
                                    overlayService.SetHookedGameReadyProperties(int.Parse(pipeMsgArguStr.Split(',')[0]), int.Parse(pipeMsgArguStr.Split(',')[1]), 0, 0, 0);
                                }
                                break;
                            case "update":
                                if (int.Parse(pipeMsgArguStr) == 16)
                                {
                                    overlayService.LoadSupportGameList(InGameDirectory + "\\Supports.xml");
                                }
                                break;
                            case "alpha":
                                overlayService.ChangeOverlayAlpha(int.Parse(pipeMsgArguStr));
                                break;
                            case "locid":
                                overlayService.ChangeOverlayLocId(int.Parse(pipeMsgArguStr));
                                break;
                            case "volume":
                                overlayService.ChangeOverlayVolume(int.Parse(pipeMsgArguStr));
                                break;
                            case "size":
                                overlayService.ChangeOverlaySize(int.Parse(pipeMsgArguStr));
                                break;
                            case "youtube":
                            case "twitch":
                            case "youku":
                                {
                                    overlayService.OverlayVideoUrl = pipeMsgArguStr;
                                    overlayService.OverlayVideoService = pipeMsgTypeStr;

                                    //check host overlay visibility when overlay is enabled
                                    Log.LogMessage("check game temp exist:" + overlayService.CheckGameTempWndExist());
                                    if (overlayService.CheckGameTempWndExist())
                                    {
                                        if (isServiceEnabled)
                                        {
                                            if (string.IsNullOrWhiteSpace(pipeMsgArguStr))
                                            {
                                                closeOverlayWindow();
                                            }
                                            else
                                            {
                                                openOverlayWindow();
                                            }
                                        }           
                                    }
                                }
                                break;
                            case "hotkey":
                                {
                                    if(pipeMsgArguStr.Split(',').Length < 2)
                                    {
                                        break;
                                    }

                                    int type = int.Parse(pipeMsgArguStr.Split(',')[0]);
                                    switch (type)
                                    {
                                        case (int)HotkeySettingTypes.OverlayVisibility:
                                            activityHook.SetHotkey(HotkeySettingTypes.OverlayVisibility, pipeMsgArguStr.Remove(0, pipeMsgArguStr.IndexOf(',') + 1).Trim());
                                            break;
                                        case (int)HotkeySettingTypes.OverlayMouseStatus:
                                            activityHook.SetHotkey(HotkeySettingTypes.OverlayMouseStatus, pipeMsgArguStr.Remove(0, pipeMsgArguStr.IndexOf(',') + 1).Trim());
                                            break;
                                        case (int)HotkeySettingTypes.OverlayAlphaDecrease:
                                            activityHook.SetHotkey(HotkeySettingTypes.OverlayAlphaDecrease, pipeMsgArguStr.Remove(0, pipeMsgArguStr.IndexOf(',') + 1).Trim());
                                            break;
                                    }

                                }
                                break;
                        }
                    }
                    catch (FormatException ex)
                    {
                        Log.LogMessage("PipeMessageFormatException:" + ex.Message);
                    }
                    catch (OverflowException ex)
                    {
                        Log.LogMessage("PipeMessageFormatException:" + ex.Message);
                    }
                }
            }
        }

        private void openOverlayWindow()
        {
            Log.LogMessage(overlayService.OverlayVideoService + "," + overlayService.OverlayVideoUrl);
            if (!string.IsNullOrWhiteSpace(overlayService.OverlayVideoService) && !string.IsNullOrWhiteSpace(overlayService.OverlayVideoUrl))
            {
                overlayService.ChangeOverlayEnabled(1);
            }

            overlayService.PlayOverlayVideo(isDisableAntiScaling);

            this.Dispatcher.Invoke(new Action(() => {
                activityHook.StartKeyboardHook();
                activityHook.IsKeyboardCaptured = true;
            }));

        }

        private void closeOverlayWindow()
        {
            overlayService.StopOverlayVideo();
            overlayService.ChangeOverlayEnabled(0);
            overlayService.ChangeOverlayMouseStatus(5);

            this.Dispatcher.Invoke(new Action(() => {
                activityHook.IsKeyboardCaptured = false;
                activityHook.StopKeyboardHook();
            }));
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if(activityHook != null)
            {
                activityHook.StopKeyboardHook();

                InGameCommonLibrary.Reg.SetRegKey("Settings", "ServiceWnd", 0);
            }

            if(overlayService != null)
            {
                overlayService.Dispose();
            }

            base.OnClosing(e);
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;

            activityHook = new UserActivityHook(this);

            string hotkeyStr = "";

            //overlay visibility
            if (!InGameCommonLibrary.Reg.GetRegKey("InGameService", "OverlayVisibilityHotkey", out hotkeyStr) || string.IsNullOrWhiteSpace(hotkeyStr))
            {
                hotkeyStr = ((int)Native.VirtualKeys.MENU).ToString() + "," + ((int)Native.VirtualKeys.F10).ToString();
            }

            activityHook.SetHotkey(HotkeySettingTypes.OverlayVisibility, hotkeyStr, ((s, ex) =>
            {
                if (overlayService.OverlayEnabled == 0)
                {
                    overlayService.ChangeOverlayEnabled(1);
                }
                else
                {
                    overlayService.ChangeOverlayEnabled(0);
                }

                if (overlayService.OverlayEnabled == 1)
                {
                    changeHostWndOverlayEnabled(1);
                }
            }));


            //mouse transparent
            if (!InGameCommonLibrary.Reg.GetRegKey("InGameService", "OverlayMouseStatusHotkey", out hotkeyStr) || string.IsNullOrEmpty(hotkeyStr))
            {
                hotkeyStr = ((int)Native.VirtualKeys.MENU).ToString() + "," + ((int)Native.VirtualKeys.F9).ToString();
            }

            activityHook.SetHotkey(HotkeySettingTypes.OverlayMouseStatus, hotkeyStr, ((s, ex) =>
            {
                if (overlayService.OverlayEnabled == 1)
                {
                    overlayService.ChangeOverlayMouseStatus(2);
                }
            }));

            //reduce overlay opacity
            if (!InGameCommonLibrary.Reg.GetRegKey("InGameService", "OverlayAlphaDecreaseHotkey", out hotkeyStr) || string.IsNullOrEmpty(hotkeyStr))
            {
                hotkeyStr = ((int)Native.VirtualKeys.MENU).ToString() + "," + ((int)Native.VirtualKeys.F11).ToString();
            }

            activityHook.SetHotkey(HotkeySettingTypes.OverlayAlphaDecrease, hotkeyStr, ((s, ex) =>
            {
                if (overlayService.OverlayAlpha - 20 < 10)
                {
                    overlayService.OverlayAlpha = 100;
                }
                else if (overlayService.OverlayAlpha - 20 < 20)
                {
                    overlayService.OverlayAlpha = 20;
                }
                else
                {
                    overlayService.OverlayAlpha -= 20;
                }

                overlayService.ChangeOverlayAlpha(overlayService.OverlayAlpha);

                //host wnd overlay alpha
                changeHostWndOverlayAlpha(overlayService.OverlayAlpha);
            }));

            InGameCommonLibrary.Reg.SetRegKey("Settings", "ServiceWnd", source.Handle.ToInt32());

        }

        private async void changeHostWndOverlayAlpha(int alpha)
        {
            await postHostWndMessageAsync(WM_INGAME_SERVICE, new IntPtr(1), new IntPtr(alpha));
        }

        private async void changeHostWndOverlayVolume(int volume)
        {
            await postHostWndMessageAsync(WM_INGAME_SERVICE, new IntPtr(3), new IntPtr(volume));
        }

        private async void changeHostWndOverlayEnabled(int enable)
        {
            await postHostWndMessageAsync(WM_INGAME_SERVICE, new IntPtr(7), new IntPtr(enable));
        }

        private void setHostWndUpdateState(int state)
        {
            postHostWndMessage(WM_INGAME_SERVICE, new IntPtr(8), new IntPtr(state));
        }

        private void setHostWndEnvNotification(int type)
        {
            postHostWndMessage(WM_INGAME_SERVICE, new IntPtr(9), new IntPtr(type));
        }

        private void setHostWndAppShutdown(int reason)
        {
            postHostWndMessage(WM_INGAME_SERVICE, new IntPtr(255), new IntPtr(reason));
        }

        private bool postHostWndMessage(UInt32 msg, IntPtr wParam, IntPtr lParam)
        {
            int hostWndTries = 0;
            int hostWndValue;

            while (hHostWnd == IntPtr.Zero && hostWndTries < 5)
            {
                if (InGameCommonLibrary.Reg.GetRegKey("Settings", "HostWnd", out hostWndValue) && hostWndValue != 0)
                {
                    hHostWnd = new IntPtr(hostWndValue);
                    break;
                }

                hostWndTries++;
                Thread.Sleep(100);
            }

            if (hHostWnd == IntPtr.Zero)
            {
                Log.LogMessage("Can not get host window handle to post msg:" + msg.ToString() + " wp:" + ((Int32)wParam).ToString() + " lp:"+ ((Int32)lParam).ToString());
                return false;
            }

            Native.PostMessage(hHostWnd, msg, wParam, lParam);
            return true;
        }

        private async Task<bool> postHostWndMessageAsync(UInt32 msg, IntPtr wParam, IntPtr lParam)
        {
            return await Task.Factory.StartNew<bool>(() => {

                int hostWndTries = 0;
                int hostWndValue;

                while (hHostWnd == IntPtr.Zero && hostWndTries < 5)
                {
                    if (InGameCommonLibrary.Reg.GetRegKey("Settings", "HostWnd", out hostWndValue) && hostWndValue != 0)
                    {
                        hHostWnd = new IntPtr(hostWndValue);
                        break;
                    }

                    hostWndTries++;
                    Thread.Sleep(100);
                }

                if (hHostWnd == IntPtr.Zero)
                {
                    return false;
                }

                return true;

            }).ContinueWith<bool>((antecedent) => {
                if (antecedent.Result)
                {
                    Native.PostMessage(hHostWnd, msg, wParam, lParam);
                }
                else
                {
                    Log.LogMessage("Can not get host window handle to post msg:" + msg.ToString() + " wp:" + ((Int32)wParam).ToString() + " lp:" + ((Int32)lParam).ToString());
                }

                return antecedent.Result;
            });
        }
    }
}
