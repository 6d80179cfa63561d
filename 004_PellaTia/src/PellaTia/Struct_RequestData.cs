/*
 * Carries one received datagram from CSyncServer to CSyncFN: the sender's IP as text and the
 * trimmed UTF-8 message. As a struct it is copied when it is passed into the parsing task.
 */
namespace PellaTia
{
    /// <summary>
    /// 請求數據結構
    /// </summary>
    public struct Struct_RequestData
    {
        string m_RemoteHostIP;
        string m_Data;

        public string RemoteHostIP
        {
            get
            {
                return m_RemoteHostIP;
            }
            set
            {
                m_RemoteHostIP = value;
            }
        }

        public string Data
        {
            get
            {
                return m_Data;
            }
            set
            {
                m_Data = value;
            }
        }
    }
}
