/*
 * Runs the UDP listener on its own thread. Start replaces any running listener; BaseServer opens
 * firewall rules, binds the communication port on all addresses and hands each accepted datagram
 * to CBaseFN.Run_FN on a task; Stop removes the rules, closes the socket and clears the shared
 * fields. The loop runs while CBaseData.IsRunning holds, and drops datagrams from the machine's
 * own addresses and, during a session, from any host other than the session host.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace PellaTia
{
    public static class CBaseServer
    {
        private static string ClassName = "CBaseServer";

        private static Thread Thread_UDP_Server = null;
        private static ThreadStart ThreadStart_UDP_Server = null;

        private static Socket Server_Socket = null;
        private static IPEndPoint Server_IPEndPoint = null;
        private static EndPoint Remote_EndPoint = null;

        public static void Debug()
        {
            Console.WriteLine("Debug");
        }

        internal static bool ServerRunning
        {
            // True only while the listener thread exists and is alive.
            get { return (Thread_UDP_Server == null ? false : Thread_UDP_Server.IsAlive); }
        }

        internal static void Start()
        {
            Stop();
            ThreadStart_UDP_Server = new ThreadStart(BaseServer);
            Thread_UDP_Server = new Thread(ThreadStart_UDP_Server);
            Thread_UDP_Server.Start();
        }

        internal static void Stop()
        {
            CNetwork.Firewall(false, "Mystic Light Server", CBaseData.CommunicationPort, "udp");
            CNetwork.FirewallICMP(false);
            if (Server_Socket != null)
            {
                // Closing the socket makes a ReceiveFrom blocked in the listener throw, which ends
                // that wait.
                Server_Socket.Close();
                Server_Socket.Dispose();
                Server_Socket = null;
            }

            // BaseServer's outer catch calls Stop on the listener thread itself, and the interrupt
            // is skipped in that case.
            if (Thread_UDP_Server != null && Thread_UDP_Server != Thread.CurrentThread)
            {
                Thread_UDP_Server.Interrupt();
                Thread.CurrentThread.Join(1000);
            }
            Thread_UDP_Server = null;

            ThreadStart_UDP_Server = null;
            Server_IPEndPoint = null;
            Remote_EndPoint = null;
        }

        private static void BaseServer()
        {
            try
            {
                int _ErrorCount = 0;

                // Each datagram is read into this 10240-byte buffer, cleared before every receive.
                byte[] _ReceiveData = new byte[10240];
                int _RecLength = 0;

                string _ReceiveBuffer = "";
                CNetwork.FirewallICMP(true);
                CNetwork.Firewall(true, "Mystic Light Server", CBaseData.CommunicationPort, "udp");
                Server_IPEndPoint = new IPEndPoint(IPAddress.Any, CBaseData.CommunicationPort);
                Remote_EndPoint = new IPEndPoint(IPAddress.Any, 0);
                Server_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                Thread.CurrentThread.Join(1000);
                Server_Socket.Bind(Server_IPEndPoint);
                CLog.PrintLog(LogType.PASS, ClassName, "Define", "Completed.", 0);

                // In mode 0 or below the method returns after binding, leaving the socket open
                // until Stop.
                if (CCLED.RegEMControl <= 0)
                    return;

                while (CBaseData.IsRunning)
                {
                    try
                    {
                        #region ReceiveData

                        Array.Clear(_ReceiveData, 0, _ReceiveData.Length);
                        _RecLength = Server_Socket.ReceiveFrom(_ReceiveData, ref Remote_EndPoint);

                        _ReceiveBuffer = Encoding.UTF8.GetString(_ReceiveData, 0, _RecLength).Trim();
                        Struct_RequestData _RequestData = new Struct_RequestData();
                        _RequestData.RemoteHostIP = (Remote_EndPoint as IPEndPoint).Address.ToString();

                        if (CBaseData.LocalAddress.Contains(_RequestData.RemoteHostIP))
                            continue;

                        if (!string.IsNullOrWhiteSpace(CBaseData.MobileConnectHost) && !CBaseData.MobileConnectHost.Equals(_RequestData.RemoteHostIP))
                            continue;

                        _RequestData.Data = _ReceiveBuffer;

                        // _RequestData is declared inside the loop, so each task gets the request
                        // from its own iteration.
                        Task.Factory.StartNew(() => CBaseFN.Run_FN(_RequestData));

                        #endregion
                    }
                    #region UDPListener_ReceiveData

                    catch (Exception e)
                    {
                        CLog.PrintLog(LogType.CRASH, ClassName, "ReceiveData", e.Message, 90010003);
                        _ErrorCount++;
                        Thread.Sleep(1000);
                        // Each failed receive waits a second; from the sixth failure on the mode
                        // is set to 0, while the loop continues until IsRunning turns false.
                        if (_ErrorCount > 5)
                            CCLED.RegEMControl = 0;
                    }

                    #endregion
                }
            }
            #region UDPServer

            catch (Exception e)
            {
                // Setup failures such as a bind error stop the server and are logged.
                Stop();
                CLog.PrintLog(LogType.CRASH, ClassName, "Define", e.Message, 90010004);
            }

            #endregion
        }
    }
}
