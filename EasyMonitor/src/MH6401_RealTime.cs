using System.Collections.Generic;

namespace EasyMonitor
{
    /// <summary>
    /// 基站实时数据（0x55 0x57 的应答）
    /// </summary>
    public class MH6401_RealTime
    {
        /// <summary>
        /// 基站IP
        /// </summary>
        public string IP;
        /// <summary>
        /// 电源报警（应答第1字节bit7）
        /// </summary>
        public bool PowerFlag;
        /// <summary>
        /// 基站上的传感器列表
        /// </summary>
        public List<MH6401_Item> ClistList = new List<MH6401_Item>();
    }
}
