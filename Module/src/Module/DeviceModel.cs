/*
 * Holds only shared numeric codes, as enums and constants, for device models, sensor kinds, host
 * models, sensor limit flags, communication modes and data sources; there are no methods and no
 * mutable state, so the only rule is that each stored or compared number must keep its value.
 */
namespace Module
{
    /// <summary>
    /// Every type and constant is nested here, so callers write DeviceModel.DeviceType,
    /// DeviceModel.TEMP_TOP and so on.
    /// </summary>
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
            // 以下型号接在原有十种之后，编号依次为 10 起
            AS485,
            ASCSV6COM,
            ASE1,
            ATC_TH_WIFI,
            AutoDoorCom,
            AutoDoorS485,
            Collect,
            CollectDistance,
            Comet_Snow,
            DC_02,
            DIO,
            DTU,
            DefaultLanratorBase,
            DefaultTimer,
            EM710G_10Fatial,
            EM710G_1Fatial,
            ETH,
            ETH_TH,
            Electric,
            Environment,
            Ethernet,
            Ethernet_1,
            GPRS,
            GPS,
            GPS_RCVI,
            HTD,
            HWS21,
            HWSR03,
            HWSR0310,
            HumitureAlarmBox,
            JMBDYB,
            JMBDYBLINE,
            LAN,
            LAN_WIFI,
            Label,
            LanratorMini,
            LanratorSolarSystem,
            LanratorWirelessBase,
            LaxiboxV3,
            MEL101N,
            /// <summary>
            /// This member is 50 in DeviceType, while HostModel.MH6401 is 0, so casting between the
            /// two enums does not match them by name.
            /// </summary>
            MH6401,
            Meter,
            Meter485,
            Modbus,
            MutiCollect,
            PC6000,
            R20,
            RD310,
            RS485,
            RS485_HP,
            SZCGQ,
            SingleMonitor,
            SubDevice,
            T7900,
            TH,
            THD_HM,
            THERMOMETER,
            THRController,
            TH_1,
            TNHS,
            TP400_TH,
            TP501E,
            TP711IRDA,
            Temperature,
            Tempreature_Humidity,
            ThriMonitor,
            Un16Holding03FC,
            VirtualComm,
            Voltage,
            WIFI_HP,
            WIFI_HT,
            WS,
            WSD,
            WSJ,
            /// <summary>
            /// WiFi (90) and Wifi (91) are distinct members because C# names are case-sensitive.
            /// </summary>
            WiFi,
            Wifi,
            XTI_TH,
            YYF,
            一路电表直接安装,
            三路电表直接安装,
            传感器温度,
            传感器温湿度,
            冷冻冷藏型温度记录仪,
            无线节点,
            温度湿度以太网记录仪,
            /// <summary>
            /// The 86 members from AS485 onward run from 10 to 95, so this last one is 95.
            /// </summary>
            电量传感器直接安装,
        }

        /// <summary>
        /// 即时数据显示的传感器类型
        /// </summary>
        public enum SensorType
        {
            /// <summary>
            /// RT is 0 and T is 1.
            /// </summary>
            RT,
            T,
            StdSensor,
            AlienSensor,
            /// <summary>
            /// This name is an alias that shares the value 2 with StdSensor, so turning 2 back into
            /// a name cannot tell the two apart.
            /// </summary>
            温度湿度 = StdSensor
        }   

            /// <summary>
            /// 主机型号
            /// </summary>
            public enum HostModel
            {
                /// <summary>
                /// Values run 0 to 3 in declaration order.
                /// </summary>
                MH6401,
                MS433,
                网络,
                串口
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
            /// <summary>
            /// A flag is tested with a bitwise AND, e.g. (flags &amp; HUMI_BUT) != 0 is true for
            /// 0x09.
            /// </summary>
            public const byte HUMI_BUT = 0x08;

        /// <summary>
        /// 设备通讯方式（DevCommMode 的取值，0 为串口）
        /// </summary>
        public enum DeviceCommModeType
        {
            SERIAL,
            /// <summary>
            /// UDP is 1 and TCP is 2.
            /// </summary>
            UDP,
            TCP
        }

        /// <summary>
        /// 数据来源方式
        /// </summary>
        public static class CommModel
        {
            /// <summary>
            /// These are int constants rather than an enum, and no constant has the value 0.
            /// Because const values are compiled into every assembly that uses them, changing one
            /// means rebuilding those callers.
            /// </summary>
            public const int GPRS = 1;
            public const int Server = 2;
        }
    }
}
