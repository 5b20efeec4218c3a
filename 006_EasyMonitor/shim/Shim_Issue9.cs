// SCAFFOLD (temporary; replaced by the real classes of issue 9; delete this file then)
using System.Collections.Generic;
using System.Windows.Forms;
using Module;
namespace EasyMonitor
{
    public class MH6401
    {
        public delegate void RecordData(MH6401_Record record, bool last);
        public delegate void RealTimeData(MH6401_RealTime data);
        public delegate void MessageSynchronization(byte id, string ip, string msg);
        public delegate void Progress(string ip, uint total, uint point);
        public event RecordData RecordDataAvailable;
        public event RealTimeData RealTimeAvailable;
        public event MessageSynchronization Master_OffLine, ErrorMessage, Complete;
        public event Progress DownloadProgress;
        public MH6401(string ip, int port, int timeout) { }
        public void Run() { throw new System.NotImplementedException(); }
        public void Download() { throw new System.NotImplementedException(); }
    }
    public class MH6401_Item { public int Address; public byte Flag; public float TempValue, HumiValue; public System.DateTime RecordDate; }
    public class MH6401_RealTime { public string IP; public bool PowerFlag; public List<MH6401_Item> ClistList = new List<MH6401_Item>(); }
    public class MH6401_Record { public string IP; public List<MH6401_Item> RecordList = new List<MH6401_Item>(); }
    public class FrmAddMasterHost : Form
    {
        public DeviceModel.HostModel GetHostModel { get { throw new System.NotImplementedException(); } }
        public MasterHostInfo MasterHost { get { throw new System.NotImplementedException(); } }
        public Host433Info Host433 { get { throw new System.NotImplementedException(); } }
    }
}
