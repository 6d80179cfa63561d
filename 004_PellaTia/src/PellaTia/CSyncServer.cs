/*
 * Runs the UDP receiver for sync messages on a dedicated thread. Start first tears down any
 * previous server through Stop, then starts SyncServer. SyncServer opens local firewall rules,
 * binds to SyncCommunicationPort on every interface, and loops receiving datagrams, handing each
 * one to CSyncFN.Run_FN on a task. Stop closes the socket and firewall rules and clears the static
 * thread reference. The loop checks that reference, so an old thread exits once it is replaced or
 * cleared.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace PellaTia
{
    public static class CSyncServer
    {
        #region 類別常數定義

        /// <summary>
        /// 類別名稱
        /// </summary>
        private const string ClassName = "CSyncServer";

		/// <summary>
        /// Server 服務執行緒
        /// </summary>
        private static Thread Thread_UDP_Server = null;

        /// <summary>
        /// Server 服務執行緒用參數
        /// </summary>
        private static ThreadStart ThreadStart_UDP_Server = null;
		
        /// <summary>
        /// Server 服務 
        /// </summary>
        private static Socket Server_Socket = null;

        /// <summary>
        /// Server 端IP 設定定義
        /// </summary>
        private static IPEndPoint Server_IPEndPoint = null;

        /// <summary>
        /// 接收遠端IP端定義
        /// </summary>
        private static EndPoint Remote_EndPoint = null;

        #endregion

        #region 供測試除錯用，正式版需遮蔽程式碼
        /// <summary>
        /// Debug 測試用
        /// </summary>
        public static void Debug()
        {
            Console.WriteLine("Debug");
        }
        #endregion

        #region 排程函式區 Start 
        /// <summary>
        /// 開始 Module 排程服務
        /// </summary>
        public static void Start()
        {
            // 檢查基本設定是否正確
            Stop();
            // Without an ID from CSyncData.Init, no thread is started and error 90010002 is
            // logged.
            if (string.IsNullOrWhiteSpace(CSyncData.ID)) CLog.PrintLog(LogType.ERROR, ClassName, "Start()", "Initialize CCurrent.ID Error", 90010002);
            else
            {
                // 啟動服務
                ThreadStart_UDP_Server = new ThreadStart(SyncServer);
                Thread_UDP_Server = new Thread(ThreadStart_UDP_Server);
                Thread_UDP_Server.Start();
            }
        }
        #endregion

        #region 排程函式區 Stop
        /// <summary>
        /// 停止 Module 排程服務
        /// </summary>
        public static void Stop()
        {
            // Removes the firewall rules opened by SyncServer. Start runs Stop first, so each
            // start begins from a closed state.
            CNetwork.Firewall(false, "Mystic Light Party Sync Server", CSyncData.SyncCommunicationPort, "udp");
            CNetwork.FirewallICMP(false);

            if (Server_Socket != null)
            {
                // Closing the socket makes a blocked ReceiveFrom throw, which is how the receive
                // loop wakes up. The loop then sees its thread reference cleared and ends.
                Server_Socket.Close();
                Server_Socket.Dispose();
            }
            // Interrupt takes effect only while the thread is in a wait, sleep or join state.
            if (Thread_UDP_Server != null) Thread_UDP_Server.Interrupt();
            Server_Socket = null;
            Thread_UDP_Server = null;
            ThreadStart_UDP_Server = null;
            Server_IPEndPoint = null;
            Remote_EndPoint = null;
        }
        #endregion

        #region 內部函式區 SyncServer()
        /// <summary>
        /// Module 接收執行函式
        /// </summary>
        private static void SyncServer()
        {
            try
            {
                Byte[] Receive_bytes = new Byte[10240]; // Server 端接收數據緩存
                int receive_length = 0;                 // Server 端接收數據長度
                string receive_Text = "";				// Server 端接收數據轉換為字串

                // 開放本地udp防火牆
                CNetwork.FirewallICMP(true);
                CNetwork.Firewall(true, "Mystic Light Party Sync Server", CSyncData.SyncCommunicationPort, "udp");
                Server_IPEndPoint = new IPEndPoint(IPAddress.Any, CSyncData.SyncCommunicationPort);
                Remote_EndPoint = new IPEndPoint(IPAddress.Any, 0);
                Socket m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                Server_Socket = m_Socket;
                m_Socket.Bind(Server_IPEndPoint);
                CLog.PrintLog(LogType.PASS, ClassName, "Define", "Completed.", 0);

                // Keeps running until CSyncData.IsRunning is false, or until Stop or a new Start
                // has replaced the static thread reference.
                while (CSyncData.IsRunning && Thread_UDP_Server == Thread.CurrentThread)
                {
                    try
                    {
                        Array.Clear(Receive_bytes, 0, Receive_bytes.Length);
                        // Blocks until a datagram arrives, then fills Remote_EndPoint with its
                        // sender.
                        receive_length = m_Socket.ReceiveFrom(Receive_bytes, ref Remote_EndPoint);
                        receive_Text = System.Text.Encoding.UTF8.GetString(Receive_bytes, 0, receive_length).Trim();
                        // A fresh struct is declared inside the loop for each datagram, so each
                        // task captures its own copy. The check below drops this machine's own
                        // 0101 broadcast coming back. Every other message, including self-sent
                        // messages with other commands, is parsed on a separate task so receiving
                        // continues.
                        Struct_RequestData m_RequestData = new Struct_RequestData();

                        // 接收數據來源主機IP
                        m_RequestData.RemoteHostIP = ((IPEndPoint)Remote_EndPoint).Address.ToString();

                        // 接收數據
                        m_RequestData.Data = receive_Text;

                        // 建立另一執行緒去解析資料，並讓伺服器可繼續接收資料
                        if (!(m_RequestData.RemoteHostIP.Equals(CSyncData.LocalAddress) && m_RequestData.Data.IndexOf("0101") == 0))
                            Task.Factory.StartNew(() => { CSyncFN.Run_FN(m_RequestData); });
                    }
                    catch (Exception ex)
                    {
                        // A failed receive, including the exception caused by Stop closing the
                        // socket, is logged with code 90010003, and then the loop condition is
                        // checked again.
                        CLog.PrintLog(LogType.CRASH, ClassName, "ReceiveData", ex.Message, 90010003);
                    }
                }
            }
            catch (Exception ex)
            {
                // A setup failure, such as the port already being bound, stops the server only if
                // this thread is still the registered one. This way an older thread never tears
                // down a newer server.
                if (Thread_UDP_Server == Thread.CurrentThread) Stop();
                CLog.PrintLog(LogType.CRASH, ClassName, "Define", ex.Message, 90010004);
            }
        }
        #endregion
    }
}
