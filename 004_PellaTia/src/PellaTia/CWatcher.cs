using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;

namespace PellaTia
{
    /// <summary>
    /// WMI event watchers. The event is chosen by the handler's method name:
    /// RegEvent_SyncWatcher watches SYNC\SyncStatus, RegEvent_MobileWatcher LED\EMControl,
    /// RegEvent_LEDWatcher LED\SettingData, and a name holding USBEventWatcher gets the
    /// arrival, removal and change events of Plug and Play devices (the event's class name tells
    /// them apart). A name matching none starts nothing.
    /// </summary>
    public static class CWatcher
    {
        public delegate void Delegate_EventWatcher(object sender, EventArrivedEventArgs e);

        /// <summary>
        /// Running watchers by "declaring type.method name", so two classes can each watch the
        /// same value.
        /// </summary>
        private static readonly Dictionary<string, ManagementEventWatcher> Dictionary_Watcher = new Dictionary<string, ManagementEventWatcher>();

        private static string RegistryQuery(string In_SubKey, string In_ValueName)
        {
            // WQL string literals treat the backslash as an escape, so every one is doubled.
            return "SELECT * FROM RegistryValueChangeEvent WHERE Hive = 'HKEY_LOCAL_MACHINE' AND KeyPath = '" +
                (CRegistry.ProjectPath + @"\" + In_SubKey).Replace(@"\", @"\\") + "' AND ValueName = '" + In_ValueName + "'";
        }

        /// <summary>
        /// Starts the watcher that the handler's name selects, replacing one started before
        /// with the same handler.
        /// </summary>
        public static void StartWatcher(Delegate_EventWatcher In_CallbackFun)
        {
            string MethodName = In_CallbackFun.Method.Name;
            string Query = null;

            if (MethodName.IndexOf("RegEvent_SyncWatcher") > -1)
                Query = RegistryQuery("SYNC", "SyncStatus");
            else if (MethodName.IndexOf("RegEvent_MobileWatcher") > -1)
                Query = RegistryQuery("LED", "EMControl");
            else if (MethodName.IndexOf("RegEvent_LEDWatcher") > -1)
                Query = RegistryQuery("LED", "SettingData");
            else if (MethodName.IndexOf("USBEventWatcher") > -1)
                Query = "SELECT * FROM __InstanceOperationEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_PnPEntity'";

            if (Query == null) return;

            string Key = In_CallbackFun.Method.DeclaringType.FullName + "." + MethodName;
            lock (Dictionary_Watcher)
            {
                StopWatcher(Key);
                try
                {
                    ManagementEventWatcher Watcher = new ManagementEventWatcher(new WqlEventQuery(Query));
                    Watcher.EventArrived += new EventArrivedEventHandler(In_CallbackFun);
                    Watcher.Start();
                    Dictionary_Watcher[Key] = Watcher;
                }
                catch (Exception exc)
                {
                    CLog.PrintLog(LogType.WARNING, "CWatcher", "StartWatcher", MethodName + " : " + exc.Message, 0);
                }
            }
        }

        /// <summary>
        /// Stops and disposes every running watcher whose handler name contains MethodName.
        /// </summary>
        public static void StopWatcher(string MethodName)
        {
            lock (Dictionary_Watcher)
            {
                foreach (string Key in Dictionary_Watcher.Keys.Where(x => x.IndexOf(MethodName) > -1).ToList())
                {
                    try
                    {
                        Dictionary_Watcher[Key].Stop();
                        Dictionary_Watcher[Key].Dispose();
                    }
                    catch (Exception exc)
                    {
                        CLog.PrintLog(LogType.WARNING, "CWatcher", "StopWatcher", Key + " : " + exc.Message, 0);
                    }
                    Dictionary_Watcher.Remove(Key);
                }
            }
        }

        /// <summary>
        /// "VID_xxxx&amp;PID_xxxx" of the device in a USB arrival or removal event, "" for a device
        /// without one.
        /// </summary>
        public static string GetUSBPNPDeviceID(EventArrivedEventArgs e)
        {
            ManagementBaseObject Target = e.NewEvent["TargetInstance"] as ManagementBaseObject;
            return Target == null ? "" : GetUSBPNPDeviceID(Convert.ToString(Target["PNPDeviceID"]));
        }

        /// <summary>
        /// "USB\VID_0d22&amp;PID_2871\6&amp;1A" gives "VID_0D22&amp;PID_2871".
        /// </summary>
        internal static string GetUSBPNPDeviceID(string In_PNPDeviceID)
        {
            Match Tmp_Match = Regex.Match(In_PNPDeviceID ?? "", @"VID_[0-9A-F]{4}&PID_[0-9A-F]{4}", RegexOptions.IgnoreCase);
            return Tmp_Match.Success ? Tmp_Match.Value.ToUpperInvariant() : "";
        }
    }
}
