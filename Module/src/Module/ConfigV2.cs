/*
 * Holds the application's settings as one serializable object: database connection details, alarm
 * and collection time windows, server ports, serial-port settings, SMTP login and alarm text,
 * recipient lists, display colors, backup options and a few runtime flags. Every setting is a
 * private field behind a property that only reads or replaces it, with no validation. The
 * constructor assigns defaults to part of the fields. Field initializers create the CommBase
 * objects, the Field object, the sorted lists and the queues so they exist on a new instance.
 * Getters return the held objects themselves, so callers that edit a returned list, queue or
 * CommBase change the config directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Module
{
    /// <summary>
    /// With [Serializable], runtime formatters store every instance field under its field name.
    /// Renaming or retyping a private field changes how saved data lines up with the object;
    /// property names play no part.
    /// </summary>
    [Serializable]
    public class ConfigV2
    {
        /// <summary>
        /// Row colors for list entries in alarm, normal and offline state. The constructor sets all
        /// three to named colors.
        /// </summary>
        private Color m_ListAlarmColor;
        private Color m_ListNormalColor;
        private Color m_ListOffLineColor;
        /// <summary>
        /// Numeric storage-mode code. It starts at 0, and any int is accepted.
        /// </summary>
        private int m_DataBaseType;               //数据库模式
        /// <summary>
        /// Defaults are 3 and 1. No unit is fixed here, and zero or negative values are not
        /// rejected.
        /// </summary>
        private int m_AlarmFrequency;             //告警频率
        private int m_CollectFrequency;           //数据采集频率
        /// <summary>
        /// The alarm window is four separate ints, defaulting to 0:00 through 23:59, the whole day.
        /// Nothing limits hours to 0–23 or minutes to 0–59, or checks start against finish.
        /// </summary>
        private int m_AlarmFirstHour;
        private int m_AlarmFirstMinute;
        private int m_AlarmFinishHour;
        private int m_AlarmFinishMinute;
        /// <summary>
        /// The collection window uses the same layout and the same 0:00 to 23:59 defaults.
        /// </summary>
        private int m_CollectFirstHour;
        private int m_CollectFirstMinute;
        private int m_CollectFinishHour;
        private int m_CollectFinishMinute;
        private int m_Language;
        /// <summary>
        /// The defaults are 80 and 999. Values outside 0–65535 are stored without complaint.
        /// </summary>
        private int m_WebPort;
        private int m_RemotePort;
        /// <summary>
        /// Rows per page, 50 by default.
        /// </summary>
        private int m_PageCount;
        /// <summary>
        /// SmtpPort, MapWidth and MapHeight have no constructor value and start at 0.
        /// </summary>
        private int m_SmtpPort;
        private int m_MapWidth;
        private int m_MapHeight;
        /// <summary>
        /// Of the strings, only m_PrjectName, m_Password, m_DBPath and m_AccessPassword are set by
        /// the constructor. All others are null until assigned.
        /// </summary>
        private string m_PrjectName;
        private string m_Password;
        private string m_ConnectionString;
        private string m_DataUserName;
        private string m_DataPassword;
        private string m_DataName;
        private string m_DataObject;
        private string m_DBPath;
        private string m_AlarmSound;
        private string m_SmsAlarmContex;
        private string m_EmailAlarmContex;
        private string m_Smtp;
        private string m_EmailUserName;
        private string m_EmailPassword;
        private string m_EmailAddress;

        private string m_DataBackPath;
        /// <summary>
        /// The last backup time is held as a string, so whatever format the writer uses is what
        /// readers get back. No parsing happens here.
        /// </summary>
        private string m_LastBackUpDateTime;
        private string m_BackUpDataName;
        private string m_AccessPassword;
        /// <summary>
        /// Not set by the constructor, so ConfigPath is null on a new instance.
        /// </summary>
        private string m_ConfigPath;

        /// <summary>
        /// Every bool starts false except m_Scan485, m_ScanETH and m_showerrordlg, which the
        /// constructor sets true.
        /// </summary>
        private bool m_SettingCheckout;
        private bool m_OpenCheckout;
        private bool m_UseDefaultData;
        private bool m_DataLoginType;
        private bool m_AutoScan;
        private bool m_RunWeb;
        private bool m_RunRemote;
        private bool m_Scan485;
        private bool m_ScanETH;
        private bool m_DisPlayMode;
        private bool m_AutoDownLoad;
        private bool m_OutageSmSEN;
        private bool m_BeepEN;
        private bool m_RelayA;
        private bool m_RelayB;
        private bool m_AutoBackUpData;
        private bool m_BackUpMode;
        private bool m_usealarmctrl;
        private bool m_showerrordlg;

        /// <summary>
        /// Left at DateTime.MinValue by the constructor.
        /// </summary>
        private DateTime m_BackDataTime;
        /// <summary>
        /// Raw bytes of the background image, null until set.
        /// </summary>
        private byte[] m_BackImage;

        /// <summary>
        /// Each CommBase and the Field object is created here, so their getters never return null
        /// on a new instance unless a setter assigns null.
        /// </summary>
        private CommBase m_CommSetting = new CommBase();
        private CommBase m_SmsComm = new CommBase();
        private CommBase m_CtrlComm = new CommBase();
        private Field m_FieldSetting = new Field();

        /// <summary>
        /// The sorted lists are keyed by string and ordered by the default comparer. Add throws on
        /// a duplicate key, so callers should test ContainsKey or overwrite through the indexer.
        /// </summary>
        private SortedList<string, ModuleInfo> m_Controls=new SortedList<string,ModuleInfo>();
        private SortedList<string, AddressBook> m_AlarmEmail = new SortedList<string, AddressBook>();
        private SortedList<string, AddressBook> m_AlarmTel = new SortedList<string, AddressBook>();
        private SortedList<string, AddressBook> m_Outage = new SortedList<string, AddressBook>();
        /// <summary>
        /// Pending SMS and e-mail items wait here in FIFO order. Being fields, they are part of the
        /// serialized state.
        /// </summary>
        private Queue<AddressBook> m_SmsQueue = new Queue<AddressBook>();
        private Queue<EmailPack> m_EmailQueue = new Queue<EmailPack>();
        /// <summary>
        /// Defaults reach only objects created with new. A runtime formatter restores a
        /// deserialized object without running this constructor or the field initializers, so saved
        /// values, including nulls, are kept as they were.
        /// </summary>
        public ConfigV2()
        {
            m_PrjectName = string.Empty;
            m_DBPath = string.Empty;
            m_DataBaseType = 0;
            m_AlarmFrequency = 3;
            m_CollectFrequency = 1;
            m_AlarmFirstHour = 0;
            m_AlarmFirstMinute = 0;
            m_AlarmFinishHour = 23;
            m_AlarmFinishMinute = 59;
            m_CollectFirstHour = 0;
            m_CollectFirstMinute = 0;
            m_CollectFinishHour = 23;
            m_CollectFinishMinute = 59;
            m_WebPort = 80;
            m_RemotePort = 999;
            m_Language = 0;
            m_PageCount = 50;
            // AutoScan starts false on a new instance.
            m_AutoScan = false;
            m_Scan485 = true;
            m_ScanETH = true;
            m_AutoDownLoad = false;
            // Backup mode and control-board use start off, and error dialogs start on.
            m_BackUpMode = false;
            m_usealarmctrl = false;
            m_showerrordlg = true;
            // Password starts as this fixed 32-character literal. The extra semicolon is an empty
            // statement.
            m_Password = "2114B53CEAACC3395F6C694257929BFF"; ;
            m_ListAlarmColor=Color.LightGoldenrodYellow;
            m_ListNormalColor=Color.Honeydew;
            m_ListOffLineColor=Color.Gainsboro;
            // The access password starts as an empty string, not null.
            m_AccessPassword=string .Empty ;
           
        }
        /// <summary>
        /// Plain get and set with no path checks.
        /// </summary>
        public string ConfigPath
        {
            get { return m_ConfigPath; }
            set { m_ConfigPath = value; }
        }
        /// <summary>
        /// Backed by m_showerrordlg, true by default.
        /// </summary>
        public bool ShowErrorDlg
        {
            set { m_showerrordlg = value; }
            get { return m_showerrordlg; }
        }
        /// <summary>
        /// UseControlBoard reads and writes m_usealarmctrl, which is the name serialized data uses.
        /// </summary>
        public bool UseControlBoard
        {
            set { m_usealarmctrl = value; }
            get { return m_usealarmctrl; }
        }
        /// <summary>
        /// Returns an empty string on a new instance.
        /// </summary>
        public string AccessPassword
        {
            get
            {
                return m_AccessPassword;
            }
            set
            {
                m_AccessPassword = value;
            }
        }
        /// <summary>
        /// The backup name is null until set.
        /// </summary>
        public string BackUpDataName
        {
            get
            {
                return m_BackUpDataName;
            }
            set
            {
                m_BackUpDataName = value;
            }
        }
        /// <summary>
        /// The timestamp string is returned exactly as last set, with no parsing or formatting.
        /// </summary>
        public string LastBackUpDateTime
        {
            get
            {
                return m_LastBackUpDateTime ;
            }
            set
            {
                m_LastBackUpDateTime = value;
            }
        }
        /// <summary>
        /// Starts false.
        /// </summary>
        public bool BackUpMode
        {
            get
            {
                return m_BackUpMode;
            }
            set
            {
                m_BackUpMode = value;
            }
        }
        //备份路径
        public string DataBackUpPath
        {
            // Returns the stored path unchanged, null on a new instance. Its existence is not
            // checked.
            get
            {
                return m_DataBackPath;
            }
            set
            {
                m_DataBackPath = value;
            }
        }
        //自动备份数据
        public bool AutoBackData
        {
            // AutoBackData is backed by m_AutoBackUpData.
            get
            {
                return m_AutoBackUpData;
            }
            set
            {
                m_AutoBackUpData = value;
            }
        }
        //备份时间
        public DateTime BackDataTime
        {
            // DateTime.MinValue until a backup time is stored.
            get
            {
                return m_BackDataTime;
            }
            set
            {
                m_BackDataTime = value;
            }
        }
        //继电器B配置
        public bool RelayB
        {
            // RelayA, RelayB, BeepEN and OutageSmSEN are plain flags, false by default.
            set { m_RelayB = value; }
            get { return m_RelayB; }
        }
        //断电告警发送短信
        public bool OutageSmSEN
        {
            set { m_OutageSmSEN = value; }
            get { return m_OutageSmSEN; }
        }
        //继电器A配置
        public bool RelayA
        {
            set { m_RelayA = value; }
            get { return m_RelayA; }
        }
        //蜂鸣器配置
        public bool BeepEN
        {
            set { m_BeepEN = value; }
            get { return m_BeepEN; }
        }
        //断电告警设置
        public SortedList<string, AddressBook> Outage
        {
            // The setter stores the caller's list itself. Assigning null leaves readers with null
            // instead of an empty list.
            set { m_Outage = value; }
            get { return m_Outage; }
        }
        //自动拷贝
        public bool AutoDownLoad
        {
            // AutoDownLoad is explicitly set false in the constructor.
            set
            {
                m_AutoDownLoad = value;
            }
            get
            {
                return m_AutoDownLoad;
            }
        }
        //告警开关量列表颜色
        public Color ListAlarmColor
        {
            // Color is a struct, so the getters hand out copies. Changes only take effect when
            // assigned back.
            set
            {
                m_ListAlarmColor = value;
            }
            get
            {
                return m_ListAlarmColor;
            }
        }
        //告警数字列表颜色
        public Color ListNormalColor
        {
            set
            {
                m_ListNormalColor = value;
            }
            get
            {
                return m_ListNormalColor;
            }
        }
        //告警掉线列表颜色
        public Color ListOffLineColor
        {
            set
            {
                m_ListOffLineColor = value;
            }
            get
            {
                return m_ListOffLineColor;
            }
        }
        //当前字段信息
        public Field FieldSetting
        {
            // Replacing FieldSetting drops the Field created by the initializer. Null is accepted.
            set
            {
                m_FieldSetting = value;
            }
            get
            {
                return m_FieldSetting;
            }
        }
        //显示模式
        public bool DisPlayMode
        {
            set
            {
                m_DisPlayMode = value;
            }
            get
            {
                return m_DisPlayMode;
            }
        }
        //地图图片高度
        public int MapHeight
        {
            // Map dimensions start at 0, and negative values are not rejected.
            set
            {
                m_MapHeight = value;
            }
            get
            {
                return m_MapHeight;
            }
        }
        //地图图片宽度
        public int MapWidth
        {
            set
            {
                m_MapWidth = value;
            }
            get
            {
                return m_MapWidth;
            }
        }
        //SMTP服务器信息
        //smtp地址
        public string Smtp
        {
            // Host, login, password, sender and port are stored independently with no validation.
            // SmtpPort starts at 0.
            set
            {
                m_Smtp = value;
            }
            get
            {
                return m_Smtp;
            }
        }
        //smtp登录邮件
        public string EmailUserName
        {
            set
            {
                m_EmailUserName = value;
            }
            get
            {
                return m_EmailUserName;
            }
        }
        //smtp登录密码
        public string EmailPassword
        {
            set
            {
                m_EmailPassword = value;
            }
            get
            {
                return m_EmailPassword;
            }
        }
        //smtp发送邮件的源地址
        public string EmailAddress
        {
            set
            {
                m_EmailAddress = value;
            }
            get
            {
                return m_EmailAddress;
            }
        }
        //smtp端口
        public int SmtpPort
        {
            set
            {
                m_SmtpPort = value;
            }
            get
            {
                return m_SmtpPort;
            }
        }
        //短信发送缓存
        public Queue<AddressBook> SmsQueue
        {
            // Replacing the queue discards access to any SMS items still waiting in the old one.
            set
            {
                m_SmsQueue = value;
            }
            // The getter returns the live queue, so callers' Enqueue and Dequeue change the
            // config's own state.
            get
            {
                return m_SmsQueue;
            }
        }
        //邮件发送队列
        public Queue<EmailPack> EmailQueue
        {
            // Replacing the e-mail queue likewise leaves earlier pending items unreachable.
            set
            {
                m_EmailQueue = value;
            }
            get
            {
                return m_EmailQueue;
            }
        }
        //告警邮件内容
        public string EmailAlarmContex
        {
            // The e-mail and SMS alarm texts are null until set.
            set
            {
                m_EmailAlarmContex = value;
            }
            get
            {
                return m_EmailAlarmContex;
            }
        }
        //告警短信内容
        public string SmsAlarmContex
        {
            set
            {
                m_SmsAlarmContex = value;
            }
            get
            {
                return m_SmsAlarmContex;
            }
        }
        //分页显示时每页数量
        public int PageCount
        {
            // Stored as given, so 0 or a negative value replaces the default of 50.
            set
            {
                m_PageCount = value;
            }
            get
            {
                return m_PageCount;
            }
        }
        //检索485串口
        public bool Scan485
        {
            // Scan485 and ScanETH start true.
            set
            {
                m_Scan485 = value;
            }
            get
            {
                return m_Scan485;
            }
        }
        //检索以太网
        public bool ScanETH
        {
            set
            {
                m_ScanETH = value;
            }
            get
            {
                return m_ScanETH;
            }
        }
        //具备远程访问功能
        public bool EnableRemote
        {
            // EnableRemote is backed by m_RunRemote, and EnableWeb by m_RunWeb.
            set
            {
                m_RunRemote = value;
            }
            get
            {
                return m_RunRemote;
            }
        }
        //具备web访问功能
        public bool EnableWeb
        {
            set
            {
                m_RunWeb = value;
            }
            get
            {
                return m_RunWeb;
            }
        }
        //服务器侦听端口
        public int WebPort
        {
            // WebPort and RemotePort are independent, and nothing stops them from holding the same
            // number.
            set
            {
                m_WebPort = value;
            }
            get
            {
                return m_WebPort;
            }
        }
        //服务器远程访问端口
        public int RemotePort
        {
            set
            {
                m_RemotePort = value;
            }
            get
            {
                return m_RemotePort;
            }
        }
        //搜索数据库上次退出时设置为不退出
        public bool AutoScan
        {
            // Starts false on a new instance.
            set
            {
                m_AutoScan = value;
            }
            get
            {
                return m_AutoScan;

            }
        }
        //语言
        public int Language
        {
            // A numeric code, 0 by default, with no range check.
            set
            {
                m_Language = value;
            }
            get
            {
                return m_Language;
            }
        }
        //DBPATH
        public string DBPath
        {
            // Starts as an empty string.
            set
            {
                m_DBPath = value;
            }
            get
            {
                return m_DBPath;
            }
        }
        //采集频率
        public int CollectFrequency
        {
            // Starts at 1.
            set
            {
                m_CollectFrequency = value;
            }
            get
            {
                return m_CollectFrequency;
            }
        }
        //告警时间
        public int AlarmFirstHour
        {
            // The four alarm-window parts are set one at a time. Between setter calls, readers can
            // see a mixed window, for example a new hour with the old minute.
            set
            {
                m_AlarmFirstHour = value;
            }
            get
            {
                return m_AlarmFirstHour;
            }
        }
        public int AlarmFirstMinute
        {
            set
            {
                m_AlarmFirstMinute = value;
            }
            get
            {
                return m_AlarmFirstMinute;
            }
        }
        public int AlarmFinishHour
        {
            set
            {
                m_AlarmFinishHour = value;
            }
            get
            {
                return m_AlarmFinishHour;
            }
        }
        public int AlarmFinishMinute
        {
            set
            {
                m_AlarmFinishMinute = value;
            }
            get
            {
                return m_AlarmFinishMinute;
            }
        }
        //采集时间
        public int CollectFirstHour
        {
            // The collection window parts are likewise set separately, without range checks.
            set
            {
                m_CollectFirstHour = value;
            }
            get
            {
                return m_CollectFirstHour;
            }
        }
        public int CollectFirstMinute
        {
            set
            {
                m_CollectFirstMinute = value;
            }
            get
            {
                return m_CollectFirstMinute;
            }
        }
        public int CollectFinishHour
        {
            set
            {
                m_CollectFinishHour = value;
            }
            get
            {
                return m_CollectFinishHour;
            }
        }
        public int CollectFinishMinute
        {
            set
            {
                m_CollectFinishMinute = value;
            }
            get
            {
                return m_CollectFinishMinute;
            }
        }
        //数据库类型
        //ACCESS 数据库存储方式
        //SQLServer 数据库存储方式
        public int DataBaseType
        {
            // The number is stored as is. Readers decide which value stands for which storage
            // mode.
            set
            {
                m_DataBaseType = value;
            }
            get
            {
                return m_DataBaseType;
            }
        }
        //告警触发间隔
        public int AlarmFrequency
        {
            // Starts at 3.
            set
            {
                m_AlarmFrequency = value;
            }
            get
            {
                return m_AlarmFrequency;
            }
        }
        //NVR系统名称
        public string PrjectName
        {
            // Starts as an empty string.
            set
            {
                m_PrjectName = value;
            }
            get
            {
                return m_PrjectName;
            }
        }
        //配置修改密码
        public string Password
        {
            // Stored exactly as given, with no transformation or comparison here.
            set
            {
                m_Password = value;
            }
            get
            {
                return m_Password;
            }
        }
        //SQLServer数据库配置

        //ServerConfig
        public string ConnectionString
        {
            // Null on a new instance. The connection string and the separate DataUserName,
            // DataPassword, DataName and DataObject values are kept independently, with nothing
            // tying them together.
            set
            {
                m_ConnectionString = value;
            }
            get
            {
                return m_ConnectionString;
            }
        }
        //DBSetting
        public string DataUserName
        {
            set
            {
                m_DataUserName = value;
            }
            get
            {
                return m_DataUserName;
            }
        }
        public string DataPassword
        {
            set
            {
                m_DataPassword = value;
            }
            get
            {
                return m_DataPassword;
            }
        }
        public string DataName
        {
            set
            {
                m_DataName = value;
            }
            get
            {
                return m_DataName;
            }
        }
        public string DataObject
        {
            set
            {
                m_DataObject = value;
            }
            get
            {
                return m_DataObject;
            }
        }
        //SQLServer认证方式
        public bool DataLoginType
        {
            // The authentication mode is held as a bool, false by default.
            set
            {
                m_DataLoginType = value;
            }
            get
            {
                return m_DataLoginType;
            }
        }
        //告警声音
        public string AlarmSound
        {
            set
            {
                m_AlarmSound = value;
            }
            get
            {
                return m_AlarmSound;
            }
        }
        //配置口令
        public bool SettingCheckout
        {
            // SettingCheckout and OpenCheckout both start false.
            set
            {
                m_SettingCheckout = value;
            }
            get
            {
                return m_SettingCheckout;
            }
        }
        //打开口令
        public bool OpenCheckout
        {
            set
            {
                m_OpenCheckout = value;
            }
            get
            {
                return m_OpenCheckout;
            }
        }
        //启动使用默认数据库
        public bool UseDefaultData
        {
            // Starts false on a new instance.
            set
            {
                m_UseDefaultData = value;
            }
            get
            {
                return m_UseDefaultData;
            }
        }

        //控制台串口
        public CommBase CtrlBoardComm
        {
            // CtrlBoardComm is backed by m_CtrlComm, and SmsCommSetting by m_SmsComm. Assigning
            // null discards the pre-created object.
            set
            {
                m_CtrlComm = value;
            }
            get
            {
                return m_CtrlComm;
            }
        }
        //通讯参数
        public CommBase CommSetting
        {
            set
            {
                m_CommSetting = value;
            }
            get
            {
                return m_CommSetting;
            }
        }
        //通讯参数
        public CommBase SmsCommSetting
        {
            set
            {
                m_SmsComm = value;
            }
            get
            {
                return m_SmsComm;
            }
        }
        //控制器信息
        public SortedList<string, ModuleInfo> Controls
        {
            // The setter replaces the controller list reference. The getter returns the live list,
            // so edits land directly in the config.
            set
            {
                m_Controls = value;
            }
            get
            {
                return m_Controls;
            }
        }
        //EMail列表
        public SortedList<string,AddressBook> AlarmEmail
        {
            // AlarmEmail and AlarmTel are separate lists, so an entry in one is not seen in the
            // other.
            set
            {
                m_AlarmEmail = value;
            }
            get
            {
                return m_AlarmEmail;
            }
        }
        //短信接收者
        public SortedList<string, AddressBook> AlarmTel
        {
            set
            {
                m_AlarmTel = value;
            }
            get
            {
                return m_AlarmTel;
            }
        }
        //背景
        public byte[] BackImage
        {
            // The setter keeps the caller's array, not a copy, so later edits to that array appear
            // through BackImage.
            set
            {
                m_BackImage = value;
            }
            get
            {
                return m_BackImage;
            }
        }
    }
}
