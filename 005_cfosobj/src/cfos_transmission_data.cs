/*
 * Collects per-item transfer volumes from two sources into dictionaries of t_data. refresh() sends
 * a raw connections query through the inherited cfos_webserver call, and CheckResponse then parses
 * sResponseData row by row into dTransData_Modify, summing rows that share a key.
 * refresh_transmission_all_data() separately reads the current month's log file and fills the
 * programs, protocols and totals dictionaries from today's sections only. The constructor runs
 * both once, and the transmission_data property repeats the live query on every read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace cfos_obj
{
    public class cfos_transmission_data : cfos
    {
        private const string scfos_LogPath = @"C:\ProgramData\cFos\cFosSpeed\logs\";
        /// <summary>
        /// Keyed by the fourth whitespace-separated column of each response row. It is cleared and
        /// rebuilt on every refresh, so callers holding this instance see its contents replaced.
        /// </summary>
        protected Dictionary<string, cfos_transmission_data.t_data> dTransData_Modify = new Dictionary<string, cfos_transmission_data.t_data>();
        /// <summary>
        /// 當月數據格式： YYYY-MM.ini
        /// </summary>
        public Dictionary<string, cfos_transmission_data.t_data> dTransProgramData = new Dictionary<string, cfos_transmission_data.t_data>();
        public Dictionary<string, cfos_transmission_data.t_data> dTransProtocolData = new Dictionary<string, cfos_transmission_data.t_data>();
        public Dictionary<string, cfos_transmission_data.t_data> dTransTotalData = new Dictionary<string, cfos_transmission_data.t_data>();

        /// <summary>
        /// Runs the live query before the log parse. If the log file is absent, the three log
        /// dictionaries stay empty.
        /// </summary>
        public cfos_transmission_data()
        {
            refresh();
            refresh_transmission_all_data();
        }

        protected void refresh()
        {
            // Clearing first keeps totals from one query from being added onto the previous
            // query's totals.
            dTransData_Modify.Clear();
            cfos_webserver("spd?@connections -raw -cps -vol -class");
            // CheckResponse reads sResponseData right after the query call, so it relies on that
            // call having filled it.
            CheckResponse();
        }

        public Dictionary<string, cfos_transmission_data.t_data> transmission_data
        {
            get
            {
                // Each get issues a new query. The same dictionary object is returned each time,
                // not a copy.
                refresh();
                return dTransData_Modify;
            }
        }

        public bool refresh_transmission_all_data()
        {
            bool bPrograms = false, bProtocols = false, bTotals = false;
            dTransProgramData.Clear();
            dTransProtocolData.Clear();
            dTransTotalData.Clear();
            // Only the current month's file is read, and only sections stamped with today's date
            // are used. Earlier days in the same file are ignored.
            string cfos_Log_File = DateTime.Now.ToString("yyyy-MM") + ".ini";
            string sToday = System.DateTime.Now.ToString("yyyy-MM-dd");
            if (File.Exists(scfos_LogPath + cfos_Log_File))
            {
                string[] sLogArray = System.IO.File.ReadAllLines(scfos_LogPath + cfos_Log_File);
                for (int i = 0; i < sLogArray.Length; i++)
                {
                    // A header is a line whose first character is '[' and last is ']'. Any other
                    // header switches all three flags off, so lines under it are skipped until a
                    // matching header appears.
                    if (sLogArray[i].IndexOf("[", StringComparison.InvariantCultureIgnoreCase) == 0 &&
                        sLogArray[i].IndexOf("]", StringComparison.InvariantCultureIgnoreCase) == sLogArray[i].Length - 1)
                    {
                        //設成讀取資料
                        string sDate = sLogArray[i].Replace("[", "").Replace("]", "");
                        if (string.Compare(sDate, ("programs " + sToday), StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            bPrograms = true; bProtocols = false; bTotals = false;
                        }
                        else if (string.Compare(sDate, ("protocols " + sToday), StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            bPrograms = false; bProtocols = true; bTotals = false;
                        }
                        else if (string.Compare(sDate, ("totals " + sToday), StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            bPrograms = false; bProtocols = false; bTotals = true;
                        }
                        else
                        {
                            bPrograms = false; bProtocols = false; bTotals = false;
                        }
                    }

                    //取得流量數據
                    try
                    {
                        // The flags persist across lines, so every line after a matching header
                        // counts as data until the next header. IndexOf > 0 requires a non-empty
                        // key before '='.
                        if (bPrograms && (sLogArray[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase) > 0))
                        {
                            // Example: "app.exe=1200 3400" gives key "app.exe", tx 1200 and rx
                            // 3400. Tokens after the first two are ignored, and values with fewer
                            // than two tokens are skipped.
                            string[] sLogData = sLogArray[i].Substring((sLogArray[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase) + 1))
                                .Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                            if (sLogData.Length >= 2)
                            {
                                cfos_transmission_data.t_data data = new cfos_transmission_data.t_data("programs", Convert.ToInt64(sLogData[0]), Convert.ToInt64(sLogData[1]));
                                // Add throws on a key seen twice in the same section. The catch
                                // below then drops that line, keeping the first value.
                                dTransProgramData.Add(sLogArray[i].Substring(0, sLogArray[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase)), data);
                            }
                        }
                        else if (bProtocols && (sLogArray[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase) > 0))
                        {
                            string[] sLogData = sLogArray[i].Substring((sLogArray[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase) + 1))
                                .Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                            if (sLogData.Length >= 2)
                            {
                                cfos_transmission_data.t_data data = new cfos_transmission_data.t_data("protocols", Convert.ToInt64(sLogData[0]), Convert.ToInt64(sLogData[1]));
                                dTransProtocolData.Add(sLogArray[i].Substring(0, sLogArray[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase)), data);
                            }
                        }
                        else if (bTotals && (sLogArray[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase) > 0))
                        {
                            string[] sLogData = sLogArray[i].Substring((sLogArray[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase) + 1))
                                .Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                            if (sLogData.Length >= 2)
                            {
                                cfos_transmission_data.t_data data = new cfos_transmission_data.t_data("totals", Convert.ToInt64(sLogData[0]), Convert.ToInt64(sLogData[1]));
                                dTransTotalData.Add(sLogArray[i].Substring(0, sLogArray[i].IndexOf("=", StringComparison.InvariantCultureIgnoreCase)), data);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }
                // True means the file existed, even if no section for today was found and the
                // dictionaries are empty.
                return true;
            }
            else
            {
                dTransProgramData.Clear();
                dTransProtocolData.Clear();
                dTransTotalData.Clear();
                return false;
            }
        }

        protected void CheckResponse()
        {
            string sResponseStr = sResponseData;
            // Blank lines are skipped. Trailing '\r' characters are removed by the whitespace
            // split, since the null separator splits on all whitespace.
            string[] sSplitStrArray = sResponseStr.Split('\n');
            foreach (string sSplitStr in sSplitStrArray)
            {
                if (sSplitStr != "")
                {
                    string[] sRxTxArray = sSplitStr.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    // Rows with fewer than 11 tokens are ignored as headers or noise.
                    if (sRxTxArray.Length >= 11)
                    {
                        try
                        {
                            // Suffixes are expanded by text replacement: "12K" becomes "12000" and
                            // "3M" becomes "3000000". A value that does not then parse as a whole
                            // number throws, and the catch drops the whole row.
                            sRxTxArray[7] = sRxTxArray[7].Replace("K", "000").Replace("M", "000000");
                            sRxTxArray[8] = sRxTxArray[8].Replace("K", "000").Replace("M", "000000");
                            if (!dTransData_Modify.ContainsKey(sRxTxArray[3]))
                            {
                                // The type is taken from the first row seen for a key. Later rows
                                // with the same key only add to the byte counts.
                                cfos_transmission_data.t_data data = new cfos_transmission_data.t_data(sRxTxArray[4], Convert.ToInt64(sRxTxArray[7]), Convert.ToInt64(sRxTxArray[8]));
                                dTransData_Modify.Add(sRxTxArray[3], data);
                            }
                            else
                            {
                                // Column 7 feeds tx and column 8 feeds rx. Because t_data is a
                                // class, the dictionary entry is updated in place.
                                dTransData_Modify[sRxTxArray[3]].tx += Convert.ToInt64(sRxTxArray[7]);
                                dTransData_Modify[sRxTxArray[3]].rx += Convert.ToInt64(sRxTxArray[8]);
                            }
                        }
                        catch (Exception e)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A mutable holder for a type label and two 64-bit byte counts. CheckResponse adds to the
        /// counts in place when keys repeat.
        /// </summary>
        public class t_data
        {
            public string type = "Unknown";
            public long tx;
            public long rx;

            public t_data(
                            string _type,
                            long _tx,
                            long _rx
                            )
            {
                type = _type;
                tx = _tx;
                rx = _rx;
            }
        }
    }
}
