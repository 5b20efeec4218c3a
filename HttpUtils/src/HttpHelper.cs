/*
 * Sends a POST body to a URL and turns the reply into a Result. Request sends form-encoded text
 * and returns only the ResultCode, while RequestToObj sends JSON and returns the whole
 * deserialized object. Both record in a shared static flag whether the last response arrived
 * without a WebException, and both swallow other failures inside the request so that callers get a
 * parsed value instead of an exception. Parsing goes through JsonHelper.ScriptDeSerializer.
 */
using System;
using System.Text;

using System.Net;
using System.IO;

namespace HttpUtils
{
    /// <summary>
    /// http帮助类
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// Shared by both request methods and all callers. It reflects only the most recent call
        /// that reached GetResponse, and it is left unchanged when a request fails earlier, for
        /// instance while opening the request stream.
        /// </summary>
        private static bool mserviceworking = false;

        public static bool ServiceWorking
        {
            get { return mserviceworking; }
        }

        /// <summary>
        /// POST请求
        /// </summary>
        /// <param name="strURL"></param>
        /// <param name="strParam">串（http编码）：appkey=2&amp;appsecret=dslfakl&amp;askjf=ffff
        /// json:{"appkey":1, "appsecret":"00999999","key3":"00999999", "key4":"3"}</param>
        /// <returns>返回响应中的结果码</returns>
        public static int Request(string strURL, string strParam)
        {
            string content = string.Empty;
            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(strURL);
                var encoding = Encoding.UTF8;
                var encoded = encoding.GetBytes(strParam);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentLength = encoded.Length;
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";

                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(encoded, 0, encoded.Length);
                    stream.Close();
                }

                HttpWebResponse httpWebResponse;

                // HttpWebRequest throws WebException for HTTP error statuses, and ex.Response then
                // still carries the reply, so its body is read and parsed the same way. When there
                // is no reply at all, the cast gives null, reading its stream throws, the outer
                // catch swallows that and content stays empty.
                try
                {
                    httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    mserviceworking = true;
                }
                catch (WebException ex)
                {
                    httpWebResponse = (HttpWebResponse)ex.Response;
                    mserviceworking = false;
                }

                using (var sr = new StreamReader(httpWebResponse.GetResponseStream(), encoding))
                {
                    content = sr.ReadToEnd();
                }

                if (httpWebResponse != null)
                    httpWebResponse.Close();
            }
            catch (Exception)
            {
            }

            // Empty content, left by any swallowed failure, maps to -1.
            return GetResultCode(content);
        }

        public static Result RequestToObj(string strURL, string strParam)
        {
            string content = string.Empty;
            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(strURL);
                var encoding = Encoding.UTF8;
                var encoded = encoding.GetBytes(strParam);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentLength = encoded.Length;
                //统一格式用JSON传输
                httpWebRequest.Accept = "application/json";
                httpWebRequest.ContentType = "application/json; charset=UTF-8";

                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(encoded, 0, encoded.Length);
                    stream.Close();
                }

                HttpWebResponse httpWebResponse;

                try
                {
                    httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    mserviceworking = true;
                }
                catch (WebException ex)
                {
                    httpWebResponse = (HttpWebResponse)ex.Response;
                    mserviceworking = false;
                }

                using (var sr = new StreamReader(httpWebResponse.GetResponseStream(), encoding))
                {
                    content = sr.ReadToEnd();
                    Console.WriteLine(content);
                }

                if (httpWebResponse != null)
                    httpWebResponse.Close();
            }
            catch (Exception)
            {
            }

            // Unlike Request there is no empty-content check here: the result is whatever
            // ScriptDeSerializer gives for the text, and JSON that fails to parse gives null.
            return JsonHelper.ScriptDeSerializer<Result>(content);
        }

        /// <summary>
        /// Returns -1 for an empty body or unparseable JSON, and otherwise the ResultCode property;
        /// a valid JSON reply with no ResultCode field gives 0, the int default.
        /// </summary>
        private static int GetResultCode(string strJSON)
        {
            Result result = null;

            if (strJSON == string.Empty)
            {
                return -1;
            }

            result = JsonHelper.ScriptDeSerializer<Result>(strJSON);
            if (result == null)
            {
                return -1;
            }
            return result.ResultCode;
        }
    }
}
