namespace cfos_obj
{
    /// <summary>
    /// One network connection the service is bound to, as the service reports it. Link speeds are in
    /// bit/s; open is 1 while the connection is up.
    /// </summary>
    public class stat_info
    {
        public long open;
        public long link_speed_rx;
        public long link_speed_tx;
        public string conn_name = "";
        public string interface_mac = "";
        public string ip_addr = "";
        public string subnet_mask = "";
        public string router_ip = "";
    }
}
