using System.Collections.Generic;

namespace EasyMonitor
{
    /// <summary>
    /// 基站记录文件中解析出的记录
    /// </summary>
    public class MH6401_Record
    {
        /// <summary>
        /// 基站IP
        /// </summary>
        public string IP;
        /// <summary>
        /// 记录列表
        /// </summary>
        public List<MH6401_Item> RecordList = new List<MH6401_Item>();
    }
}
