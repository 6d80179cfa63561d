/*
 * Sends one UDP datagram to a device on the fixed communication port, either as UTF-8 text or as a
 * text header followed by raw bytes. It returns true once sent and false for an unparseable
 * address or an exception, which is logged.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace PellaTia
{
    public static class CBaseSend
    {
        private static string ClassName = "CBaseSend";

        private static IPEndPoint Verify_IPEndPoint(string In_IPAddress, int In_Port)
        {
            IPAddress _IP;
            return IPAddress.TryParse(In_IPAddress, out _IP) ? new IPEndPoint(_IP, In_Port) : null;
        }

        internal static bool SendData(string In_IPAddress, string In_Data, byte[] In_BinraryData = null)
        {
            try
            {
                IPEndPoint _IPEndPoint = Verify_IPEndPoint(In_IPAddress, CBaseData.CommunicationPort);
                if (_IPEndPoint != null)
                {
                    using (UdpClient _Client = new UdpClient())
                    {
                        byte[] _SendData = null;
                        if (In_BinraryData == null)
                        {
                            _SendData = Encoding.UTF8.GetBytes(In_Data);
                            _Client.Send(_SendData, _SendData.Length, _IPEndPoint);
                        }
                        else
                        {
                            // The header length counts its own digits: "A102##1000703" is 13
                            // characters, plus 2 separators is 15, plus 2 digits is 17, and
                            // "A102##1000703#17#" is 17 long, so the binary data starts at offset
                            // 17. That offset equals the byte count only for an ASCII header.
                            int _TotalDataLength = In_Data.Length + 2;
                            _TotalDataLength += _TotalDataLength.ToString().Length;

                            _SendData = new byte[_TotalDataLength + In_BinraryData.Length];
                            In_Data += "#" + _TotalDataLength + "#";
                            Encoding.UTF8.GetBytes(In_Data).CopyTo(_SendData, 0);
                            In_BinraryData.CopyTo(_SendData, _TotalDataLength);

                            _Client.Send(_SendData, _SendData.Length, _IPEndPoint);
                        }
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                CLog.PrintLog(LogType.CRASH, ClassName, "SendData", e.Message, 90010005);
            }
            return false;
        }
    }
}
