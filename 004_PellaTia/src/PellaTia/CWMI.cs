using System;
using System.Collections.Generic;
using System.Management;

namespace PellaTia
{
    /// <summary>
    /// WMI queries for the start-up information log.
    /// </summary>
    public static class CWMI
    {
        /// <summary>
        /// The named properties of the first instance of a WMI class, or null when there is none.
        /// </summary>
        public static string[] GetWMIValue(string In_Class, params string[] In_Properties)
        {
            List<string[]> Tmp_Values = GetWMIValues(In_Class, In_Properties);
            return Tmp_Values.Count > 0 ? Tmp_Values[0] : null;
        }

        /// <summary>
        /// The named properties of every instance of a WMI class; a missing property gives "".
        /// </summary>
        public static List<string[]> GetWMIValues(string In_Class, params string[] In_Properties)
        {
            List<string[]> Tmp_Values = new List<string[]>();
            try
            {
                using (ManagementObjectSearcher Searcher = new ManagementObjectSearcher("SELECT " + string.Join(",", In_Properties) + " FROM " + In_Class))
                {
                    foreach (ManagementBaseObject Item in Searcher.Get())
                    {
                        string[] Tmp_Item = new string[In_Properties.Length];
                        for (int i = 0; i < In_Properties.Length; i++)
                            Tmp_Item[i] = Convert.ToString(Item[In_Properties[i]], CBaseData.CultureInfoUS) ?? "";
                        Tmp_Values.Add(Tmp_Item);
                    }
                }
            }
            catch (Exception exc)
            {
                CLog.PrintLog(LogType.WARNING, "CWMI", "GetWMIValues", In_Class + " : " + exc.Message, 0);
            }
            return Tmp_Values;
        }
    }
}
