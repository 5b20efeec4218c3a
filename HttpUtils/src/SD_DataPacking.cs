/*
 * Implements IDataPacking for another upload target, storing the app key, secret, URL and display
 * name in plain settable fields, with UploadType fixed at 0. Its three upload builders return an
 * empty string for any input.
 */
using System;
using System.Text;
using System.Security;
using System.Security.Cryptography;

namespace HttpUtils
{
    public class SD_DataPacking : IDataPacking
    {
        private string m_appkey = string.Empty;
        private string m_appsecret = string.Empty;
        private string m_company = "山东省数据对接服务";
        private string m_url = string.Empty;
        /// <summary>
        /// Exposed only through the UploadType getter, so the value 0 holds for the object's
        /// lifetime.
        /// </summary>
        private int m_uploadType = 0;
        
        public SD_DataPacking()
        {

        }

        public int UploadType
        {
            get { return m_uploadType; }
        }

        /// <summary>
        /// The default Company text is a display name; assigning a new value replaces it for this
        /// instance only.
        /// </summary>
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
        /// SHA-1 over the UTF-8 bytes, returned as 40 lowercase hex characters after BitConverter's
        /// dash-separated pairs are joined.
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
            string json = string.Empty;

            return string.Empty;
        }

        public string UploadAlarmData(string warehouseno, string locationname, 
            string alarmNo, int alarmType, string alarmDate, 
            string alarmContent, int status, string processResult, string processTime)
        {
            return string.Empty;
        }

        /// <summary>
        /// Gives the same empty result whatever the arguments are, null values included.
        /// </summary>
        public string UploadHistoryData(string serial, string equipName, string location, string module, string v1, string v2, string status, string createdate)
        {
            return string.Empty;
        }
    }
}
