using System;
using System.Management;

namespace MysticLight2
{
    /// <summary>
    /// 主板
    /// </summary>
    public struct WMI_MB
    {
        /// <summary>
        /// MB 厂商
        /// </summary>
        public string Manufacturer { get; set; }
        /// <summary>
        /// MB 产品
        /// </summary>
        public string Product { get; set; }
        /// <summary>
        /// MB 版本
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// MB 芯片组
        /// </summary>
        public string Chipest_Type { get; set; }
        /// <summary>
        /// MB 市场
        /// </summary>
        public string Market { get; set; }


    }



}
