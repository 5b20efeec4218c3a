/*
 * Loads a translation table when a Lan is constructed, then lets static callers map a Chinese
 * string to its translation. The constructor stores the language index in shared static state,
 * reads a binary-serialized string from the js folder and parses it as JSON. GetEn returns its
 * input unless the table loaded and index 1 was chosen.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lauguage
{
    public class Lan
    {
        private static int m_index = 0;
        public static JObject json_translate;
        public Lan(int index)
        {
            // The index is static and is set before loading, so each new Lan changes it for all
            // callers, even if the load fails.
            m_index = index;
            try
            {
                string filePath = AppDomain.CurrentDomain.BaseDirectory + @"\js\FrmMain.js"; ;
                System.IO.Stream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read); //源文件
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter b = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();//创建对象格式化类
                // Only string can be bound, so any other payload type throws and lands in the
                // catch.
                b.Binder = new StringOnlyBinder();
                object r = b.Deserialize(fs);//反序列化
                string test = r.ToString();
                json_translate = JObject.Parse(test);
            }
            catch (Exception)
            {
                
                return;
            }
        }

        public static string GetEn(string zh){
            string rst = zh;
            if (json_translate != null && m_index == 1)
            {
                var o_js = json_translate[zh];
                // Keys missing from the table leave the input unchanged.
                if(o_js!=null) rst = o_js.ToString();
            }
            return rst;
        }

        private sealed class StringOnlyBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(string).FullName) return typeof(string);
                throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
            }
        }
    }
}
