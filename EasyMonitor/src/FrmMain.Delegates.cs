using System;
using System.Collections.Generic;
using Module;
using System.Windows.Forms;
using Lauguage;
using Newtonsoft.Json;
using System.Net.Mail;
using Tools;

namespace EasyMonitor
{
    public partial class FrmMain : Form
    {
        #region GPIO
        [FlagsAttribute]
        private enum ExecutionFlag : uint
        {
            /// <summary>
            /// Information about the condition of the system changes
            /// recognized as extraordinary activity. Represented by the ES_SYSTEM_REQUIRED flag.
            ///</summary>
            System = 0x00000001,
            /// <summary>
            /// Display requirement.
            /// Represented by the ES_DISPLAY_REQUIRED flag.
            /// </summary>
            Display = 0x00000002,
            // Requirement flags
            /// <summary>
            /// Uninterrupted. The state is cleared by a subsequent call to
            /// this function that resets the current thread's execution state.
            /// Represented by the ES_CONTINUOUS flag.
            /// </summary>
            Continus = 0x80000000
        }

        #endregion GPIO
        #region 初始化数据
        public static Queue<HistoryDataInfo> SaveDataBuff = new Queue<HistoryDataInfo>();
        public static Queue<AlarmDataInfo> SaveAlarmBuff = new Queue<AlarmDataInfo>();
        #endregion

        private delegate void MH6401_DataDeal(byte[] Buff, uint length, string p);
        private delegate void MH6401_DataError(string p);
        private delegate void ShowRemoteServer_Data(MyControl control, float temp, float humi, bool Online, string lat, string log, DeviceModel.DeviceType module, bool IsLBS);
        private delegate void UpdateEthDevice(byte[] Data, int len, string tag);
        private delegate void UpdateGPSDevice(byte[] Data, int len, string tag);
        private delegate void UpdateUsbDevice(int Addr, int temp, int humi);
        private delegate void degInsertSystemEvent(string title, string contex);
        private delegate void delInsertAlarmEvents(string source, string type, float value, DateTime time);
        private delegate void delNetDevTimeout();
        private delegate void delPlaySound(bool flag);
        private delegate void delRealTimeAvailable(MH6401_RealTime obj);
        private delegate void delSetAlarmStatus(string id, bool status);
        private delegate void delShowSaveStatus(int total, int p, string msg);
        private delegate void delUpdateDeviceIP(string mac, string ip);
        private delegate void showSysStatic();
    }
}
