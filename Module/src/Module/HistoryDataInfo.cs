/*
 * Holds one stored reading of a device: identification strings, position and speed as text,
 * temperature, humidity and dew point as floats, and alarm ranges as text. It also holds the
 * record time both as a DateTime and as a separate string. Every member is a plain stored value
 * except ItemKey, whose getter builds a key by hashing several of those members with the private
 * EncryptStr helper. The class is [Serializable], so binary serialization writes its private
 * fields.
 */
using System;
using System.Web.Security;

namespace Module
{
   [Serializable]
   public class HistoryDataInfo
    {
      /// <summary>
       /// Constructor
      /// </summary>
      public HistoryDataInfo()
      {
      }
       /// <summary>
       /// Hashes PWD with FormsAuthentication.HashPasswordForStoringInConfigFile, which returns the
       /// digest as a hexadecimal string. Format 0 selects SHA1 and 1 selects MD5; any other value
       /// falls through the switch and yields the empty string.
       /// </summary>
       private String  EncryptStr( String PWD, int Format){
           String result = "";
           switch (Format)
           {
               case 0://sha1
                   result = FormsAuthentication.HashPasswordForStoringInConfigFile(PWD, "SHA1");
                   break;
               case 1:
                   result = FormsAuthentication.HashPasswordForStoringInConfigFile(PWD, "MD5");
                   break;
           }
           return result;
       }
        private string _Code;
      public string Code
      {
          set { _Code = value; }
          get { return _Code; }
      }
       private string _ItemKey;
      public string ItemKey
      {
          set { _ItemKey = value; }
          // The key is recomputed on every read by joining DevName, DevType, Channel, Address and
          // DateTime with no separator and hashing the result as MD5 (Format 1). For DevName "T1",
          // DevType "TH", Channel 2 and Address "05", the hashed text starts "T1TH205" followed by
          // the date. Null strings add nothing to the text. Channel and DateTime are formatted
          // with the current culture, so the same record can give a different key under another
          // date format.
          get { return EncryptStr(_devname+_type+_Channel.ToString()+_address+_datetime.ToString(),1); }
      }
      /// <summary>
      /// Being an int, Channel enters the ItemKey text as its decimal digits, for example 12
      /// becomes "12".
      /// </summary>
      private int _Channel;
      public int Channel
      {
          set { _Channel = value; }
          get { return _Channel; }
      }
      
      /// <summary>
      ///ParentID
      /// </summary>
        private string _ParentID;
      public string ParentID
      {
          set { _ParentID =value; }
          get { return _ParentID; }
      }
      private string _speed;
      /// <summary>
      ///运输时速度
      /// </summary>
      public string Speed
      {
        set { _speed = value; }
        get { return _speed; }
      }
      private string _longitude;
      /// <summary>
      /// 经度
      /// </summary>
      public string Longitude
      {
        set { _longitude = value; }
        get { return _longitude; }
      }
      
      private string _latitude;
      /// <summary>
      /// 纬度
      /// </summary>
      public string Latitude
      {
        set { _latitude = value; }
        get { return _latitude; }

      }

        private string _DataID;
      /// <summary>
       /// 序列号 
      /// </summary>
      public string DataID
      {
          set { _DataID = value; }
          get { return _DataID; }
      }
             private String _tempunit;
      /// <summary>
      /// 温度单位
      /// </summary>
        public string TempUnit
        {
            set { _tempunit = value; }
            get { return _tempunit; }
        }

      private string _address;
      /// <summary>
      /// 设备地址
      /// </summary>
       public string Address
       {
           set { _address = value; }
           get { return _address; }
       }
      /// <summary>
      /// 设备名称
      /// </summary>
      private string _devname;
      public string DevName
      {
        set { _devname = value; }
        get { return _devname; }
      }
      /// <summary>
      /// 设备类型
      /// </summary>
       private string _type;
       public string DevType
      {
        set { _type = value; }
        get { return _type; }
      }

      /// <summary>
      /// 物理位置
      /// </summary>
      private string _devlocation;

      public string DevLocation
      {
          set { _devlocation = value; }
          get { return _devlocation; }
      }
      /// <summary>
      /// 设备密钥
      /// </summary>
      private string _devkey;

      public string DevKey
      {
          set { _devkey = value; }
          get { return _devkey; }
      }

      /// <summary>
      /// 温度
      /// </summary>
      private float _tempvalue=0f;
      public float TempValue
      {
        set { _tempvalue = value; }
        get { return _tempvalue; }
      }

      /// <summary>
      /// 湿度
      /// </summary>
      private float _humivalue=0f;
      public float HumiValue
      {
        set { _humivalue = value; }
        get { return _humivalue; }
      }

      /// <summary>
      /// 露点
      /// </summary>
        private float _dewvalue = 0f;
        public float DewValue
        {
            set { _dewvalue = value; }
            get { return _dewvalue; }
        }

      /// <summary>
      /// 温度报警范围
      /// </summary>
      private string _tempalarmrange;
      public string TempAlarmRange
      {
        set { _tempalarmrange = value; }
        get { return _tempalarmrange; }
      }

      /// <summary>
      /// 湿度报警范围
      /// </summary>
      private string _humialarmrange;
      public string HumiAlarmRange
      {
        set { _humialarmrange = value; }
        get { return _humialarmrange; }
      }

      /// <summary>
      /// 记录生成时间
      /// </summary>
      private DateTime _datetime;
      /// <summary>
      /// DateTime and Time are independent, and setting one does not update the other. Only
      /// DateTime feeds ItemKey.
      /// </summary>
      public DateTime DateTime
      {
        set { _datetime = value; }
        get { return _datetime; }
      }
      private String _time;
      public String Time
      {
        set { _time = value; }
        get { return _time; }
      }
    }
}
