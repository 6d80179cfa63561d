/*
 * Describes one peer instance as known from sync messages: its ID, the IP seen by the socket,
 * group name, machine name and running mode. CSyncFN creates and updates these objects in the
 * host, user and invite lists of CSyncData, always matching entries by ID.
 */
namespace PellaTia
{
    /// <summary>
    /// 聯機主機資料信息類別
    /// </summary>
    public class SyncHostInfo
    {

        private string m_ID;
        private string m_HostIP;
        private string m_GroupRoomName;
        private string m_MachineName;
        /// <summary>
        /// Filled from the hex status field of incoming messages. It is set locally to Connected,
        /// Invitation or WaitInvitation when an entry is added to the user or invite buffer.
        /// </summary>
        private EnumRunningMode m_RunningStatus;
        /// <summary>
        /// Defaults to 0, and Init also sets it to 0 explicitly for the local entries.
        /// </summary>
        private long m_RoundtripTime = 0;
        /// <summary>
        /// CSyncFN resets it to 0 whenever a matching message arrives from the peer.
        /// </summary>
        private int m_CheckStatus = 0;

        /// <summary>
        /// 軟件ID資料
        /// </summary>
        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        /// <summary>
        /// 軟件IP資料
        /// </summary>
        public string HostIP
        {
            get { return m_HostIP; }
            set { m_HostIP = value; }
        }

        /// <summary>
        /// 軟件群組名稱資料
        /// </summary>
        public string GroupRoomName
        {
            get { return m_GroupRoomName; }
            set { m_GroupRoomName = value; }
        }

        /// <summary>
        /// 軟件主機名稱
        /// </summary>
        public string MachineName
        {
            get { return m_MachineName; }
            set { m_MachineName = value; }
        }

        /// <summary>
        /// 軟件運行狀態數據資料
        /// </summary>
        public EnumRunningMode RunningStatus
        {
            get { return m_RunningStatus; }
            set { m_RunningStatus = value; }
        }

        /// <summary>
        /// 軟件的Ping值
        /// </summary>
        public long RoundtripTime
        {
            get { return m_RoundtripTime; }
            set { m_RoundtripTime = value; }
        }

        /// <summary>
        /// 軟件檢查值
        /// </summary>
        public int CheckStatus
        {
            get { return m_CheckStatus; }
            set { m_CheckStatus = value; }
        }
    }
}
