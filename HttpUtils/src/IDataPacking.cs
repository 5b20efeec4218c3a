/*
 * Declares the contract that each upload packer implements, along with the shapes used for device
 * readings and device lists exchanged as JSON. A packer carries its credentials, target URL and
 * display name. Each Upload method returns the text to send rather than sending it itself.
 */
using System.Collections.Generic;

namespace HttpUtils
{
    #region 设备数据实传接收

    /// <summary>
    /// Property names are kept exactly as they stand because JavaScriptSerializer matches JSON keys
    /// to property names; renaming one stops that field from being read or written.
    /// </summary>
    public class GspEquipmentData
    {
        public string Name { get; set; }
        public string dt { get; set; }
        public float ch1_t { get; set; }
        public float ch1_r { get; set; }
        public float ch2_t { get; set; }
        public float ch2_r { get; set; }
        public float lng { get; set; }
        public float lat { get; set; }
        public int spd { get; set; }
        public int angle { get; set; }
        public int ver { get; set; }
        public int sta { get; set; }
        public int pow { get; set; }
    }

    public class GspEquipmentRealTime
    {
        public int Pvt { get; set; }
        public string ID { get; set; }
        public string Name { get; set; }
        public int Typ { get; set; }
        public string ET { get; set; }
        public int Sta { get; set; }
        public string UT { get; set; }
        public string FU { get; set; }
        public int SGA { get; set; }
        public int Read { get; set; }
        public int Ctr { get; set; }
        public string Root { get; set; }
    }

    /// <summary>
    /// Wraps a list of device entries together with a status code and a message in one response
    /// object.
    /// </summary>
    public class GspEquipmentResult
    {
        public List<GspEquipmentRealTime> Data { get; set; }
        public int Code { get; set; }
        public string Msg { get; set; }
    }
    #endregion

    public interface IDataPacking
    {
        /// <summary>
        /// Read-only per packer; each implementation here fixes it in a field that has no setter.
        /// </summary>
        int UploadType { get; }

        /// <summary>
        /// 公司名称-用于页面显示
        /// </summary>
        string Company { set; get; }

        string AppKey { set; get; }
        string AppSecret { set; get; }
        string URL { set; get; }

        string UploadRealtime(string warehouseno, string locationname, string gathertime, 
            float tp1, float hp1, float tp2, float hp2, float power);

        string UploadAlarmData(string warehouseno, string locationname,
            string alarmNo, int alarmType, string alarmDate,
            string alarmContent, int status, string processResult, string processTime);

        string UploadHistoryData(string serial, string equipName, string location, string module,
            string v1, string v2, string status, string createdate);
    }
}
