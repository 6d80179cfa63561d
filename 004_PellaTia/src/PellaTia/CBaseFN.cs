/*
 * Handles one UDP request from a phone: the text is split on '#' into command, session ID, client
 * version and payload, and the command decides whether to answer with machine details or the
 * account picture, open a session, answer a keep-alive, close the session or save LED data.
 * Session state lives in CBaseData.ID and MobileConnectHost plus the last-activity ticks here, and
 * opening or closing a session switches CCLED.RegEMControl between 1 and 2.
 */
using SyncData;
using System;

namespace PellaTia
{
    public static class CBaseFN
    {
        private static string ClassName = "CBaseFN";

        /// <summary>
        /// Ticks of the last A201 or A202 from the session host; zero when no session is open.
        /// </summary>
        private static long MobileLifeTicks = 0;

        public static void Debug()
        {
            Console.WriteLine("Debug");
        }

        internal static void Run_FN(Struct_RequestData In_RequestData_Data)
        {
            string In_IPAddress = In_RequestData_Data.RemoteHostIP;
            string Data = In_RequestData_Data.Data;
            string[] dataList = Data.Split(new char[] { '#' });
            try
            {
                // 45000000 ticks is 4.5 seconds; a session with no keep-alive for longer is closed
                // before this request is handled, and the A203 notice goes to the current sender.
                if (!string.IsNullOrWhiteSpace(CBaseData.ID) && DateTime.Now.Ticks - MobileLifeTicks > 45000000)
                {
                    CBaseSend.SendData(In_IPAddress, string.Format(CBaseData.CultureInfoUS, "A203#{0}#{1}", CBaseData.ID, CBaseData.PCVersion));
                    CBaseData.MobileConnectHost = "";
                    CBaseData.ID = "";
                    MobileLifeTicks = 0;
                    CCLED.RegEMControl = 2;
                }

                // Needs at least three fields and a version of 107 or more; a non-numeric version
                // throws and gets A903, while short or older requests get A901.
                if (dataList != null && dataList.Length > 2 && Convert.ToInt32(dataList[2]) >= CBaseData.RequirementMVC)
                {
                    switch (dataList[0])
                    {
                        case "A101":
                            // Info and picture go out only while no session is open, so the ID
                            // field in these replies is empty.
                            if (string.IsNullOrWhiteSpace(CBaseData.ID))
                                CBaseSend.SendData(In_IPAddress, string.Format(CBaseData.CultureInfoUS, "A101#{0}#{1}#{2}#{3}#{4}", CBaseData.ID, CBaseData.PCVersion, CBaseData.MachineName, CBaseData.StyleTableData, CBaseData.StyleTableString));
                            break;
                        case "A102":
                            if (string.IsNullOrWhiteSpace(CBaseData.ID) && CBaseData.AccountTile != null)
                                CBaseSend.SendData(In_IPAddress, string.Format(CBaseData.CultureInfoUS, "A102#{0}#{1}", CBaseData.ID, CBaseData.PCVersion), CBaseData.AccountTile);
                            break;
                        case "A201":
                            // Opens a session only if none exists, binding it to the sender's
                            // address and a fresh random ID.
                            if (string.IsNullOrWhiteSpace(CBaseData.ID))
                            {
                                MobileLifeTicks = DateTime.Now.Ticks;
                                CBaseData.MobileConnectHost = In_IPAddress;
                                CBaseData.ID = CAPI.GetRandomID();
                                CBaseSend.SendData(In_IPAddress, string.Format(CBaseData.CultureInfoUS, "A201#{0}#{1}", CBaseData.ID, CBaseData.PCVersion));
                                CCLED.RegEMControl = 1;
                            }
                            break;
                        case "A202":
                            // Keep-alive and close both require the sender to match the session's
                            // ID and address.
                            if (dataList[1].Equals(CBaseData.ID) && In_IPAddress.Equals(CBaseData.MobileConnectHost))
                            {
                                MobileLifeTicks = DateTime.Now.Ticks;
                                CBaseSend.SendData(In_IPAddress, string.Format(CBaseData.CultureInfoUS, "A202#{0}#{1}#{2}#{3}", CBaseData.ID, CBaseData.PCVersion, CBaseData.MachineName, CCLED.EMSettingData));
                            }
                            break;
                        case "A203":
                            if (dataList[1].Equals(CBaseData.ID) && In_IPAddress.Equals(CBaseData.MobileConnectHost))
                            {
                                CBaseData.MobileConnectHost = "";
                                CBaseData.ID = "";
                                MobileLifeTicks = 0;
                                CCLED.RegEMControl = 2;
                            }
                            break;
                        case "A301":
                            // Needs a fourth field; without one the index throws and the reply is
                            // A903.
                            if (!string.IsNullOrWhiteSpace(CBaseData.ID) && dataList[1].Equals(CBaseData.ID) && In_IPAddress.Equals(CBaseData.MobileConnectHost))
                                CLEDParser.SaveMobileData(dataList[3].Split(new char[] { '|' }));
                            break;
                        default:
                            CBaseSend.SendData(In_IPAddress, "A902");
                            break;
                    }
                    return;
                }
                CBaseSend.SendData(In_IPAddress, "A901");
            }
            catch (Exception e)
            {
                CBaseSend.SendData(In_IPAddress, "A903");
                CLog.PrintLog(LogType.CRASH, ClassName, "Run_FN", e.Message, 90019999);
            }
        }
    }
}
