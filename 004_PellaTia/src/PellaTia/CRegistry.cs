using System;
using Microsoft.Win32;

namespace PellaTia
{
    /// <summary>
    /// Values under HKLM\SOFTWARE\[Wow6432Node\]PELRAVEL\MysticLight2, the key shared with the
    /// LED Core. A subkey of "" is that key itself. Reads of an absent key or value, and any
    /// failure, give "", 0, false or three zero bytes.
    /// </summary>
    public static class CRegistry
    {
        /// <summary>
        /// On a 64-bit OS the Wow6432Node segment is written out, so the WMI registry watchers
        /// (CWatcher), which see raw key paths, watch the same key.
        /// </summary>
        internal static string ProjectPath
        {
            get
            {
                if (Environment.Is64BitOperatingSystem)
                    return @"SOFTWARE\Wow6432Node\PELRAVEL\MysticLight2";
                else
                    return @"SOFTWARE\PELRAVEL\MysticLight2";
            }
        }

        private static string KeyPath(string In_SubKey)
        {
            return string.IsNullOrEmpty(In_SubKey) ? ProjectPath : ProjectPath + @"\" + In_SubKey;
        }

        private static object GetValue(string In_SubKey, string In_Name)
        {
            try
            {
                using (RegistryKey Tmp_Key = Registry.LocalMachine.OpenSubKey(KeyPath(In_SubKey)))
                    return Tmp_Key == null ? null : Tmp_Key.GetValue(In_Name);
            }
            catch
            {
                return null;
            }
        }

        public static bool IsKeyExist(string In_SubKey)
        {
            try
            {
                using (RegistryKey Tmp_Key = Registry.LocalMachine.OpenSubKey(KeyPath(In_SubKey)))
                    return Tmp_Key != null;
            }
            catch
            {
                return false;
            }
        }

        public static void CreateSubKey(string In_ParentKey, string In_Name)
        {
            try
            {
                Registry.LocalMachine.CreateSubKey(KeyPath(string.IsNullOrEmpty(In_ParentKey) ? In_Name : In_ParentKey + @"\" + In_Name)).Dispose();
            }
            catch (Exception exc)
            {
                CLog.PrintLog(LogType.WARNING, "CRegistry", "CreateSubKey", exc.Message, 0);
            }
        }

        public static bool IsKeyNameExist(string In_SubKey, string In_Name)
        {
            return GetValue(In_SubKey, In_Name) != null;
        }

        /// <summary>
        /// Writes a value, creating the key when it is absent.
        /// </summary>
        public static void SetKeyValue(string In_SubKey, string In_Name, object In_Value, RegistryValueKind In_Kind)
        {
            try
            {
                using (RegistryKey Tmp_Key = Registry.LocalMachine.CreateSubKey(KeyPath(In_SubKey)))
                    Tmp_Key.SetValue(In_Name, In_Value, In_Kind);
            }
            catch (Exception exc)
            {
                CLog.PrintLog(LogType.WARNING, "CRegistry", "SetKeyValue", In_SubKey + "\\" + In_Name + " : " + exc.Message, 0);
            }
        }

        public static string GetKeyValue(string In_SubKey, string In_Name)
        {
            object Tmp_Value = GetValue(In_SubKey, In_Name);
            return Tmp_Value == null ? "" : Tmp_Value.ToString();
        }

        public static int GetKeyIntValue(string In_SubKey, string In_Name)
        {
            object Tmp_Value = GetValue(In_SubKey, In_Name);
            int Tmp_Int = 0;
            if (Tmp_Value is int) return (int)Tmp_Value;
            if (Tmp_Value != null) int.TryParse(Tmp_Value.ToString(), out Tmp_Int);
            return Tmp_Int;
        }

        /// <summary>
        /// REG_BINARY value; an absent value reads as three zero bytes, the size of SYNC\SyncStatus.
        /// </summary>
        public static byte[] GetKeyBinraryValue(string In_SubKey, string In_Name)
        {
            return GetValue(In_SubKey, In_Name) as byte[] ?? new byte[3];
        }
    }
}
