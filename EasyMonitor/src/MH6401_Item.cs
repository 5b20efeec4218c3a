using System;

namespace EasyMonitor
{
    /// <summary>
    /// 基站上的一个传感器读数（实时列表项或一条记录）
    /// Flag: 实时数据 0x80 在线, 0x01 传感器错误, 0x02/0x04/0x08/0x10 温度上限/温度下限/湿度上限/湿度下限;
    /// 记录数据 0x80 报警记录, 0x01/0x02/0x04/0x08 温度上限/温度下限/湿度上限/湿度下限
    /// </summary>
    public class MH6401_Item
    {
        public int Address;
        public byte Flag;
        public float TempValue;
        public float HumiValue;
        public DateTime RecordDate;
    }
}
