/*
 * Converts between objects and JSON with JavaScriptSerializer, and also builds a row-count
 * envelope from a DataTable. The serializer helpers trade exceptions for neutral values, an empty
 * string or default(T), which HttpHelper relies on to detect unreadable replies. Result is the
 * common reply shape, and PostContex pairs a target URL with its body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using System.Data;

namespace HttpUtils
{
    /// <summary>
    /// Plain holder; the constructor stores both arguments unchanged, with no null or format
    /// checks.
    /// </summary>
    public class PostContex
    {
        public string URL { get; set; }
        public string Param { get; set; }

        public PostContex(string url, string param)
        {
            URL = url;
            Param = param;
        }
    }

    /// <summary>
    /// JSON Serialization and Deserialization Assistant Class
    /// </summary>
    public class JsonHelper
    {
        /// <summary>
        /// Json数据返回格式为{"ResultCode": 1, "Records": [{key1:value1,key2:value2}... ]}，现数据为0条{"ResultCode": 0}
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string getJSONString(DataTable dt)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                JavaScriptSerializer jss = new JavaScriptSerializer();
                List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                // The JSON is assembled by hand around the serialized list, so ResultCode here is
                // the row count: three rows give {"ResultCode":3,"Records":[...]}, with one
                // column-name-to-value dictionary per row.
                sb.Append("{\"ResultCode\":");
                if (dt == null || dt.Rows.Count == 0)
                {
                    sb.Append(0);
                }
                else
                {
                    sb.Append(dt.Rows.Count);
                    sb.Append(",\"Records\":");
                    foreach (DataRow dr in dt.Rows)
                    {
                        dictionary = new Dictionary<string, object>();
                        foreach (DataColumn dc in dt.Columns)
                        {
                            dictionary.Add(dc.ColumnName, dr[dc]);
                        }
                        list.Add(dictionary);
                    }
                    sb.Append(jss.Serialize(list));
                }
                sb.Append("}");

                return sb.ToString();
            }
            catch (Exception)
            { 
            }

            // Any failure while reading the table or serializing a value returns an empty string
            // rather than partial JSON.
            return string.Empty;
        }

        /// <summary>
        /// JSON Serialization
        /// </summary>
        public static string ScriptSerializer<T>(T t)
        {
            try
            {
                JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
                return jsonSerializer.Serialize(t);
            }
            catch (InvalidOperationException)
            {
                // Only InvalidOperationException and ArgumentException become an empty string;
                // other exception types still reach the caller.
                return string.Empty;
            }
            catch (ArgumentException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// JSON Deserialization
        /// </summary>
        public static T ScriptDeSerializer<T>(string strJSON)
        {
            JavaScriptSerializer jsonSerializer;

            try
            {
                jsonSerializer = new JavaScriptSerializer();
                return (T)jsonSerializer.Deserialize<T>(strJSON);
            }
            catch (ArgumentException)
            {
                // Malformed or mismatched JSON becomes default(T), which is null for reference
                // types such as Result; GetResultCode turns that null into -1.
                return default(T);
            }
            catch (InvalidOperationException)
            {
                return default(T);
            }
        }
    }

    /// <summary>
    /// Holds both ResultCode and code/message/msg, so replies that use either naming parse into one
    /// type; any field the reply lacks stays 0 or null.
    /// </summary>
    public class Result
    {
        public int ResultCode { get; set; }
        private int m_ResultCode;

        public int code { get; set; }
        public string message { get; set; }

        public string msg { get; set; }
    }
}
