/*
 * Builds signed, form-encoded query strings for realtime readings and for alarms. Each builder
 * first joins the fields, the app secret and a millisecond timestamp in a fixed key order, then
 * hashes that string with SHA-1. It then rebuilds the same fields without the secret and adds the
 * hash as signature. The result is returned for the caller to send, nothing here performs I/O, and
 * history data yields an empty string.
 */
using System;
using System.Text;
using System.Security;
using System.Security.Cryptography;

namespace HttpUtils
{
    public class TMS_DataPacking : IDataPacking
    {
        private string m_appkey = string.Empty;
        private string m_appsecret = string.Empty;
        private string m_company = "TMS数据对接服务";
        private string m_url = string.Empty;
        private int m_uploadType = 0;
        
        public TMS_DataPacking()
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
        /// Produces the signature as the SHA-1 of the UTF-8 text in 40 lowercase hex digits, with
        /// BitConverter's dash-separated output joined and lowered.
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
            // Milliseconds counted from DateTime.Now.Ticks, which is local time since year 1
            // rather than the Unix epoch. The value is formatted as a double, so a fractional part
            // can appear: 12345678 ticks give "1234.5678".
            TimeSpan ts = new System.TimeSpan(DateTime.Now.Ticks);
            string timespan = ts.TotalMilliseconds.ToString();

            // Keys appear in alphabetical order, and the secret is included only in this signed
            // copy, so changing any key, its order or its number format changes the hash.
            // Temperature and humidity are rounded to one decimal with "0.0" (23.46 becomes 23.5),
            // while power uses default formatting.
            param = "appkey=" + m_appkey + "&appsecret=" + m_appsecret + "&gatherTime=" + gathertime
                + "&humidometerProbe1=" + hp1.ToString("0.0") + "&locationName=" + locationname
                + "&power=" + power + "&thermometerProbe1=" + tp1.ToString("0.0")
                + "&timestamp=" + timespan + "&warehouseNo=" + warehouseno;
            signature = CalcHas1(param);
            param = "appkey=" + m_appkey + "&gatherTime=" + gathertime
                + "&humidometerProbe1=" + hp1.ToString("0.0") + "&locationName=" + locationname
                + "&power=" + power + "&thermometerProbe1=" + tp1.ToString("0.0")
                + "&timestamp=" + timespan + "&warehouseNo=" + warehouseno + "&signature=" + signature;
           
            return param;
        }

        public string UploadAlarmData(string warehouseno, string locationname, 
            string alarmNo, int alarmType, string alarmDate, 
            string alarmContent, int status, string processResult, string processTime)
        {
            string param = string.Empty;
            TimeSpan ts = new System.TimeSpan(DateTime.Now.Ticks);
            string signature = string.Empty;
            string timespan = ts.TotalMilliseconds.ToString();

            param = "alarmContent=" + alarmContent + "&alarmDate=" + alarmDate + "&alarmType=" +
                    alarmType + "&appkey=" + m_appkey + "&appsecret=" + m_appsecret + "&locationName=" + locationname +
                    "&status=" + status + "&timestamp=" + timespan + "&warehouseNo=" + warehouseno;
            // The sent copy drops appsecret and places signature between locationName and status,
            // which keeps alphabetical key order, whereas in the realtime builder the signature is
            // appended at the end.
            signature = CalcHas1(param);
            param = "alarmContent=" + alarmContent + "&alarmDate=" + alarmDate + "&alarmType=" +
                    alarmType + "&appkey=" + m_appkey + "&locationName=" + locationname + "&signature=" + signature +
                    "&status=" + status + "&timestamp=" + timespan + "&warehouseNo=" + warehouseno;

            return param;
        }

        public string UploadHistoryData(string serial, string equipName, string location, string module, string v1, string v2, string status, string createdate)
        {
            return string.Empty;
        }
    }
}
