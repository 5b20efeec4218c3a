/*
 * Packs readings for another upload target into signed requests. UploadHistoryData returns data:
 * it signs a parameter string that holds the app secret and a millisecond timestamp, stores a
 * per-call URL made of the base URL, app key, timestamp and signature, and returns a JSON body
 * with the reading. Callers therefore set URL first, then call UploadHistoryData, then read URL to
 * get the matching address. The realtime and alarm builders compute similar strings but return an
 * empty string.
 */
using System;
using System.Linq;
using System.Text;
using System.Security;
using System.Security.Cryptography;

namespace HttpUtils
{
    public class ZY_DataPacking : IDataPacking
    {
        private string m_appkey = string.Empty;
        private string m_appsecret = string.Empty;
        private string m_company = "示例物流数据对接服务";
        private string m_url = string.Empty;
        /// <summary>
        /// Base address that UploadHistoryData extends; m_url itself is overwritten on every
        /// history call.
        /// </summary>
        private string m_baseUrl = string.Empty;
        private int m_uploadType = 0;
        
        public ZY_DataPacking()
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
            // Assigning resets both fields, so writing back a URL read after UploadHistoryData
            // would turn that signed path into the new base.
            set { m_url = value; m_baseUrl = value; }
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
            TimeSpan ts = new System.TimeSpan(DateTime.Now.Ticks);
            string signature = string.Empty;
            // The cast to long drops the fractional milliseconds, so 12345678 ticks give 1234; the
            // count runs from year 1 in local time, not from the Unix epoch.
            long timespan = (long)ts.TotalMilliseconds;
            StringBuilder json = new StringBuilder();

            json.Append("{\"code\":\"" + warehouseno + "\",");
            json.Append("\"time\":\"" + gathertime + "\",");
            json.Append("\"power\":100,");
            json.Append("\"signal\":5,");
            json.Append("\"temperature\":" + tp1.ToString("0.0") + ",");
            json.Append("\"humidity\":" + hp1.ToString("0.0") + "}");
            param = "appkey=" + m_appkey + "&appsecret=" + m_appsecret + "&code=" + warehouseno
                + "&humidity=" + hp1.ToString("0.0") + "&power=" + 0 + "&signal=" + 0
                + "&temperature=" + tp1.ToString("0.0") + "&time=" + gathertime
                + "&timestamp=" + timespan.ToString();

            return string.Empty;
        }

        public string UploadAlarmData(string warehouseno, string locationname, 
            string alarmNo, int alarmType, string alarmDate, 
            string alarmContent, int status, string processResult, string processTime)
        {
            string param = string.Empty;
            TimeSpan ts = new System.TimeSpan(DateTime.Now.Ticks);
            string signature = string.Empty;
            // Kept as a double string here, unlike the whole-number long used by the other two
            // builders.
            string timespan = ts.TotalMilliseconds.ToString();

            param = "alarmContent=" + alarmContent + "&alarmDate=" + alarmDate + "&alarmType=" +
                    alarmType + "&appkey=" + m_appkey + "&appsecret=" + m_appsecret + "&locationName=" + locationname +
                    "&status=" + status + "&timestamp=" + timespan + "&warehouseNo=" + warehouseno;
            signature = CalcHas1(param);
            param = "alarmContent=" + alarmContent + "&alarmDate=" + alarmDate + "&alarmType=" +
                    alarmType + "&appkey=" + m_appkey + "&locationName=" + locationname + "&signature=" + signature +
                    "&status=" + status + "&timestamp=" + timespan + "&warehouseNo=" + warehouseno;

            return string.Empty;
        }

        /// <summary>
        /// serial,设备名称、存放位置、模块名称、温度、湿度、状态、数据时间
        /// </summary>
        /// <param name="serial"></param>
        /// <param name="equipName"></param>
        /// <param name="location"></param>
        /// <param name="module"></param>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <param name="status"></param>
        /// <param name="createdate"></param>
        /// <returns></returns>
        public string UploadHistoryData(string serial, string equipName, string location, string module, string v1, string v2, string status, string createdate)
        {
            string param = string.Empty;
            string json = string.Empty;
            string challenge = string.Empty;
            TimeSpan ts = new System.TimeSpan(DateTime.Now.Ticks);
            string signature = string.Empty;
            // The same whole-millisecond value goes into both the signed string and the URL, so
            // the two agree within one call.
            long timespan = (long)ts.TotalMilliseconds;
            StringBuilder state = new StringBuilder();

            // Signed fields are in alphabetical order, with power fixed at 100 and signal at 5 to
            // match the constants in the JSON body below; v1 and v2 go in as given, unrounded, so
            // the body and the signature carry identical text.
            param = "appkey=" + m_appkey + "&appsecret=" + m_appsecret + "&code=" + serial + "&humidity=" + v2 + "&power=" + 100 + "&signal=" + 5
                    + "&temperature=" + v1 + "&time=" + createdate + "&timestamp=" + timespan.ToString();
            signature = CalcHas1(param);

            // URL is rebuilt from the base URL on every call, so it holds only one path suffix.
            m_url = m_baseUrl + "/" + m_appkey + "/" + timespan.ToString() + "/" + signature;

            // v1 and v2 are inserted unquoted as JSON numbers, so they must already be numeric
            // text; serial and createdate are quoted without escaping, so they must contain no
            // double quote or backslash for the body to stay valid JSON.
            state.Append("{\"code\":\"" + serial + "\",");
            state.Append("\"time\":\"" + createdate + "\",");
            state.Append("\"power\":100,");
            state.Append("\"signal\":5,");
            state.Append("\"temperature\":" + v1 + ",");
            state.Append("\"humidity\":" + v2 + "}");

            return state.ToString();
        }
    }
}
