namespace Module
{
    public static class DeviceModel
    {
          /// <summary>
        /// 设备类型
        /// </summary>
        public enum DeviceType
        {
            /// <summary>
            /// Members take the values 0 to 9 in declaration order. Inserting or reordering a
            /// member changes the number behind every member after it.
            /// </summary>
            RS485普通型,
            TCP网络型,
            车载记录仪,
            普通保温箱,
            MH6401C,
            RS485记录型,
            定位保温箱,
            Ax3485Y,
            冷链运输设备,
            露点变送器,
        }

        /// <summary>
        /// 即时数据显示的传感器类型
        /// </summary>
        public enum SensorType
        {
            RT,
            T
        }   

            /// <summary>
            /// 主机型号
            /// </summary>
            public enum HostModel
            {
                MH6401,
                MS433
            }

            /// <summary>
            /// 传感器常量
            /// </summary>
            public const byte TEMP_TOP = 0x01;
            /// <summary>
            /// Together with TEMP_TOP, these are distinct single bits (1, 2, 4, 8), so they can be
            /// OR-ed into one byte. For example, TEMP_TOP | HUMI_BUT = 0x09.
            /// </summary>
            public const byte TEMP_BUT = 0x02;
            public const byte HUMI_TOP = 0x04;
            public const byte HUMI_BUT = 0x08;
    }
}
