/*
 * Holds the saved state of one monitored device drawn as a graphic module: layout and colours,
 * temperature and humidity readings, alarm thresholds and enable flags, notification counters and
 * timestamps, and communication and GPS fields. Most members are plain properties over private
 * fields. The members with logic are the SetAlarmPresets setter, which copies thresholds from the
 * preset named by AlarmPresetName, the DevStatus and TypeName getters, the LastSaveDateTime
 * setter, Index() and key generation. Each construction advances a static counter shared by all
 * instances and builds Key from the clock plus that counter. [Serializable] makes the instance
 * fields the stored format.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using static Module.DeviceModel;

/// <summary>
/// 可视化图形数据结构,为了更好的持久化保存,这些对象结构唯一不能修改！！！！！
/// </summary>
namespace Module
{
    /// <summary>
    /// 模块信息
    /// </summary>
    [Serializable]
    public class ModuleInfo
    {
        /// <summary>
        /// 细节显示 /大图显示
        /// </summary>
        private GDI_Mode m_Graphics_Mode;
        private bool m_TimeOut;
        private bool m_AlarmFlash;
        private bool m_Enable;
        private bool m_EnableAlarm;
        private bool m_ShowBorder;
        private Color m_NormalColor;
        private Color m_MaxAlarmColor;
        private Color m_MinAlarmColor;
        private Color m_BorderColor;
        private Color m_BackColor;
        private Color m_TempFillColor;
        private Color m_HumiFillColor;
        private Color m_AxisColor;
        private Color m_NameBackColor;
        private bool m_SaveData;
        private bool m_SaveAlarm;
        private bool m_SmsAlarm;
        private bool m_EmailAlarm;
        private bool m_Graphics;
        private bool m_ShowValue;
        private bool m_ShowAxis;
        /// <summary>
        /// Written through LastSaveDateTime, whose setter can also clear m_haveZeroTimeFlag.
        /// </summary>
        private DateTime m_LastSaveDateTime;
        private DateTime m_LastAlarmSaveDateTime;
        private DateTime m_LastOrientationTime;
        /// <summary>
        /// The constructor starts this field and m_HumiLastAlarmTime one day before construction
        /// time. The early-warning times keep DateTime's default (MinValue) until they are
        /// assigned.
        /// </summary>
        private DateTime m_TempLastAlarmTime;
        private DateTime m_HumiLastAlarmTime;
        private DateTime m_TempLastEarlyWarningAlarmTime;
        private DateTime m_HumiLastEarlyWarningAlarmTime;
        /// <summary>
        /// Early-warning SMS and email counters, one per channel and per quantity. They have no
        /// bound or overflow check and change only through their matching properties.
        /// </summary>
        private int m_SendEarlyTempSmsCount;
        private int m_SendEarlyTempEmailCount;
        private int m_SendEarlyHumiSmsCount;
        private int m_SendEarlyHumiEmailCount;
        private DateTime m_LastCommTime;
        private DateTime m_LastOffLineTime;
        private DateTime m_LastOnLineTime;
        private bool m_Online;
        private bool m_AlarmMode;
        /// <summary>
        /// TypeName's getter reads this field's enum name on every call.
        /// </summary>
        private DeviceType m_DevType;
        private bool m_TempUnit;
        /// <summary>
        /// Raw readings as written by callers. The smoothed values m_fTempValueB and m_fHumiValueB
        /// are separate fields, and nothing in this class computes one from the other.
        /// </summary>
        private float m_fTempValue;
        private float m_fHumiValue;
        private float m_DewValue;
        private bool m_SoftAdjust;
        private bool m_BuzzerEn;
        private Host433Info m_Host433;
        /// <summary>
        /// Static, so one counter is shared by every ModuleInfo in the process. The constructor and
        /// Index() both increment it. Static fields are not part of the serialized instance state,
        /// so it starts again at 0 in each new process.
        /// </summary>
        private static int m_Index;
        //平滑后的数值
        private float m_fTempValueB;
        private float m_fHumiValueB;

        /// <summary>
        /// Range fields. m_TempMinValue and m_TempMaxValue are reached both as
        /// TempMinValue/TempMaxValue and as MinValue/MaxValue. The humidity range is reached as
        /// HumiMinValue/HumiMaxValue and as MinAlarm/MaxAlarm, so writing either name changes the
        /// same field.
        /// </summary>
        private float m_TempMinValue;
        private float m_TempAvgValue;
        private float m_HumiMaxValue;
        private float m_HumiMinValue;
        private float m_HumiAvgValue;
        /// <summary>
        /// Threshold values. They are written directly through the *AlarmValue properties, or
        /// overwritten by the SetAlarmPresets setter when a preset name matches. The constructor
        /// starts lower bounds at 0 and upper bounds at 100.
        /// </summary>
        private float m_TempTopAlarm;
        private float m_TempButAlarm;
        private float m_HumiTopAlarm;
        private float m_HumiButAlarm;
        /// <summary>
        /// Enable flags for the four thresholds. They are also copied from a matching preset, and
        /// stay false on a new instance because the constructor does not set them.
        /// </summary>
        private bool m_TempTopEn;
        private bool m_TempButEn;
        private bool m_HumiTopEn;
        private bool m_HumiButEn;
        private float m_FontSize;
        private float m_TempAdjust;
        private float m_HumiAdjust;
        /// <summary>
        /// The constructor sets this to 3. The per-channel counters below start at 0.
        /// </summary>
        private int m_SendAlarmCount;
        //短信
        private int m_SendTempSmsCount;
        private int m_SendTempEmailCount;
        private int m_SendHumiSmsCount;
        private int m_SendHumiEmailCount;
        private bool m_Selected;
        private bool m_RunMode;
        /// <summary>
        /// Current alarm-state flags, exposed as the bool properties TempTopAlarm, TempButAlarm,
        /// HumiTopAlarm and HumiButAlarm. They are distinct from both the threshold values and the
        /// enable flags above.
        /// </summary>
        private bool m_GetTempTopAlarm;
        private bool m_GetTempButAlarm;
        private bool m_GetHumiTopAlarm;
        private bool m_GetHumiButAlarm;
        //端口
        private int m_port;

        /// <summary>
        /// The Dev* save settings are separate fields from m_NormalSaveFrq, m_AlarmSaveFrq and
        /// m_SaveMode. The constructor sets only the latter frequencies (5 and 1) and m_DevCommMode
        /// (0), so the Dev* frequencies start at 0.
        /// </summary>
        private int m_DevNormalSaveFrq;
        private int m_Type;
        private string m_ParentID;
        private int m_DevAlarmSaveFrq;
        private int m_DevSaveMode;
        private int m_DevCommMode;

        //GPS数据
        private string m_longitude;
        private string m_latitude;
        private bool m_ItemType;
        private string m_Speed;
        private string m_TransportNumber;


        private string m_Font;
        /// <summary>
        /// Built once in the constructor from GetKey() followed by the counter. The Key setter can
        /// replace it with any string.
        /// </summary>
        private string m_key;
        private string m_Name;
        private string m_DevLocation;
        private ushort m_Address; //通信地址
        private string m_ipAddress;
        private string m_TypeName;
        private string m_ClassName;
        private bool m_bool;
        private int m_Xpos;
        private int m_Ypos;
        private int m_Width;
        private int m_Height;
        /// <summary>
        /// Starts as 离线. The DevStatus getter overwrites it with 设备停用 whenever Enable is false.
        /// </summary>
        private string m_DevStatus;
        private int m_BorderWidth;
        private int m_Language;
        private int m_AlarmDelay;
        private int m_ResetTime;
        private int m_AlarmFrq;
        private int m_ErrorCount;
        private DateTime m_LastSetDate;
        private int m_NormalSaveFrq;
        private int m_AlarmSaveFrq;
        private int m_SaveMode;
        private ushort m_StartRegisterAddr;
        private string m_PassWord;
        private ushort m_DelayOutput;
        private float m_TempMaxValue;
        private bool m_DevOnLineFlag;
        private bool m_DevOffLineFlag;
        private bool m_DevOffLineSmsFlag;
        /// <summary>
        /// Set true only through ZeroTimeFlag. LastSaveDateTime's setter can clear it but never
        /// sets it.
        /// </summary>
        private bool m_haveZeroTimeFlag;


        private const int RS485 = 1;
        private const int ETH = 2;
        private const string RS485_NAME = "HY-x1xD/S";
        private const string ETH_NAME = "HY-x1xN/S";
        private const string AS485_NAME = "AW1485YK";

        private string m_Code;
        private string m_UpdateStatus;
        /// <summary>
        /// Starts as an empty list, so the getter returns non-null unless null is assigned.
        /// </summary>
        private  IList<AlarmPresets> m_AlarmPresets= new List<AlarmPresets>();

        /// <summary>
        /// Name compared with each preset's Name in the SetAlarmPresets setter. It is null until
        /// assigned.
        /// </summary>
        private string m_AlarmPresetsName;


        /// <summary>
        /// 设置报警预置组
        /// </summary>
        public IList<AlarmPresets> SetAlarmPresets
        {
            // Returns the stored list itself. Editing its items later does not re-copy thresholds,
            // because copying happens only when the setter runs.
            get  { 
                return m_AlarmPresets; 
            }
            set 
            {
               
                // The list is stored first and then scanned. Assigning null stores null and leaves
                // all thresholds and enable flags as they were.
                m_AlarmPresets = value;
                if (m_AlarmPresets != null)
                {
                    // Linear scan in which the first preset whose Name equals AlarmPresetName
                    // wins. For example, with presets named A, B, B and AlarmPresetName B, values
                    // come from index 1 and the loop stops.
                    for (int i = 0; i < m_AlarmPresets.Count; i++)
                    {    
                        // AlarmPresetName must already hold the wanted name when the list is
                        // assigned, because setting the name afterwards copies nothing. A null
                        // name matches only a preset whose Name is also null, and no match leaves
                        // all eight values unchanged.
                        if (this.AlarmPresetName == m_AlarmPresets[i].Name)
                        {
                            // Copies the four thresholds and four enable flags straight into the
                            // fields, bypassing the public setters.
                            this.m_HumiButAlarm = m_AlarmPresets[i].HumiButAlarm;
                            this.m_HumiTopAlarm = m_AlarmPresets[i].HumiTopAlarm;
                            this.m_TempButAlarm = m_AlarmPresets[i].TempButAlarm;
                            this.m_TempTopAlarm = m_AlarmPresets[i].TempTopAlarm;
                            this.m_TempButEn = m_AlarmPresets[i].TempButEn;
                            this.m_TempTopEn = m_AlarmPresets[i].TempTopEn;
                            this.m_HumiButEn = m_AlarmPresets[i].HumiButEn;
                            this.m_HumiTopEn = m_AlarmPresets[i].HumiTopEn;
                            break;
                        
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 报警预置组
        /// </summary>
        public string AlarmPresetName
        {
            get { return m_AlarmPresetsName; }
            set { m_AlarmPresetsName = value; }
        }


        /// <summary>
        /// 是否具有零时间
        /// </summary>
        public bool ZeroTimeFlag
        {
            get { return m_haveZeroTimeFlag; }
            set { m_haveZeroTimeFlag = value; }
        }


        /// <summary>
        /// 上传温度预警短信报警次数,没上传一次报警,就记录一次进行累计
        /// </summary>
        public int SendEarlyTempSmsCount
        {
            // Plain counter with no clamping. It holds whatever the caller last wrote.
            get { return m_SendEarlyTempSmsCount; }
            set { m_SendEarlyTempSmsCount = value; }
        }

        /// <summary>
        /// 上传温度预警邮件报警次数,没上传一次报警,就记录一次进行累计
        /// </summary>
        public int SendEarlyTempEmailCount
        {
            get { return m_SendEarlyTempEmailCount; }
            set { m_SendEarlyTempEmailCount = value; }
        }


        /// <summary>
        /// 上传湿度预警邮件报警次数,没上传一次报警,就记录一次进行累计
        /// </summary>
        public int SendEarlyHumiEmailCount
        {
            get { return m_SendEarlyHumiEmailCount; }
            set { m_SendEarlyHumiEmailCount = value; }
        }


        /// <summary>
        /// 上传湿度预警短信报警次数,没上传一次报警,就记录一次进行累计
        /// </summary>
        public int SendEarlyHumiSmsCount
        {
            get { return m_SendEarlyHumiSmsCount; }
            set { m_SendEarlyHumiSmsCount = value; }
        }




        /// <summary>
        /// 设备自己编码
        /// </summary>
        public string Code
        {
            get { return m_Code; }
            set { m_Code = value; }
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        public string UpdateStatus
        {
            get { return m_UpdateStatus; }
            set { m_UpdateStatus = value; }
        }


        #region 商业功能

        /// <summary>
        /// 统计温度最大值
        /// </summary>
        public float TempMaxValue
        {
            // Same field as MaxValue.
            get { return m_TempMaxValue; }
            set { m_TempMaxValue = value; }
        }

        /// <summary>
        /// 统计温度最小值
        /// </summary>
        public float TempMinValue
        {
            // Same field as MinValue.
            get { return m_TempMinValue; }
            set { m_TempMinValue = value; }
        }
        /// <summary>
        /// 统计温度平均值
        /// </summary>
        public float TempAvgValue
        {
            get { return m_TempAvgValue; }
            set { m_TempAvgValue = value; }
        }

        /// <summary>
        /// 统计湿度最大值
        /// </summary>
        public float HumiMaxValue
        {
            // Same field as MaxAlarm.
            get { return m_HumiMaxValue; }
            set { m_HumiMaxValue = value; }
        }
        /// <summary>
        /// 统计湿度最小值
        /// </summary>
        public float HumiMinValue
        {
            // Same field as MinAlarm.
            get { return m_HumiMinValue; }
            set { m_HumiMinValue = value; }
        }
        /// <summary>
        /// 统计湿度平均值
        /// </summary>
        public float HumiAvgValue
        {
            get { return m_HumiAvgValue; }
            set { m_HumiAvgValue = value; }
        }

        /// <summary>
        /// 温度上限报警
        /// </summary>
        public float TempTopAlarmValue
        {
            // Also overwritten by the SetAlarmPresets setter when a preset matches
            // AlarmPresetName.
            get { return m_TempTopAlarm; }
            set { m_TempTopAlarm = value; }
        }
        /// <summary>
        /// 温度下限报警
        /// </summary>
        public float TempButAlarmValue
        {
            get { return m_TempButAlarm; }
            set { m_TempButAlarm = value; }
        }
        /// <summary>
        /// 湿度上限报警
        /// </summary>
        public float HumiTopAlarmValue
        {
            get { return m_HumiTopAlarm; }
            set { m_HumiTopAlarm = value; }
        }
        /// <summary>
        /// 湿度下限报警
        /// </summary>
        public float HumiButAlarmValue
        {
            get { return m_HumiButAlarm; }
            set { m_HumiButAlarm = value; }
        }
        /// <summary>
        /// 温度上限报警
        /// </summary>
        public bool TempTopEn
        {
            // Enable switch, separate from the bool TempTopAlarm state flag and from the
            // TempTopAlarmValue threshold.
            get { return m_TempTopEn; }
            set { m_TempTopEn = value; }
        }
        /// <summary>
        /// 温度下限报警
        /// </summary>
        public bool TempButEn
        {
            get { return m_TempButEn; }
            set { m_TempButEn = value; }
        }
        /// <summary>
        /// 湿度上限报警
        /// </summary>
        public bool HumiTopEn
        {
            get { return m_HumiTopEn; }
            set { m_HumiTopEn = value; }
        }
        /// <summary>
        /// 湿度下限报警
        /// </summary>
        public bool HumiButEn
        {
            get { return m_HumiButEn; }
            set { m_HumiButEn = value; }
        }


        /// <summary>
        /// 报警延时时间
        /// </summary>
        public ushort DelayOutput
        {
            // Stored as ushort, so it ranges from 0 to 65535.
            get { return m_DelayOutput; }
            set { m_DelayOutput = value; }
        }


        /// <summary>
        /// 温度软件矫正
        /// </summary>
        public bool SoftAdjust
        {
            get { return m_SoftAdjust; }
            set { m_SoftAdjust = value; }
        }

        /// <summary>
        /// 温度单位
        /// </summary>
        public bool TempUnit
        {
            get { return m_TempUnit; }
            set { m_TempUnit = value; }
        }

        /// <summary>
        /// 是否超时
        /// </summary>
        public bool TimeOut
        {
            get { return m_TimeOut; }
            set { m_TimeOut = value; }
        }


        /// <summary>
        /// 名称背景颜色
        /// </summary>
        public Color NameBackColor
        {
            get { return m_NameBackColor; }
            set { m_NameBackColor = value; }
        }

        /// <summary>
        /// 坐标轴颜色
        /// </summary>
        public Color AxisColor
        {
            get { return m_AxisColor; }
            set { m_AxisColor = value; }
        }
        /// <summary>
        /// 显示轴
        /// </summary>
        public bool ShowAxis
        {
            get { return m_ShowAxis; }
            set { m_ShowAxis = value; }
        }

        /// <summary>
        /// 报警模式
        /// </summary>
        public bool AlarmMode
        {
            get { return m_AlarmMode; }
            set { m_AlarmMode = value; }
        }

        /// <summary>
        /// 短信报警
        /// </summary>
        public bool SmsAlarm
        {
            get { return m_SmsAlarm; }
            set { m_SmsAlarm = value; }
        }

        /// <summary>
        /// 邮件报警
        /// </summary>
        public bool EmailAlarm
        {
            get { return m_EmailAlarm; }
            set { m_EmailAlarm = value; }
        }

        /// <summary>
        /// 是否在线
        /// </summary>
        public bool OnLine
        {
            // Independent of DevStatus: setting this does not change the status text.
            get { return m_Online; }
            set { m_Online = value; }
        }


        /// <summary>
        /// 温度报警时间
        /// </summary>
        public DateTime TempLastAlarmTime
        {
            // Starts one day before construction time.
            get { return m_TempLastAlarmTime; }
            set { m_TempLastAlarmTime = value; }
        }
        /// <summary>
        /// 湿度报警时间
        /// </summary>
        public DateTime HumiLastAlarmTime
        {
            get { return m_HumiLastAlarmTime; }
            set { m_HumiLastAlarmTime = value; }
        }

        /// <summary>
        /// 温度预警报警时间
        /// </summary>
        public DateTime TempLastEarlyWarningAlarmTime
        {
            // DateTime.MinValue until assigned, unlike the plain alarm times.
            get { return m_TempLastEarlyWarningAlarmTime; }
            set { m_TempLastEarlyWarningAlarmTime = value; }
        }
        /// <summary>
        /// 湿度预警报警时间
        /// </summary>
        public DateTime HumiLastEarlyWarningAlarmTime
        {
            get { return m_HumiLastEarlyWarningAlarmTime; }
            set { m_HumiLastEarlyWarningAlarmTime = value; }
        }
        /// <summary>
        /// 湿度填充颜色
        /// </summary>
        public Color HumiFillColor
        {
            get { return m_HumiFillColor; }
            set { m_HumiFillColor = value; }
        }
        #endregion


        /// <summary>
        /// 设置报警组
        /// </summary>
        private SortedList<string, AddressBook> m_AlarmEmail = new SortedList<string, AddressBook>();
        private SortedList<string, AddressBook> m_AlarmTel = new SortedList<string, AddressBook>();

        /// <summary>
        /// Fills display, alarm and storage defaults and then derives Key. Each call advances the
        /// shared static counter and blocks the calling thread for about 10 ms.
        /// </summary>
        public ModuleInfo()
        {
            // Incremented before the key is built, so the first instance in a process gets counter
            // suffix 1.
            m_Index++;
            m_Font = "宋体";
            m_NormalColor = Color.White;
            m_MaxAlarmColor = Color.Red;
            m_MinAlarmColor = Color.Blue;
            m_BorderColor = Color.DarkGray;
            m_BackColor = Color.DeepSkyBlue;
            m_TempFillColor = Color.Red;
            m_HumiFillColor = Color.Blue;
            m_NameBackColor = Color.SlateGray;
            m_AxisColor = Color.Green;
            // Set one day in the past rather than left at MinValue.
            m_HumiLastAlarmTime = DateTime.Now.AddDays(-1);
            m_TempLastAlarmTime = DateTime.Now.AddDays(-1);
            this.m_ShowBorder = true;
            this.m_EnableAlarm = true;
            this.m_Enable = true;
            this.m_AlarmFlash = false;
            this.m_SaveData = false;
            this.m_Graphics = false;
            this.m_SaveAlarm = true;
            this.m_ShowValue = true;
            // This line and the next run after the earlier false assignments, so SaveData and
            // AlarmFlash both end up true.
            this.m_SaveData = true;
            this.m_AlarmFlash = true;
            // No alarm state is active on a new instance.
            this.m_GetTempTopAlarm = false;
            this.m_GetTempButAlarm = false;
            this.m_GetHumiTopAlarm = false;
            this.m_GetHumiButAlarm = false;
            this.m_DevOffLineFlag = false;
            this.m_DevOnLineFlag = false;
            this.m_DevOffLineSmsFlag = false;
            this.m_Language = 0;
            // Communication address defaults to 1.
            this.m_Address = 1;
            this.m_FontSize = 12;
            this.m_HumiMinValue = 0;
            // Both quantities get the range 0..100. The following threshold lines set the lower
            // bounds to 0 and the upper bounds to 100, equal to the range limits.
            this.m_HumiMaxValue = 100;
            this.m_TempMinValue = 0;
            this.m_TempMaxValue = 100;
            this.m_HumiButAlarm = 0;
            this.m_HumiTopAlarm = 100;
            this.m_TempButAlarm = 0;
            this.m_TempTopAlarm = 100;
            this.m_SendAlarmCount = 3;
            this.m_SendTempSmsCount = 0;
            this.m_NormalSaveFrq = 5;
            this.m_Type = 0;
            this.m_DevCommMode = 0;
            // The default module is 200 by 100 at position 0,0, with border width 5.
            this.m_Width = 200;
            this.m_Height = 100;
            this.m_Xpos = 0;
            this.m_Ypos = 0;
            this.m_BorderWidth = 5;
            this.m_DevLocation = "";

            this.m_Name = "未命名";
            this.m_AlarmDelay = 0;
            this.m_ResetTime = 10;
            this.m_AlarmFrq = 5;
            // Key is GetKey()'s text with the counter appended and no separator. For example, the
            // seventh instance's key is the clock text ending in the tick count, followed by 7.
            this.m_key = this.GetKey() + m_Index.ToString();
            this.m_DevStatus = "离线";
            this.m_UpdateStatus="未上报";
            this.m_NormalSaveFrq = 5;
            this.m_AlarmSaveFrq = 1;
            // The caller waits about 10 ms before the constructor returns. Instances built back to
            // back on one thread therefore read clock values at least that far apart in GetKey.
            System.Threading.Thread.Sleep(10);

            // Set to empty rather than null. Speed and TransportNumber are not set here.
            this.m_latitude = string.Empty;
            this.m_longitude = string.Empty;
            this.m_ParentID = string.Empty;
        }
        /// <summary>
        /// Joins year, month, day, hour, minute and second without zero padding, then
        /// DateTime.Now.Ticks. Each part reads the clock again. Without padding, fields are not
        /// fixed-width: month 1 day 12 and month 11 day 2 both yield 112. Distinct results
        /// therefore rest on the Ticks suffix and, in the constructor, on the appended counter.
        /// </summary>
        public string GetKey()
        {
            return DateTime.Now.Year.ToString() +
    DateTime.Now.Month.ToString() +
    DateTime.Now.Day.ToString() +
    DateTime.Now.Hour.ToString() +
    DateTime.Now.Minute.ToString() +
    DateTime.Now.Second.ToString() + DateTime.Now.Ticks.ToString();




        }
        /// <summary>
        /// Replaceable, and nothing here checks that a new key is unique.
        /// </summary>
        public string Key
        {
            get { return m_key; }
            set { m_key = value; }
        }
        public bool Graphics
        {
            get { return m_Graphics; }
            set { m_Graphics = value; }
        }
        public int Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }
        public int AlarmFrq
        {
            get { return m_AlarmFrq; }
            set { m_AlarmFrq = value; }
        }
        public string DevLocation
        {
            get { return m_DevLocation; }
            set { m_DevLocation = value; }
        }
        public bool SaveAlarm
        {
            get { return m_SaveAlarm; }
            set { m_SaveAlarm = value; }
        }
        public bool SaveData
        {
            get { return m_SaveData; }
            set { m_SaveData = value; }
        }
        public bool ShowValue
        {
            get { return m_ShowValue; }
            set { m_ShowValue = value; }
        }
        public int ResetTime
        {
            get { return m_ResetTime; }
            set { m_ResetTime = value; }
        }
        public int AlarmDelay
        {
            get { return m_AlarmDelay; }
            set { m_AlarmDelay = value; }
        }

        /// <summary>
        /// 自动增加编号
        /// </summary>
        public void Index()
        {
            // Advances the shared counter and appends it to the current name. For example, with
            // the counter at 4, 未命名 becomes 未命名5, and a second call gives 未命名56 because it appends
            // again rather than replacing.
            m_Index++;
            m_Name += m_Index.ToString();
        }
        public int BorderWidth
        {
            get { return m_BorderWidth; }
            set { m_BorderWidth = value; }
        }

        public Color BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; }
        }

        public Color TempFillColor
        {
            get { return m_TempFillColor; }
            set { m_TempFillColor = value; }
        }


        public GDI_Mode Graphics_Mode
        {
            get { return m_Graphics_Mode; }
            set { m_Graphics_Mode = value; }
        }
        public bool ShowBorder
        {
            get { return m_ShowBorder; }
            set { m_ShowBorder = value; }
        }
        public Color NormalColor
        {
            get { return m_NormalColor; }
            set { m_NormalColor = value; }
        }

        public bool EnableAlarm
        {
            get { return m_EnableAlarm; }
            set { m_EnableAlarm = value; }
        }
        public Color BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; }
        }
        /// <summary>
        /// Backed by m_Name, which defaults to 未命名 and is extended by Index().
        /// </summary>
        public string DevName
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public int Xpos
        {
            get { return m_Xpos; }
            set { m_Xpos = value; }
        }
        public int Ypos
        {
            get { return m_Ypos; }
            set { m_Ypos = value; }
        }
        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }
        public int Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }
        public int Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
        public DeviceType DevType
        {
            get
            {
                return m_DevType;
            }
            set
            {
                m_DevType = value;
            }

        }
        public float TempValue
        {
            get { return m_fTempValue; }

            set { m_fTempValue = value; }

        }
        public float HumiValue
        {
            get { return m_fHumiValue; }

            set { m_fHumiValue = value; }

        }
        //露点值
        public float DewValue
        {
            get { return m_DewValue; }
        }

        /// <summary>
        /// 温度最大值
        /// </summary>
        public float MaxValue
        {
            // Alias of TempMaxValue: both read and write m_TempMaxValue.
            get { return m_TempMaxValue; }
            set { m_TempMaxValue = value; }
        }
        public float MinValue
        {
            // Alias of TempMinValue: both read and write m_TempMinValue.
            get { return m_TempMinValue; }
            set { m_TempMinValue = value; }
        }
        /// <summary>
        /// 湿度最大值
        /// </summary>
        public float MaxAlarm
        {
            // Reads and writes the humidity maximum m_HumiMaxValue, the same field as
            // HumiMaxValue, not a threshold field.
            get { return m_HumiMaxValue; }
            set { m_HumiMaxValue = value; }
        }
        public float MinAlarm
        {
            // Reads and writes m_HumiMinValue, the same field as HumiMinValue.
            get { return m_HumiMinValue; }
            set { m_HumiMinValue = value; }
        }
        public ushort Address
        {
            get
            {
                return m_Address;
            }
            set
            {
                m_Address = value;
            }
        }
        public bool AlarmFlash
        {
            get { return m_AlarmFlash; }
            set
            {
                m_AlarmFlash = value;
            }
        }
        public bool Enable
        {
            get { return m_Enable; }
            set
            {
                m_Enable = value;
            }
        }

        public string Font
        {
            get { return m_Font; }
            set
            {
                m_Font = value;
            }
        }
        public float FontSize
        {
            get
            {
                return m_FontSize;
            }
            set
            {
                m_FontSize = value;
            }
        }
        public Color MaxAlarmColor
        {
            get { return m_MaxAlarmColor; }
            set
            {
                m_MaxAlarmColor = value;
            }
        }
        public Color MinAlarmColor
        {
            get { return m_MinAlarmColor; }
            set
            {
                m_MinAlarmColor = value;
            }
        }
        /// <summary>
        /// 通知列表
        /// </summary>
        public SortedList<string, AddressBook> AlarmEmail
        {
            // Returns the live SortedList, which keeps keys unique and sorted. Adding a key that
            // is already present throws ArgumentException.
            get { return m_AlarmEmail; }
            set { m_AlarmEmail = value; }
        }
        public SortedList<string, AddressBook> AlarmTel
        {
            // Same behaviour as AlarmEmail. Both start empty through their field initializers, and
            // the setters may replace them with null.
            get { return m_AlarmTel; }
            set { m_AlarmTel = value; }
        }
        /// <summary>
        /// 温度矫正
        /// </summary>
        public float TempAdjust
        {
            get { return m_TempAdjust; }
            set { m_TempAdjust = value; }
        }
        /// <summary>
        /// 湿度矫正
        /// </summary>
        public float HumiAdjust
        {
            get { return m_HumiAdjust; }
            set { m_HumiAdjust = value; }
        }
        /// <summary>
        /// 蜂鸣器
        /// </summary>
        public bool BuzzerEn
        {
            get { return m_BuzzerEn; }
            set { m_BuzzerEn = value; }
        }
        public string ParentID
        {
            get { return m_ParentID; }
            set { m_ParentID = value; }
        }

        /// <summary>
        /// GPS数据
        /// </summary>
        public string Longitude
        {
            get { return m_longitude; }
            set { m_longitude = value; }
        }

        public string Latitude
        {
            get { return m_latitude; }
            set { m_latitude = value; }
        }


        /// <summary>
        /// 车牌(1)  /传感器标识 (0)
        /// </summary>
        public bool ItemType
        {
            get { return m_ItemType; }
            set { m_ItemType = value; }
        }
        public string Speed
        {
            get { return m_Speed; }
            set { m_Speed = value; }
        }

        public bool TempTopAlarm
        {
            // Alarm-state flag backed by m_GetTempTopAlarm. It is neither the threshold
            // (TempTopAlarmValue) nor the enable switch (TempTopEn).
            get { return m_GetTempTopAlarm; }
            set { m_GetTempTopAlarm = value; }
        }
        public bool TempButAlarm
        {
            get { return m_GetTempButAlarm; }
            set { m_GetTempButAlarm = value; }
        }

        public bool HumiTopAlarm
        {
            get { return m_GetHumiTopAlarm; }
            set { m_GetHumiTopAlarm = value; }
        }

        public bool HumiButAlarm
        {
            get { return m_GetHumiButAlarm; }
            set { m_GetHumiButAlarm = value; }
        }
        public string TransportNumber
        {
            get { return m_TransportNumber; }
            set { m_TransportNumber = value; }
        }
        public int SaveMode
        {
            get { return m_SaveMode; }
            set { m_SaveMode = value; }
        }
        public int DevNormalSaveFrq
        {
            get { return m_DevNormalSaveFrq; }
            set { m_DevNormalSaveFrq = value; }
        }

        public int DevAlarmSaveFrq
        {
            get { return m_DevAlarmSaveFrq; }
            set { m_DevAlarmSaveFrq = value; }
        }
        public int DevSaveMode
        {
            get { return m_DevSaveMode; }
            set { m_DevSaveMode = value; }
        }
        public string DevStatus
        {
            get
            {
                // This check has a side effect. When Enable is false the stored text is
                // overwritten, so after re-enabling, the getter still returns 设备停用 until DevStatus
                // is assigned again.
                if (!m_Enable)
                    m_DevStatus = "设备停用";
                return m_DevStatus;
            }
            set { m_DevStatus = value; }
        }

        public int SendHumiEmailCount
        {
            get { return m_SendHumiEmailCount; }
            set { m_SendHumiEmailCount = value; }
        }

        public int SendHumiSmsCount
        {
            get { return m_SendHumiSmsCount; }
            set { m_SendHumiSmsCount = value; }
        }

        public int SendTempEmailCount
        {
            get { return m_SendTempEmailCount; }
            set { m_SendTempEmailCount = value; }
        }

        public int SendTempSmsCount
        {
            get { return m_SendTempSmsCount; }
            set { m_SendTempSmsCount = value; }
        }
        public int SendAlarmCount
        {
            get { return m_SendAlarmCount; }
            set { m_SendAlarmCount = value; }
        }
        public string TypeName
        {
            // Computed on each read from DevType's enum name via Lauguage.Lan.GetEn, not from
            // m_TypeName.
            get { return Lauguage.Lan.GetEn((m_DevType).ToString()); }
            set { m_TypeName = value; }
        }
        public DateTime LastSaveDateTime
        {
            get { return m_LastSaveDateTime; }
            set
            {
                m_LastSaveDateTime = value;
                // Only a non-zero minute clears ZeroTimeFlag. A save stamped 10:00 leaves the flag
                // as it was, while one stamped 10:05 sets it false.
                if (m_LastSaveDateTime.Minute != 0)
                    m_haveZeroTimeFlag = false;
            }
        }
        public DateTime LastAlarmSaveDateTime
        {
            get { return m_LastAlarmSaveDateTime; }
            set
            {
                m_LastAlarmSaveDateTime = value;
            }
        }
        public bool RunMode
        {
            get { return m_RunMode; }
            set { m_RunMode = value; }
        }
        public int AlarmSaveFrq
        {
            get { return m_AlarmSaveFrq; }
            set { m_AlarmSaveFrq = value; }
        }
        public int NormalSaveFrq
        {
            get { return m_NormalSaveFrq; }
            set { m_NormalSaveFrq = value; }
        }
        public int Port
        {
            get { return m_port; }
            set { m_port = value; }
        }
        public string IPAddress
        {
            get { return m_ipAddress; }
            set { m_ipAddress = value; }
        }
        public string ClassName
        {
            get { return m_ClassName; }
            set { m_ClassName = value; }
        }
        /// <summary>
        /// 保存433主机信息
        /// </summary>
        public Host433Info Host433
        {
            get { return m_Host433; }
            set { m_Host433 = value; }
        }
        public int ErrorCount
        {
            get { return m_ErrorCount; }
            set { m_ErrorCount = value; }
        }

        /// <summary>
        /// 设备上线时间
        /// </summary>
        public DateTime DevLastOnLineTime
        {
            get { return m_LastOnLineTime; }
            set { m_LastOnLineTime = value; }
        }
        /// <summary>
        /// 设备离线时间
        /// </summary>
        public DateTime DevLastOffLineTime
        {
            get { return m_LastOffLineTime; }
            set { m_LastOffLineTime = value; }
        }

        public ushort StartRegisterAddr
        {
            // ushort, so the range is 0 to 65535.
            get { return m_StartRegisterAddr; }
            set { m_StartRegisterAddr = value; }
        }
        public bool DevOnLineFlag
        {
            get { return m_DevOnLineFlag; }
            set { m_DevOnLineFlag = value; }
        }
        public bool DevOffLineFlag
        {
            get { return m_DevOffLineFlag; }
            set { m_DevOffLineFlag = value; }
        }
        public bool DevOffLineSmsFlag
        {
            get { return m_DevOffLineSmsFlag; }
            set { m_DevOffLineSmsFlag = value; }
        }
        public DateTime LastCommTime
        {
            get { return m_LastCommTime; }
            set { m_LastCommTime = value; }
        }
        public int DevCommMode
        {
            get { return m_DevCommMode; }
            set { m_DevCommMode = value; }
        }
        public string PassWord
        {
            get { return m_PassWord; }
            set { m_PassWord = value; }
        }
        /// <summary>
        /// 平滑温度值
        /// </summary>
        public float TempValueB
        {
            // Set independently of TempValue, since nothing in this class derives the smoothed
            // value.
            get { return m_fTempValueB; }
            set { m_fTempValueB = value; }
        }
        /// <summary>
        /// 平滑湿度值
        /// </summary>
        public float HumiValueB
        {
            get { return m_fHumiValueB; }
            set { m_fHumiValueB = value; }
        }
        public DateTime LastOrientationTime
        {
            get { return m_LastOrientationTime; }
            set { m_LastOrientationTime = value; }
        }
    }
}
