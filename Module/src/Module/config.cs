/*
 * Holds the program's settings as one serializable object: database access, alarm and
 * data-collection time windows, backup choices, three communication links, contact lists, pending
 * SMS and e-mail queues, list colours, and remote, web, Ethernet and upload endpoints. The
 * constructor gives each string field a non-null starting value and sets the other defaults. Each
 * public property reads and writes exactly one private field, with no checks, conversion or side
 * effects. Collections and CommBase objects are handed out by reference, so callers edit the
 * stored objects in place. No member calls another, so properties can be used in any order.
 */
namespace Module
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Serializable types are stored field by field under their private field names, so renaming,
    /// removing or retyping a field can keep previously saved settings from loading. Property names
    /// play no part in what is stored.
    /// </summary>
    [Serializable]
    public class Config
    {
        /// <summary>
        /// This list is also replaced in the constructor, so the instance a Config ends up with is
        /// the one created there.
        /// </summary>
        private IList<AlarmLevel> m_AlarmLevel = new List<AlarmLevel>();
        /// <summary>
        /// Read and written through AlarmActivation; the doubled m is the stored field name, so
        /// renaming it changes what saved settings carry.
        /// </summary>
        private bool m_AlarmmActivation;
        /// <summary>
        /// The constructor leaves this list alone, so a new Config keeps the empty list created by
        /// this initializer.
        /// </summary>
        private IList<AlarmPresets> mAlarmPresets = new List<AlarmPresets>();
        /// <summary>
        /// Hours and minutes are held as separate ints, and nothing in this class limits them to
        /// 0–23 or 0–59.
        /// </summary>
        private int m_AlarmFirstHour;
        private int m_AlarmFirstMinute;
        private string m_AlarmSound;
        private int m_AlarmFinishHour;
        private int m_AlarmFinishMinute;
        /// <summary>
        /// Starts at 3 and is stored as given, so zero or negative values pass through unchanged.
        /// </summary>
        private int m_AlarmFrequency;
        private string m_ConfigPath;
        /// <summary>
        /// Both backup fields are bytes, so values reaching them already lie in 0–255; BackupDay
        /// starts at 1 and BackupWeekFlag at 0.
        /// </summary>
        private byte m_BackupDay;
        private byte m_BackupWeekFlag;
        private bool m_BackUpMode;
        private bool m_BeepEN;
        /// <summary>
        /// The collection window uses the same hour and minute layout as the alarm window and has
        /// the same lack of range checks.
        /// </summary>
        private int m_CollectFirstHour;
        private int m_CollectFirstMinute;
        private int m_CollectFrequency;
        private int m_CollectFinishHour;
        private int m_CollectFinishMinute;
        /// <summary>
        /// Each link gets its own CommBase instance, so editing the serial settings does not touch
        /// the SMS or control-board settings. That changes only if a setter later makes two
        /// properties refer to one object.
        /// </summary>
        private CommBase m_CommSetting = new CommBase();
        private CommBase m_SmsComm = new CommBase();
        private CommBase m_CtrlComm = new CommBase();
        /// <summary>
        /// Nothing in this class builds this string from DataUserName, DataPassword or DataName;
        /// all four are stored independently and can disagree.
        /// </summary>
        private string m_ConnectionString;
        private string m_DataUserName;
        private string m_DataPassword;
        private string m_DataName;
        /// <summary>
        /// Not set in the constructor, so a new Config has false here.
        /// </summary>
        private bool m_DataLoginType;
        private int m_DataBaseType;
        private string m_DataObject;
        private string m_DataBackPath;
        private string m_Password;
        /// <summary>
        /// The spelling is kept in both field and property. The field starts as a fixed non-empty
        /// name rather than an empty string.
        /// </summary>
        private string m_PrjectName;
        private int m_Language;
        private bool m_DefaultAccount;
        /// <summary>
        /// Held as text, not as DateTime like m_BackDataTime, so its format is whatever the caller
        /// writes and nothing here parses it.
        /// </summary>
        private string m_LastBackUpDateTime;
        private string m_DBPath;
        private DateTime m_BackDataTime;
        private string m_BackUpDataName;
        /// <summary>
        /// Not set in the constructor, so OpenCheckout and SettingCheckout both start false.
        /// </summary>
        private bool m_OpenCheckout;
        private bool m_OutageSmSEN;
        /// <summary>
        /// The whole background image is stored inside the settings, so a large picture enlarges
        /// every saved copy.
        /// </summary>
        private byte[] m_BackImage; 
        /// <summary>
        /// Starts at 50; zero or negative values are stored as given.
        /// </summary>
        private int m_PageCount;
        /// <summary>
        /// Neither relay flag is set in the constructor, so both start false.
        /// </summary>
        private bool m_RelayA;
        private bool m_RelayB;
        private string m_RemoteIP;
        /// <summary>
        /// Every keyed collection here is a SortedList with string keys. Keys must be unique, and
        /// adding an existing key throws ArgumentException. Entries are kept in the order of the
        /// default string comparer, which is culture-sensitive.
        /// </summary>
        private SortedList<string, ModuleInfo> m_Controls = new SortedList<string, ModuleInfo>();
        private SortedList<string, AddressBook> m_AlarmEmail = new SortedList<string, AddressBook>();
        private SortedList<string, AddressBook> m_AlarmTel = new SortedList<string, AddressBook>();
        private SortedList<string, AddressBook> m_Outage = new SortedList<string, AddressBook>();
        private SortedList<string, NodeInfo> m_NodeInfos = new SortedList<string, NodeInfo>();
        private SortedList<string, taskInfo> m_task = new SortedList<string, taskInfo>();

        /// <summary>
        /// The SMS and e-mail queues are ordinary serialized fields, so anything still waiting in
        /// them is saved and restored together with the settings.
        /// </summary>
        private Queue<AddressBook> m_SmsQueue = new Queue<AddressBook>();
        private Queue<EmailPack> m_EmailQueue = new Queue<EmailPack>();
        /// <summary>
        /// The auto backup, auto download, auto scan and auto run flags all start false, the last
        /// three set explicitly.
        /// </summary>
        private bool m_AutoBackUpData;
        private bool m_AutoDownLoad;
        private bool m_AutoScan;
        private bool m_AutoRun;
        /// <summary>
        /// Port fields are plain ints, so values outside 0–65535 are stored as given and only fail
        /// where they are used.
        /// </summary>
        private int m_RemotePort;
        private int m_WebPort;
        private bool m_RunRemote;
        private bool m_Scan485;
        private bool m_ScanETH;
        private bool m_RunWeb;
        private bool m_SettingCheckout;
        private bool m_UseDefaultData;
        /// <summary>
        /// FieldSetting, BackImage, BackDataTime and the map size get no value in the constructor.
        /// They start as null, null, DateTime.MinValue and 0 until something sets them.
        /// </summary>
        private Field m_FieldSetting;
        /// <summary>
        /// Color is a struct, so a getter returns a copy; changing a colour needs an assignment
        /// through the property.
        /// </summary>
        private Color m_ListAlarmColor;
        private Color m_ListNormalColor;
        private Color m_ListOffLineColor;
        private Color m_ListSensorErrorColor;
        private int m_MapHeight;
        private int m_MapWidth;
        /// <summary>
        /// Set to true in the constructor, unlike most flags here.
        /// </summary>
        private bool m_DisPlayMode;
        private string m_Smtp;
        private string m_EmailUserName;
        private string m_EmailPassword;
        private string m_EmailAddress;
        private int m_SmtpPort;
        private string m_EmailAlarmContex;
        private string m_SmsAlarmContex;
        private string m_AccessPassword;
        /// <summary>
        /// m_usealarmctrl starts false and m_showerrordlg starts true, both set explicitly.
        /// </summary>
        private bool m_usealarmctrl;
        private bool m_showerrordlg;
        /// <summary>
        /// Neither host list is touched in the constructor, so each starts as the empty list from
        /// its initializer.
        /// </summary>
        private IList<MasterHostInfo> m_MasterHost = new List<MasterHostInfo>();
        private IList<Host433Info> m_Host433 = new List<Host433Info>();
        private bool m_MergeAlarm;
        private bool m_updatedevtodb;
      
        /// <summary>
        /// Off by default even though EthPort gets 8384, so a new Config has a port set but the
        /// link disabled.
        /// </summary>
        private bool m_EnableEth;
        private int m_EthPort;
        /// <summary>
        /// Defaults to the limited IPv4 broadcast address, which stays inside the local network
        /// segment.
        /// </summary>
        private string m_BroadcastAddress;
        private bool m_DevOffLineAlarm;
        private string m_QYID;
        private string m_InterfaceAddress;
        private string m_UploadPW;
        private bool m_EnableUpload;
        /// <summary>
        /// m_UploadFrq starts at 5 and m_WirelessTmr at 1; neither is checked for zero or negative
        /// values.
        /// </summary>
        private int m_UploadFrq;
        private int m_WirelessTmr;
        private bool m_EnableSsl;
        private bool m_EnableEarlyWarning;

        /// <summary>
        /// Sets the defaults a new Config starts with. Fields not named here keep the CLR defaults
        /// of false, 0 or null.
        /// </summary>
        public Config()
        {
            // Every string field gets a non-null value in this constructor, so a new Config can be
            // read without null checks on its strings.
            this.m_Password = string.Empty;
            this.m_ConnectionString = string.Empty;
            this.m_DataUserName = string.Empty;
            this.m_DataPassword = string.Empty;
            this.m_DataName = string.Empty;
            this.m_DataObject = string.Empty;
            this.m_AlarmSound = string.Empty;
            this.m_SmsAlarmContex = string.Empty;
            this.m_EmailAlarmContex = string.Empty;
            this.m_Smtp = string.Empty;
            this.m_EmailUserName = string.Empty;
            this.m_EmailPassword = string.Empty;
            this.m_EmailAddress = string.Empty;
            // 0x19 is 25, the standard SMTP port.
            this.m_SmtpPort = 0x19;
            this.m_DataBackPath = string.Empty;
            this.m_LastBackUpDateTime = string.Empty;
            this.m_BackUpDataName = string.Empty;
            this.m_ConfigPath = string.Empty;
            this.m_RemoteIP = string.Empty;
            // The project name is the only string here given a non-empty literal that is not
            // replaced later.
            this.m_PrjectName = "温湿度监控工程";
            this.m_DBPath = string.Empty;
            // Setting 0 explicitly gives the same value as the CLR default; removing this line
            // would change nothing.
            this.m_DataBaseType = 0;
            // Alarm frequency starts at 3 and collection frequency at 1, and neither is checked
            // for zero or negative values.
            this.m_AlarmFrequency = 3;
            this.m_CollectFrequency = 1;
            this.m_AlarmFirstHour = 0;
            this.m_AlarmFirstMinute = 0;
            // 0x17 and 0x3b are 23 and 59, so the default alarm window runs from 00:00 to 23:59,
            // the whole day.
            this.m_AlarmFinishHour = 0x17;
            this.m_AlarmFinishMinute = 0x3b;
            this.m_CollectFirstHour = 0;
            this.m_CollectFirstMinute = 0;
            // The same whole-day window, 00:00 to 23:59, is the default for data collection.
            this.m_CollectFinishHour = 0x17;
            this.m_CollectFinishMinute = 0x3b;
            // A wireless timer value of 1 is the only non-zero default among the wireless
            // settings.
            this.m_WirelessTmr = 1;
            // 80 is the standard HTTP port.
            this.m_WebPort = 80;
            this.m_RemotePort = 0x3e7;
            // The Ethernet port is set even though EnableEth stays false below.
            this.m_EthPort = 8384;
            this.m_BroadcastAddress = "255.255.255.255";
            this.m_Language = 0;
            // Fifty is the default page count; nothing here bounds it.
            this.m_PageCount = 50;
            // Scan485 and ScanETH start true while AutoScan starts false, so both scan kinds are
            // enabled but automatic scanning is off.
            this.m_DefaultAccount = true;
            this.m_AutoScan = false;
            this.m_Scan485 = true;
            this.m_ScanETH = true;
            this.m_AutoDownLoad = false;
            this.m_BackUpMode = false;
            // These explicit false and true assignments fix the defaults in one place; the false
            // ones match the CLR default.
            this.m_usealarmctrl = false;
            this.m_showerrordlg = true;
            this.m_MergeAlarm = false;
            this.m_updatedevtodb = false;
            this.m_EnableEth = false;
            this.m_DevOffLineAlarm = false;
            this.m_DisPlayMode = true;
            this.m_AlarmmActivation = false;
            this.m_EnableEarlyWarning = false;
            this.m_EnableSsl = false;
            // A later assignment in this constructor replaces an earlier one to the same field. So
            // a new Config starts with this password value, the remote address below and remote
            // port 8090, not the empty strings and 0x3e7 (999) set above.
            this.m_Password = "2114B53CEAACC3395F6C694257929BFF";
            this.m_RemoteIP = "203.0.113.10";
            this.m_RemotePort = 8090;
            // Each list state gets a distinct named colour, so a new Config shows the four states
            // differently.
            this.m_ListAlarmColor = Color.LightGoldenrodYellow;
            this.m_ListNormalColor = Color.Honeydew;
            this.m_ListOffLineColor = Color.Gainsboro;
            this.m_ListSensorErrorColor = Color.SkyBlue;
            this.m_AccessPassword = string.Empty;
            this.m_QYID = string.Empty;
            // The default upload endpoint uses the same host as the default RemoteIP, on port
            // 9005. Changing one default does not change the other.
            this.m_InterfaceAddress = "http://203.0.113.10:9005/Service/DataExchangeService.asmx";
            this.m_UploadPW = string.Empty;
            // Upload starts disabled while its frequency is already 5, so turning it on alone
            // gives a working interval.
            this.m_EnableUpload = false;
            this.m_UploadFrq = 5;
            this.m_AutoRun = false;
            // With these values BackupWeekFlag is 0 and BackupDay is 1 for a new Config.
            this.m_BackupWeekFlag = 0;
            this.m_BackupDay = 1;
            this.m_AlarmLevel = new List<AlarmLevel>();
        }

        /// <summary>
        /// Collection getters hand out the stored object itself, not a copy, so a caller that adds
        /// or removes items changes this Config directly. Setters replace the reference and store
        /// null as given.
        /// </summary>
        public IList<AlarmPresets> AlarmPresets
        {
            get
            {
                return this.mAlarmPresets;
            }
            set
            {
                this.mAlarmPresets = value;
            }
        }

        /// <summary>
        /// Starts false, set explicitly in the constructor.
        /// </summary>
        public bool EnableEarlyWarning
        {
            get
            {
                return m_EnableEarlyWarning;
            }
            set
            {
                m_EnableEarlyWarning = value;
            }
        }

        /// <summary>
        /// Backed by m_AlarmLevel, so stored data carries that field name, not SysAlarmLevel.
        /// </summary>
        public IList<AlarmLevel> SysAlarmLevel
        {
            get
            {
                return this.m_AlarmLevel;
            }
            set
            {
                this.m_AlarmLevel = value;
            }
        }
        /// <summary>
        /// Callers holding an int must cast to byte. An unchecked cast wraps silently, so (byte)256
        /// stores 0 and (byte)300 stores 44.
        /// </summary>
        public byte BackupWeekFlag
        {
            get
            {
                return this.m_BackupWeekFlag;
            }
            set
            {
                this.m_BackupWeekFlag = value;
            }
        }
        /// <summary>
        /// Starts at 1; nothing here checks it against a day range, so 0 or 200 is stored as given.
        /// </summary>
        public byte BackupDay
        {
            get
            {
                return this.m_BackupDay;
            }
            set
            {
                this.m_BackupDay = value;
            }
        }


        public bool EnableSsl
        {
            get
            {
                return this.m_EnableSsl;
            }
            set
            {
                this.m_EnableSsl = value;
            }
        }
        /// <summary>
        /// Starts false; this property only stores the flag.
        /// </summary>
        public bool AutoRun
        {
            get
            {
                return this.m_AutoRun;
            }
            set
            {
                this.m_AutoRun = value;
            }
        }
        public bool AlarmActivation
        {
            get
            {
                return this.m_AlarmmActivation;
            }
            set
            {
                this.m_AlarmmActivation = value;
            }
        }
        /// <summary>
        /// The only account flag here, and it starts true.
        /// </summary>
        public bool DefaultAccount
        {
            get
            {
                return this.m_DefaultAccount;
            }
            set
            {
                this.m_DefaultAccount = value;
            }
        }
        /// <summary>
        /// The key is whatever string the caller adds under. Nothing here ties it to any NodeInfo
        /// member, so key and node can disagree.
        /// </summary>
        public SortedList<string, NodeInfo> NodeInfos
        {
            get
            {
                return this.m_NodeInfos;
            }
            set
            {
                this.m_NodeInfos = value;
            }
        }
        /// <summary>
        /// Starts at 1; zero or negative values are stored as given.
        /// </summary>
        public int WirelessTmr
        {
            get
            {
                return this.m_WirelessTmr;
            }
            set
            {
                this.m_WirelessTmr = value;
            }
        }
        /// <summary>
        /// Stored as a plain string and never parsed as a Uri here, so a malformed address is only
        /// noticed where it is used.
        /// </summary>
        public string InterfaceAddress
        {
            get
            {
                return this.m_InterfaceAddress;
            }
            set
            {
                this.m_InterfaceAddress = value;
            }
        }
        /// <summary>
        /// Backed by m_UploadPW, so stored data carries that field name, not UploadCode.
        /// </summary>
        public string UploadCode
        {
            get
            {
                return this.m_UploadPW;
            }
            set
            {
                this.m_UploadPW = value;
            }
        }

        /// <summary>
        /// Starts empty; nothing here checks its format.
        /// </summary>
        public string QYID
        {
            get
            {
                return this.m_QYID;
            }
            set
            {
                this.m_QYID = value;
            }
        }
        /// <summary>
        /// Starts at 5; no lower bound, so 0 is stored as given.
        /// </summary>
        public int UploadFrq
        {
            get
            {
                return m_UploadFrq;
            }
            set
            {
                m_UploadFrq = value;
            }
        }
        /// <summary>
        /// Starts false even though UploadFrq and InterfaceAddress already have values.
        /// </summary>
        public bool EnableUpload
        {
            get
            {
                return this.m_EnableUpload;
            }
            set
            {
                this.m_EnableUpload = value;
            }
        }
        /// <summary>
        /// Though named like a method, this is a read-write property over m_Host433.
        /// </summary>
        public IList<Host433Info> GetHost433
        {
            get
            {
                return this.m_Host433;
            }
            set
            {
                this.m_Host433 = value;
            }
        }
        /// <summary>
        /// Starts as SkyBlue; like the other list colours, it is a struct copied on read.
        /// </summary>
        public Color ListSensorErrorColor
        {
            get { return m_ListSensorErrorColor; }
            set { m_ListSensorErrorColor = value; }
        }
        public bool DevOffLineAlarm
        {
            get { return m_DevOffLineAlarm; }
            set { m_DevOffLineAlarm = value; }
        }
        /// <summary>
        /// Starts as an empty list; the setter can store null, after which callers reading it must
        /// check for null.
        /// </summary>
        public IList<MasterHostInfo> MasterHost
        {
            get
            {
                return this.m_MasterHost;
            }
            set
            {
                this.m_MasterHost = value;
            }
        }

        /// <summary>
        /// Backed by m_task, so stored data carries that field name, not TaskList.
        /// </summary>
        public SortedList<string, taskInfo> TaskList
        {
            get { return m_task; }
            set { m_task = value; }
        }

        /// <summary>
        /// Starts false while EthPort is 8384.
        /// </summary>
        public bool EnableEth
        {
            get { return m_EnableEth; }
            set { m_EnableEth = value; }
        }

        /// <summary>
        /// Starts at 8384; no range check.
        /// </summary>
        public int EthPort
        {
            get { return m_EthPort; }
            set { m_EthPort = value; }
        }

        /// <summary>
        /// Where the device discovery ($identify) is sent; copied to Tools.Communication.BroadcastAddress.
        /// </summary>
        public string BroadcastAddress
        {
            get { return m_BroadcastAddress; }
            set { m_BroadcastAddress = value; }
        }

        /// <summary>
        /// Backed by m_updatedevtodb and starts false.
        /// </summary>
        public bool UpdateDevToDB
        {
            get { return m_updatedevtodb; }
            set { m_updatedevtodb = value; }
        }

        /// <summary>
        /// Starts false, set explicitly in the constructor.
        /// </summary>
        public bool MergeAlarm
        {
            get { return m_MergeAlarm; }
            set { m_MergeAlarm = value; }
        }
        /// <summary>
        /// Stored as text with no check that it parses as an IP address.
        /// </summary>
        public string RemoteIP
        {
            get
            {
                return this.m_RemoteIP;
            }
            set
            {
                this.m_RemoteIP = value;
            }
        }

        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        public string ConfigPath
        {
            get
            {
                return this.m_ConfigPath;
            }
            set
            {
                this.m_ConfigPath = value;
            }
        }


        /// <summary>
        /// One of the few flags that starts true.
        /// </summary>
        public bool ShowErrorDlg
        {
            get
            {
                return this.m_showerrordlg;
            }
            set
            {
                this.m_showerrordlg = value;
            }
        }

        /// <summary>
        /// Backed by m_usealarmctrl, so stored data carries that field name.
        /// </summary>
        public bool UseControlBoard
        {
            get
            {
                return this.m_usealarmctrl;
            }
            set
            {
                this.m_usealarmctrl = value;
            }
        }
        /// <summary>
        /// Starts empty and is stored as given; nothing here hashes or compares it.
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
        /// Starts empty; unrelated in this class to DataName or DBPath.
        /// </summary>
        public string BackUpDataName
        {
            get
            {
                return this.m_BackUpDataName;
            }
            set
            {
                this.m_BackUpDataName = value;
            }
        }

        /// <summary>
        /// Starts empty, so a reader parsing it as a date must allow for the empty case.
        /// </summary>
        public string LastBackUpDateTime
        {
            get
            {
                return this.m_LastBackUpDateTime;
            }
            set
            {
                this.m_LastBackUpDateTime = value;
            }
        }

        /// <summary>
        /// Starts false, set explicitly in the constructor.
        /// </summary>
        public bool BackUpMode
        {
            get
            {
                return this.m_BackUpMode;
            }
            set
            {
                this.m_BackUpMode = value;
            }
        }

        /// <summary>
        /// Backed by m_DataBackPath, so stored data carries that field name.
        /// </summary>
        public string DataBackUpPath
        {
            get
            {
                return this.m_DataBackPath;
            }
            set
            {
                this.m_DataBackPath = value;
            }
        }

        /// <summary>
        /// Backed by m_AutoBackUpData, so stored data carries that field name.
        /// </summary>
        public bool AutoBackData
        {
            get
            {
                return this.m_AutoBackUpData;
            }
            set
            {
                this.m_AutoBackUpData = value;
            }
        }
        /// <summary>
        /// Stays at DateTime.MinValue until something assigns it, because the constructor does not
        /// set it.
        /// </summary>
        public DateTime BackDataTime
        {
            get
            {
                return this.m_BackDataTime;
            }
            set
            {
                this.m_BackDataTime = value;
            }
        }

        /// <summary>
        /// Starts false; RelayA and RelayB are independent flags with no link between them here.
        /// </summary>
        public bool RelayB
        {
            get
            {
                return this.m_RelayB;
            }
            set
            {
                this.m_RelayB = value;
            }
        }

        /// <summary>
        /// Not set in the constructor, so it starts false while the Outage list starts empty.
        /// </summary>
        public bool OutageSmSEN
        {
            get
            {
                return this.m_OutageSmSEN;
            }
            set
            {
                this.m_OutageSmSEN = value;
            }
        }

        /// <summary>
        /// Starts false, like RelayB.
        /// </summary>
        public bool RelayA
        {
            get
            {
                return this.m_RelayA;
            }
            set
            {
                this.m_RelayA = value;
            }
        }

        /// <summary>
        /// Not set in the constructor, so it starts false.
        /// </summary>
        public bool BeepEN
        {
            get
            {
                return this.m_BeepEN;
            }
            set
            {
                this.m_BeepEN = value;
            }
        }

        /// <summary>
        /// A SortedList like AlarmEmail and AlarmTel, so adding a key already present throws
        /// ArgumentException.
        /// </summary>
        public SortedList<string, AddressBook> Outage
        {
            get
            {
                return this.m_Outage;
            }
            set
            {
                this.m_Outage = value;
            }
        }

        /// <summary>
        /// Starts false, set explicitly in the constructor.
        /// </summary>
        public bool AutoDownLoad
        {
            get
            {
                return this.m_AutoDownLoad;
            }
            set
            {
                this.m_AutoDownLoad = value;
            }
        }

        /// <summary>
        /// Starts as LightGoldenrodYellow. Assign a new Color to change it, because editing the
        /// returned copy has no effect here.
        /// </summary>
        public Color ListAlarmColor
        {
            get
            {
                return this.m_ListAlarmColor;
            }
            set
            {
                this.m_ListAlarmColor = value;
            }
        }

        /// <summary>
        /// Starts as Honeydew.
        /// </summary>
        public Color ListNormalColor
        {
            get
            {
                return this.m_ListNormalColor;
            }
            set
            {
                this.m_ListNormalColor = value;
            }
        }

        /// <summary>
        /// Starts as Gainsboro.
        /// </summary>
        public Color ListOffLineColor
        {
            get
            {
                return this.m_ListOffLineColor;
            }
            set
            {
                this.m_ListOffLineColor = value;
            }
        }


        /// <summary>
        /// Null until assigned, because nothing in the constructor creates a Field. Readers must
        /// allow for that.
        /// </summary>
        public Field FieldSetting
        {
            get
            {
                return this.m_FieldSetting;
            }
            set
            {
                this.m_FieldSetting = value;
            }
        }

        /// <summary>
        /// Starts true, set explicitly in the constructor.
        /// </summary>
        public bool DisPlayMode
        {
            get
            {
                return this.m_DisPlayMode;
            }
            set
            {
                this.m_DisPlayMode = value;
            }
        }

        /// <summary>
        /// 0 until assigned, and the same holds for MapWidth.
        /// </summary>
        public int MapHeight
        {
            get
            {
                return this.m_MapHeight;
            }
            set
            {
                this.m_MapHeight = value;
            }
        }

        public int MapWidth
        {
            get
            {
                return this.m_MapWidth;
            }
            set
            {
                this.m_MapWidth = value;
            }
        }

        /// <summary>
        /// Starts empty while SmtpPort starts at 25, so a new Config has a port but no host.
        /// </summary>
        public string Smtp
        {
            get
            {
                return this.m_Smtp;
            }
            set
            {
                this.m_Smtp = value;
            }
        }

        /// <summary>
        /// Starts empty; independent of EmailAddress, so the two can differ.
        /// </summary>
        public string EmailUserName
        {
            get
            {
                return this.m_EmailUserName;
            }
            set
            {
                this.m_EmailUserName = value;
            }
        }

        /// <summary>
        /// Stored as given and starts empty.
        /// </summary>
        public string EmailPassword
        {
            get
            {
                return this.m_EmailPassword;
            }
            set
            {
                this.m_EmailPassword = value;
            }
        }

        /// <summary>
        /// Starts empty; nothing here checks its format.
        /// </summary>
        public string EmailAddress
        {
            get
            {
                return this.m_EmailAddress;
            }
            set
            {
                this.m_EmailAddress = value;
            }
        }

        /// <summary>
        /// Starts at 25; no range check.
        /// </summary>
        public int SmtpPort
        {
            get
            {
                return this.m_SmtpPort;
            }
            set
            {
                this.m_SmtpPort = value;
            }
        }

        /// <summary>
        /// Queue&lt;T&gt; is not synchronized. If one thread fills this queue while another drains
        /// it, both must lock around every access.
        /// </summary>
        public Queue<AddressBook> SmsQueue
        {
            get
            {
                return this.m_SmsQueue;
            }
            set
            {
                this.m_SmsQueue = value;
            }
        }
        /// <summary>
        /// The locking rule on SmsQueue applies here too. Replacing the queue through the setter
        /// leaves any thread still holding the old instance working on that one.
        /// </summary>
        public Queue<EmailPack> EmailQueue
        {
            get
            {
                return this.m_EmailQueue;
            }
            set
            {
                this.m_EmailQueue = value;
            }
        }

        /// <summary>
        /// Starts empty; nothing here fills in or checks its content.
        /// </summary>
        public string EmailAlarmContex
        {
            get
            {
                return this.m_EmailAlarmContex;
            }
            set
            {
                this.m_EmailAlarmContex = value;
            }
        }

        /// <summary>
        /// Starts empty, like EmailAlarmContex.
        /// </summary>
        public string SmsAlarmContex
        {
            get
            {
                return this.m_SmsAlarmContex;
            }
            set
            {
                this.m_SmsAlarmContex = value;
            }
        }

        /// <summary>
        /// Returns 50 on a new Config; 0 or negative values are stored as given.
        /// </summary>
        public int PageCount
        {
            get
            {
                return this.m_PageCount;
            }
            set
            {
                this.m_PageCount = value;
            }
        }

        /// <summary>
        /// Starts true, like ScanETH.
        /// </summary>
        public bool Scan485
        {
            get
            {
                return this.m_Scan485;
            }
            set
            {
                this.m_Scan485 = value;
            }
        }

        /// <summary>
        /// Starts true, set explicitly in the constructor.
        /// </summary>
        public bool ScanETH
        {
            get
            {
                return this.m_ScanETH;
            }
            set
            {
                this.m_ScanETH = value;
            }
        }

        /// <summary>
        /// Backed by m_RunRemote, so stored data carries that field name, not EnableRemote.
        /// </summary>
        public bool EnableRemote
        {
            get
            {
                return this.m_RunRemote;
            }
            set
            {
                this.m_RunRemote = value;
            }
        }

        /// <summary>
        /// Backed by m_RunWeb, so stored data carries that field name. WebPort defaults to 80.
        /// </summary>
        public bool EnableWeb
        {
            get
            {
                return this.m_RunWeb;
            }
            set
            {
                this.m_RunWeb = value;
            }
        }

        /// <summary>
        /// Starts at 80; it is stored whether or not EnableWeb is on.
        /// </summary>
        public int WebPort
        {
            get
            {
                return this.m_WebPort;
            }
            set
            {
                this.m_WebPort = value;
            }
        }

        /// <summary>
        /// A new Config returns 8090 here; no range check.
        /// </summary>
        public int RemotePort
        {
            get
            {
                return this.m_RemotePort;
            }
            set
            {
                this.m_RemotePort = value;
            }
        }

        /// <summary>
        /// Starts false even though both scan kinds are enabled.
        /// </summary>
        public bool AutoScan
        {
            get
            {
                return this.m_AutoScan;
            }
            set
            {
                this.m_AutoScan = value;
            }
        }



        /// <summary>
        /// Starts at 0; this class gives no meaning to the numbers and accepts any int.
        /// </summary>
        public int Language
        {
            get
            {
                return this.m_Language;
            }
            set
            {
                this.m_Language = value;
            }
        }

        /// <summary>
        /// Starts empty; not derived from ConfigPath or DataName.
        /// </summary>
        public string DBPath
        {
            get
            {
                return this.m_DBPath;
            }
            set
            {
                this.m_DBPath = value;
            }
        }
        /// <summary>
        /// Starts at 1; no lower bound.
        /// </summary>
        public int CollectFrequency
        {
            get
            {
                return this.m_CollectFrequency;
            }
            set
            {
                this.m_CollectFrequency = value;
            }
        }

        /// <summary>
        /// Nothing checks that the start comes before the finish. For example, start 22:00 with
        /// finish 06:00 is stored as given, and how it is read depends on the code using it.
        /// </summary>
        public int AlarmFirstHour
        {
            get
            {
                return this.m_AlarmFirstHour;
            }
            set
            {
                this.m_AlarmFirstHour = value;
            }
        }

        public int AlarmFirstMinute
        {
            get
            {
                return this.m_AlarmFirstMinute;
            }
            set
            {
                this.m_AlarmFirstMinute = value;
            }
        }

        /// <summary>
        /// Starts at 23; hour 24 or minute 60 would be stored without complaint.
        /// </summary>
        public int AlarmFinishHour
        {
            get
            {
                return this.m_AlarmFinishHour;
            }
            set
            {
                this.m_AlarmFinishHour = value;
            }
        }

        public int AlarmFinishMinute
        {
            get
            {
                return this.m_AlarmFinishMinute;
            }
            set
            {
                this.m_AlarmFinishMinute = value;
            }
        }

        /// <summary>
        /// Starts at 0, giving the default 00:00 start for collection.
        /// </summary>
        public int CollectFirstHour
        {
            get
            {
                return this.m_CollectFirstHour;
            }
            set
            {
                this.m_CollectFirstHour = value;
            }
        }

        public int CollectFirstMinute
        {
            get
            {
                return this.m_CollectFirstMinute;
            }
            set
            {
                this.m_CollectFirstMinute = value;
            }
        }

        public int CollectFinishHour
        {
            get
            {
                return this.m_CollectFinishHour;
            }
            set
            {
                this.m_CollectFinishHour = value;
            }
        }

        public int CollectFinishMinute
        {
            get
            {
                return this.m_CollectFinishMinute;
            }
            set
            {
                this.m_CollectFinishMinute = value;
            }
        }

        /// <summary>
        /// Starts at 0, set explicitly; any int is accepted.
        /// </summary>
        public int DataBaseType
        {
            get
            {
                return this.m_DataBaseType;
            }
            set
            {
                this.m_DataBaseType = value;
            }
        }

        /// <summary>
        /// Starts at 3; no range check.
        /// </summary>
        public int AlarmFrequency
        {
            get
            {
                return this.m_AlarmFrequency;
            }
            set
            {
                this.m_AlarmFrequency = value;
            }
        }

        /// <summary>
        /// Starts as a fixed non-empty name.
        /// </summary>
        public string PrjectName
        {
            get
            {
                return this.m_PrjectName;
            }
            set
            {
                this.m_PrjectName = value;
            }
        }

        /// <summary>
        /// Starts as a fixed 32-character hexadecimal string, not empty, so checking for an empty
        /// value will not find "no password set" on a new Config.
        /// </summary>
        public string Password
        {
            get
            {
                return this.m_Password;
            }
            set
            {
                this.m_Password = value;
            }
        }

        /// <summary>
        /// Starts empty and is stored as given.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return this.m_ConnectionString;
            }
            set
            {
                this.m_ConnectionString = value;
            }
        }

        public string DataUserName
        {
            get
            {
                return this.m_DataUserName;
            }
            set
            {
                this.m_DataUserName = value;
            }
        }

        public string DataPassword
        {
            get
            {
                return this.m_DataPassword;
            }
            set
            {
                this.m_DataPassword = value;
            }
        }

        public string DataName
        {
            get
            {
                return this.m_DataName;
            }
            set
            {
                this.m_DataName = value;
            }
        }

        public string DataObject
        {
            get
            {
                return this.m_DataObject;
            }
            set
            {
                this.m_DataObject = value;
            }
        }

        /// <summary>
        /// Not set in the constructor, so it starts false.
        /// </summary>
        public bool DataLoginType
        {
            get
            {
                return this.m_DataLoginType;
            }
            set
            {
                this.m_DataLoginType = value;
            }
        }

        /// <summary>
        /// Starts empty; nothing here checks that the value names an existing file.
        /// </summary>
        public string AlarmSound
        {
            get
            {
                return this.m_AlarmSound;
            }
            set
            {
                this.m_AlarmSound = value;
            }
        }


        /// <summary>
        /// SettingCheckout, OpenCheckout and UseDefaultData are not set in the constructor, so all
        /// three start false.
        /// </summary>
        public bool SettingCheckout
        {
            get
            {
                return this.m_SettingCheckout;
            }
            set
            {
                this.m_SettingCheckout = value;
            }
        }

        public bool OpenCheckout
        {
            get
            {
                return this.m_OpenCheckout;
            }
            set
            {
                this.m_OpenCheckout = value;
            }
        }

        public bool UseDefaultData
        {
            get
            {
                return this.m_UseDefaultData;
            }
            set
            {
                this.m_UseDefaultData = value;
            }
        }

        /// <summary>
        /// Backed by m_CtrlComm, so stored data carries that field name.
        /// </summary>
        public CommBase CtrlBoardComm
        {
            get
            {
                return this.m_CtrlComm;
            }
            set
            {
                this.m_CtrlComm = value;
            }
        }

        /// <summary>
        /// The getter returns the live CommBase, so changing its members edits these settings
        /// directly without calling the setter.
        /// </summary>
        public CommBase CommSetting
        {
            get
            {
                return this.m_CommSetting;
            }
            set
            {
                this.m_CommSetting = value;
            }
        }

        /// <summary>
        /// Backed by m_SmsComm, so stored data carries that field name.
        /// </summary>
        public CommBase SmsCommSetting
        {
            get
            {
                return this.m_SmsComm;
            }
            set
            {
                this.m_SmsComm = value;
            }
        }

        /// <summary>
        /// Each key may appear only once; adding an existing key throws ArgumentException.
        /// </summary>
        public SortedList<string, ModuleInfo> Controls
        {
            get
            {
                return this.m_Controls;
            }
            set
            {
                this.m_Controls = value;
            }
        }

        /// <summary>
        /// The same AddressBook instance may sit in both AlarmEmail and AlarmTel, and edits through
        /// one list then show in the other.
        /// </summary>
        public SortedList<string, AddressBook> AlarmEmail
        {
            get
            {
                return this.m_AlarmEmail;
            }
            set
            {
                this.m_AlarmEmail = value;
            }
        }

        /// <summary>
        /// Kept separate from AlarmEmail and Outage, so one contact can have entries under
        /// different keys in each.
        /// </summary>
        public SortedList<string, AddressBook> AlarmTel
        {
            get
            {
                return this.m_AlarmTel;
            }
            set
            {
                this.m_AlarmTel = value;
            }
        }
        /// <summary>
        /// Null until an image is assigned. Unlike NodeInfo.Image, it does not start as an empty
        /// array.
        /// </summary>
        public byte[] BackImage
        {
            // Returns the stored array itself, so writing into its elements changes the saved
            // image.
            get
            {
                return this.m_BackImage;
            }
            set
            {
                this.m_BackImage = value;
            }
        }
    }
}
