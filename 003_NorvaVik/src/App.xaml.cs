/*
 * Runs the WPF application's startup gate: Application_Startup enforces a single running instance,
 * merges the language, custom and style resource dictionaries, then checks screen size, Windows
 * version, board or system model and an installed registry version before it reads command-line
 * options. Each failed check writes one of the PELRAVEL_ERR_ codes into the static iStartupError
 * and returns, so a later check runs only after the earlier ones pass. GetOSVerison fills
 * iOsVersion and IsX64, which decide the accepted OS range and the registry view used later.
 * GetSMBIOSData fills the manufacturer, board model, system model and SMBIOS type 0x8F text that
 * the model matching reads. Because these results pass through static fields, both helpers must
 * run before the checks that read them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace NorvaVik
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : System.Windows.Application
    {
        // Startup Form Name
        public const int PAGE_MAIN = 0;
        /// <summary>
        /// Page indices run from 0 to 6, with PAGE_MAIN above; iPageIndex holds one of them and
        /// starts at PAGE_APPLICATION.
        /// </summary>
        public const int PAGE_APPLICATION = 1;
        public const int PAGE_PERFORMANCE = 2;
        public const int PAGE_NETWORK = 3;
        public const int PAGE_ADVANCED = 4;
        public const int PAGE_INFORMATION = 5;
        public const int PAGE_WLANANALYSIS = 6;


        /// <summary>
        /// Mirrors the Win32 OSVERSIONINFOEX layout field by field, so member order and widths must
        /// not change. With the default ANSI marshaling of the GetVersionEx import, szCSDVersion
        /// takes 128 bytes. dwOSVersionInfoSize must hold Marshal.SizeOf of this struct before the
        /// call, as GetOSVerison sets it.
        /// </summary>
        private struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }

        /// <summary>
        /// Values of wProductType. Only VER_NT_WORKSTATION is tested, so a server or domain
        /// controller build leaves iOsVersion at 0 and startup ends with
        /// PELRAVEL_ERR_OS_NOT_SUPPORT.
        /// </summary>
        private const int VER_NT_WORKSTATION = 1;
        private const int VER_NT_DOMAIN_CONTROLLER = 2;
        private const int VER_NT_SERVER = 3;
        private const int VER_SUITE_SMALLBUSINESS = 1;
        private const int VER_SUITE_ENTERPRISE = 2;
        private const int VER_SUITE_TERMINAL = 16;
        private const int VER_SUITE_DATACENTER = 128;
        private const int VER_SUITE_SINGLEUSERTS = 256;
        private const int VER_SUITE_PERSONAL = 512;
        private const int VER_SUITE_BLADE = 1024;

        /// <summary>
        /// Codes rise with each release, and Application_Startup depends on that order: it accepts
        /// the closed range WIN_7 to WIN_10_64, that is 9 to 16, so renumbering these changes which
        /// systems pass.
        /// </summary>
        private const int WIN_2000 = 4;
        private const int WIN_XP = 5;
        private const int WIN_XP_64 = 6;
        private const int WIN_VISTA = 7;
        private const int WIN_VISTA_64 = 8;
        private const int WIN_7 = 9;
        private const int WIN_7_64 = 10;
        private const int WIN_8 = 11;
        private const int WIN_8_64 = 12;
        private const int WIN_81 = 13;
        private const int WIN_81_64 = 14;
        private const int WIN_10 = 15;
        private const int WIN_10_64 = 16;

        /// <summary>
        /// Chooses the image dictionary: "Classic" loads ClassicImage.xaml and any other value
        /// loads GamingImage.xaml. The model tables overwrite it only when a match is found.
        /// </summary>
        public static string sStyleKind = "Classic";

        // Startups
        public static int iPageIndex = NorvaVik.App.PAGE_APPLICATION;
        /// <summary>
        /// Holds the code of the check that stopped startup. Application_Startup does not throw for
        /// these failures; it returns right after setting the code, so the value stays
        /// PELRAVEL_ERR_NOTHING only if no check set it.
        /// </summary>
        public static int iStartupError = PELRAVEL_ERR_NOTHING;
        /// <summary>
        /// Set only by a /mini argument, and only after every startup check has passed.
        /// </summary>
        public static bool bMiniMode = false;

        public const int PELRAVEL_ERR_NOTHING = 0;
        public const int PELRAVEL_ERR_LANG_NOT_FIND = 1;
        public const int PELRAVEL_ERR_RESOURCE_NOT_FIND = 2;
        public const int PELRAVEL_ERR_SCREEN_RESOLUTION_NOT_SUPPORT = 3;
        public const int PELRAVEL_ERR_OS_NOT_SUPPORT = 4;
        public const int PELRAVEL_ERR_API_NOT_SUPPORT = 5;
        public const int PELRAVEL_ERR_API_NOT_FIND = 6;
        public const int PELRAVEL_ERR_PLATFORM_NOT_SUPPORT = 7;
        public const int PELRAVEL_ERR_UNKNOWN_OS = 8;
        public const int PELRAVEL_ERR_NO_CONNECTIONS_AVAILABLE = 9;

        /// <summary>
        /// Folder of the running assembly; the language and custom dictionary lookups try files
        /// under it before they try relative URIs.
        /// </summary>
        public static readonly string sAppStartupPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        public static readonly string sSystemTempPath = System.IO.Path.GetTempPath();
        /// <summary>
        /// Numeric language identifier from the OS, used directly as a dictionary file name: 1033
        /// gives Resources\Langs\1033.xaml, which is also the fallback file.
        /// </summary>
        private static ushort usSystemDefaultLangID = NorvaVik.App.GetSystemDefaultLangID();
        /// <summary>
        /// Title from the entry assembly's AssemblyTitleAttribute; it also serves as the name of
        /// the single-instance mutex.
        /// </summary>
        public static readonly string sAppTitleName = ((System.Reflection.AssemblyTitleAttribute)System.Reflection.Assembly.GetEntryAssembly().
            GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), true)[0]).Title;
        public static readonly string sAppVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.Major.ToString() + "." +
            System.Reflection.Assembly.GetEntryAssembly().GetName().Version.Minor.ToString() + "." +
            System.Reflection.Assembly.GetEntryAssembly().GetName().Version.Build.ToString() + "." +
            System.Reflection.Assembly.GetEntryAssembly().GetName().Version.Revision.ToString().PadLeft(2, '0');
        /// <summary>
        /// Holds the named mutex for the App instance. The first instance creates it owned, and a
        /// second instance detects that it already exists.
        /// </summary>
        private Mutex _mutex;

        public const int HWND_BROADCAST = 0xFFFF;

        /// <summary>
        /// Filled by GetOSVerison. iOsVersion stays 0 when no branch matches, and IsX64 is set only
        /// in 64-bit branches; IsX64 later picks the registry view.
        /// </summary>
        private static int iOsVersion = 0;
        private static string sOsVersion = "";
        private static bool IsX64 = false;
        /// <summary>
        /// RegisterWindowMessage returns the same identifier in every process for the same string,
        /// so a second instance can post this message and the running one can recognize it.
        /// </summary>
        public static readonly int WM_SHOWAPP = RegisterWindowMessage("WM_SHOWAPP_GAMINGLANMANAGER");

        /// <summary>
        /// Exact subkey name that must exist under the registry key checked near the end of
        /// startup. Subkey names are trimmed before the comparison; this string is not.
        /// </summary>
        private static string cFosspeedVersion = "10.25";

        //For check supported model
        private static string sManufacturer = "";
        /// <summary>
        /// Filled by GetSMBIOSData. sMBModel has the form product_major, sSystemModel is the system
        /// product name, and sSMBios8F is the text of the type 0x8F structure.
        /// </summary>
        private static string sMBModel = "";
        private static string sSystemModel = "";
        private static string sSMBios8F = "";
        private static bool bSMBios8F_GSES = false;

        /// <summary>
        /// Keys are board models in the form GetSMBIOSData builds, and values are style kinds. A
        /// key must match sMBModel exactly, including the suffix after the underscore.
        /// </summary>
        private static Dictionary<string, string> SupportModels = new Dictionary<string, string>()
        {
            {"7B17_1", "Classic"},
            {"7B22_1", "Classic"},
            {"7B25_1", "Classic"},
            {"7B28_2", "Classic"},
            {"7B83_1", "Classic"}
        };

        /// <summary>
        /// Substrings searched for in sSystemModel when the system-model path applies. found is set
        /// only for an entry that occurs in it, so with no entries that path never succeeds.
        /// </summary>
        private static List<string> SupportSystemModels = new List<string>()
        {
           
        };

        /// <summary>
        /// Fallback table tried only when the supported models gave no match. A four-character
        /// model is looked up as it is, and a longer one must match a key exactly.
        /// </summary>
        private static Dictionary<string, string> TestModels = new Dictionary<string, string>()
        {

        };

        [DllImport("kernel32")]
        private static extern ushort GetSystemDefaultLangID();

        /// <summary>
        /// Fills the struct passed by reference; a false return makes GetOSVerison record
        /// PELRAVEL_ERR_UNKNOWN_OS.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool GetVersionEx(ref NorvaVik.App.OSVERSIONINFOEX osVersionInfo);

        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string message);
        /// <summary>
        /// PostMessage queues the message without waiting, so the exiting instance does not block
        /// on the running one.
        /// </summary>
        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);


        /// <summary>
        /// Runs the startup checks in a fixed order: single instance, dictionaries, screen, OS,
        /// model, registry, then arguments. A check that fails records its code in iStartupError
        /// and returns, so nothing after it runs. Dictionaries that were already merged stay
        /// merged.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                // OpenExisting succeeds only when another process already created a mutex with
                // this name. In that case this process asks the running instance to show itself
                // and exits with code 0 without running any check.
                _mutex = Mutex.OpenExisting(sAppTitleName);
                PostMessage(HWND_BROADCAST, NorvaVik.App.WM_SHOWAPP, IntPtr.Zero, IntPtr.Zero);
                Environment.Exit(0);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // It's the first app instance
                _mutex = new Mutex(true, sAppTitleName);
            }

            // Load the current language definitions.
            ResourceDictionary resources = new ResourceDictionary();
            // Four candidates are tried in order: the OS-language file under the startup folder,
            // the same name as a relative URI, then 1033 as a file and as a relative URI.
            // Assigning Source loads the dictionary at once, so a missing resource throws and
            // moves on to the next candidate. For example, with language 1031 and no file on disk,
            // Resources/Langs/1031.xaml is tried next.
            if (File.Exists(string.Format("{0}\\Resources\\Langs\\{1}.xaml", NorvaVik.App.sAppStartupPath, NorvaVik.App.usSystemDefaultLangID)))
            {
                resources.Source = new Uri(string.Format("{0}\\Resources\\Langs\\{1}.xaml", NorvaVik.App.sAppStartupPath, NorvaVik.App.usSystemDefaultLangID), UriKind.RelativeOrAbsolute);
            }
            else
            {
                try
                {
                    resources.Source = new Uri(string.Format("Resources/Langs/{0}.xaml", NorvaVik.App.usSystemDefaultLangID), UriKind.RelativeOrAbsolute);
                }
                catch (Exception)
                {
                    if (File.Exists(string.Format("{0}\\Resources\\Langs\\1033.xaml", NorvaVik.App.sAppStartupPath)))
                    {
                        resources.Source = new Uri(string.Format("{0}\\Resources\\Langs\\1033.xaml", NorvaVik.App.sAppStartupPath), UriKind.RelativeOrAbsolute);
                    }
                    else
                    {
                        try
                        {
                            resources.Source = new Uri("Resources/Langs/1033.xaml", UriKind.RelativeOrAbsolute);
                        }
                        catch (Exception)
                        {
                            // Nothing after this runs, including the screen, OS and model checks.
                            NorvaVik.App.iStartupError = PELRAVEL_ERR_LANG_NOT_FIND;
                            return;
                        }
                    }
                }
            }

            // Later merged dictionaries take precedence for keys they share, so the custom and
            // image dictionaries added after this one can override its entries.
            if (resources.Source != null)
            {
                this.Resources.MergedDictionaries.Add(resources);
            }

            ResourceDictionary resources2 = new ResourceDictionary();
            // Uses the same four-step lookup under Resources\Custom, but a total failure is
            // silent: Source stays unset and the null guard below skips the merge.
            if (File.Exists(string.Format("{0}\\Resources\\Custom\\{1}.xaml", NorvaVik.App.sAppStartupPath, NorvaVik.App.usSystemDefaultLangID)))
            {
                resources2.Source = new Uri(string.Format("{0}\\Resources\\Custom\\{1}.xaml", NorvaVik.App.sAppStartupPath, NorvaVik.App.usSystemDefaultLangID), UriKind.RelativeOrAbsolute);
            }
            else
            {
                try
                {
                    resources2.Source = new Uri(string.Format("Resources/Custom/{0}.xaml", NorvaVik.App.usSystemDefaultLangID), UriKind.RelativeOrAbsolute);
                }
                catch (Exception)
                {
                    if (File.Exists(string.Format("{0}\\Resources\\Custom\\1033.xaml", NorvaVik.App.sAppStartupPath)))
                    {
                        resources2.Source = new Uri(string.Format("{0}\\Resources\\Custom\\1033.xaml", NorvaVik.App.sAppStartupPath), UriKind.RelativeOrAbsolute);
                    }
                    else
                    {
                        try
                        {
                            resources2.Source = new Uri("Resources/Custom/1033.xaml", UriKind.RelativeOrAbsolute);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }

            if (resources2.Source != null)
            {
                this.Resources.MergedDictionaries.Add(resources2);
            }


            // Only the primary screen is measured. For example, 1366 by 768 passes, while 1280 by
            // 720 fails on height.
            int iScreenResolutionWidth = Screen.PrimaryScreen.Bounds.Width;
            int iScreenResolutionHeight = Screen.PrimaryScreen.Bounds.Height;

            // Screens narrower than 1024 or shorter than 768 stop startup with error 3.
            if (iScreenResolutionWidth < 1024 || iScreenResolutionHeight < 768)
            {
                NorvaVik.App.iStartupError = PELRAVEL_ERR_SCREEN_RESOLUTION_NOT_SUPPORT;
                return;
            }

            // GetOSVerison sets iStartupError only when GetVersionEx fails. An unrecognized
            // version instead leaves iOsVersion at 0, which the range test below turns into error
            // 4.
            GetOSVerison();
            if (iStartupError != PELRAVEL_ERR_NOTHING) return;

            // Only WIN_7 through WIN_10_64 pass. 2000, XP, Vista, and any version
            // GetOSVerison leaves at 0, end with error 4.
            if (iOsVersion >= WIN_7 && iOsVersion <= WIN_10_64)
            {
                // GetSMBIOSData must run before the matching below, which reads only the static
                // fields it fills. If WMI stays unavailable, those fields remain empty, no path
                // matches, and startup ends with error 7.
                GetSMBIOSData();
                bool found = false;
                bool bSystemModelMatched = false;

                // A system model containing MS-A or MS-B takes over the decision even when no
                // entry matches, because bSystemModelMatched then skips the board path.
                if (sSystemModel != "")
                {
                    if (sSystemModel.IndexOf("MS-A", StringComparison.InvariantCultureIgnoreCase) >= 0
                        || sSystemModel.IndexOf("MS-B", StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        bSystemModelMatched = true;
                        if (sManufacturer.IndexOf("SYVANO", StringComparison.InvariantCultureIgnoreCase) >= 0)
                        {
                            foreach (string sSupportSystemModels in SupportSystemModels)
                            {
                                if (sSystemModel.IndexOf(sSupportSystemModels, StringComparison.InvariantCultureIgnoreCase) >= 0)
                                {
                                    sStyleKind = "Gaming";
                                    found = true;
                                }
                            }
                        }
                    }
                }

                // The board path needs a model of at least four characters starting with "7".
                // "PELRAVEL" must match the whole manufacturer; "SYVANO" may appear anywhere but
                // also needs the GSES- marker.
                if (!bSystemModelMatched && sMBModel != "" && sMBModel.Length >= 4 && sMBModel.IndexOf("7") == 0)
                {
                    if (sManufacturer.Equals("PELRAVEL", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // For example, board product MS-7B17 with version 1.0 gives sMBModel
                        // 7B17_1, which passes the prefix test and is a key here.
                        if (NorvaVik.App.SupportModels.ContainsKey(sMBModel))
                        {
                            sStyleKind = NorvaVik.App.SupportModels[sMBModel];
                            found = true;
                        }
                    }
                    else if (sManufacturer.IndexOf("SYVANO", StringComparison.InvariantCultureIgnoreCase) >= 0 && bSMBios8F_GSES)
                    {
                        if (NorvaVik.App.SupportModels.ContainsKey(sMBModel))
                        {
                            sStyleKind = NorvaVik.App.SupportModels[sMBModel];
                            found = true;
                        }
                    }

                    // Reached inside the board path regardless of manufacturer, whenever neither
                    // manufacturer branch found a supported model.
                    if (!found && (NorvaVik.App.TestModels.Count() > 0))
                    {
                        // For a four-character model, Substring(0, 4) is the whole string, so both
                        // branches look up the full model. A model without the underscore suffix
                        // is exactly four characters long.
                        if (sMBModel.Length == 4)
                        {
                            if (NorvaVik.App.TestModels.ContainsKey(sMBModel.Substring(0, 4)))
                            {
                                sStyleKind = NorvaVik.App.TestModels[sMBModel.Substring(0, 4)];
                                found = true;
                            }
                        }
                        else if (sMBModel.Length > 4)
                        {
                            if (NorvaVik.App.TestModels.ContainsKey(sMBModel))
                            {
                                sStyleKind = NorvaVik.App.TestModels[sMBModel];
                                found = true;
                            }
                        }
                    }
                }

                // Load the style definitions.
                ResourceDictionary resources3 = new ResourceDictionary();
                try
                {
                    // The image dictionary is merged before the platform check, so it is present
                    // even when startup stops with error 7 just after.
                    if (sStyleKind == "Classic")
                    {
                        resources3.Source = new Uri("Resources/Img/ClassicImage.xaml", UriKind.RelativeOrAbsolute);
                    }
                    else
                    {
                        resources3.Source = new Uri("Resources/Img/GamingImage.xaml", UriKind.RelativeOrAbsolute);
                    }
                }
                catch (Exception)
                {
                    // Unlike a missing custom dictionary, a missing image dictionary stops
                    // startup.
                    iStartupError = PELRAVEL_ERR_RESOURCE_NOT_FIND;
                    return;
                }

                if (resources3.Source != null)
                {
                    this.Resources.MergedDictionaries.Add(resources3);
                }

                if (!found)
                {
                    NorvaVik.App.iStartupError = PELRAVEL_ERR_PLATFORM_NOT_SUPPORT;
                    return;
                }

                // IsX64 selects the 64-bit registry view, so the LocalMachine key is read without
                // 32-bit redirection; on 32-bit systems the 32-bit view is used.
                RegistryKey RK1_CHK = null;
                if (IsX64)
                {
                    RK1_CHK = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                }
                else
                {
                    RK1_CHK = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                }
                // OpenSubKey returns null when the key is absent, which leads to error 6. A
                // present key that lacks the required version subkey leads to error 5.
                RK1_CHK = RK1_CHK.OpenSubKey(@"SOFTWARE\cFos\cFosSpeed");
                bool cFosLocalMachine_found = false;
                if (RK1_CHK != null)
                {
                    // Every subkey name is compared, so the version may appear among other subkeys
                    // in any order.
                    foreach (var subkeyName in RK1_CHK.GetSubKeyNames())
                    {
                        if (cFosspeedVersion == subkeyName.Trim())
                        {
                            cFosLocalMachine_found = true;
                        }
                    }

                    if (!cFosLocalMachine_found)
                    {
                        iStartupError = PELRAVEL_ERR_API_NOT_SUPPORT;
                        return;
                    }
                }
                else if (!cFosLocalMachine_found)
                {
                    iStartupError = PELRAVEL_ERR_API_NOT_FIND;
                    return;
                }

                // Arguments are matched exactly and case-sensitively. Only /mini is recognized,
                // and any other argument is ignored.
                for (int i = 0; i != e.Args.Length; ++i)
                {
                    if (e.Args[i] == "/mini")
                    {
                        bMiniMode = true;
                    }
                }
            }
            else
            {
                iStartupError = PELRAVEL_ERR_OS_NOT_SUPPORT;
                return;
            }
        }

        /// <summary>
        /// Maps the Environment.OSVersion major and minor numbers, plus wProductType from
        /// GetVersionEx, to a WIN_ code and display name. Version 5.2 and all 6.x and 10.0 cases
        /// require a workstation product; 5.0 and 5.1 ignore the product type. For example, 6.1 on
        /// a 64-bit workstation sets WIN_7_64 (10) and IsX64, while 6.1 on a server leaves
        /// iOsVersion at 0.
        /// </summary>
        private void GetOSVerison()
        {
            NorvaVik.App.OSVERSIONINFOEX osVersionInfo = new OSVERSIONINFOEX();
            System.OperatingSystem os = Environment.OSVersion;
            // GetVersionEx reads this size to know which structure it was given; without it the
            // call fails and error 8 is recorded.
            osVersionInfo.dwOSVersionInfoSize = Marshal.SizeOf(typeof(NorvaVik.App.OSVERSIONINFOEX));
            if (!GetVersionEx(ref osVersionInfo))
            {
                iStartupError = PELRAVEL_ERR_UNKNOWN_OS;
                return;
            }

            // Branches test Major first, then Minor. The 6.x checks are separate if statements,
            // but at most one can match because each tests a different minor number.
            if (os.Version.Major == 5)
            {
                // Win2000/XP
                if (os.Version.Minor == 0)
                {
                    iOsVersion = WIN_2000;
                    sOsVersion = "Windows 2000";
                }
                else if (os.Version.Minor == 1)
                {
                    iOsVersion = WIN_XP;
                    sOsVersion = "Windows XP";
                }
                else if (os.Version.Minor == 2 && osVersionInfo.wProductType == VER_NT_WORKSTATION)
                {
                    // Version 5.2 on a workstation counts as 64-bit XP without checking
                    // Environment.Is64BitOperatingSystem; other 5.2 products leave iOsVersion at
                    // 0.
                    iOsVersion = WIN_XP_64;
                    sOsVersion = "Windows XP 64-bit";

                    IsX64 = true;
                }
            }
            else if (os.Version.Major == 6)
            {
                // WinVista
                if (os.Version.Minor == 0 && osVersionInfo.wProductType == VER_NT_WORKSTATION)
                {
                    // Environment.Is64BitOperatingSystem reports the OS rather than this process,
                    // so a 32-bit process on a 64-bit system still sets IsX64.
                    if (Environment.Is64BitOperatingSystem)
                    {
                        iOsVersion = WIN_VISTA_64;
                        sOsVersion = "Windows Vista 64-bit";

                        IsX64 = true;
                    }
                    else
                    {
                        iOsVersion = WIN_VISTA;
                        sOsVersion = "Windows Vista";
                    }
                }

                // Win7
                if (os.Version.Minor == 1 && osVersionInfo.wProductType == VER_NT_WORKSTATION)
                {
                    if (Environment.Is64BitOperatingSystem)
                    {
                        iOsVersion = WIN_7_64;
                        sOsVersion = "Windows 7 64-bit";

                        IsX64 = true;
                    }
                    else
                    {
                        iOsVersion = WIN_7;
                        sOsVersion = "Windows 7";
                    }
                }

                // Win8
                if (os.Version.Minor == 2 && osVersionInfo.wProductType == VER_NT_WORKSTATION)
                {
                    if (Environment.Is64BitOperatingSystem)
                    {
                        iOsVersion = WIN_8_64;
                        sOsVersion = "Windows 8 64-bit";

                        IsX64 = true;
                    }
                    else
                    {
                        iOsVersion = WIN_8;
                        sOsVersion = "Windows 8";
                    }
                }

                // Win81
                if (os.Version.Minor == 3 && osVersionInfo.wProductType == VER_NT_WORKSTATION)
                {
                    if (Environment.Is64BitOperatingSystem)
                    {
                        iOsVersion = WIN_81_64;
                        sOsVersion = "Windows 8.1 64-bit";

                        IsX64 = true;
                    }
                    else
                    {
                        iOsVersion = WIN_81;
                        sOsVersion = "Windows 8.1";
                    }
                }
            }
            else if (os.Version.Major == 10)
            {
                // Win10
                if (os.Version.Minor == 0 && osVersionInfo.wProductType == VER_NT_WORKSTATION)
                {
                    if (Environment.Is64BitOperatingSystem)
                    {
                        iOsVersion = WIN_10_64;
                        sOsVersion = "Windows 10 64-bit";

                        IsX64 = true;
                    }
                    else
                    {
                        iOsVersion = WIN_10;
                        sOsVersion = "Windows 10";
                    }
                }
            }
        }

        /// <summary>
        /// Collects the identity strings the model matching uses: manufacturer and board model from
        /// Win32_BaseBoard, the product name from Win32_ComputerSystemProduct, and the text of the
        /// SMBIOS type 0x8F structure from the raw tables in ROOT\WMI. Failures on the board query
        /// are retried with one-second sleeps. The later two queries are not wrapped in retries and
        /// run only once the board searcher exists.
        /// </summary>
        private void GetSMBIOSData()
        {
            System.Management.ManagementObjectSearcher mSearcher = null;
            // Makes up to 31 attempts to create the searcher, one second apart when construction
            // throws. The first searcher built ends the loop through the break below, whether or
            // not the inner loop filled both fields.
            for (int i = 0; (mSearcher == null) && i <= 30; ++i)
            {
                try
                {
                    mSearcher = new System.Management.ManagementObjectSearcher("SELECT Manufacturer,Product,Version FROM Win32_BaseBoard");
                    if (mSearcher != null)
                    {
                        // Repeats the query up to 21 times while the board model or manufacturer
                        // is still empty; a failing query or parse waits one second before the
                        // next try. A product without MS- leaves sMBModel empty, so it uses up all
                        // retries with no sleep between them.
                        for (int n = 0; (sMBModel == "" || sManufacturer == "") && n <= 20; ++n)
                        {
                            try
                            {
                                foreach (System.Management.ManagementObject instance in mSearcher.Get())
                                {
                                    string sProduct = (string)instance.Properties["Product"].Value;
                                    if (sProduct.IndexOf("MS-", StringComparison.InvariantCulture) >= 0)
                                    {
                                        // Takes the four characters after MS- and appends an
                                        // underscore plus the text before the first dot of
                                        // Version. Product MS-7B25 with version 1.0 gives 7B25_1,
                                        // while a version without a dot leaves just 7B25. Fewer
                                        // than four characters after MS- throw, which counts as a
                                        // failed try.
                                        sProduct = sProduct.Substring(sProduct.IndexOf("MS-", StringComparison.InvariantCultureIgnoreCase) + 3, 4);

                                        string sVersion = (string)instance.Properties["Version"].Value;
                                        if (sVersion.IndexOf(".", StringComparison.InvariantCulture) >= 0)
                                        {
                                            sProduct = sProduct + '_' + sVersion.Substring(0, sVersion.IndexOf(".", StringComparison.InvariantCultureIgnoreCase));
                                        }

                                        sMBModel = sProduct;
                                    }
                                    // Assigned for each instance, so with several board instances
                                    // the last one wins.
                                    sManufacturer = (string)instance.Properties["Manufacturer"].Value;
                                }
                            }
                            catch (Exception)
                            {
                                System.Threading.Thread.Sleep(1000);
                            }
                        }

                        break;
                    }
                }
                catch (Exception)
                {
                    mSearcher = null;
                    System.Threading.Thread.Sleep(1000);
                }
            }

            if (mSearcher == null)
            {
                return;
            }

            // With several results, the last Name is kept.
            System.Management.ObjectQuery query = new System.Management.WqlObjectQuery("SELECT Name FROM Win32_ComputerSystemProduct");
            var searcher = new System.Management.ManagementObjectSearcher(query);

            foreach (System.Management.ManagementObject obj in searcher.Get())
            {
                string sWin32_SystemProduct = (string)obj.Properties["Name"].Value;
                sSystemModel = sWin32_SystemProduct;
            }

            // MSSmBios_RawSMBiosTables exposes the SMBIOS structure table as a byte array. Each
            // instance is parsed the same way, and a later type 0x8F structure replaces an earlier
            // one.
            var scope = new System.Management.ManagementScope("\\\\.\\ROOT\\WMI");
            query = new System.Management.ObjectQuery("SELECT * FROM MSSmBios_RawSMBiosTables");
            searcher = new System.Management.ManagementObjectSearcher(scope, query);

            foreach (System.Management.ManagementObject obj in searcher.Get())
            {
                // index into first instance of RawSMBiosData
                byte[] rawData = (byte[])obj.Properties["SMBiosData"].Value;

                // Ensure that there is raw data to parse.
                if (rawData.Length > 0)
                {
                    // Walks the structures from offset 8: it reads the type byte, skips the
                    // formatted area by the length byte that follows it, then scans the string set
                    // up to its double-zero end. For example, a structure at 8 with length 0x18
                    // puts dataIndex at 32. If the zero pair sits at 40 and 41, dataIndex ends at
                    // 41 after the increment below, and the loop step moves it to 42, the next
                    // structure's type byte.
                    for (Int32 dataIndex = 0x8; dataIndex < rawData.Length; dataIndex++)
                    {
                        Int32 type = Convert.ToInt32(rawData[dataIndex]);
                        dataIndex += rawData[dataIndex + 1];

                        String values = "";
                        // For type 0x8F each byte becomes one character, including the single zero
                        // bytes between strings, so sSMBios8F holds all strings of the structure
                        // joined by zero characters.
                        while (rawData[dataIndex] != 0 || rawData[dataIndex + 1] != 0)
                        {
                            if (type == 0x8F)
                            {
                                values += Encoding.Default.GetString(rawData, dataIndex, 1);
                            }
                            dataIndex++;
                        }

                        dataIndex++;

                        if (type == 0x8F)
                        {
                            sSMBios8F = values;
                        }
                    }
                }
            }

            // GSES- anywhere in the type 0x8F strings opens the SYVANO board path.
            if (sSMBios8F != "" && sSMBios8F.IndexOf("GSES-") >= 0)
            {
                bSMBios8F_GSES = true;
            }
        }
    }
}
