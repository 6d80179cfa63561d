/*
 * Sends sync messages over UDP. SendData delivers one UTF-8 text message to a single peer, and
 * BroadcastGroupRoom announces this instance to LocalNetwork; both use SyncCommunicationPort. Each
 * send opens and disposes its own UdpClient, so no socket is kept between calls.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace PellaTia
{
    internal static class CSyncSend
    {
        #region 類別常數定義
        /// <summary>
        /// 類別名稱
        /// </summary>
        private const string ClassName = "CSyncSend";
        #endregion

        #region 函式區
        /// <summary>
        /// Returns null for text that is not an IP address, and callers treat null as "do not
        /// send".
        /// </summary>
        private static IPEndPoint Verify_IPEndPoint(string In_IPAddress, int In_Port)
        {
            IPAddress LocalAddressIP = null;
            if (IPAddress.TryParse(In_IPAddress, out LocalAddressIP))
                return new IPEndPoint(LocalAddressIP, In_Port);
            else return null;
        }

        /// <summary>
        /// 同步數據發送
        /// </summary>
        /// <param name="In_IPAddress"></param>
        /// <param name="In_Data"></param>
        /// <returns></returns>
        internal static bool SendData(string In_IPAddress, string In_Data)
        {
            try
            {
                // An IP string that does not parse makes this return false without logging
                // anything.
                IPEndPoint Tmp_IPEndPoint = Verify_IPEndPoint(In_IPAddress, CSyncData.SyncCommunicationPort);
                if (Tmp_IPEndPoint != null)
                {
                    using (UdpClient Client = new UdpClient())
                    {
                        byte[] Tmp_Bytes = Encoding.UTF8.GetBytes(In_Data);
                        Client.Send(Tmp_Bytes, Tmp_Bytes.Length, Tmp_IPEndPoint);
                    }
                    // True means the datagram was handed to the socket. UDP itself gives no
                    // confirmation of delivery.
                    return true;
                }
            }
            catch (Exception ex)
            {
                CLog.PrintLog(LogType.CRASH, ClassName, "SendData", ex.Message, 90010005);
            }
            return false;
        }

        /// <summary>
        /// 同步發送主機廣播
        /// </summary>
        internal static bool BroadcastGroupRoom()
        {
            try
            {
                // 最後嘗試廣播
                IPEndPoint Tmp_IPEndPoint = Verify_IPEndPoint(CSyncData.LocalNetwork, CSyncData.SyncCommunicationPort);
                if (Tmp_IPEndPoint != null)
                {
                    // Builds the seven-field 0101 announcement, for example
                    // 0101%<ID>%0%Control%PC1%2000036%0. Its last two fields are the version
                    // requirements that CSyncFN checks when the message is received.
                    string Tmp_Data = string.Format(CBaseData.CultureInfoUS, "0101%{0}%{1}%{2}%{3}%{4}%{5}",
                        CSyncData.ID,
                        CSyncData.RunningModeValue,
                        CSyncData.GroupRoomName,
                        CSyncData.MachineName,
                        CSyncData.RequirementPVC,
                        CSyncData.RequirementMVC);
                    using (UdpClient Client = new UdpClient())
                    {
                        byte[] Tmp_Bytes = Encoding.UTF8.GetBytes(Tmp_Data);
                        Client.Send(Tmp_Bytes, Tmp_Bytes.Length, Tmp_IPEndPoint);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                CLog.PrintLog(LogType.CRASH, ClassName, "SendData", ex.Message, 90010006);
            }
            return false;
        }

        #endregion
    }
}
