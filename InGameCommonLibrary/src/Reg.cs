using System;
using Microsoft.Win32;

namespace InGameCommonLibrary
{
    /// <summary>
    /// The values the host and the service share, under HKCU\Software\PELRAVEL\DXHook\&lt;subKey&gt;.
    /// The updater exports and re-imports this key around an installer update.
    /// </summary>
    public static class Reg
    {
        const string rootKeyPath = @"Software\PELRAVEL\DXHook";

        /// <summary>
        /// An int is stored as a DWORD, a string as a string.
        /// </summary>
        public static bool SetRegKey(string subKey, string name, object value)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(rootKeyPath + "\\" + subKey))
                {
                    key.SetValue(name, value);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.LogMessage("SetRegKey " + subKey + "\\" + name + ":" + ex.Message);
                return false;
            }
        }

        public static bool GetRegKey(string subKey, string name, out string value)
        {
            object regValue = getRegValue(subKey, name);
            value = regValue?.ToString();
            return regValue != null;
        }

        public static bool GetRegKey(string subKey, string name, out int value)
        {
            object regValue = getRegValue(subKey, name);
            value = 0;
            return regValue != null && int.TryParse(regValue.ToString(), out value);
        }

        static object getRegValue(string subKey, string name)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(rootKeyPath + "\\" + subKey))
                {
                    return key?.GetValue(name);
                }
            }
            catch (Exception ex)
            {
                Log.LogMessage("GetRegKey " + subKey + "\\" + name + ":" + ex.Message);
                return null;
            }
        }
    }
}
