/*
 * Plain holder for a user entry: ID, IP address, display name and a selection flag. The setters
 * store values without any checks.
 */
namespace PellaTia
{
    /// <summary>
    /// 聯機用戶資料信息類別
    /// </summary>
    public class SyncUserInfo
    {
        private string m_ID;
        private string m_HostIP;
        private string m_DisplayName;
        /// <summary>
        /// A boolean selection flag that starts false, unlike SyncHostInfo.CheckStatus, which is an
        /// int counter.
        /// </summary>
        private bool m_CheckStatus = false;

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
        /// 軟件顯示名稱資料
        /// </summary>
        public string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }

        /// <summary>
        /// 主體是否選取該目標
        /// </summary>
        public bool CheckStatus
        {
            get { return m_CheckStatus; }
            set { m_CheckStatus = value; }
        }
    }
}
