using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace cfos_obj
{
    /// <summary>
    /// Program priorities. The service ships its program classification in settings.ini and keeps
    /// the user's choices in user.ini, both in its program data folder. In both files each level is
    /// a section named by a cLevel_* constant (higherprogs is level 0, lowestprogs level 4) and each
    /// entry reads "type=program", type being a cType_* name such as "Games" and program the exe
    /// name, for example "Games=steam.exe".
    /// </summary>
    public class cfos_setting : cfos
    {
        public Dictionary<string, cfos_setting.priority> dUserPriority = new Dictionary<string, cfos_setting.priority>();
        public Dictionary<string, cfos_setting.priority> dSettingPriority = new Dictionary<string, cfos_setting.priority>();
        private static readonly string[] sLevels = { cLevel_HIGHERPROGS, cLevel_HIGHPROGS, cLevel_NORMALPROGS, cLevel_LOWPROGS, cLevel_LOWESTPROGS };
        private string sUserPath = "";
        private string sSettingPath = "";

        public cfos_setting()
        {
            string sCfos_progData_dir = "";
            // Without the registry (outside Windows) or its entry, the files are looked for in the
            // process's current directory.
            RegistryKey subKey = OperatingSystem.IsWindows() ? Registry.LocalMachine.OpenSubKey(@"SOFTWARE\cFos\cFosSpeed") : null;
            if (subKey != null)
            {
                // No separator is inserted, so the registry directory has to end with a backslash.
                sCfos_progData_dir = (string)subKey.GetValue("program_data_dir");
            }
            if (string.IsNullOrEmpty(sCfos_progData_dir))
            {
                sCfos_progData_dir = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar;
            }
            sUserPath = sCfos_progData_dir + "user.ini";
            sSettingPath = sCfos_progData_dir + "settings.ini";
            refresh();
        }
        public void refresh()
        {
            dUserPriority = read_priority(sUserPath);
            dSettingPriority = read_priority(sSettingPath);
        }
        /// <summary>
        /// Gives the program the level in user.ini, keeping its type, and has the service reload.
        /// </summary>
        public void c_priority(string sKey, int iLevel)
        {
            string sType = cType_OTHER;
            if (dUserPriority.ContainsKey(sKey)) sType = dUserPriority[sKey].sType;
            else if (dSettingPriority.ContainsKey(sKey)) sType = dSettingPriority[sKey].sType;
            remove_user_priority(sKey);
            addKeyEX(sLevels[iLevel], sType, sKey, sUserPath);
            c_reload();
        }
        /// <summary>
        /// Drops the user's level, so the shipped level, or the default, applies again.
        /// </summary>
        public void c_reset_priority(string sKey)
        {
            remove_user_priority(sKey);
            c_reload();
        }
        void remove_user_priority(string sKey)
        {
            for (int i = 0; i < sLevels.Length; i++)
            {
                removeKeybyValue(sLevels[i], cType_PROG, sKey, sUserPath);
            }
        }
        void c_reload()
        {
            cfos_webserver("spd?reload -user");
            refresh();
        }
        /// <summary>
        /// Keys are lower-case exe names. A program listed in several sections keeps the highest
        /// level. A missing file gives an empty dictionary.
        /// </summary>
        Dictionary<string, cfos_setting.priority> read_priority(string sPath)
        {
            Dictionary<string, cfos_setting.priority> dPriority = new Dictionary<string, cfos_setting.priority>();
            for (int i = 0; i < sLevels.Length; i++)
            {
                foreach (string sLine in getSectionAllKey(sLevels[i], sPath))
                {
                    string sKey = sLine.Substring(sLine.IndexOf("=") + 1).Trim().ToLowerInvariant();
                    if (!dPriority.ContainsKey(sKey))
                    {
                        dPriority.Add(sKey, new cfos_setting.priority(sKey, sLine.Substring(0, sLine.IndexOf("=")), i, sKey));
                    }
                }
            }
            return dPriority;
        }

        /// <summary>
        /// One program's priority. iLevel is 0 (highest) to 4 (lowest), 2 being normal; index is
        /// the row the application page shows it in; iRx and iTx are its current rates.
        /// </summary>
        public class priority
        {
            public string sType = "";
            public int iLevel;
            public string sDesc = "";
            public int index;
            public long iRx;
            public long iTx;

            public priority(
                            string _sKey,
                            string _sType,
                            int _iLevel,
                            string _sDesc
                            )
            {
                sType = _sType;
                iLevel = _iLevel;
                sDesc = _sDesc;
            }
        }
    }
}
