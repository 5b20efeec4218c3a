/*
 * Implements IDataPacking for one upload target, holding its app key, secret, URL and display name
 * in plain settable fields. UploadType is fixed at 1, while the other packers in this library use
 * 0. The upload builders read neither the credentials nor the sensor values: UploadRealtime
 * returns the same fixed text for any input, and the alarm and history builders return an empty
 * string.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace HttpUtils
{
    public class FS_DataPacking : IDataPacking
    {
        private string m_appkey = string.Empty;
        private string m_appsecret = string.Empty;
        private string m_company = "广东佛山数据对接服务";
        private string m_url = string.Empty;
        /// <summary>
        /// Exposed only through the UploadType getter, which has no setter, so the value 1 holds
        /// for the object's lifetime.
        /// </summary>
        private int m_uploadType = 1;

        public FS_DataPacking()
        {

        }

        public int UploadType
        {
            get { return m_uploadType; }
        }

        public string Company
        {
            get { return m_company; }
            set { m_company = value; }
        }

        public string URL
        {
            get { return m_url; }
            set { m_url = value; }
        }

        public string AppKey
        {
            get { return m_appkey; }
            set { m_appkey = value; }
        }

        public string AppSecret
        {
            get { return m_appsecret; }
            set { m_appsecret = value; }
        }

        /// <summary>
        /// Returns the SHA-1 digest of the UTF-8 bytes as 40 lowercase hex characters; BitConverter
        /// yields dash-separated pairs such as AB-CD, and the dashes are stripped before lowering.
        /// </summary>
        private string CalcHas1(string str)
        {
            SHA1CryptoServiceProvider sha1CSP = new SHA1CryptoServiceProvider();
            byte[] data = System.Text.Encoding.UTF8.GetBytes(str);
            byte[] hash = sha1CSP.ComputeHash(data);
            sha1CSP.Clear();
            sha1CSP.Dispose();
            return BitConverter.ToString(hash).Replace("-", "").ToLower();
        }

        public string UploadRealtime(
            string warehouseno, string locationname, string gathertime,
            float tp1, float hp1, float tp2, float hp2, float power)
        {
            string param = string.Empty;
            string signature = string.Empty;

            param = "insert into ";

            return param;
        }

        public string UploadAlarmData(string warehouseno, string locationname,
            string alarmNo, int alarmType, string alarmDate,
            string alarmContent, int status, string processResult, string processTime)
        {
            return string.Empty;
        }

        public string UploadHistoryData(string serial, string equipName, string location, string module, string v1, string v2, string status, string createdate)
        {
            return string.Empty;
        }
    }
}
