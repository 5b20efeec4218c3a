/*
 * Renders one temperature and humidity sensor as a WinForms panel, and turns raw device replies
 * into readings, running statistics and alarm flags. A caller asks GetCommandBytes for the next
 * request frame and hands each reply to ReceiveBytes or reports a missed reply through TimeOut.
 * Both are marshalled to the UI thread, where OnUpdateDisplay decodes the frame for the module's
 * DeviceType, filters spikes, calls Calculate, sets the four alarm flags and calls InsertPos for
 * the trend. Readings that are already decoded can enter through the SetValues overloads instead.
 * Paint draws a curve, bar or text view from the bound ModuleInfo and the current values. The
 * static members share selection, focus, edit lock and run state across every panel, which the
 * mouse and keyboard handlers use to select, move and resize panels in stop mode.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Security.Cryptography;
using Lauguage;
using Module;
using System.Collections.Generic;


namespace Tools
{
    /// <summary>
    /// Display panel for one sensor. The bound ModuleInfo is the source of truth for position,
    /// size, colours and the last readings, and every paint re-applies its position and size to the
    /// control.
    /// </summary>
    [Serializable]
    public class MyControl : PictureBox
    {
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MOVE = 0xF010;  
        private const int HTCAPTION = 0x0002;
        /// <summary>
        /// Bounds for the random verification countdown. They count calls to GetCommandBytes, not
        /// milliseconds, and Random.Next excludes the upper bound, so each draw lies between 5000
        /// and 99999 polls.
        /// </summary>
        private const int MINTIME = 5000;
        private const int MAXTIME = 100000;
        /// <summary>
        /// Used as the spike-filter reject count, as the padding around value labels, and as the
        /// step in pixels for keyboard moves.
        /// </summary>
        private const int PACKCNT = 10;
        /// <summary>
        /// Both the divisor that turns raw tenths into temperature units and the largest
        /// temperature jump, in display units, accepted without filtering.
        /// </summary>
        private const float TEMPPACKVALUE = 10f;
        /// <summary>
        /// Largest humidity jump accepted without filtering.
        /// </summary>
        private const float HUMIPACKVALUE = 20f;
        /// <summary>
        /// Bit weights 1, 2, 4 and 8 for top temperature, bottom temperature, top humidity and
        /// bottom humidity. These are the same weights DewValue uses when it packs the four alarm
        /// flags into one number.
        /// </summary>
        private const byte TEMP_TOP = 0x01;
        private const byte TEMP_BUT = 0x02;
        private const byte HUMI_TOP = 0x04;
        private const byte HUMI_BUT = 0x08;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Lets TimeOut marshal the timeout handling onto the UI thread through BeginInvoke.
        /// </summary>
        delegate void DgeTimeOut();
        /// <summary>
        /// Lets ReceiveBytes marshal incoming frames onto the UI thread through BeginInvoke.
        /// </summary>
        delegate void UpdateDisplay(byte[] Data);
        /// <summary>
        /// Write-only. It replaces the stored list reference with the one passed in rather than
        /// adding to the existing list.
        /// </summary>
        public IList<AlarmPresets> SetAlarmPresets
        {
            set 
            {
                this.m_AlarmPresets = value;
            }
        }

        /// <summary>
        /// Reports the sensor kind last decided by the ETH_TH, RS485, WSD or WS decoders from bit
        /// 14 of the humidity word. It starts as StdSensor and keeps its last value while other
        /// frame types arrive.
        /// </summary>
        public DeviceModel.SensorType GetSensorType
        {
            get { return mSensorType; }
        }

        public string RemoteEndPoint
        {
            get { return m_RemoteEndPoint; }
            set { m_RemoteEndPoint = value; }
        }

        /// <summary>
        /// Minimum and maximum are in display units, so they are in Fahrenheit when TempUnit is
        /// set, because Calculate converts before it compares. A value set here lasts only until
        /// the next accepted sample and does not reach ModuleInfo.
        /// </summary>
        public float MinTempValue
        {
            get { return m_MinTempValue; }
            set { m_MinTempValue = value; }
        }

        public float MaxTempValue
        {
            get { return m_MaxTempValue; }
            set { m_MaxTempValue = value; }
        }

        public float MinHumiValue
        {
            get { return m_MinHumiValue; }
            set { m_MinHumiValue = value; }
        }

        public float MaxHumiValue
        {
            get { return m_MaxHumiValue; }
            set { m_MaxHumiValue = value; }
        }

        /// <summary>
        /// Running mean written by Calculate on each accepted sample. A value assigned through the
        /// setter is replaced by the next sample, because the mean is rebuilt from the sums and not
        /// from this field.
        /// </summary>
        public float AvgTempValue
        {
            get { return m_AvgTempValue; }
            set { m_AvgTempValue = value; }
        }

        public float AvgHumiValue
        {
            get { return m_AvgHumiValue; }
            set { m_AvgHumiValue = value; }
        }

        /// <summary>
        /// True means the last decoded frame flagged a sensor fault. In every view Paint then draws
        /// the error text in place of values, and the decoders skip Calculate and alarm evaluation
        /// for that frame.
        /// </summary>
        public bool SensorState
        {
            get { return m_SensorState; }
            set { m_SensorState = value; }
        }

        /// <summary>
        /// 是否在线
        /// </summary>
        public bool IsOnline
        {
            get { return m_isOnline; }
            // Mirrors the flag into ModuleInfo, so m_ModuleInfo must be set before this setter
            // runs.
            set
            {
                m_isOnline = value;
                m_ModuleInfo.OnLine = value;
            }
        }

        /// <summary>
        /// The decoders and SetValues recompute the four alarm flags on each accepted sample, so a
        /// value set through these setters lasts only until the next one. m_Timer_Tick reads them
        /// to pick flash colours, and DewValue reads them to build its bit mask.
        /// </summary>
        public bool TempTopAlarm
        {
            get { return m_TempTopAlarm; }
            set { m_TempTopAlarm = value; }
        }

        public bool TempButAlarm
        {
            get { return m_TempButAlarm; }
            set { m_TempButAlarm = value; }
        }

        public bool HumiTopAlarm
        {
            get { return m_HumiTopAlarm; }
            set { m_HumiTopAlarm = value; }
        }

        public bool HumiButAlarm
        {
            get { return m_HumiButAlarm; }
            set { m_HumiButAlarm = value; }
        }

        /// <summary>
        /// 曲线数据
        /// </summary>
        public Queue<CurvePoint> ChartPoint
        {
            // Hands out the live queue itself, so a caller sees later enqueues and dequeues made
            // by InsertPos on the UI thread.
            get { return m_DataCurve; }
        }

        /// <summary>
        /// The static members below are shared by every panel on the form, so selection, focus,
        /// lock and run state are global, not per control.
        /// </summary>
        public static IList<string> SelectedItem = new List<string>();
        /// <summary>
        /// The list allows duplicates, so two panels with the same DevName add two entries.
        /// </summary>
        public static IList<string> Items = new List<string>();
        /// <summary>
        /// Key of the panel drawn with red handles. A plain click sets it to empty and a Ctrl click
        /// sets it to the clicked key, so after a plain click the single selected panel shows blue
        /// handles.
        /// </summary>
        public static string SelectMainName; 
        /// <summary>
        /// Key of the focused panel. Paint restarts the flash timer while this matches, and the
        /// tick and alarm-clear paths stop the timer only on panels whose key differs.
        /// </summary>
        public static string FocusName;
        public static string Password;
        /// <summary>
        /// Edit gate read by MouseDown and DoubleClick. Both return at once while it is false, so
        /// no selection, drag or configuration dialog happens.
        /// </summary>
        public static bool LOCK;
        /// <summary>
        /// Shared Ctrl state. PreviewKeyDown sets it from the key event and MouseUp clears it.
        /// MouseDown reads it to add the panel to the selection instead of replacing the selection.
        /// </summary>
        public static bool m_Ctrl;
        /// <summary>
        /// True while polling runs. OnUpdateDisplay drops frames while it is false, MouseEnter
        /// picks the value tooltip while it is true, and dragging and resize handles only work
        /// while it is false.
        /// </summary>
        public static bool RunStatus;
        /// <summary>
        /// Raised by drags and by the double-click configuration dialog. Nothing in this class
        /// clears it.
        /// </summary>
        public static bool Modified;
        public static bool Adjust;
        /// <summary>
        /// Host433Info列表
        /// </summary>
        public static IList<Host433Info> Host433 = new List<Host433Info>();
        //通讯延时
        public static int CommDelay = 100;
       
        public static string RS485_NAME = "HY-x1xD/S";
        public static string ETH_NAME = "HY-x1xN/S";
        public static string AS485_NAME = "AW1485YK";
        public static IList<string> ClassNameList = new List<string>();


        public static bool Important = false;
        public static bool Verification = false;
        
        
        /// <summary>
        /// Its three check methods decide in GetCommandBytes whether an expired countdown sends a
        /// verification request or a plain read.
        /// </summary>
        SoftKey ytsoftkey = new SoftKey();
        private IList<AlarmPresets> m_AlarmPresets = new List<AlarmPresets>();
        /// <summary>
        /// Last text size measured in Paint. It is overwritten many times per paint and kept
        /// between paints, so getTempPath and getHumiPath compute the plot height from whatever
        /// string was measured last.
        /// </summary>
        private System.Drawing.Size m_FontSize;
        /// <summary>
        /// Index i in all three window lists refers to the same sample. This lets Paint draw the
        /// time label at the same x as the temperature and humidity points.
        /// </summary>
        private IList<float> m_TempPos;
        private IList<float> m_HumiPos;
        private IList<string> m_TimePos;
        /// <summary>
        /// Trend history capped at 1000 points. InsertPos adds at most one point every two seconds
        /// and drops the oldest one past the cap.
        /// </summary>
        private Queue<CurvePoint> m_DataCurve = new Queue<CurvePoint>(1000);
        private Point[] TempLinePos = new Point[0];
        private Point[] HumiLinePos = new Point[0];
        /// <summary>
        /// Set in the constructor to the same object as m_ModuleInfo and returned by GetInfo. The
        /// dialog paths and the ModuleInfo setter change only m_ModuleInfo.
        /// </summary>
        private ModuleInfo m_Info;

        private string m_RemoteEndPoint;
        /// <summary>
        /// Edge picked in MouseMove: UP, DOWN, LEFT, RIGHT, or NORMAL for a whole-panel move. It is
        /// empty until the first hover over a selected panel, which matches no drag case.
        /// </summary>
        private string m_Direction = string.Empty;
        /// <summary>
        /// Time of the latest new extreme, as DateTime.ToString text in the current culture.
        /// Calculate sets all four on seeding and updates each one when its value breaks the
        /// record.
        /// </summary>
        private string m_TmaxTime;
        private string m_TminTime;
        private string m_HmaxTime;
        private string m_HminTime;
        /// <summary>
        /// Formatted readings with unit, for example "23.40℃". They are shown in the tooltip and on
        /// the panel, and Reset and the offline path put the "*****" placeholder back.
        /// </summary>
        private string m_tValue = "*****";
        private string m_hValue = "*****";
        /// <summary>
        /// Last value that passed the spike filter and then Calculate. Calculate may add the soft
        /// adjustment and convert the temperature to Fahrenheit, so this field is in display units.
        /// </summary>
        private float m_fTempValue;
        private float m_fHumiValue;
        /// <summary>
        /// Reference level for the spike filter. New readings are compared against it, and the
        /// decoders always display this level, not the raw reading.
        /// </summary>
        private float m_PeakTempValue = 0;
        private float m_PeakHumiValue = 0;
        private float m_DewValue;
        private float m_MinTempValue;
        private float m_MaxTempValue;
        private float m_MinHumiValue;
        private float m_MaxHumiValue;
        private float m_AvgTempValue;
        private float m_AvgHumiValue;
        /// <summary>
        /// Extremes over the current chart window, recomputed from scratch by InsertPos on every
        /// insert. The session extremes are kept separately in m_MinTempValue and the related
        /// fields.
        /// </summary>
        private float m_MaxHPos;
        private float m_MinHPos;
        private float m_MaxTPos;
        private float m_MinTPos;
        /// <summary>
        /// Double sums feed the running average. Seeding zeroes them, so the first sample after a
        /// seed is added to zero and divided by a count of 1.
        /// </summary>
        private double m_fSumTempValue;
        private double m_fSumHumiValue;
        /// <summary>
        /// Divisor for the running average. It starts at 1 and is incremented after each sample, so
        /// it always equals the number of samples summed.
        /// </summary>
        private long m_ValueCount;
        /// <summary>
        /// One tooltip per panel. MouseEnter replaces its text each time the cursor enters.
        /// </summary>
        private System.Windows.Forms.ToolTip m_Tip;
        /// <summary>
        /// Flash timer at 500 ms. Each tick toggles m_Flash, so one full on-off cycle lasts one
        /// second.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer;
        /// <summary>
        /// One-second timer started after an offline timeout. It counts ticks up to
        /// ModuleInfo.ResetTime and then clears ModuleInfo.TimeOut.
        /// </summary>
        private System.Windows.Forms.Timer m_ResetTime;
        /// <summary>
        /// Colours that the flash tick swaps between the configured values and the alarm or random
        /// colours. Paint reads them, so a change shows on the next refresh.
        /// </summary>
        private Color HumiFontColor; 
        private Color TempFontColor; 
        private Color BoardColor; 
        /// <summary>
        /// Set by the serial decoders from bit 14 of the humidity word and exposed through
        /// GetSensorType.
        /// </summary>
        private DeviceModel.SensorType mSensorType;
        /// <summary>
        /// 模块参数
        /// </summary>
        private ModuleInfo m_ModuleInfo;
        /// <summary>
        /// Time of the last point added to m_DataCurve. It starts at construction, so the first
        /// curve point needs a gap of at least two seconds from then.
        /// </summary>
        private DateTime m_CurvePointTime = DateTime.Now; //曲线生成时间
        private DateTime m_LastAlarmTime;
        private bool m_SensorState;
        /// <summary>
        /// True while the cursor is over the panel. The curve view draws the crosshair only then.
        /// </summary>
        private bool m_MouseEnter;
        /// <summary>
        /// Set by MouseDown only in stop mode with LOCK set. MouseMove applies drag steps only
        /// while it is set.
        /// </summary>
        private bool m_MouseDown;
        /// <summary>
        /// Set once a drag step has been applied. It freezes m_Direction until MouseUp, so the
        /// cursor cannot switch from moving to resizing mid-drag.
        /// </summary>
        private bool m_MouseDowned;
        /// <summary>
        /// Set on any locked press, in run mode too. It switches the curve crosshair from the short
        /// cross to lines across the whole plot.
        /// </summary>
        private bool m_MouseClick;
        /// <summary>
        /// Phase of the flash timer. True shows the configured colours, false shows a random border
        /// colour and, with AlarmFlash, the alarm colours.
        /// </summary>
        private bool m_Flash;
        private bool m_AdjustTimeFlag;
        /// <summary>
        /// False until the first valid sample. While false, the next sample re-seeds min, max, sums
        /// and the spike-filter reference.
        /// </summary>
        private bool m_Start; //最大值最小值标志位
        private bool m_Important; //兼容中进口标志位
        private bool m_isOnline; //是否在线
        /// <summary>
        /// True while an alarm episode is active, so AlarmCount rises once per episode, not once
        /// per sample.
        /// </summary>
        private bool m_AlarmSum;
        private bool m_Selected;
        /// <summary>
        /// True while any alarm flag was set on the last accepted sample. DewValue returns the bit
        /// mask only while it holds.
        /// </summary>
        private bool m_AlarmStatus;
        private bool m_TempTopAlarm;
        private bool m_TempButAlarm;
        private bool m_HumiTopAlarm;
        private bool m_HumiButAlarm;
        /// <summary>
        /// True only between building a verification frame and building the next frame. OnTimeOut
        /// counts timeouts toward invalidity only while it holds.
        /// </summary>
        private bool m_ValidationMode;
        /// <summary>
        /// Starts true. It becomes false after repeated verification failures and true again only
        /// on a matching verification reply. While it is false, Paint draws the invalid-device
        /// message instead of any reading.
        /// </summary>
        private bool m_ProductValidation;
        /// <summary>
        /// The four bytes the next verification reply must echo, derived by Verify from the random
        /// block. They stay zero until the first request is built.
        /// </summary>
        byte VByte1 = 0;
        byte VByte2 = 0;
        byte VByte3 = 0;
        byte VByte4 = 0;
        /// <summary>
        /// Key byte copied from byte 5 of the random block in Verify. Its bits 7 and 3 choose the
        /// shift direction.
        /// </summary>
        byte VCode = 0;
        /// <summary>
        /// Failure count shared by CheckTheProduct and OnTimeOut. A matching reply resets it to 0,
        /// and the two callers compare it against different limits.
        /// </summary>
        int m_VerificationCNT = 0;
        /// <summary>
        /// Number of poll commands left before the next verification request. It is re-drawn at
        /// random between MINTIME and MAXTIME.
        /// </summary>
        int m_VerificationTime;
        int m_WidthTemp;
        int m_HeightTemp;
        /// <summary>
        /// Consecutive readings rejected by the spike filter.
        /// </summary>
        int m_PackCNT = 0;
        /// <summary>
        /// Expected reply length for the frame last returned by GetCommandBytes, exposed through
        /// ReceiveCount.
        /// </summary>
        int m_ReceiveCount;
        /// <summary>
        /// Number of bytes of that frame to send. The rest of the 100-byte buffer stays zero.
        /// </summary>
        int m_SendCount;
        /// <summary>
        /// Consecutive timeouts. A read reply that gets past the framing checks resets it, and
        /// OnTimeOut resets it after going offline.
        /// </summary>
        int m_ErrorCount;
        /// <summary>
        /// Ticks counted by m_ResetTime_Tick since the reset timer started.
        /// </summary>
        int m_ResetTimeCount;
        /// <summary>
        /// Number of alarm episodes since the last Reset. It rises when the first alarmed sample of
        /// an episode arrives.
        /// </summary>
        int m_AlarmCount;
        /// <summary>
        /// Last cursor position in client coordinates. MouseMove writes it on every move, in run
        /// mode too, for the crosshair.
        /// </summary>
        int m_MouseXpos; 
        int m_MouseYpos; 
        /// <summary>
        /// Client position where the button went down. Every drag delta is measured from this
        /// point.
        /// </summary>
        Point m_Point;
        /// <summary>
        /// Label prefixes for the tooltips. Language overwrites them in the constructor according
        /// to ModuleInfo.Language.
        /// </summary>
        private string LAN_DEV_NAME = "设备名称：";
        private string LAN_DEV_LOCATION = "设备地置：";
        private string LAN_VALUE = "数值：";
        private string LAN_MIN_VALUE = "最小值：";
        private string LAN_MAX_VALUE = "  最大值：";
        private string LAN_AVG_VALUE = "  平均值：";
        private string LAN_ALARM_COUNT = "报警累计：";
        private string LAN_STATUS = "当前状态：";
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Language 0 selects Chinese labels and 1 selects English. Any other value keeps the field
        /// initialisers.
        /// </summary>
        private void Language()
        {
            // Runs only from the constructor, so a Language change made later through the
            // configuration dialog does not update these labels.
            switch (m_ModuleInfo.Language)
            { 
                case 0:
                    LAN_DEV_NAME     = "【设备名称：】";
                    LAN_DEV_LOCATION = "【设备位置：】";
                    LAN_VALUE = "数值：";
                    LAN_MIN_VALUE = "最小值：";
                    LAN_MAX_VALUE = "  最大值：";
                    LAN_AVG_VALUE = "  平均值：";
                    LAN_ALARM_COUNT = "【报警累计：】";
                    LAN_STATUS = "当前状态：";
                    break;
                case 1:
                    LAN_DEV_NAME     = "DevName：";
                    LAN_DEV_LOCATION = "Device Location：";
                    LAN_VALUE = "Value：";
                    LAN_MIN_VALUE = "Min Value：";
                    LAN_MAX_VALUE = "  Max Value：";
                    LAN_AVG_VALUE = "  Average：";
                    LAN_ALARM_COUNT = "Alarm total：";
                    LAN_STATUS = "Current state：";
                    break;
            }
        }
        /// <summary>
        /// The panel is sized and placed from Info and starts offline with "*****" placeholders.
        /// The random verification countdown spreads verification requests across panels.
        /// </summary>
        public MyControl(ModuleInfo Info)
        {
            Random rd = new Random();
            // Sets the white background before the handlers and timers below are wired.
            InitializeComponent();
            // Each handler listens to this control's own events, so a panel reacts only to input
            // over itself. Selection state is still shared through the statics.
            this.DoubleClick += new EventHandler(ReadBox_DoubleClick);
            this.MouseUp += new MouseEventHandler(ReadBox_MouseUp);
            this.MouseMove += new MouseEventHandler(ReadBox_MouseMove);
            this.MouseDown += new MouseEventHandler(ReadBox_MouseDown);
            this.MouseEnter += new EventHandler(MyControl_MouseEnter);
            this.MouseLeave += new EventHandler(MyControl_MouseLeave);
            this.Paint += new PaintEventHandler(ReadBox_Paint);
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(ReadBox_PreviewKeyDown);
            this.LostFocus += new EventHandler(ReadBox_LostFocus);
            this.m_TimePos = new List<string>();
            this.m_TempPos = new List<float>();
            this.m_HumiPos = new List<float>();
            this.m_Tip = new ToolTip();
            this.m_Timer = new System.Windows.Forms.Timer();
            this.m_ResetTime = new System.Windows.Forms.Timer();
            // A 500 ms flash tick and a 1 s reset tick. The reset timer is started only by
            // OnTimeOut.
            this.m_Timer.Interval = 500;
            this.m_ResetTime.Interval = 1000;
            // The flash timer stays stopped until Paint sees this panel focused or a sample raises
            // an alarm.
            this.m_Timer.Stop();
            this.m_ResetTime.Tick += new EventHandler(m_ResetTime_Tick);
            this.m_Timer.Tick += new EventHandler(m_Timer_Tick);
            // Binds the module before any member that reads it, such as the IsOnline setter or
            // Language, can run.
            this.m_ModuleInfo = Info;
            this.Width = Info.Width;
            this.Height = Info.Height;
            this.Top = Info.Ypos;
            this.Left = Info.Xpos;
            // Every panel starts offline. The first accepted sample switches the status through
            // Calculate.
            this.m_ModuleInfo.DevStatus = Lan.GetEn("离线");
            // Both value colours and the border start at the configured colours and change only
            // through the flash tick.
            this.TempFontColor = this.m_ModuleInfo.NormalColor;
            this.HumiFontColor = this.m_ModuleInfo.NormalColor;
            this.BoardColor = this.m_ModuleInfo.BorderColor;
            // Registers the device name in the static list shared by all panels, and nothing shown
            // removes it again.
            MyControl.Items.Add(Info.DevName);
            // GetInfo returns this reference from now on, even if m_ModuleInfo is replaced later.
            this.m_Info = this.m_ModuleInfo;
            VByte1 = 0x00;
            VByte2 = 0x00;
            VByte3 = 0x00;
            VByte4 = 0x00;
            VCode = 0x00;
            // Validation starts as passed, so a new panel draws normally until enough verification
            // failures accumulate.
            m_ProductValidation = true;
            m_ValidationMode = false;
            m_VerificationCNT = 0;
            // Each panel draws its own countdown between 5000 and 100000 polls.
            m_VerificationTime = rd.Next(MINTIME,MAXTIME);
            // Assumes a standard sensor until a serial frame shows bit 14 in its humidity word.
            mSensorType = DeviceModel.SensorType.StdSensor;
            // Must run after m_ModuleInfo is set, because it reads Language from it.
            Language();
        }
        private void MyControl_MouseLeave(object sender, EventArgs e)
        {
            // Turns off the crosshair on the next paint. The tooltip text set on entry stays until
            // the next entry.
            m_MouseEnter = false;
        }

        /// <summary>
        /// Read-only view of the validation result that Paint also uses to choose between normal
        /// drawing and the invalid-device message.
        /// </summary>
        public bool ProductValidation
        {
            get { return m_ProductValidation; }
        }

        /// <summary>
        /// Returns the ModuleInfo captured in the constructor unless the setter replaced it. Dialog
        /// edits are not reflected here.
        /// </summary>
        public ModuleInfo GetInfo
        {
            get 
            {
                return m_Info; 
            }
            set
            {
                m_Info = value;
            }
        }

        private void MyControl_MouseEnter(object sender, EventArgs e)
        {
            // The text is built once per entry, so values that change while the cursor stays over
            // the panel show only after it leaves and re-enters.
            if (RunStatus)
            {
                ShowTipString();
            }
            else
            {
                ShowStopString();
            }
            this.m_MouseEnter = true;
        }

        /// <summary>
        /// Read-only count of alarm episodes, cleared by Reset.
        /// </summary>
        public int AlarmCount { get { return this.m_AlarmCount; } }

        /// <summary>
        /// Tooltip used while polling is stopped. Network types show the IP address, the others
        /// show the bus address.
        /// </summary>
        private void ShowStopString()
        {
            // Each field goes on its own CRLF-terminated line. Device type and address labels go
            // through Lan.GetEn, but the name and location labels come from the LAN_ fields.
            StringBuilder sb = new StringBuilder();
            sb.Append(this.LAN_DEV_NAME + this.m_ModuleInfo.DevName);
            sb.Append('\r');
            sb.Append('\n');
            sb.Append(Lan.GetEn("【设备类型：】") + m_ModuleInfo.TypeName);
            sb.Append('\r');
            sb.Append('\n');
            if (m_ModuleInfo.DevType == DeviceModel.DeviceType.ATC_TH_WIFI || m_ModuleInfo.DevType == DeviceModel.DeviceType.XTI_TH)
            {
                sb.Append(Lan.GetEn("【设备地址：】") + this.m_ModuleInfo.IPAddress);
            }
            else
            {
                sb.Append(Lan.GetEn("【设备地址：】") + this.m_ModuleInfo.Address.ToString());
            }
            sb.Append('\r');
            sb.Append('\n');
            sb.Append(this.LAN_DEV_LOCATION + this.m_ModuleInfo.DevLocation);
            sb.Append('\r');
            sb.Append('\n');
            // SetToolTip replaces any previous text for this control, so the stop and run variants
            // never stack.
            this.m_Tip.SetToolTip(this, sb.ToString());
            this.m_Tip.ToolTipIcon = ToolTipIcon.Info;
            sb = null;
        }

        /// <summary>
        /// Tooltip used while polling runs. It shows the current value strings and the alarm count.
        /// </summary>
        private void ShowTipString()
        {
            // Built from the formatted strings, so it shows the placeholder until the first
            // accepted sample and again after Reset.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append(this.LAN_DEV_NAME + this.m_ModuleInfo.DevName);
            sb.Append('\r');
            sb.Append('\n');
            // Fixed dashed separator between the name and the rest of the tooltip.
            sb.Append("--------------------------------------------------------");
            sb.Append('\r');
            sb.Append('\n');
            sb.Append(this.LAN_DEV_LOCATION + this.m_ModuleInfo.DevLocation);
            sb.Append('\r');
            sb.Append('\n');
            sb.Append(Lan.GetEn("【温度值：】") + this.m_tValue);
            sb.Append('\r');
            sb.Append('\n');
            sb.Append(Lan.GetEn("【湿度值：】") + this.m_hValue);
            sb.Append('\r');
            sb.Append('\n');
            sb.Append(this.LAN_ALARM_COUNT + m_AlarmCount.ToString());
            this.m_Tip.SetToolTip(this, sb.ToString());
            this.m_Tip.ToolTipIcon = ToolTipIcon.Info;
            sb = null;
        }

        /// <summary>
        /// Fires once a second after an offline timeout. Because the counter is post-incremented,
        /// TimeOut is cleared on tick ResetTime + 1. For example, ResetTime 3 clears it on the
        /// fourth tick.
        /// </summary>
        void m_ResetTime_Tick(object sender, EventArgs e)
        {
            if (this.m_ResetTimeCount++ >= this.m_ModuleInfo.ResetTime)
            {
                this.m_ResetTimeCount = 0;
                this.m_ModuleInfo.TimeOut = false;
                // Stopping here means the next offline timeout starts counting from 0 again,
                // because the counter was zeroed just above.
                this.m_ResetTime.Stop();
            }
        }
   
        private void ReadBox_LostFocus(object sender, EventArgs e)
        {
            // Repaints a selected panel so its handles and frame are redrawn after focus moves
            // elsewhere. Unselected panels are left alone.
            if (SelectedItem.Contains(m_ModuleInfo.Key))
            {
                this.Refresh();
            }
        }

        private void ReadBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Writes the shared static flag, so the Ctrl state read by one panel's MouseDown can
            // come from a key event on another panel.
            if (e.Control) m_Ctrl = true;
            else m_Ctrl = false;
        }

        /// <summary>
        /// 闪烁设定的时间
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // Toggling first makes successive ticks alternate between the configured colours and
            // the flash colours.
            this.m_Flash = !this.m_Flash;
            if (this.m_Flash)
            {
                this.TempFontColor = this.m_ModuleInfo.NormalColor;
                this.HumiFontColor = this.m_ModuleInfo.NormalColor;
                this.BoardColor = this.m_ModuleInfo.BorderColor;
            }
            else
            {
                // Creates a new Random on each off phase, and the border takes a fresh random
                // colour each time.
                Random rd = new Random();
                // Random.Next excludes the upper bound, so each colour component falls between 0
                // and 254.
                this.BoardColor = Color.FromArgb(rd.Next(0, 255), rd.Next(0, 255), rd.Next(0, 255));
                // Without AlarmFlash only the border flashes, and the value colours stay at the
                // normal colour set on the on phase.
                if (m_ModuleInfo.AlarmFlash)
                {
                    if (this.m_TempTopAlarm) this.TempFontColor = m_ModuleInfo.MaxAlarmColor;
                    // If both top and bottom flags are set, the later assignment wins, so the
                    // bottom colour shows.
                    if (this.m_TempButAlarm) this.TempFontColor = m_ModuleInfo.MinAlarmColor;
                    if (this.m_HumiTopAlarm) this.HumiFontColor = m_ModuleInfo.MaxAlarmColor;
                    if (this.m_HumiButAlarm) this.HumiFontColor = m_ModuleInfo.MinAlarmColor;
                }
            }
            // Refresh repaints synchronously, so each phase is drawn before the stop check below.
            this.Refresh();
            // Stops flashing only when this panel lacks focus and there is nothing to flash. Paint
            // restarts the timer whenever the panel has focus.
            if ((FocusName != m_ModuleInfo.Key || FocusName == string.Empty) && (!m_ModuleInfo.AlarmFlash && !this.m_TempTopAlarm && !this.m_TempButAlarm && !this.m_HumiTopAlarm && !this.m_HumiButAlarm))
            {
                this.m_Timer.Stop();
            }
        }

        /// <summary>
        /// Adds a sample to the chart window, which holds one sample per horizontal pixel of the
        /// plot area. It also recomputes the window's temperature and humidity extremes. Exceptions
        /// are swallowed, so a failed insert leaves the chart as it was.
        /// </summary>
        private void InsertPos(float temp, float humi)
        {
            try
            {
                // Plot width in pixels. For example, width 400, border 2 and axis 42 give 400 - 4
                // - 84 = 312 points.
                int MaxPnt = this.Width - this.m_ModuleInfo.BorderWidth * 2 - getAxisX * 2;
                // Marks that the four extremes have been seeded from the first element of the
                // window.
                bool Firstcnt = false;
                // A single removal keeps the window at its limit when it grows by one per sample.
                if (m_TempPos.Count > MaxPnt)
                {
                    this.m_TempPos.RemoveAt(0);
                    this.m_HumiPos.RemoveAt(0);
                    this.m_TimePos.RemoveAt(0);
                }

                // After a shrink, the window can be far over the limit, so the excess is trimmed
                // in a loop as well as one item at a time. All three lists stay the same length.
                if (m_TempPos.Count > MaxPnt + 2)
                {
                    // The bound is re-read after each removal, so one call removes about half the
                    // excess. For example, 20 items with MaxPnt 10 lose 5 here, and later calls
                    // trim the rest.
                    for (int i = 0; i < m_TempPos.Count - MaxPnt; i++)
                    {
                        this.m_TempPos.RemoveAt(0);
                        this.m_HumiPos.RemoveAt(0);
                        this.m_TimePos.RemoveAt(0);
                    }
                }
                // Time label is the wall clock at insert, formatted with the current culture's
                // long time pattern.
                m_TempPos.Add(temp);
                m_HumiPos.Add(humi);
                m_TimePos.Add(DateTime.Now.ToLongTimeString());
                // Gap since the last curve point, which throttles m_DataCurve independently of the
                // pixel window.
                TimeSpan ts = DateTime.Now - m_CurvePointTime;
                // TimeSpan.Seconds is the seconds component, not the total, so this reads a
                // whole-minute gap as under two seconds.
                if (ts.Seconds >= 2)
                {  
                    // Curve points hold the same values as the window, already in display units.
                    CurvePoint cp = new CurvePoint();
                    cp.HumiValue = humi;
                    cp.TempValue = temp;
                    cp.Time = DateTime.Now.ToLongTimeString();
                    m_DataCurve.Enqueue(cp);
                    if (m_DataCurve.Count > 1000) //生成曲线
                    {
                        m_DataCurve.Dequeue();
                    }
                    // Updated only when a point is queued, so the next gap is measured from the
                    // last queued point.
                    m_CurvePointTime = DateTime.Now;
                }
                // The first element seeds all four extremes. After that, this loop updates
                // temperature only and the next loop handles humidity.
                for (int i = 0; i < m_TempPos.Count; i++)
                {
                    if (!Firstcnt)
                    {
                        Firstcnt = true;
                        m_MaxTPos = m_TempPos[i];
                        m_MinTPos = m_TempPos[i];
                        m_MaxHPos = m_HumiPos[i];
                        m_MinHPos = m_HumiPos[i];
                    }
                    else
                    {
                        if (m_TempPos[i] > m_MaxTPos) m_MaxTPos = m_TempPos[i];
                        if (m_TempPos[i] < m_MinTPos) m_MinTPos = m_TempPos[i];
                    }
                }
                // The window is never empty here, because a sample was just added. So the humidity
                // extremes start from the first element's value.
                for (int i = 0; i < m_HumiPos.Count; i++)
                {
                    if (m_HumiPos[i] > m_MaxHPos) m_MaxHPos = m_HumiPos[i];
                    if (m_HumiPos[i] < m_MinHPos) m_MinHPos = m_HumiPos[i];
                }
            }
            catch { }
        }
        /// <summary>
        /// 得到温湿度坐标
        /// </summary>
        /// <returns></returns>
        private Point[] getTempPath()
        {
            // Plot height in pixels. Celsius maps -50..150 over 200 units, so 200 px gives 1 px
            // per degree and 25 °C sits 75 px above the base.
            int TempHeight = this.Height - (this.m_ModuleInfo.BorderWidth + this.m_FontSize.Height + 40 + this.getAxisY);
            // Uses the temperature list length for both paths. InsertPos keeps the three lists the
            // same length.
            int TempCount = this.m_TempPos.Count;
            // Pixels per Celsius degree across the -50..150 span.
            float tAxisUnit = TempHeight / 200.00f;
            int temp=50;
            // Fahrenheit maps -58..302 over 360 units, which covers the same physical range as the
            // Celsius scale.
            if (m_ModuleInfo.TempUnit)
            {
                tAxisUnit = TempHeight / 360.00f;
                temp = 58;
            }
            // One point per sample, with X at one pixel per index.
            Point[] TempPointArray = new Point[TempCount];
            for (int i = 0; i < TempCount; i++)
            {
                // Screen Y grows downward, so the value is subtracted from Height.
                TempPointArray[i].Y = (int)(this.Height - (this.m_TempPos[i] + temp) * tAxisUnit) - getAxisY;
                // X starts at the border plus getAxisX, and getAxisX already includes the border.
                // With border 2 and base axis 40, the first point sits at x = 44.
                TempPointArray[i].X = i + this.m_ModuleInfo.BorderWidth + getAxisX;
            }
            return TempPointArray;
        }

        /// <summary>
        /// 得到温湿度坐标
        /// </summary>
        /// <returns></returns>
        private Point[] getHumiPath()
        {
            // Same plot height formula as getTempPath, so both curves share the vertical space.
            int TempHeight = this.Height - (this.m_ModuleInfo.BorderWidth + this.m_FontSize.Height + 40 + this.getAxisY);
            int TempCount = this.m_TempPos.Count;
            // Pixels per percent. For a 200 px plot, 50 % sits 100 px above the base line.
            float hAxisUnit = TempHeight / 100.00f;
            Point[] HumiPoinAarray = new Point[TempCount];
            for (int i = 0; i < TempCount; i++)
            {
                // Humidity has no offset because its scale starts at 0 %.
                HumiPoinAarray[i].Y = (int)(this.Height - this.m_HumiPos[i] * hAxisUnit) - getAxisY;
                HumiPoinAarray[i].X = i + this.m_ModuleInfo.BorderWidth + getAxisX;
            }
            return HumiPoinAarray;
        }

        /// <summary>
        /// 得到X轴Y轴的尺寸
        /// </summary>
        /// <returns></returns>
        private int getAxisX
        {
            // Width / 10, at least 10. Any value above 30 jumps straight to 40, then the border is
            // added. For example, width 250 gives 25 + border and width 400 gives 40 + border.
            get
            {
                //根据窗口大小调整X的坐标值
                int val = Width / PACKCNT;
                if (val < PACKCNT) val = PACKCNT;
                if (val > 30) val = 40;
                return val + m_ModuleInfo.BorderWidth;
            }
        }

        private int getAxisY
        {
            get
            {
                // Height / 20, clamped to 20..30, plus the border. For example, height 300 gives
                // 15, raised to 20.
                int val = Height / 20;
                if (val < 20) val = 20;
                if (val > 30) val = 30;
                return val + m_ModuleInfo.BorderWidth;
            }
        }

        /// <summary>
        /// 绘制数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadBox_Paint(object sender, PaintEventArgs e)
        {
            // Position and size come from ModuleInfo on every paint, so a move or resize must be
            // written to ModuleInfo or it snaps back.
            if ((object)m_ModuleInfo == null) m_ModuleInfo = new ModuleInfo();
            this.Left = m_ModuleInfo.Xpos;
            this.Top = m_ModuleInfo.Ypos;
            this.Width = m_ModuleInfo.Width;
            this.Height = m_ModuleInfo.Height;
            Font fd;
            // Span of the Celsius scale in degrees. Humidity always spans 100 %.
            float TempLength = 200f;
            float HumiLength  = 100f;
            // Vertical shift applied to centred messages.
            int axisY;
            // A third of the height is the name band. Centred messages are shifted down by this
            // amount to sit below it.
            axisY = this.Height / 3; //Y轴位移

            if (m_ModuleInfo.TempUnit)
            {
                // Converts the scale span to Fahrenheit: 200 * 1.8 + 32 = 392.
                TempLength = TempLength * 1.8f + 32;
            }

            // A failed product check overrides everything, and the panel shows only the name and
            // an invalid-device message.
            if (m_ProductValidation)
            {
                // Offline panels skip all views and show only the offline message under the name
                // band.
                if (m_isOnline)
                {
                    // False selects the text-only view in the else branch below.
                    if (m_ModuleInfo.Graphics)
                    {
                        // The background is filled even when the module is disabled. A disabled
                        // panel in a graphic view then shows only the fill, the border frames and
                        // the handles.
                        e.Graphics.FillRectangle(new SolidBrush(m_ModuleInfo.BackColor), 0, 0, this.Width, this.Height);
                        // Enable gates every graphic view, while the text-only view ignores it.
                        if (m_ModuleInfo.Enable)
                        {
                            e.Graphics.SmoothingMode = SmoothingMode.HighSpeed; //设置高速模式
                            int height; 
                            int width;
                            float xlength;
                            float ylength;
                            float xTempPos;
                            float xHumiPos;
                            int yPos;
                            // Picks one of three views. Any other mode leaves only the background.
                            switch (m_ModuleInfo.Graphics_Mode)
                            {
                                case GDI_Mode.Curve:
                                    // The try covers the whole curve view. An exception from any
                                    // draw call ends the view silently, and the border, focus
                                    // frame and handles below are still drawn.
                                    try
                                    {
                                        // In curve mode, m_SensorState true means the sensor
                                        // reported a fault, and only the error text is drawn.
                                        if (!this.m_SensorState)
                                        {
                                            // Celsius defaults for the left axis: -50..150
                                            // labelled every 20 degrees. The Fahrenheit branch
                                            // below replaces them.
                                            string unit = "℃";
                                            int MaxLen = 150;
                                            int axisUnit = 50;
                                            int divUnit = 20;
                                            // Uses m_FontSize left over from the previous paint,
                                            // so the plot height can shift by one paint after the
                                            // font changes.
                                            e.Graphics.DrawLines(new Pen(new SolidBrush(this.m_ModuleInfo.TempFillColor), 1f), this.getTempPath());
                                            e.Graphics.DrawLines(new Pen(new SolidBrush(this.m_ModuleInfo.HumiFillColor), 1f), this.getHumiPath());
                                            // The crosshair follows the cursor position stored by
                                            // MouseMove.
                                            if (m_MouseEnter)
                                            {
                                                // The crosshair is drawn only inside the plot
                                                // rectangle bounded by both axes.
                                                if (m_MouseXpos > this.getAxisX && m_MouseXpos < this.Width - getAxisX && m_MouseYpos > getAxisY && m_MouseYpos < this.Height - getAxisY)
                                                {
                                                    // Without a mouse button down, the cursor gets a
                                                    // small 60 px crosshair. While a button is held, the
                                                    // lines span the whole plot.
                                                    if (!m_MouseClick)
                                                    {
                                                        e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 1f), m_MouseXpos - 30, m_MouseYpos, m_MouseXpos + 30, m_MouseYpos);
                                                        e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 1f), m_MouseXpos, m_MouseYpos - 30, m_MouseXpos, m_MouseYpos + 30);
                                                    }
                                                    else
                                                    {
                                                        e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 1f), this.getAxisX, m_MouseYpos, this.Width - getAxisX, m_MouseYpos);
                                                        e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 1f), m_MouseXpos, this.m_FontSize.Height + 20 + this.m_ModuleInfo.BorderWidth, m_MouseXpos, Height - getAxisY);
                                                    }
                                                }
                                            }
                                            // ShowValue also controls the axes, ticks and time
                                            // labels, so without it the curve view draws only the
                                            // two lines.
                                            if (this.m_ModuleInfo.ShowValue)
                                            {
                                                int reduceLen = 0;
                                                fd = new Font(this.m_ModuleInfo.Font, this.m_ModuleInfo.FontSize);
                                                // After the humidity label, m_FontSize holds that
                                                // label's size. That height sets the plot height
                                                // here and in the path methods on the next paint.
                                                this.m_FontSize = TextRenderer.MeasureText(this.m_ModuleInfo.DevName, fd);
                                                // Name box at the top left, padded by PACKCNT around
                                                // the measured text.
                                                e.Graphics.FillRectangle(new SolidBrush(this.m_ModuleInfo.NameBackColor), m_ModuleInfo.BorderWidth + 5, m_ModuleInfo.BorderWidth + 5, this.m_FontSize.Width + PACKCNT, m_FontSize.Height + PACKCNT);
                                                e.Graphics.DrawString(this.m_ModuleInfo.DevName, fd, new SolidBrush(this.m_ModuleInfo.NormalColor), m_ModuleInfo.BorderWidth + PACKCNT, m_ModuleInfo.BorderWidth + PACKCNT);
                                                this.m_FontSize = TextRenderer.MeasureText(Lan.GetEn("温度：") + this.m_tValue, fd);
                                                // The humidity label is placed left of the
                                                // temperature label by this width.
                                                reduceLen = m_FontSize.Width + m_ModuleInfo.BorderWidth * 3;
                                                // Temperature box is right-aligned: its left edge is
                                                // the panel width minus the text width and four
                                                // borders.
                                                e.Graphics.FillRectangle(new SolidBrush(this.m_ModuleInfo.TempFillColor), this.Width - (m_FontSize.Width + m_ModuleInfo.BorderWidth * 4), m_ModuleInfo.BorderWidth + 5, m_FontSize.Width + PACKCNT, m_FontSize.Height + PACKCNT);
                                                e.Graphics.DrawString(Lan.GetEn("温度：") + this.m_tValue, fd, new SolidBrush(this.TempFontColor), this.Width - (m_FontSize.Width + m_ModuleInfo.BorderWidth * 3), m_ModuleInfo.BorderWidth + PACKCNT);

                                                // For ATC_TH_WIFI the second channel is a dew point,
                                                // so it is labelled as such and m_hValue carries a ℃
                                                // unit.
                                                if (m_ModuleInfo.DevType != DeviceModel.DeviceType.ATC_TH_WIFI)
                                                {
                                                    this.m_FontSize = TextRenderer.MeasureText(Lan.GetEn("湿度：") + this.m_hValue, fd);
                                                    e.Graphics.FillRectangle(new SolidBrush(this.m_ModuleInfo.HumiFillColor), this.Width - (this.m_FontSize.Width + m_ModuleInfo.BorderWidth * 4 + reduceLen), m_ModuleInfo.BorderWidth + 5, this.m_FontSize.Width + PACKCNT, this.m_FontSize.Height + PACKCNT);
                                                    e.Graphics.DrawString(Lan.GetEn("湿度：") + this.m_hValue, fd, new SolidBrush(this.HumiFontColor), this.Width - (this.m_FontSize.Width + m_ModuleInfo.BorderWidth * 3 + reduceLen), m_ModuleInfo.BorderWidth + PACKCNT);
                                                }
                                                else
                                                {
                                                    this.m_FontSize = TextRenderer.MeasureText(Lan.GetEn("露点：") + this.m_hValue, fd);
                                                    e.Graphics.FillRectangle(new SolidBrush(this.m_ModuleInfo.HumiFillColor), this.Width - (m_FontSize.Width + m_ModuleInfo.BorderWidth * 4 + reduceLen), m_ModuleInfo.BorderWidth + 5, m_FontSize.Width + PACKCNT, m_FontSize.Height + PACKCNT);
                                                    e.Graphics.DrawString(Lan.GetEn("露点：") + this.m_hValue, fd, new SolidBrush(this.HumiFontColor), this.Width - (m_FontSize.Width + m_ModuleInfo.BorderWidth * 3 + reduceLen), m_ModuleInfo.BorderWidth + PACKCNT);
                                                }
                                                // Plot height from the label height just measured.
                                                // It uses the same formula as getTempPath, so ticks
                                                // line up with the curve.
                                                yPos = Height - (m_ModuleInfo.BorderWidth + m_FontSize.Height + 40 + getAxisY);
                                                // Pixels per Celsius degree, matching getTempPath.
                                                float tTemp = yPos / 200.00f;
                                                if (m_ModuleInfo.TempUnit)
                                                {
                                                    unit = "℉";
                                                    // Fahrenheit spans -58..302 over 360 units, with
                                                    // labels every 40 degrees.
                                                    tTemp = yPos / 360.00f;
                                                    MaxLen = 302;
                                                    axisUnit = 58;
                                                    divUnit = 40;
                                                }
                                                // Left axis, base line and right axis form a U, from
                                                // the label row down to getAxisY above the bottom.
                                                e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 2), getAxisX, m_FontSize.Height + 20 + m_ModuleInfo.BorderWidth, getAxisX, Height - getAxisY);
                                                e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 2), getAxisX, Height - getAxisY, Width - getAxisX, Height - getAxisY);
                                                e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 2), Width - getAxisX, Height - getAxisY, Width - getAxisX, m_FontSize.Height + 20 + m_ModuleInfo.BorderWidth);

                                                // Two short strokes at the top of each vertical axis
                                                // form an arrowhead.
                                                e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 2), getAxisX, m_FontSize.Height + 20 + m_ModuleInfo.BorderWidth, getAxisX - 3, m_FontSize.Height + 20 + m_ModuleInfo.BorderWidth + 5);
                                                e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 2), getAxisX - 1, m_FontSize.Height + 20 + m_ModuleInfo.BorderWidth, getAxisX + 3, m_FontSize.Height + 20 + m_ModuleInfo.BorderWidth + 5);

                                                e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 2), Width - getAxisX, m_FontSize.Height + 20 + m_ModuleInfo.BorderWidth, Width - getAxisX - 3, m_FontSize.Height + 20 + m_ModuleInfo.BorderWidth + 5);
                                                e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 2), Width - getAxisX - 1, m_FontSize.Height + 20 + m_ModuleInfo.BorderWidth, Width - getAxisX + 3, m_FontSize.Height + 20 + m_ModuleInfo.BorderWidth + 5);

                                                // Tick labels use a fixed 8 pt font, independent of
                                                // FontSize.
                                                fd = new Font(m_ModuleInfo.Font, 8f);

                                                // Temperature ticks: a label every divUnit units and
                                                // a minor tick every half step. Celsius runs
                                                // -50..150 in steps of 20, Fahrenheit -58..302 in
                                                // steps of 40.
                                                for (int i = axisUnit * -1; i <= MaxLen; i++)
                                                {
                                                    // For Fahrenheit, i runs from -58 and labels fall on
                                                    // multiples of 40, so the lowest label is -40, not
                                                    // -58, and the highest is 280.
                                                    if (i % divUnit == 0)
                                                    {
                                                        // Y uses the same mapping as getTempPath: value plus
                                                        // offset, times pixels per unit, measured up from
                                                        // the bottom minus getAxisY.
                                                        e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 1f), getAxisX, Height - (i + axisUnit) * tTemp - getAxisY, getAxisX + 5, Height - (i + axisUnit) * tTemp - getAxisY);
                                                        // Labels sit 35 px left of the axis and 5 px up, so
                                                        // they roughly centre on their tick.
                                                        e.Graphics.DrawString(i.ToString() + unit, fd, new SolidBrush(m_ModuleInfo.NormalColor), getAxisX - 35, Height - (i + axisUnit) * tTemp - getAxisY - 5);
                                                    }
                                                    // Minor ticks every half step also fire on label
                                                    // positions, where a 3 px stroke is drawn over the 5
                                                    // px tick.
                                                    if (i % (divUnit / 2) == 0)
                                                    {
                                                        e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 1f), getAxisX, Height - (i + axisUnit) * tTemp - getAxisY, getAxisX + 3, Height - (i + axisUnit) * tTemp - getAxisY);
                                                    }
                                                }
                                                // Reused as pixels per percent for the right axis,
                                                // matching getHumiPath.
                                                tTemp = yPos / 100.00f;
                                                // Humidity ticks on the right axis: labels every 10
                                                // % and minor ticks every 5 %.
                                                for (int i = 0; i <= HumiLength ; i++)
                                                {
                                                    if (i % 10 == 0)
                                                    {
                                                        e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 1f), Width - getAxisX, Height - i * tTemp - getAxisY, Width - getAxisX - 5, Height - i * tTemp - getAxisY);
                                                        // Humidity labels sit 5 px right of the right axis.
                                                        e.Graphics.DrawString(i + "%", fd, new SolidBrush(m_ModuleInfo.NormalColor), Width - getAxisX + 5, Height - i * tTemp - getAxisY - 5);
                                                    }
                                                    if (i % 5 == 0)
                                                    {

                                                        e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 1f), Width - getAxisX, Height - i * tTemp - getAxisY, Width - getAxisX - 3, Height - i * tTemp - getAxisY);
                                                    }
                                                }

                                                // Time labels. The index jumps by twice the label
                                                // width in samples, so labels never overlap because
                                                // there is one sample per pixel.
                                                for (int i = 0; i < m_TempPos.Count - 50; i++)
                                                {
                                                    // Label width is measured at the current index,
                                                    // before the jump.
                                                    Size sizet = TextRenderer.MeasureText(m_TimePos[i], fd);
                                                    // i advances before use, so the first label falls at
                                                    // twice the label width, not at 0. For a 50 px
                                                    // label, labels fall at samples 100, 201, 302 and so
                                                    // on, because the loop also adds 1.
                                                    i += sizet.Width * 2;
                                                    // Stops once the next label would fall past the
                                                    // newest sample.
                                                    if (i > m_TempPos.Count)
                                                    {
                                                        break;
                                                    }
                                                    e.Graphics.DrawLine(new Pen(new SolidBrush(m_ModuleInfo.AxisColor), 1f), i + getAxisX, Height - getAxisY, i + getAxisX, Height - getAxisY - 3);
                                                    // Each label is centred on its tick and placed 3 px
                                                    // below the base axis.
                                                    e.Graphics.DrawString(m_TimePos[i], fd, new SolidBrush(m_ModuleInfo.NormalColor), i + getAxisX - (sizet.Width / 2), Height - getAxisY + 3);
                                                }
                                            }

                                        }
                                        else
                                        {
                                            // Sensor-fault layout: a name band over the top third
                                            // and the error message centred below it.
                                            width = this.Width - m_ModuleInfo.BorderWidth * 2;

                                            fd = new Font(m_ModuleInfo.Font, m_ModuleInfo.FontSize, FontStyle.Bold);
                                            this.m_FontSize = TextRenderer.MeasureText(m_ModuleInfo.DevName, fd);
                                            // The band covers the full width, drawn over the
                                            // background fill.
                                            e.Graphics.FillRectangle(new SolidBrush(m_ModuleInfo.NameBackColor), 0, 0, this.Width, this.Height / 3);
                                            e.Graphics.DrawString(m_ModuleInfo.DevName,
                                                fd,
                                                new SolidBrush(m_ModuleInfo.NormalColor),
                                                (width - this.m_FontSize.Width) / 2,
                                                m_ModuleInfo.BorderWidth + (this.Height / 3 - this.m_FontSize.Height) / 2);

                                            // The message uses the regular weight, while the name
                                            // uses bold.
                                            fd = new Font(m_ModuleInfo.Font, m_ModuleInfo.FontSize);
                                            this.m_FontSize = TextRenderer.MeasureText(Lan.GetEn("传感器错误"), fd);

                                            e.Graphics.DrawString(Lan.GetEn("传感器错误"),
                                                fd,
                                                new SolidBrush(m_ModuleInfo.NormalColor),
                                                (this.Width - m_FontSize.Width) / 2, (this.Height + axisY - this.m_FontSize.Height) / 2);
                                        }
                                    }
                                    catch { }
                                    break;
                                case GDI_Mode.Horizontal:
                                    // Horizontal bars: the temperature bar length is proportional
                                    // to value + 50 over the scale span, and humidity over 0..100.
                                    height = (this.Height - m_ModuleInfo.BorderWidth * 5) / 2;
                                    width = this.Width - m_ModuleInfo.BorderWidth * 2;
                                    // Pixels per unit along the bar. For example, width 300 in
                                    // Celsius gives 1.5 px per degree, so 25 °C with border 2
                                    // draws 1.5 * 75 - 4 = 108.5 px.
                                    xlength = width / TempLength;
                                    ylength = width / HumiLength ;

                                    // With the Fahrenheit scale the offset stays 50 while the span
                                    // is 392.
                                    xTempPos = xlength * (this.m_fTempValue + 50) - m_ModuleInfo.BorderWidth * 2;
                                    // Humidity at width 300 gives 3 px per percent, so 54 % with
                                    // border 2 draws 162 - 4 = 158 px.
                                    xHumiPos = ylength * this.m_fHumiValue - m_ModuleInfo.BorderWidth * 2;
                                    // Bar thickness. For height 120 and border 2, it is (120 - 40
                                    // - 8) / 2 = 36 px.
                                    yPos = (this.Height - this.Height / 3 - m_ModuleInfo.BorderWidth * 4) / 2;

                                    e.Graphics.FillRectangle(new SolidBrush(m_ModuleInfo.NameBackColor), 0, 0, Width, this.Height / 3);
                                    fd = new Font(m_ModuleInfo.Font, m_ModuleInfo.FontSize, FontStyle.Bold);

                                    this.m_FontSize = TextRenderer.MeasureText(m_ModuleInfo.DevName, fd);
                                    e.Graphics.DrawString(this.m_ModuleInfo.DevName,
                                        fd,
                                        new SolidBrush(m_ModuleInfo.NormalColor),
                                        (width - this.m_FontSize.Width) / 2,
                                        m_ModuleInfo.BorderWidth + (this.Height / 3 - this.m_FontSize.Height) / 2);

                                    // Temperature bar starts just under the name band, and the
                                    // humidity bar starts at two thirds of the height.
                                    e.Graphics.FillRectangle(new SolidBrush(m_ModuleInfo.TempFillColor),
                                                                m_ModuleInfo.BorderWidth * 2, this.Height / 3 + m_ModuleInfo.BorderWidth,
                                                                xTempPos,
                                                                yPos);
                                    // Humidity bar starts at two thirds of the height and uses the
                                    // same thickness as the temperature bar.
                                    e.Graphics.FillRectangle(new SolidBrush(this.m_ModuleInfo.HumiFillColor),
                                                                m_ModuleInfo.BorderWidth * 2, this.Height / 3 * 2,
                                                                xHumiPos,
                                                                yPos);
                                    if (this.m_ModuleInfo.ShowValue)
                                    {
                                        fd = new Font(m_ModuleInfo.Font, m_ModuleInfo.FontSize);
                                        // Measured for centring the temperature text inside its
                                        // bar.
                                        this.m_FontSize = TextRenderer.MeasureText(m_tValue, fd);

                                        // On a sensor fault the bars are still drawn from the last
                                        // values, and only the text is replaced.
                                        if (!this.m_SensorState)
                                        {
                                            // The value text is centred on the bar's length, not
                                            // on the panel width, so it moves with the bar.
                                            e.Graphics.DrawString(this.m_tValue,
                                            fd,
                                            new SolidBrush(this.TempFontColor),
                                            m_ModuleInfo.BorderWidth * 2 + (xTempPos - this.m_FontSize.Width) / 2,
                                            this.Height / 3 + m_ModuleInfo.BorderWidth + (yPos - this.m_FontSize.Height) / 2);
                                            fd = new Font(m_ModuleInfo.Font, m_ModuleInfo.FontSize);
                                            this.m_FontSize = TextRenderer.MeasureText(this.m_hValue, fd);
                                            e.Graphics.DrawString(this.m_hValue,
                                            fd,
                                            new SolidBrush(this.HumiFontColor),
                                            m_ModuleInfo.BorderWidth * 2 + (xHumiPos - this.m_FontSize.Width) / 2,
                                            (this.Height / 3 * 2 + m_ModuleInfo.BorderWidth * 3 + height + (height - this.m_FontSize.Height)) / 2);
                                        }
                                        else
                                        {
                                            this.m_FontSize = TextRenderer.MeasureText(Lan.GetEn("传感器错误"), fd);

                                            e.Graphics.DrawString(Lan.GetEn("传感器错误"),
                                                fd,
                                                new SolidBrush(m_ModuleInfo.NormalColor),
                                                (this.Width - m_FontSize.Width) / 2, (this.Height + axisY - this.m_FontSize.Height) / 2);
                                        }
                                    }
                                    break;
                                case GDI_Mode.Vertical:
                                    // The name band is two bold font lines tall, measured here
                                    // before the column sizes below.
                                    fd = new Font(m_ModuleInfo.Font, m_ModuleInfo.FontSize, FontStyle.Bold);
                                    this.m_FontSize = TextRenderer.MeasureText(this.m_ModuleInfo.DevName, fd);

                                    // Column height inside the top and bottom borders. Bars grow
                                    // up from this line.
                                    height = this.Height - m_ModuleInfo.BorderWidth * 2;
                                    // Two columns side by side, sharing the width left after five
                                    // borders.
                                    width = (this.Width - m_ModuleInfo.BorderWidth * 5) / 2;

                                    // Vertical bars use the height below a name band two font
                                    // lines tall.
                                    xlength = (height - (this.m_FontSize.Height * 2 + m_ModuleInfo.BorderWidth * 2)) / TempLength;
                                    ylength = (height - (this.m_FontSize.Height * 2 + m_ModuleInfo.BorderWidth * 2)) / HumiLength ;

                                    // Same offset-plus-value mapping as the horizontal view, now
                                    // along the column height.
                                    xTempPos = xlength * (this.m_fTempValue + 50) - m_ModuleInfo.BorderWidth * 2;
                                    xHumiPos = ylength * this.m_fHumiValue - m_ModuleInfo.BorderWidth * 2;
                                    // The name band is filled before the bars, so a tall bar draws
                                    // over it.
                                    e.Graphics.FillRectangle(new SolidBrush(m_ModuleInfo.NameBackColor), 0, 0, Width, this.m_FontSize.Height * 2);
                                    e.Graphics.DrawString(this.m_ModuleInfo.DevName,
                                        fd,
                                        new SolidBrush(m_ModuleInfo.NormalColor),
                                        (Width - this.m_FontSize.Width) / 2,
                                        m_ModuleInfo.BorderWidth + (this.m_FontSize.Height * 2 - this.m_FontSize.Height) / 2);
                                    // Bars grow upward from the bottom line, with y equal to
                                    // height minus the bar length.
                                    e.Graphics.FillRectangle(new SolidBrush(m_ModuleInfo.TempFillColor),
                                                                m_ModuleInfo.BorderWidth * 2, height - xTempPos,
                                                                width,
                                                                xTempPos);
                                    // The humidity column starts one column width plus three
                                    // borders from the left.
                                    e.Graphics.FillRectangle(new SolidBrush(m_ModuleInfo.HumiFillColor),
                                                                m_ModuleInfo.BorderWidth * 3 + width, height - xHumiPos,
                                                                width,
                                                                xHumiPos);
                                    if (this.m_ModuleInfo.ShowValue)
                                    {
                                        fd = new Font(m_ModuleInfo.Font, m_ModuleInfo.FontSize);
                                        this.m_FontSize = TextRenderer.MeasureText(m_tValue, fd);
                                        if (!this.m_SensorState)
                                        {
                                            // Value text is centred horizontally in its column and
                                            // placed relative to the bar top.
                                            e.Graphics.DrawString(this.m_tValue,
                                                fd,
                                                new SolidBrush(TempFontColor),
                                                m_ModuleInfo.BorderWidth * 2 + (width - this.m_FontSize.Width) / 2, height - (xTempPos - this.m_FontSize.Height) / 2 - m_ModuleInfo.BorderWidth*4);

                                            fd = new Font(m_ModuleInfo.Font, m_ModuleInfo.FontSize);
                                            this.m_FontSize = TextRenderer.MeasureText(this.m_hValue, fd);
                                            e.Graphics.DrawString(this.m_hValue,
                                                fd,
                                                new SolidBrush(HumiFontColor),
                                                m_ModuleInfo.BorderWidth * 3 + width + (width - this.m_FontSize.Width) / 2, height - (xHumiPos - this.m_FontSize.Height) / 2 - m_ModuleInfo.BorderWidth*4);
                                        }
                                        else
                                        {
                                            this.m_FontSize = TextRenderer.MeasureText(Lan.GetEn("传感器错误"), fd);

                                            e.Graphics.DrawString(Lan.GetEn("传感器错误"),
                                                fd,
                                                new SolidBrush(m_ModuleInfo.NormalColor),
                                                (this.Width - m_FontSize.Width) / 2, (this.Height - this.m_FontSize.Height) / 2);
                                        }
                                    }

                                    break;
                                default: break;
                            }
                        }
                    }
                    else //文字模式
                    {
                        // Text-only mode: the name sits in the top third, temperature in the
                        // middle third and humidity in the bottom third.
                        int height = (this.Height - m_ModuleInfo.BorderWidth * 5) / 2;
                        int width = this.Width - m_ModuleInfo.BorderWidth * 2;
                        // This view ignores Enable and Graphics_Mode and always draws the three
                        // bands.
                        e.Graphics.FillRectangle(new SolidBrush(m_ModuleInfo.BackColor), 0, 0, this.Width, this.Height);
                        e.Graphics.FillRectangle(new SolidBrush(m_ModuleInfo.NameBackColor), 0, 0, this.Width, this.Height / 3);
                        fd = new Font(m_ModuleInfo.Font, m_ModuleInfo.FontSize, FontStyle.Bold);
                        this.m_FontSize = TextRenderer.MeasureText(m_ModuleInfo.DevName, fd);
                        e.Graphics.DrawString(m_ModuleInfo.DevName,
                            fd,
                            new SolidBrush(m_ModuleInfo.NormalColor),
                            (width - m_FontSize.Width) / 2,
                            m_ModuleInfo.BorderWidth + (this.Height / 3 - this.m_FontSize.Height) / 2);
                        this.m_FontSize = TextRenderer.MeasureText(m_tValue, fd);

                        // On a sensor fault both value lines are replaced by one centred error
                        // message.
                        if (!this.m_SensorState)
                        {
                            fd = new Font(m_ModuleInfo.Font, m_ModuleInfo.FontSize);
                            e.Graphics.DrawString(m_tValue,
                            fd,
                            new SolidBrush(this.TempFontColor),
                            (width - this.m_FontSize.Width) / 2,
                            (this.Height / 3 +(this.Height/3 - this.m_FontSize.Height) / 2));
                            this.m_FontSize = TextRenderer.MeasureText(this.m_hValue, fd);
                            e.Graphics.DrawString(this.m_hValue,
                            fd,
                            new SolidBrush(this.HumiFontColor),
                             (width - this.m_FontSize.Width) / 2,
                            (this.Height / 3 * 2 + (this.Height / 3 - this.m_FontSize.Height) / 2));
                        }
                        else
                        {
                            this.m_FontSize = TextRenderer.MeasureText(Lan.GetEn("传感器错误"), fd);

                            e.Graphics.DrawString(Lan.GetEn("传感器错误"),
                                fd,
                                new SolidBrush(m_ModuleInfo.NormalColor),
                                (this.Width - m_FontSize.Width) / 2, (this.Height + axisY - this.m_FontSize.Height) / 2);
                        }
                    }
                }
                else
                {
                    // The message is drawn first and the name band is filled afterward over the
                    // top third. The message sits lower, shifted by axisY, so the band does not
                    // cover it.
                    fd = new Font(m_ModuleInfo.Font, m_ModuleInfo.FontSize);
                    this.m_FontSize = TextRenderer.MeasureText(Lan.GetEn("离线状态"), fd);
                    e.Graphics.FillRectangle(new SolidBrush(m_ModuleInfo.BackColor), 0, 0, this.Width, this.Height);
                    e.Graphics.DrawString(Lan.GetEn("离线状态"), fd, new SolidBrush(m_ModuleInfo.NormalColor), (this.Width - this.m_FontSize.Width) / 2, (this.Height + axisY - this.m_FontSize.Height) / 2);
                    // Name band drawn after the message, so it stays on top in the upper third.
                    e.Graphics.FillRectangle(new SolidBrush(m_ModuleInfo.NameBackColor), 0, 0, this.Width, this.Height / 3);

                    fd = new Font(m_ModuleInfo.Font, m_ModuleInfo.FontSize, FontStyle.Bold);
                    this.m_FontSize = TextRenderer.MeasureText(m_ModuleInfo.DevName, fd);
                    e.Graphics.DrawString(m_ModuleInfo.DevName,
                        fd,
                        new SolidBrush(m_ModuleInfo.NormalColor),
                        (this.Width - m_ModuleInfo.BorderWidth * 2 - this.m_FontSize.Width) / 2,
                        m_ModuleInfo.BorderWidth + (this.Height / 3 - this.m_FontSize.Height) / 2);
                }
            }
            else
            { 
                //非法设备
                fd = new Font(m_ModuleInfo.Font, m_ModuleInfo.FontSize);
                // Same layout as the offline view, with the invalid-device text.
                this.m_FontSize = TextRenderer.MeasureText(Lan.GetEn("非法设备"), fd);
                e.Graphics.FillRectangle(new SolidBrush(m_ModuleInfo.BackColor), 0, 0, this.Width, this.Height);
                e.Graphics.DrawString(Lan.GetEn("非法设备"), fd, new SolidBrush(m_ModuleInfo.NormalColor), (this.Width - this.m_FontSize.Width) / 2, (this.Height + axisY - this.m_FontSize.Height) / 2);
                e.Graphics.FillRectangle(new SolidBrush(m_ModuleInfo.NameBackColor), 0, 0, this.Width, this.Height / 3);
                
                fd = new Font(m_ModuleInfo.Font, m_ModuleInfo.FontSize, FontStyle.Bold);
                this.m_FontSize = TextRenderer.MeasureText(m_ModuleInfo.DevName, fd);
                e.Graphics.DrawString(m_ModuleInfo.DevName, 
                    fd, 
                    new SolidBrush(m_ModuleInfo.NormalColor), 
                    (this.Width - m_ModuleInfo.BorderWidth * 2 - this.m_FontSize.Width) / 2,
                    m_ModuleInfo.BorderWidth + (this.Height / 3 - this.m_FontSize.Height) / 2);
            }
            // The ShowBorder frame is drawn first, so the focus frame below replaces it in the
            // flashing colour.
            if (m_ModuleInfo.ShowBorder)
            {
                // The pen is centred on an inset rectangle, so the whole border width lies inside
                // the control.
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(this.m_ModuleInfo.BorderColor), (float)this.m_ModuleInfo.BorderWidth), this.m_ModuleInfo.BorderWidth / 2, this.m_ModuleInfo.BorderWidth / 2, this.Width - this.m_ModuleInfo.BorderWidth, this.Height - this.m_ModuleInfo.BorderWidth);
            }

            // Restarts the flash timer on every paint while focused, so a focused panel keeps
            // blinking its border.
            if (FocusName == m_ModuleInfo.Key)  //当前选定的控件
            {
                this.m_Timer.Start();
                e.Graphics.DrawRectangle(new Pen(new SolidBrush(this.BoardColor), (float)this.m_ModuleInfo.BorderWidth), this.m_ModuleInfo.BorderWidth / 2, this.m_ModuleInfo.BorderWidth / 2, this.Width - this.m_ModuleInfo.BorderWidth, this.Height - this.m_ModuleInfo.BorderWidth);
            }
            // In edit mode, selected panels get four resize handles: red on the main selection,
            // blue on the others.
            if (SelectedItem.Count > 0 && !RunStatus)
            {
                if (SelectedItem.Contains(m_ModuleInfo.Key))
                {
                    if (SelectMainName == m_ModuleInfo.Key)
                    {
                        // Top, left, right and bottom handles, in that order, each a 5 px square.
                        e.Graphics.FillRectangle(Brushes.Red, (Width - 5) / 2, 0, 5, 5);
                        e.Graphics.FillRectangle(Brushes.Red, 0, (Height - 5) / 2, 5, 5);
                        e.Graphics.FillRectangle(Brushes.Red, Width - 5, (Height - 5) / 2, 5, 5);
                        e.Graphics.FillRectangle(Brushes.Red, (Width - 5) / 2, Height - 5, 5, 5);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(Brushes.Blue, (Width - 5) / 2, 0, 5, 5);
                        e.Graphics.FillRectangle(Brushes.Blue, 0, (Height - 5) / 2, 5, 5);
                        e.Graphics.FillRectangle(Brushes.Blue, Width - 5, (Height - 5) / 2, 5, 5);
                        e.Graphics.FillRectangle(Brushes.Blue, (Width - 5) / 2, Height - 5, 5, 5);
                    }
                }
            }
        }
        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Editing and selection are ignored unless LOCK is set.
            if (!LOCK) return;

            // Only stop mode selects and starts drags. In run mode a press only sets m_MouseClick,
            // which widens the crosshair.
            if (!RunStatus)//停止状态下
            {
                this.m_MouseDown = true;
                // Drag deltas in MouseMove are measured from this point.
                m_Point = e.Location;
                // Snapshot of the size at press time, used by the DOWN and RIGHT resizes, whose
                // mouse offsets grow with the control.
                m_HeightTemp = this.Height;
                m_WidthTemp = this.Width;
                //判定是否按下CTRL键以判定是否是多选模式
                if (m_Ctrl)
                {
                    // With Ctrl, the clicked panel joins the selection if it is new and always
                    // becomes the main selection with red handles.
                    if (!SelectedItem.Contains(m_ModuleInfo.Key))
                    {
                        SelectedItem.Add(m_ModuleInfo.Key);
                        SelectMainName = m_ModuleInfo.Key;
                    }
                    else
                    {
                        SelectMainName = m_ModuleInfo.Key;
                    }
                }
                else
                {
                    // A plain click selects only this panel and clears the main selection, so the
                    // panel is drawn with blue handles.
                    SelectedItem.Clear();
                    SelectedItem.Add(m_ModuleInfo.Key);
                    SelectMainName = string.Empty;
                }
                // Repainting the parent redraws every panel, so handles removed from other panels
                // disappear.
                this.Parent.Refresh();
                // Focus lets key events and LostFocus reach this panel.
                this.Focus();
            }
            m_MouseClick = true;
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Returns before anything else, because the clamp below reads Parent.
            if (this.Parent == null) return;
            this.m_MouseXpos = e.X;
            this.m_MouseYpos = e.Y;
            if (!RunStatus)//运行模式下不进行移动
            {
                // Hot zones are tested only on selected panels, so unselected panels keep their
                // cursor.
                if (SelectedItem.Count > 0)
                {
                    // The drag direction is chosen only while no drag is in progress, so it cannot
                    // change mid-drag.
                    if (SelectedItem.Contains(m_ModuleInfo.Key) && !this.m_MouseDowned)
                    {
                        // The 5 px hot zones at each edge midpoint match the handles drawn in
                        // Paint.
                        if ((e.Location.X >= (Width - 5) / 2 && e.Location.X < (Width + 5) / 2) && (e.Location.Y <= 5))
                        {
                            this.Cursor = Cursors.SizeNS;
                            m_Direction = "UP";
                        }
                        else if ((e.Location.X >= (Width - 5) / 2 && e.Location.X < (Width + 5) / 2) && (e.Location.Y > Height - 5))
                        {
                            this.Cursor = Cursors.SizeNS;
                            m_Direction = "DOWN";
                        }
                        else if ((e.Location.X <= 5) && (e.Location.Y >= (Height - 5) / 2 && e.Location.Y <= (Height + 5) / 2))
                        {
                            this.Cursor = Cursors.SizeWE;
                            m_Direction = "LEFT";
                        }
                        else if ((e.Location.X >= Width - 5) && (e.Location.Y >= (Height - 5) / 2 && e.Location.Y <= (Height + 5) / 2))
                        {
                            this.Cursor = Cursors.SizeWE;
                            m_Direction = "RIGHT";
                        }
                        else
                        {
                            this.Cursor = Cursors.SizeAll;
                            m_Direction = "NORMAL";
                        }
                    }
                }
                // Runs on every move while pressed, and m_Point stays at the press location.
                if (this.m_MouseDown)
                {
                    switch (m_Direction)//鼠标在控件的位置
                    {
                        case "UP":
                            // Dragging the top edge moves the top and grows the height by the same
                            // amount, so the bottom edge stays put.
                            m_ModuleInfo.Ypos += e.Location.Y - m_Point.Y;
                            m_ModuleInfo.Height = m_ModuleInfo.Height + (m_Point.Y - e.Location.Y);
                            this.m_MouseDowned = true;
                            break;
                        case "DOWN":
                            // Height is the snapshot plus the drag distance, because the bottom
                            // edge follows the cursor while the control does not move. Dragging 30
                            // px down on a 100 px panel gives 130.
                            m_ModuleInfo.Height = e.Location.Y - m_Point.Y + m_HeightTemp;
                            this.m_MouseDowned = true;
                            break;
                        case "LEFT":
                            // The left edge moves by the delta and the width shrinks by the same
                            // amount, so the right edge stays in place.
                            m_ModuleInfo.Xpos += e.Location.X - m_Point.X;
                            m_ModuleInfo.Width = m_ModuleInfo.Width + (m_Point.X - e.Location.X);
                            this.m_MouseDowned = true;
                            break;
                        case "RIGHT":
                            // Width is the snapshot plus the drag distance, mirroring the DOWN
                            // case.
                            m_ModuleInfo.Width = e.Location.X - m_Point.X + m_WidthTemp;
                            this.m_MouseDowned = true;
                            break;
                        case "NORMAL":
                            // After the control moves by the delta, the cursor sits at m_Point
                            // again in client coordinates, so each move applies only the new
                            // increment.
                            m_ModuleInfo.Xpos += e.Location.X - m_Point.X;
                            m_ModuleInfo.Ypos += e.Location.Y - m_Point.Y;
                            this.m_MouseDowned = true;
                            break;
                        default:
                            break;
                    }
                    // Set on every pressed move, even when m_Direction matched no case.
                    Modified = true;
                }
                // Keeps the panel inside the parent and at least 10 px in each dimension. The
                // clamp runs on every move, pressed or not.
                if (m_ModuleInfo.Xpos < 0) m_ModuleInfo.Xpos = 0;
                if (m_ModuleInfo.Ypos < 0) m_ModuleInfo.Ypos = 0;
                // The right and bottom clamps use the control's current size, before the new size
                // is applied below.
                if (m_ModuleInfo.Xpos + this.Width > this.Parent.Width) m_ModuleInfo.Xpos = this.Parent.Width - this.Width;
                if (m_ModuleInfo.Ypos + this.Height > this.Parent.Height) m_ModuleInfo.Ypos = this.Parent.Height - this.Height;
                // A resize that would reach zero or below snaps to 10 px.
                if (m_ModuleInfo.Height <= 0) m_ModuleInfo.Height = 10;
                if (m_ModuleInfo.Width <= 0) m_ModuleInfo.Width = 10;
                this.Left = m_ModuleInfo.Xpos;
                this.Top = m_ModuleInfo.Ypos;
                this.Width = m_ModuleInfo.Width;
                this.Height = m_ModuleInfo.Height;
                // Immediate repaint, so the frame and handles follow the cursor.
                this.Refresh();
            }
            else
            {
                // In run mode, module types 2 and 5 show a hand cursor.
                if (m_ModuleInfo.Type == 2 || m_ModuleInfo.Type == 5)
                {
                    this.Cursor = Cursors.Hand;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }

        }
        /// <summary>
        /// 左键抬起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button ends any drag and also clears the shared Ctrl flag.
            m_MouseDown = false;
            m_MouseDowned = false;
            m_MouseClick = false;
            m_Ctrl = false;
            // Restores the default cursor after a resize or move cursor.
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// 双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadBox_DoubleClick(object sender, EventArgs e)
        {
            // Double-click does nothing unless editing is unlocked.
            if (!LOCK) return;
            // When Verification is set, the FrmCheckout dialog must return OK before the
            // configuration dialog opens.
            if (MyControl.Verification)
            {
                FrmCheckout FP = new FrmCheckout();
                if (FP.ShowDialog() != DialogResult.OK) return;
            }
            // The using block disposes the dialog after its result and ModuleInfo have been read.
            using (ControlConfig FC = new ControlConfig())
            {
                // The dialog receives the current ModuleInfo and run state, and OK means it
                // produced a new ModuleInfo.
                if (FC.ShowDialog(m_ModuleInfo,MyControl.RunStatus) == DialogResult.OK)
                {
                    // The dialog returns a ModuleInfo that replaces the current one. GetInfo still
                    // returns the object set in the constructor or through its setter.
                    m_ModuleInfo = FC.GetModuleInfo;
                    // Position and size are applied at once, so the panel moves before the next
                    // paint.
                    this.Left = m_ModuleInfo.Xpos;
                    this.Top = m_ModuleInfo.Ypos;
                    this.Width = m_ModuleInfo.Width;
                    this.Height = m_ModuleInfo.Height;
                    // Only the temperature colour is reset here. The humidity and border colours
                    // change on the next flash tick or alarm evaluation.
                    this.TempFontColor = this.m_ModuleInfo.NormalColor;
                    this.Refresh();
                    Modified = true;
                }
            }
        }

        /// <summary>
        /// 右键菜单
        /// </summary>
        public void ShowProperty()
        {
            // Same flow as double-click, but without the LOCK gate, without resetting the
            // temperature colour and without setting Modified.
            if (MyControl.Verification)
            {
                FrmCheckout FP = new FrmCheckout();
                if (FP.ShowDialog() != DialogResult.OK) return;
            }
            using (ControlConfig FC = new ControlConfig())
            {
                if (FC.ShowDialog(m_ModuleInfo, MyControl.RunStatus) == DialogResult.OK)
                {
                    m_ModuleInfo = FC.GetModuleInfo;
                    this.Left = m_ModuleInfo.Xpos;
                    this.Top = m_ModuleInfo.Ypos;
                    this.Width = m_ModuleInfo.Width;
                    this.Height = m_ModuleInfo.Height;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Marks the device as dropped but leaves DevOffLineSmsFlag false. Reset instead sets it
        /// true.
        /// </summary>
        public void ResetAlarmBit()
        {
            this.m_ModuleInfo.DevOnLineFlag = false;         //表示设备掉线
            this.m_ModuleInfo.DevOffLineFlag = true;         //DevOnLineFlag是true，则DevOffLineFlag是false；
            // Records the moment of the drop.
            this.m_ModuleInfo.DevLastOffLineTime = DateTime.Now;
            this.m_ModuleInfo.DevOffLineSmsFlag = false;
        }
        /// <summary>
        /// 控件复位
        /// </summary>
        public void Reset()
        {

            // Placeholders show until the next accepted sample.
            this.m_tValue = "*****"; //复位
            this.m_hValue = "*****"; //复位
            // A focused panel keeps its timer running, so its focus frame keeps flashing.
            if (FocusName != m_ModuleInfo.Key)
            {
                this.m_Timer.Stop();
            }
            // Sets the last alarm time AlarmFrq minutes back.
            this.m_LastAlarmTime = DateTime.Now.AddMinutes(this.m_ModuleInfo.AlarmFrq * -1);
            this.m_Start = false;
            // Clears RunMode on the module along with the panel's own state.
            this.m_ModuleInfo.RunMode = false;
            this.m_AlarmStatus = false;
            this.m_TempButAlarm = false;
            this.m_TempTopAlarm = false;
            this.m_HumiButAlarm = false;
            this.m_HumiTopAlarm = false;
            this.m_MinHumiValue = 0;
            this.m_MaxHumiValue = 0;
            this.m_MinTempValue = 0;
            this.m_MaxTempValue = 0;
            // Sums restart at zero with a count of 1. Calculate also re-seeds these values because
            // m_Start is false.
            this.m_ValueCount = 1;
            this.m_fSumTempValue = 0;
            this.m_fSumHumiValue = 0;
            this.m_Start = false;
            // The alarm count and episode state restart along with the statistics.
            this.m_AlarmCount = 0;
            this.m_AlarmSum = false;
            this.m_ModuleInfo.DevStatus = Lan.GetEn("离线");
            // Uses the property, so ModuleInfo.OnLine follows.
            IsOnline = false;
            // The offline bookkeeping runs only when the module was online, so repeated resets
            // keep the first drop time.
            if (m_ModuleInfo.DevOnLineFlag == true)
            {
                m_ModuleInfo.DevOnLineFlag = false;       //表示设备掉线
                m_ModuleInfo.DevOffLineFlag = true;       //DevOnLineFlag是true，则DevOffLineFlag是false；
                m_ModuleInfo.DevLastOffLineTime = DateTime.Now;
                m_ModuleInfo.DevOffLineSmsFlag = true;    //表示掉线短信还没发送,此位为真则发送掉线短信
            }
            this.Refresh();
        }

        /// <summary>
        /// 接收数据包
        /// </summary>
        public int ReceiveCount
        {
            // Expected reply length for the frame last built by GetCommandBytes. Read it after
            // that call.
            get { return m_ReceiveCount;}
        }
        /// <summary>
        /// 发送数据包
        /// </summary>
        public int SendCount
        {
            // Number of leading bytes of the last built frame to transmit.
            get { return this.m_SendCount;}
        }

        /// <summary>
        /// 兼容进口处理
        /// </summary>
        public bool IsImportant
        {
            get { return m_Important; }
            set
            { 
                m_Important = value;
            }
        }

        /// <summary>
        /// 非法产品校验
        /// </summary>
        /// <param name="data">发送的校验数据</param>
        private void Verify(byte[] data)
        {
            // Byte 5 of the random block is the key. If bit 7 or bit 3 is set, the first four
            // bytes are shifted left, otherwise right, and each is then XORed with the key. For
            // example, 0x41 with key 0x88 gives 0x82 ^ 0x88 = 0x0A, and 0x41 with key 0x01 gives
            // 0x20 ^ 0x01 = 0x21.
            VCode = data[5];
            if ((VCode & 0x80) == 0x80 || (VCode & 0x08) == 0x08)
            {
                // The cast to byte drops the bit shifted out on the left.
                VByte1 = (byte)((data[0] << 1) ^ VCode);  //发送加密，这里解密
                VByte2 = (byte)((data[1] << 1) ^ VCode);
                VByte3 = (byte)((data[2] << 1) ^ VCode);
                VByte4 = (byte)((data[3] << 1) ^ VCode);
            }
            else
            {
                VByte1 = (byte)((data[0] >> 1) ^ VCode);  //发送加密，这里解密
                VByte2 = (byte)((data[1] >> 1) ^ VCode);
                VByte3 = (byte)((data[2] >> 1) ^ VCode);
                VByte4 = (byte)((data[3] >> 1) ^ VCode);
            }
        }
        /// <summary>
        /// Builds the next poll frame. The 100-byte buffer is longer than any frame, and only the
        /// first m_SendCount bytes are meaningful. m_ReceiveCount is the reply length expected for
        /// that frame. Every call consumes one step of the verification countdown.
        /// </summary>
        public byte[] GetCommandBytes
        {
            get
            {
                Random rd = new Random();
                // Unused bytes stay zero. Only the first m_SendCount bytes form the frame.
                byte[] reVal = new byte[100];
                // Random block. Bytes 0 to 3 and key byte 5 feed Verify, and all six go out in the
                // frame.
                byte[] vbyte = new byte[6];
                byte[] CRCValue;
                // Only ETH_TH and the default branch run the verification countdown, and network
                // types never decrement it.
                switch (m_ModuleInfo.DevType)
                { 
                    case DeviceModel.DeviceType.ETH_TH:
                        // The countdown is post-decremented, so it only runs out after MINTIME to
                        // MAXTIME polls, and a request is only sent while the device is marked
                        // online.
                        if ((m_VerificationTime-- <= 0 && m_ModuleInfo.DevOnLineFlag == true))
                        {
                            // A plain read is sent only when all three checks return 0. Any other
                            // result sends the verification request.
                            if (!((ytsoftkey.CheckKeyByFindort_2() == 0) && (ytsoftkey.CheckKeyByEncstring() == 0)) || (ytsoftkey.CheckKeyByEncstring_New() != 0))
                            {
                                m_ValidationMode = true;
                                // Re-arms the countdown only when a request is actually sent.
                                m_VerificationTime = rd.Next(MINTIME, MAXTIME);
                                // The six random bytes are sent as written. Verify derives from
                                // them the four bytes the reply must contain.
                                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                                {
                                    rng.GetBytes(vbyte);
                                }
                                // Verify gets a copy of the block. The bytes sent below come from
                                // the original array.
                                Verify((byte[])vbyte.Clone());
                                // Address truncated to one byte.
                                reVal[0] = (byte)this.m_ModuleInfo.Address;
                                // Write-multiple frame: three registers, six data bytes, 13 bytes
                                // plus a two-byte CRC, 15 in all.
                                reVal[1] = 0x10;
                                // Target register 0x5CC5 in big-endian order.
                                reVal[2] = 0x5c;
                                reVal[3] = 0xc5;
                                reVal[4] = 0x00;
                                reVal[5] = 0x03;
                                reVal[6] = 0x06;
                                reVal[7] = vbyte[0];
                                reVal[8] = vbyte[1];
                                reVal[9] = vbyte[2];
                                reVal[10] = vbyte[3];
                                reVal[11] = vbyte[4];
                                reVal[12] = vbyte[5];
                                // CRC over the first 13 bytes, appended in the order
                                // CRC.calculateCRC returns.
                                CRCValue = CRC.calculateCRC(ref reVal, 13);
                                reVal[13] = CRCValue[0];
                                reVal[14] = CRCValue[1];
                                // CheckTheProduct later compares the reply bytes at offsets 7 to
                                // 10 with the derived values.
                                this.m_ReceiveCount = 13;
                                this.m_SendCount = 15;
                                return reVal;
                            }
                            else
                            {
                                m_ValidationMode = false;
                                reVal[0] = (byte)this.m_ModuleInfo.Address;
                                // Read of two registers starting at StartRegisterAddr, big-endian.
                                // The reply is address, function, byte count, four data bytes and
                                // CRC: 9 bytes.
                                reVal[1] = 0x03;
                                reVal[2] = (byte)(this.m_ModuleInfo.StartRegisterAddr >> 8);
                                reVal[3] = (byte)(this.m_ModuleInfo.StartRegisterAddr & 0xFF);
                                reVal[4] = 0x00;
                                reVal[5] = 0x02;
                                CRCValue = CRC.calculateCRC(ref reVal, 6);
                                reVal[6] = CRCValue[0];
                                reVal[7] = CRCValue[1];
                                this.m_ReceiveCount = 9;
                                this.m_SendCount = 8;
                                return reVal;
                            }
                        }
                        else
                        {
                            // Either the countdown has not expired or the device is not yet marked
                            // online, so this is a plain two-register read.
                            m_ValidationMode = false;
                            reVal[0] = (byte)this.m_ModuleInfo.Address;
                            reVal[1] = 0x03;
                            reVal[2] = (byte)(this.m_ModuleInfo.StartRegisterAddr >> 8);
                            reVal[3] = (byte)(this.m_ModuleInfo.StartRegisterAddr & 0xFF);
                            reVal[4] = 0x00;
                            reVal[5] = 0x02;
                            CRCValue = CRC.calculateCRC(ref reVal, 6);
                            reVal[6] = CRCValue[0];
                            reVal[7] = CRCValue[1];
                            this.m_ReceiveCount = 9;
                            this.m_SendCount = 8;
                            return reVal;
                        }
                    // Network types never send verification, so their countdown does not move.
                    case DeviceModel.DeviceType.ATC_TH_WIFI:
                    case DeviceModel.DeviceType.XTI_TH:
                        m_ValidationMode = false;
                        // Network framing starts with a Modbus TCP style header whose length field
                        // 6 counts the unit and PDU bytes that follow. There is no CRC. Reading 8
                        // registers returns 9 header and PDU bytes plus 16 data bytes, 25 in all.
                        reVal[0] = 0x03;
                        reVal[1] = 0x39;
                        reVal[2] = 0;
                        reVal[3] = 0;
                        reVal[4] = 0;
                        reVal[5] = 0x06;
                        // Unit id 1 and function 3, then the big-endian start register and a count
                        // of 8.
                        reVal[6] = 0x01;
                        reVal[7] = 0x03;
                        reVal[8] = (byte)(this.m_ModuleInfo.StartRegisterAddr >> 8);
                        reVal[9] = (byte)(this.m_ModuleInfo.StartRegisterAddr & 0xFF);
                        reVal[10] = 0x00;
                        reVal[11] = 0x08;
                        // Reply length checked by the caller. CheckTheProduct reads offsets 13 to
                        // 16 of a verification reply.
                        this.m_ReceiveCount = 25;
                        this.m_SendCount = 12;
                        return reVal;
                      
                    default:
                        // This branch covers RS485, WSD, WS and any other type.
                        if (m_VerificationTime-- <= 0 && m_ModuleInfo.DevOnLineFlag == true)
                        {
                            // Once the countdown has expired, successive polls alternate between a
                            // verification request and a time-set command. The time branch does
                            // not reset the countdown, so the next poll is a verification request
                            // again.
                            m_AdjustTimeFlag = !m_AdjustTimeFlag;
                            if (!((ytsoftkey.CheckKeyByFindort_2() == 0) && (ytsoftkey.CheckKeyByEncstring() == 0)) || (ytsoftkey.CheckKeyByEncstring_New() != 0))
                            {
                                if (m_AdjustTimeFlag)
                                {
                                    // Logs each verification send to the console.
                                    System.Console.WriteLine(Lan.GetEn("发送校验命令"));
                                    m_ValidationMode = true;
                                    m_VerificationTime = rd.Next(MINTIME, MAXTIME);
                                    using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                                    {
                                        rng.GetBytes(vbyte);
                                    }
                                    Verify((byte[])vbyte.Clone());
                                    reVal[0] = (byte)this.m_ModuleInfo.Address;
                                    reVal[1] = 0x10;
                                    reVal[2] = 0x5c;
                                    reVal[3] = 0xc5;
                                    reVal[4] = 0x00;
                                    reVal[5] = 0x03;
                                    reVal[6] = 0x06;
                                    reVal[7] = vbyte[0];
                                    reVal[8] = vbyte[1];
                                    reVal[9] = vbyte[2];
                                    reVal[10] = vbyte[3];
                                    reVal[11] = vbyte[4];
                                    reVal[12] = vbyte[5];
                                    CRCValue = CRC.calculateCRC(ref reVal, 13);
                                    reVal[13] = CRCValue[0];
                                    reVal[14] = CRCValue[1];
                                    this.m_ReceiveCount = 13;
                                    this.m_SendCount = 15;
                                    return reVal;
                                }
                                else
                                {
                                    System.Console.WriteLine(Lan.GetEn("发送时间校准命令"));
                                    // Fourteen data bytes: the pair 0x00 0x01, then year - 2000,
                                    // month, day, hour, minute and second, each as a 16-bit
                                    // big-endian value.
                                    ushort Year = (ushort)(DateTime.Now.Year - 2000);
                                    ushort Month = (ushort)(DateTime.Now.Month);
                                    ushort Day = (ushort)DateTime.Now.Day;
                                    ushort Hour = (ushort)DateTime.Now.Hour;
                                    ushort Minute = (ushort)DateTime.Now.Minute;
                                    ushort Second = (ushort)DateTime.Now.Second;
                                    reVal[0] = (byte)this.m_ModuleInfo.Address;
                                    reVal[1] = 0x10;
                                    // Writes seven registers from 0x0024 with 14 data bytes. For
                                    // example, second 45 goes out as 0x00 0x2D.
                                    reVal[2] = 0x00;
                                    reVal[3] = 0x24;
                                    reVal[4] = 0x00;
                                    reVal[5] = 0x07;
                                    reVal[6] = 0x0E;
                                    reVal[7] = 0x00;
                                    reVal[8] = 0x01;
                                    reVal[9] = (byte)(Year >> 8);
                                    reVal[10] = (byte)(Year & 0xFF);
                                    reVal[11] = (byte)(Month >> 8);
                                    reVal[12] = (byte)(Month & 0xFF);
                                    reVal[13] = (byte)(Day >> 8);
                                    reVal[14] = (byte)(Day & 0xFF);
                                    reVal[15] = (byte)(Hour >> 8);
                                    reVal[16] = (byte)(Hour & 0xFF);
                                    reVal[17] = (byte)(Minute >> 8);
                                    reVal[18] = (byte)(Minute & 0xFF);
                                    reVal[19] = (byte)(Second >> 8);
                                    reVal[20] = (byte)(Second & 0xFF);
                                    CRCValue = CRC.calculateCRC(ref reVal, 21);
                                    reVal[21] = CRCValue[0];
                                    reVal[22] = CRCValue[1];
                                    // Short acknowledgement expected for the clock write.
                                    this.m_ReceiveCount = 8;
                                    this.m_SendCount = 23;
                                    return reVal;
                                }
                            }
                            else
                            {
                                // Key checks passed, so this expired poll reads data and the
                                // countdown keeps running down.
                                m_ValidationMode = false;
                                reVal[0] = (byte)this.m_ModuleInfo.Address;
                                reVal[1] = 0x03;
                                reVal[2] = (byte)(this.m_ModuleInfo.StartRegisterAddr >> 8);
                                reVal[3] = (byte)(this.m_ModuleInfo.StartRegisterAddr & 0xFF);
                                reVal[4] = 0x00;
                                // Reads 8 registers: 3 + 16 + 2 = 21 reply bytes.
                                reVal[5] = 0x08;
                                CRCValue = CRC.calculateCRC(ref reVal, 6);
                                reVal[6] = CRCValue[0];
                                reVal[7] = CRCValue[1];
                                this.m_ReceiveCount = 21;
                                this.m_SendCount = 8;
                                return reVal;
                            }
                        }
                        else
                        {
                            // Normal poll: an eight-register read, whose reply holds the values,
                            // alarm bytes and fault byte.
                            m_ValidationMode = false;
                            reVal[0] = (byte)this.m_ModuleInfo.Address;
                            reVal[1] = 0x03;
                            reVal[2] = (byte)(this.m_ModuleInfo.StartRegisterAddr >> 8);
                            reVal[3] = (byte)(this.m_ModuleInfo.StartRegisterAddr & 0xFF);
                            reVal[4] = 0x00;
                            reVal[5] = 0x08;
                            CRCValue = CRC.calculateCRC(ref reVal, 6);
                            reVal[6] = CRCValue[0];
                            reVal[7] = CRCValue[1];
                            this.m_ReceiveCount = 21;
                            this.m_SendCount = 8;
                            return reVal;
                        }
                }
            }
        }

        /// <summary>
        /// 更新当前值及最大、最小、平均值
        /// </summary>
        /// <param name="t">温度</param>
        /// <param name="h">湿度</param>
        private void Calculate(float t, float h)
        {
            // Any accepted sample marks the device online, even before the try block.
            this.IsOnline = true;
            try
            {
                // Status and online bookkeeping are written before the values, so a throw later
                // leaves the device online with its old values.
                this.m_ModuleInfo.DevStatus = Lan.GetEn("正常");
                this.m_ModuleInfo.DevLastOnLineTime = DateTime.Now;
                this.m_ModuleInfo.DevOffLineSmsFlag = false;
                this.m_ModuleInfo.DevOnLineFlag = true;
                this.m_fHumiValue = h;
                this.m_fTempValue = t;
                // Soft adjustment is applied in Celsius before the Fahrenheit conversion. For
                // example, 20.0 + 0.5 gives 20.5 * 1.8 + 32 = 68.9.
                if (this.m_ModuleInfo.SoftAdjust)
                {
                    this.m_fHumiValue += this.m_ModuleInfo.HumiAdjust;
                    this.m_fTempValue += this.m_ModuleInfo.TempAdjust;
                }
                if (this.m_ModuleInfo.TempUnit)
                {
                    this.m_fTempValue = this.m_fTempValue * 1.8f + 32;
                }
                // Seeding also sets the spike-filter reference to this sample in display units.
                if (!this.m_Start)
                {
                    this.m_MaxHumiValue = this.m_fHumiValue;
                    this.m_MinHumiValue = this.m_fHumiValue;
                    this.m_MaxTempValue = this.m_fTempValue;
                    this.m_MinTempValue = this.m_fTempValue;
                    this.m_ValueCount = 1;
                    this.m_fSumTempValue = 0;
                    this.m_fSumHumiValue = 0;
                    this.m_Start = true;
                    this.m_TmaxTime = DateTime.Now.ToString();
                    this.m_TminTime = DateTime.Now.ToString();
                    this.m_HmaxTime = DateTime.Now.ToString();
                    this.m_HminTime = DateTime.Now.ToString();
                    this.m_PeakHumiValue = this.m_fHumiValue;
                    this.m_PeakTempValue = this.m_fTempValue;
                }
                // A new extreme also records its time in the matching timestamp field.
                if (this.m_fTempValue > this.m_MaxTempValue)
                {
                    this.m_MaxTempValue = this.m_fTempValue;
                    this.m_TmaxTime = DateTime.Now.ToString();
                }
                if (this.m_fTempValue < this.m_MinTempValue)
                {
                    this.m_MinTempValue = this.m_fTempValue;
                    this.m_TminTime = DateTime.Now.ToString();
                }
                if (this.m_fHumiValue > this.m_MaxHumiValue)
                {
                    this.m_MaxHumiValue = this.m_fHumiValue;
                    this.m_HmaxTime = DateTime.Now.ToString();
                }
                if (this.m_fHumiValue < this.m_MinHumiValue)
                {
                    this.m_MinHumiValue = this.m_fHumiValue;
                    this.m_HminTime = DateTime.Now.ToString();
                }
                {
                    // The average is taken over every sample since the last seeding. For example,
                    // samples 20 and 22 give sums of 20 then 42 over counts 1 and 2, so the
                    // average is 21.
                    this.m_fSumHumiValue += this.m_fHumiValue;
                    this.m_fSumTempValue += this.m_fTempValue;
                    this.m_AvgHumiValue = (float)(this.m_fSumHumiValue / this.m_ValueCount);
                    this.m_AvgTempValue = (float)(this.m_fSumTempValue / this.m_ValueCount);
                }
                // Results are mirrored into ModuleInfo on every accepted sample.
                m_ModuleInfo.TempMaxValue = m_MaxTempValue;
                m_ModuleInfo.TempMinValue = m_MinTempValue;
                m_ModuleInfo.HumiMaxValue = m_MaxHumiValue;
                m_ModuleInfo.HumiMinValue = m_MinHumiValue;
                m_ModuleInfo.TempAvgValue = m_AvgTempValue;
                m_ModuleInfo.HumiAvgValue = m_AvgHumiValue;
                m_ModuleInfo.HumiValue = m_fHumiValue;
                m_ModuleInfo.TempValue = m_fTempValue;
                this.m_ValueCount++;
                // Once either sum passes int.MaxValue, the next sample re-seeds all statistics.
                if (this.m_fSumHumiValue > 2147483647.0 || m_fSumTempValue > 2147483647.0)
                {
                    this.m_Start = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 核对产品是否合法
        /// </summary>
        /// <param name="data">传入数据</param>
        private void CheckTheProduct(byte[] data)
        {
            try
            {
                // Network types are checked by position only, and serial types need a valid CRC
                // first.
                if (DeviceModel.DeviceType.XTI_TH == m_ModuleInfo.DevType || DeviceModel.DeviceType.ATC_TH_WIFI == m_ModuleInfo.DevType)
                {
                    // Network replies carry the four derived bytes at offsets 13..16 in reverse
                    // order, and no CRC is checked.
                    if (data[13] == VByte4 && data[14] == VByte3 && data[15] == VByte2 && data[16] == VByte1)
                    {  //验证校验码
                        m_VerificationCNT = 0;
                        m_ProductValidation = true;
                    }
                    else
                    {
                        // The counter is post-incremented, so the seventh failure in a row marks
                        // the product invalid, and the warning then shows again on every later
                        // failure.
                        if (m_VerificationCNT++ > 5)
                        {
                            m_ProductValidation = false;
                            m_ModuleInfo.DevStatus =  Lan.GetEn("非法产品");
                            MessageBox.Show((Lan.GetEn("检测到设备码：") + m_ModuleInfo.Address.ToString()) + Lan.GetEn("号 与系统不兼容，可能会影响系统稳定性！"), Lan.GetEn("警告"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
                else
                {
                    // The full array length is passed to checkCRC, so the received array must be
                    // exactly the reply length.
                    if (CRC.checkCRC(ref data, data.Length))
                    {
                        // Serial replies must pass CRC and carry the bytes at offsets 7..10 in
                        // reverse order. A reply that passes CRC but does not match changes
                        // nothing.
                        if (data[7] == VByte4 && data[8] == VByte3 && data[9] == VByte2 && data[10] == VByte1)   //验证校验码
                        {
                            m_VerificationCNT = 0;
                            m_ProductValidation = true;
                        }
                    }
                    else
                    {
                        // Only CRC failures count toward invalidity in the serial branch.
                        if (m_VerificationCNT++ > 5)
                        {
                            m_ProductValidation = false;
                            m_ModuleInfo.DevStatus = Lan.GetEn("非法产品");
                            MessageBox.Show((Lan.GetEn("检测到设备码：") + m_ModuleInfo.Address.ToString()) + Lan.GetEn("号 与系统不兼容，可能会影响系统稳定性！"), Lan.GetEn("警告"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
            }
            catch
            {
                // A short or malformed frame throws here and counts as a failure.
                if (m_VerificationCNT++ > 5)
                {
                    m_ProductValidation = false;  
                    m_ModuleInfo.DevStatus = Lan.GetEn("非法产品");
                    MessageBox.Show((Lan.GetEn("检测到设备码：") + m_ModuleInfo.Address.ToString()) + Lan.GetEn("号 与系统不兼容，可能会影响系统稳定性！"), Lan.GetEn("警告"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }


        /// <summary>
        /// 模块标志
        /// </summary>
        public byte SetEquipmentFlag
        {
            // The device flag layout uses bits 0x02..0x10. DewValue reports the same four alarms
            // as bits 1, 2, 4 and 8.
            set
            {
                this.m_TempTopAlarm = ((value & 0x02) == 0x02) ? true : false;
                this.m_TempButAlarm = ((value & 0x04) == 0x04) ? true : false;
                this.m_HumiTopAlarm = ((value & 0x08) == 0x08) ? true : false;
                this.m_HumiButAlarm = ((value & 0x10) == 0x10) ? true : false;
            }
        }
        /// <summary>
        /// 读出数值
        /// </summary>
        /// <param name="Data"></param>
        private void OnUpdateDisplay(byte[] Data)
        {
            // Default humidity unit. The network branch replaces it with ℃ for ATC_TH_WIFI.
            string humiUnit="％rh";
            try
            {
                // Replies that arrive while polling is stopped are dropped.
                if (!RunStatus) return; //停止返回
                // Any reply while running marks the panel online, before the frame is even
                // checked.
                this.IsOnline = true;

                ushort Temp;
                float t, h;
                switch (m_ModuleInfo.DevType)
                {
                    case DeviceModel.DeviceType.XTI_TH:
                    case DeviceModel.DeviceType.ATC_TH_WIFI:
                        // For network frames, byte 7 is the function code. 3 is a data read and 16
                        // is the verification reply.
                        switch (Data[7])
                        {
                            case 3:
                                t = 0f;
                                h = 0f;
                                this.m_ErrorCount = 0;
                                // A non-zero byte 22 marks a sensor fault.
                                this.m_SensorState = System.Convert.ToBoolean(Data[22]);
                                // Bit 7 of byte 9 marks a frame without humidity. In that case
                                // only temperature is decoded and h stays 0.
                                if (!((Data[9] & 128) == 128))
                                {
                                    // Temperature is in tenths. If the high nibble of byte 11 is
                                    // all ones, the word is two's-complement negative. For
                                    // example, 0xFF 0x9C negates to 0x0064 = 100, which gives
                                    // -10.0.
                                    if (((Data[11] & 240) == 240)) // 温度符号
                                    {
                                        Temp = (byte)Data[11];
                                        Temp = (ushort)(Temp << 8);
                                        Temp |= (ushort)Data[12];
                                        Temp = (ushort)(~Temp + 1);
                                        t = System.Convert.ToSingle(Temp) / TEMPPACKVALUE;
                                        t *= -1f;
                                    }
                                    else
                                    {
                                        Temp = (byte)Data[11];
                                        Temp = (ushort)(Temp << 8);
                                        Temp |= (ushort)Data[12];
                                        t = System.Convert.ToSingle(Temp) / TEMPPACKVALUE;
                                    }

                                    Temp = (byte)Data[9];
                                    Temp = (ushort)(Temp << 8);
                                    // The humidity word is built by addition, which gives the same
                                    // result as OR here because the low byte fills the cleared low
                                    // bits.
                                    Temp += (byte)Data[10];
                                    // Humidity is in tenths with bit 15 masked off. For example,
                                    // 0x02 0x1C = 540 gives 54.0. Values of 1000 (100.0 %) or more
                                    // are rejected.
                                    Temp = System.Convert.ToUInt16(Temp & 32767);
                                    h = System.Convert.ToSingle(Temp / TEMPPACKVALUE);

                                    if (Temp >=1000 || Temp < 0) return;
                                    // Temperatures above 200, or at or below -200, drop the frame
                                    // before the filter.
                                    if ((t > 200.0f) || (t <= -200.0f)) return;
                                    // The exact pair 14.4 % with 0.0 °C is discarded.
                                    if ((h == 14.4f) && (t == 0.0f)) return;
                                }
                                else
                                {
                                    if (((Data[11] & 240) == 240)) // 温度符号
                                    {
                                        Temp = (byte)Data[11];
                                        Temp = (ushort)(Temp << 8);
                                        Temp |= (ushort)Data[12];
                                        Temp = (ushort)(~Temp + 1);
                                        t = System.Convert.ToSingle(Temp) / TEMPPACKVALUE;
                                        t *= -1f;
                                    }
                                    else
                                    {
                                        Temp = (byte)Data[11];
                                        Temp = (ushort)(Temp << 8);
                                        Temp |= (ushort)Data[12];
                                        t = System.Convert.ToSingle(Temp) / TEMPPACKVALUE;
                                    }
                                }
                              
                                // Spike filter. A reading more than 10 temperature units or 20 %
                                // away from the held value is ignored until 11 such readings
                                // arrive in a row, then accepted as the new level. Any close
                                // reading is taken at once and resets the count.
                                if (m_Start == true)
                                {
                                    if (Math.Abs(m_PeakTempValue - t) > TEMPPACKVALUE || Math.Abs(m_PeakHumiValue - h) > HUMIPACKVALUE)
                                    {
                                        if (m_PackCNT++ >= PACKCNT)
                                        {
                                            m_PeakHumiValue = h;
                                            m_PeakTempValue = t;
                                            m_PackCNT = 0;
                                        }
                                    }
                                    else
                                    {
                                        m_PackCNT = 0;
                                        m_PeakHumiValue = h;
                                        m_PeakTempValue = t;
                                    }
                                    // The output is always the reference level, so a rejected
                                    // reading shows the previous level again.
                                    m_fTempValue = m_PeakTempValue;
                                    m_fHumiValue = m_PeakHumiValue;
                                }
                                else
                                {
                                    // Before seeding, readings pass straight through, and
                                    // Calculate then seeds the reference.
                                    m_PackCNT = 0;
                                    m_fHumiValue = h;
                                    m_fTempValue = t;
                                }

                                // On a fault frame no values, statistics or alarms change, and
                                // only the status text does.
                                if (!m_SensorState)
                                {
                                    if ((this.m_fHumiValue <= 0) || (this.m_fHumiValue >= 100))
                                    {
                                        this.m_fHumiValue = 0;
                                    }
                                    if ((this.m_fTempValue <= -200) || (this.m_fTempValue >= 200))
                                    {
                                        this.m_fTempValue = 0;
                                    }
                                    // A sample where both values end up zero, after out-of-range
                                    // values are zeroed, is not counted.
                                    if ((this.m_fHumiValue == 0) && (this.m_fTempValue == 0))
                                    {
                                        return;
                                    }
                                    Calculate(this.m_fTempValue, this.m_fHumiValue);
                                    // If AlarmMode is off, the device's own alarm bytes are used.
                                    // If it is on, the flags come from comparing the values with
                                    // the configured limits.
                                    if (!m_ModuleInfo.AlarmMode)//自动模式
                                    { 
                                        // Device alarm bytes are at offsets 14, 16, 18 and 20, and
                                        // any non-zero byte counts as set.
                                        this.m_TempTopAlarm = System.Convert.ToBoolean(Data[14]);
                                        this.m_TempButAlarm = System.Convert.ToBoolean(Data[16]);
                                        this.m_HumiTopAlarm = System.Convert.ToBoolean(Data[18]);
                                        this.m_HumiButAlarm = System.Convert.ToBoolean(Data[20]);
                                    }
                                    else
                                    {
                                        if (this.m_fTempValue > this.m_ModuleInfo.TempTopAlarmValue && m_ModuleInfo.TempTopEn)
                                        {
                                            this.m_TempTopAlarm = true;
                                        }
                                        else
                                        {
                                            this.m_TempTopAlarm = false;
                                        }
                                        if (this.m_fTempValue < this.m_ModuleInfo.TempButAlarmValue && m_ModuleInfo.TempButEn)
                                        {
                                            this.m_TempButAlarm = true;
                                        }
                                        else
                                        {
                                            this.m_TempButAlarm = false;
                                        }
                                        if (this.m_fHumiValue > this.m_ModuleInfo.HumiTopAlarmValue && m_ModuleInfo.HumiTopEn)
                                        {
                                            this.m_HumiTopAlarm = true;
                                        }
                                        else
                                        {
                                            this.m_HumiTopAlarm = false;
                                        }
                                        if (this.m_fHumiValue < this.m_ModuleInfo.HumiButAlarmValue && m_ModuleInfo.HumiButEn)
                                        {
                                            this.m_HumiButAlarm = true;
                                        }
                                        else
                                        {
                                            this.m_HumiButAlarm = false;
                                        }
                                    }
                                    // Mirrored into ModuleInfo for other readers.
                                    m_ModuleInfo.TempTopAlarm = m_TempTopAlarm;
                                    m_ModuleInfo.TempButAlarm = m_TempButAlarm;
                                    m_ModuleInfo.HumiTopAlarm = m_HumiTopAlarm;
                                    m_ModuleInfo.HumiButAlarm = m_HumiButAlarm;
                                    // The count rises only on the first alarmed sample of an
                                    // episode, and clearing all four flags ends the episode.
                                    if (this.m_TempTopAlarm | this.m_TempButAlarm | this.m_HumiTopAlarm | this.m_HumiButAlarm)
                                    {
                                        // Starts flashing. The tick stops the timer once the flags
                                        // clear and focus is elsewhere.
                                        this.m_Timer.Start();
                                        m_AlarmStatus = true;
                                        this.m_ModuleInfo.DevStatus = Lan.GetEn("报警");
                                        if (!this.m_AlarmSum)
                                        {
                                            this.m_AlarmSum = true;
                                            this.m_AlarmCount++;
                                        }
                                    }
                                    else
                                    {
                                        // An alarm-free sample restores the normal colours at
                                        // once, without waiting for a tick.
                                        this.TempFontColor = this.m_ModuleInfo.NormalColor;
                                        this.HumiFontColor = this.m_ModuleInfo.NormalColor;
                                        if (FocusName != m_ModuleInfo.Key)
                                        {
                                            this.m_Timer.Stop();
                                        }
                                        m_AlarmStatus = false;
                                        this.m_ModuleInfo.DevStatus = Lan.GetEn("正常");
                                        this.m_AlarmSum = false;
                                    }
                                    // ATC_TH_WIFI reports dew point in the humidity slot, so the
                                    // unit becomes ℃.
                                    if (m_ModuleInfo.DevType == DeviceModel.DeviceType.ATC_TH_WIFI) humiUnit = "℃";
                                    // The same "f2" format is used for both units, and only the
                                    // suffix changes.
                                    if (!this.m_ModuleInfo.TempUnit)
                                    {
                                        this.m_tValue = this.m_fTempValue.ToString("f2") + "℃";
                                        this.m_hValue = this.m_fHumiValue.ToString("f2") + humiUnit;
                                    }
                                    else
                                    {
                                        this.m_tValue = this.m_fTempValue.ToString("f2") + "℉";
                                        this.m_hValue = this.m_fHumiValue.ToString("f2") + humiUnit;
                                    }
                                }
                                else //传感器故障处理
                                {
                                    this.m_ModuleInfo.DevStatus = Lan.GetEn("传感器错误");
                                }
                                // Refresh runs for fault frames too, so the error text appears.
                                this.Refresh();
                                break;
                            case 16:
                                // Function 16 is the reply to the verification write.
                                this.CheckTheProduct(Data);
                                break;
                            default:
                                break;
                        }
                        break;
                    // Frames are checked for address and CRC, and limits always come from the
                    // configured values.
                    case DeviceModel.DeviceType.ETH_TH:
                        // On a shared bus, frames for other addresses are ignored.
                        if (Data[0] == m_ModuleInfo.Address) //相应设备
                        {
                            switch (Data[1])
                            {
                                case 3:     //读回来的数据
                                    // A CRC failure skips decoding but still repaints, and the old
                                    // values are still inserted into the chart after the switch.
                                    if (CRC.checkCRC(ref Data, Data.Length))
                                    {
                                        this.m_ErrorCount = 0;
                                        t = 0f;
                                        h = 0f;
                                        // For ETH_TH, bit 7 of byte 5 is the sign, and the
                                        // word is two's-complement negative.
                                        if (((Data[5] & 128) == 128)) // 温度符号
                                        {
                                            Temp = (byte)Data[5];
                                            Temp = (ushort)(Temp << 8);
                                            Temp |= (ushort)Data[6];
                                            Temp = (ushort)(~Temp + 1);
                                            t = System.Convert.ToSingle(Temp) / TEMPPACKVALUE;
                                            t *= -1f;
                                        }
                                        else
                                        {
                                            Temp = (byte)Data[5];
                                            Temp = (ushort)(Temp << 8);
                                            Temp |= (ushort)Data[6];
                                            t = System.Convert.ToSingle(Temp) / TEMPPACKVALUE;
                                        }
                                        Temp = (byte)Data[3];
                                        Temp = (ushort)(Temp << 8);
                                        Temp += (byte)Data[4];
                                        // Bit 15 is cleared before the bit 14 test. For the
                                        // standard sensor, h is the word in tenths.
                                        Temp = System.Convert.ToUInt16(Temp & 32767);
                                        // Bit 14 of the humidity word marks the other sensor type.
                                        // For that type, humidity is not decoded and its range
                                        // checks are skipped.
                                        if (!((Temp & 16384) == 16384))
                                        {
                                            mSensorType = DeviceModel.SensorType.StdSensor;
                                            h = System.Convert.ToSingle(Temp / TEMPPACKVALUE);
                                            // Zero humidity is rejected here, while the network
                                            // branch rejects only 1000 and above.
                                            if (Temp >= 1000 || Temp <= 0) return;
                                            if ((h == 14.4f) && (t == 0.0f)) return;
                                        } 
                                        else
                                        {
                                            // For the other sensor type, h stays 0, so the spike
                                            // filter and Calculate see humidity 0.
                                            mSensorType = DeviceModel.SensorType.AlienSensor;
                                        }

                                        // The temperature range check runs for both sensor types.
                                        if ((t > 200.0f) || (t <= -200.0f)) return;
                                        if (m_Start == true)
                                        {
                                            if (Math.Abs(m_PeakTempValue - t) > TEMPPACKVALUE || Math.Abs(m_PeakHumiValue - h) > HUMIPACKVALUE)
                                            {
                                                if (m_PackCNT++ >= PACKCNT)
                                                {
                                                    m_PeakHumiValue = h;
                                                    m_PeakTempValue = t;
                                                    m_PackCNT = 0;
                                                }
                                            }
                                            else
                                            {
                                                m_PackCNT = 0;
                                                m_PeakHumiValue = h;
                                                m_PeakTempValue = t;
                                            }
                                            m_fTempValue = m_PeakTempValue;
                                            m_fHumiValue = m_PeakHumiValue;
                                        }
                                        else
                                        {
                                            m_PackCNT = 0;
                                            m_fHumiValue = h;
                                            m_fTempValue = t;
                                        }

                                        // m_SensorState is not read from this frame, so it keeps
                                        // its last value.
                                        if (!m_SensorState)
                                        {
                                            if (!((Temp & 16384) == 16384))
                                            {
                                                // Out-of-range humidity on the standard sensor
                                                // discards the whole sample.
                                                if ((this.m_fHumiValue <= 0) || (this.m_fHumiValue >= 100))
                                                {
                                                    this.m_fHumiValue = 0;
                                                    this.m_fTempValue = 0;
                                                    return;
                                                }
                                            }
                                            // An out-of-range temperature drops the sample after
                                            // the filter.
                                            if ((this.m_fTempValue <= -200) || (this.m_fTempValue >= 200))
                                            {
                                                this.m_fTempValue = 0;
                                                return;
                                            }
                                            // ETH_TH always compares against the configured limits
                                            // and never reads device alarm bytes.
                                            Calculate(this.m_fTempValue, this.m_fHumiValue);
                                            if (this.m_fTempValue > this.m_ModuleInfo.TempTopAlarmValue && m_ModuleInfo.TempTopEn)
                                            {
                                                this.m_TempTopAlarm = true;
                                            }
                                            else
                                            {
                                                this.m_TempTopAlarm = false;
                                            }
                                            if (this.m_fTempValue < this.m_ModuleInfo.TempButAlarmValue && m_ModuleInfo.TempButEn)
                                            {
                                                this.m_TempButAlarm = true;
                                            }
                                            else
                                            {
                                                this.m_TempButAlarm = false;
                                            }
                                            if (this.m_fHumiValue > this.m_ModuleInfo.HumiTopAlarmValue && m_ModuleInfo.HumiTopEn)
                                            {
                                                this.m_HumiTopAlarm = true;
                                            }
                                            else
                                            {
                                                this.m_HumiTopAlarm = false;
                                            }
                                            if (this.m_fHumiValue < this.m_ModuleInfo.HumiButAlarmValue && m_ModuleInfo.HumiButEn)
                                            {
                                                this.m_HumiButAlarm = true;
                                            }
                                            else
                                            {
                                                this.m_HumiButAlarm = false;
                                            }

                                            m_ModuleInfo.TempTopAlarm = m_TempTopAlarm;
                                            m_ModuleInfo.TempButAlarm = m_TempButAlarm;
                                            m_ModuleInfo.HumiTopAlarm = m_HumiTopAlarm;
                                            m_ModuleInfo.HumiButAlarm = m_HumiButAlarm;
                                            if (this.m_TempTopAlarm | this.m_TempButAlarm | this.m_HumiTopAlarm | this.m_HumiButAlarm)
                                            {
                                                this.m_Timer.Start();
                                                m_AlarmStatus = true;
                                                this.m_ModuleInfo.DevStatus = Lan.GetEn("报警");
                                                if (!this.m_AlarmSum)
                                                {
                                                    this.m_AlarmSum = true;
                                                    this.m_AlarmCount++;
                                                }
                                            }
                                            else
                                            {
                                                this.TempFontColor = this.m_ModuleInfo.NormalColor;
                                                this.HumiFontColor = this.m_ModuleInfo.NormalColor;
                                                if (FocusName != m_ModuleInfo.Key)
                                                {
                                                    this.m_Timer.Stop();
                                                }
                                                m_AlarmStatus = false;
                                                this.m_ModuleInfo.DevStatus = Lan.GetEn("正常");
                                                this.m_AlarmSum = false;
                                            }
                                            if (!this.m_ModuleInfo.TempUnit)
                                            {
                                                this.m_tValue = this.m_fTempValue.ToString("f2") + "℃";
                                                // humiUnit is never switched in this branch, so
                                                // ETH_TH values always show ％rh.
                                                this.m_hValue = this.m_fHumiValue.ToString("f2") + humiUnit;
                                            }
                                            else
                                            {
                                                this.m_tValue = this.m_fTempValue.ToString("f2") + "℉";
                                                this.m_hValue = this.m_fHumiValue.ToString("f2") + humiUnit;
                                            }
                                        }
                                        else //传感器故障处理
                                        {
                                            this.m_ModuleInfo.DevStatus = Lan.GetEn("传感器错误");
                                        }
                                    }
                                    // Repaints even when the CRC failed.
                                    this.Refresh();
                                    break;
                                case 16:    //读回来的是产品校验数据
                                    this.CheckTheProduct(Data);
                                    break;
                            }
                        }
                        break;
                    // Same decode as ETH_TH, except for the sign test and the fault and alarm byte
                    // positions.
                    case DeviceModel.DeviceType.RS485:            //485型
                        if (Data[0] == m_ModuleInfo.Address) //相应设备
                        {
                            switch (Data[1])
                            {
                                case 3:     //读回来的数据
                                    if (CRC.checkCRC(ref Data, Data.Length))
                                    {
                                        this.m_ErrorCount = 0;
                                        // The fault byte position moves with the start register: 2
                                        // bytes earlier for each register the read starts later.
                                        this.m_SensorState = System.Convert.ToBoolean(Data[16 - ModuleInfo.StartRegisterAddr * 2]);
                                        t = 0f;
                                        h = 0f;
                                        // The sign is taken from the high nibble of byte 5 being
                                        // all ones, as in the network branch.
                                        if (((Data[5] & 240) == 240)) // 温度符号
                                        {
                                            Temp = (byte)Data[5];
                                            Temp = (ushort)(Temp << 8);
                                            Temp |= (ushort)Data[6];
                                            Temp = (ushort)(~Temp + 1);
                                            t = System.Convert.ToSingle(Temp) / TEMPPACKVALUE;
                                            t *= -1f;
                                        }
                                        else
                                        {
                                            Temp = (byte)Data[5];
                                            Temp = (ushort)(Temp << 8);
                                            Temp |= (ushort)Data[6];
                                            t = System.Convert.ToSingle(Temp) / TEMPPACKVALUE;
                                        }

                                        Temp = (byte)Data[3];
                                        Temp = (ushort)(Temp << 8);
                                        Temp += (byte)Data[4];
                                        Temp = System.Convert.ToUInt16(Temp & 32767);
                                        if (!((Temp & 16384) == 16384))
                                        {
                                            mSensorType = DeviceModel.SensorType.StdSensor;
                                            h = System.Convert.ToSingle(Temp / TEMPPACKVALUE);
                                            if (Temp >= 1000 || Temp <= 0)
                                            {
                                                return;
                                            }
                                            if ((h == 14.4f) && (t == 0.0f)) return;
                                        }
                                        else
                                        {
                                            mSensorType = DeviceModel.SensorType.AlienSensor;
                                        }

                                        if ((t > 200.0f) || (t <= -200.0f)) return;
                                        if (m_Start == true)
                                        {
                                            if (Math.Abs(m_PeakTempValue - t) > TEMPPACKVALUE || Math.Abs(m_PeakHumiValue - h) > HUMIPACKVALUE)
                                            {
                                                if (m_PackCNT++ >= PACKCNT)
                                                {
                                                    m_PeakHumiValue = h;
                                                    m_PeakTempValue = t;
                                                    m_PackCNT = 0;
                                                }
                                            }
                                            else
                                            {
                                                m_PackCNT = 0;
                                                m_PeakHumiValue = h;
                                                m_PeakTempValue = t;
                                            }
                                            m_fTempValue = m_PeakTempValue;
                                            m_fHumiValue = m_PeakHumiValue;
                                        }
                                        else
                                        {
                                            m_PackCNT = 0;
                                            m_fHumiValue = h;
                                            m_fTempValue = t;
                                        }

                                        if (!m_SensorState)
                                        {
                                            if (!((Temp & 16384) == 16384))
                                            {
                                                if ((this.m_fHumiValue <= 0) || (this.m_fHumiValue >= 100))
                                                {
                                                    this.m_fHumiValue = 0f;
                                                    this.m_fTempValue = 0f;
                                                    return;
                                                }
                                            }
                                            
                                            if ((this.m_fTempValue <= -200) || (this.m_fTempValue >= 200))
                                            {
                                                this.m_fTempValue = 0;
                                                return;
                                            }
                                            Calculate(this.m_fTempValue, this.m_fHumiValue);
                                            if (!m_ModuleInfo.AlarmMode)
                                            {
                                                // Start registers above 4 are reset to 0 so the
                                                // alarm byte offsets stay in the frame.
                                                if (ModuleInfo.StartRegisterAddr * 2 > 8) ModuleInfo.StartRegisterAddr = 0;
                                                // With start register 0 the flags are bytes 8, 10,
                                                // 12 and 14. Starting at register 2 shifts them to
                                                // 4, 6, 8 and 10.
                                                this.m_TempTopAlarm = System.Convert.ToBoolean(Data[8 - ModuleInfo.StartRegisterAddr * 2]);
                                                this.m_TempButAlarm = System.Convert.ToBoolean(Data[10 - ModuleInfo.StartRegisterAddr * 2]);
                                                this.m_HumiTopAlarm = System.Convert.ToBoolean(Data[12 - ModuleInfo.StartRegisterAddr * 2]);
                                                this.m_HumiButAlarm = System.Convert.ToBoolean(Data[14 - ModuleInfo.StartRegisterAddr * 2]);
                                                m_ModuleInfo.TempTopAlarm = m_TempTopAlarm;
                                                m_ModuleInfo.TempButAlarm = m_TempButAlarm;
                                                m_ModuleInfo.HumiTopAlarm = m_HumiTopAlarm;
                                                m_ModuleInfo.HumiButAlarm = m_HumiButAlarm;
                                            }
                                            else
                                            {
                                                if (this.m_fTempValue > this.m_ModuleInfo.TempTopAlarmValue && m_ModuleInfo.TempTopEn)
                                                {
                                                    this.m_TempTopAlarm = true;
                                                }
                                                else
                                                {
                                                    this.m_TempTopAlarm = false;
                                                }
                                                if (this.m_fTempValue < this.m_ModuleInfo.TempButAlarmValue && m_ModuleInfo.TempButEn)
                                                {
                                                    this.m_TempButAlarm = true;
                                                }
                                                else
                                                {
                                                    this.m_TempButAlarm = false;
                                                }
                                                if (this.m_fHumiValue > this.m_ModuleInfo.HumiTopAlarmValue && m_ModuleInfo.HumiTopEn)
                                                {
                                                    this.m_HumiTopAlarm = true;
                                                }
                                                else
                                                {
                                                    this.m_HumiTopAlarm = false;
                                                }
                                                if (this.m_fHumiValue < this.m_ModuleInfo.HumiButAlarmValue && m_ModuleInfo.HumiButEn)
                                                {
                                                    this.m_HumiButAlarm = true;
                                                }
                                                else
                                                {
                                                    this.m_HumiButAlarm = false;
                                                }
                                                m_ModuleInfo.TempTopAlarm = m_TempTopAlarm;
                                                m_ModuleInfo.TempButAlarm = m_TempButAlarm;
                                                m_ModuleInfo.HumiTopAlarm = m_HumiTopAlarm;
                                                m_ModuleInfo.HumiButAlarm = m_HumiButAlarm;
                                            }
                                            if (this.m_TempTopAlarm | this.m_TempButAlarm | this.m_HumiTopAlarm | this.m_HumiButAlarm)
                                            {
                                                this.m_Timer.Start();
                                                m_AlarmStatus = true;
                                                this.m_ModuleInfo.DevStatus = Lan.GetEn("报警");
                                                if (!this.m_AlarmSum)
                                                {
                                                    this.m_AlarmSum = true;
                                                    this.m_AlarmCount++;
                                                }
                                            }
                                            else
                                            {
                                                this.TempFontColor = this.m_ModuleInfo.NormalColor;
                                                this.HumiFontColor = this.m_ModuleInfo.NormalColor;
                                                if (FocusName != m_ModuleInfo.Key)
                                                {
                                                    this.m_Timer.Stop();
                                                }
                                                m_AlarmStatus = false;
                                                this.m_ModuleInfo.DevStatus = Lan.GetEn("正常");
                                                this.m_AlarmSum = false;
                                            }
                                            if (!this.m_ModuleInfo.TempUnit)
                                            {
                                                this.m_tValue = this.m_fTempValue.ToString("f2") + "℃";
                                                this.m_hValue = this.m_fHumiValue.ToString("f2") + humiUnit;
                                            }
                                            else
                                            {
                                                this.m_tValue = this.m_fTempValue.ToString("f2") + "℉";
                                                this.m_hValue = this.m_fHumiValue.ToString("f2") + humiUnit;
                                            }
                                        }
                                        else //传感器故障处理
                                        {
                                            this.m_ModuleInfo.DevStatus = Lan.GetEn("传感器错误");
                                        }
                                    }
                                    this.Refresh();
                                    break;
                                case 16:    //读回来的是产品校验数据
                                    this.CheckTheProduct(Data);
                                    break;
                            }
                        }
                        break;
                    // Same decode as RS485, but out-of-range values are zeroed instead of dropping
                    // the frame.
                    case DeviceModel.DeviceType.WSD:
                    case DeviceModel.DeviceType.WS:
                        if (Data[0] == m_ModuleInfo.Address) //相应设备
                        {
                            switch (Data[1])
                            {
                                case 3:     //读回来的数据
                                    // Non-matching addresses and failed CRCs leave the values
                                    // unchanged.
                                    if (CRC.checkCRC(ref Data, Data.Length))
                                    {
                                        this.m_ErrorCount = 0;
                                        // Bit 15 of the humidity word also counts as a sensor
                                        // fault for these types.
                                        this.m_SensorState = System.Convert.ToBoolean(Data[3] & 128) || System.Convert.ToBoolean(Data[16 - ModuleInfo.StartRegisterAddr * 2]);
                                        t = 0f;
                                        h = 0f;
                                        if (((Data[5] & 240) == 240)) // 温度符号
                                        {
                                            Temp = (byte)Data[5];
                                            Temp = (ushort)(Temp << 8);
                                            Temp |= (ushort)Data[6];
                                            Temp = (ushort)(~Temp + 1);
                                            t = System.Convert.ToSingle(Temp) / TEMPPACKVALUE;
                                            t *= -1f;
                                        }
                                        else
                                        {
                                            Temp = (byte)Data[5];
                                            Temp = (ushort)(Temp << 8);
                                            Temp |= (ushort)Data[6];
                                            t = System.Convert.ToSingle(Temp) / TEMPPACKVALUE;
                                        }

                                        Temp = (byte)Data[3];
                                        Temp = (ushort)(Temp << 8);
                                        Temp += (byte)Data[4];
                                        Temp = System.Convert.ToUInt16(Temp & 32767);
                                        if (!((Temp & 16384) == 16384))
                                        {
                                            mSensorType = DeviceModel.SensorType.StdSensor;
                                            h = System.Convert.ToSingle(Temp / TEMPPACKVALUE);
                                            if (Temp >= 1000 || Temp <= 0) return;
                                            if ((h == 14.4f) && (t == 0.0f)) return;
                                        }
                                        else
                                        {
                                            mSensorType = DeviceModel.SensorType.AlienSensor;
                                        }

                                        if ((t > 200.0f) || (t <= -200.0f)) return;
                                        if (m_Start == true)
                                        {
                                            if (Math.Abs(m_PeakTempValue - t) > TEMPPACKVALUE || Math.Abs(m_PeakHumiValue - h) > HUMIPACKVALUE)
                                            {
                                                if (m_PackCNT++ >= PACKCNT)
                                                {
                                                    m_PeakHumiValue = h;
                                                    m_PeakTempValue = t;
                                                    m_PackCNT = 0;
                                                }
                                            }
                                            else
                                            {
                                                m_PackCNT = 0;
                                                m_PeakHumiValue = h;
                                                m_PeakTempValue = t;
                                            }
                                            m_fTempValue = m_PeakTempValue;
                                            m_fHumiValue = m_PeakHumiValue;
                                        }
                                        else
                                        {
                                            m_PackCNT = 0;
                                            m_fHumiValue = h;
                                            m_fTempValue = t;
                                        }

                                        if (!m_SensorState)
                                        {
                                            if (!((Temp & 16384) == 16384))
                                            {
                                                // Unlike RS485, out-of-range values here are zeroed
                                                // and the sample is still counted.
                                                if ((this.m_fHumiValue <= 0) || (this.m_fHumiValue >= 100))
                                                {
                                                    this.m_fHumiValue = 0f; 
                                                }
                                            }
                                            
                                            // An out-of-range temperature becomes 0 and still goes
                                            // to Calculate.
                                            if ((this.m_fTempValue <= -200) || (this.m_fTempValue >= 200))
                                            {
                                                this.m_fTempValue = 0;
                                            }
                                            Calculate(this.m_fTempValue, this.m_fHumiValue);
                                            // Alarm source selection works as in the RS485 branch,
                                            // with the same offset shift by start register.
                                            if (!m_ModuleInfo.AlarmMode)
                                            {
                                                if (ModuleInfo.StartRegisterAddr * 2 > 8) ModuleInfo.StartRegisterAddr = 0;
                                                this.m_TempTopAlarm = System.Convert.ToBoolean(Data[8 - ModuleInfo.StartRegisterAddr * 2]);
                                                this.m_TempButAlarm = System.Convert.ToBoolean(Data[10 - ModuleInfo.StartRegisterAddr * 2]);
                                                this.m_HumiTopAlarm = System.Convert.ToBoolean(Data[12 - ModuleInfo.StartRegisterAddr * 2]);
                                                this.m_HumiButAlarm = System.Convert.ToBoolean(Data[14 - ModuleInfo.StartRegisterAddr * 2]);
                                            }
                                            else
                                            {
                                                if (this.m_fTempValue > this.m_ModuleInfo.TempTopAlarmValue && m_ModuleInfo.TempTopEn)
                                                {
                                                    this.m_TempTopAlarm = true;
                                                }
                                                else
                                                {
                                                    this.m_TempTopAlarm = false;
                                                }
                                                if (this.m_fTempValue < this.m_ModuleInfo.TempButAlarmValue && m_ModuleInfo.TempButEn)
                                                {
                                                    this.m_TempButAlarm = true;
                                                }
                                                else
                                                {
                                                    this.m_TempButAlarm = false;
                                                }
                                                if (this.m_fHumiValue > this.m_ModuleInfo.HumiTopAlarmValue && m_ModuleInfo.HumiTopEn)
                                                {
                                                    this.m_HumiTopAlarm = true;
                                                }
                                                else
                                                {
                                                    this.m_HumiTopAlarm = false;
                                                }
                                                if (this.m_fHumiValue < this.m_ModuleInfo.HumiButAlarmValue && m_ModuleInfo.HumiButEn)
                                                {
                                                    this.m_HumiButAlarm = true;
                                                }
                                                else
                                                {
                                                    this.m_HumiButAlarm = false;
                                                }

                                            }
                                            m_ModuleInfo.TempTopAlarm = m_TempTopAlarm;
                                            m_ModuleInfo.TempButAlarm = m_TempButAlarm;
                                            m_ModuleInfo.HumiTopAlarm = m_HumiTopAlarm;
                                            m_ModuleInfo.HumiButAlarm = m_HumiButAlarm;
                                            if (this.m_TempTopAlarm | this.m_TempButAlarm | this.m_HumiTopAlarm | this.m_HumiButAlarm)
                                            {
                                                this.m_Timer.Start();
                                                m_AlarmStatus = true;
                                                this.m_ModuleInfo.DevStatus = Lan.GetEn("报警");
                                                if (!this.m_AlarmSum)
                                                {
                                                    this.m_AlarmSum = true;
                                                    this.m_AlarmCount++;
                                                }
                                            }
                                            else
                                            {
                                                this.TempFontColor = this.m_ModuleInfo.NormalColor;
                                                this.HumiFontColor = this.m_ModuleInfo.NormalColor;
                                                if (FocusName != m_ModuleInfo.Key)
                                                {
                                                    this.m_Timer.Stop();
                                                }
                                                m_AlarmStatus = false;
                                                this.m_ModuleInfo.DevStatus = Lan.GetEn("正常");
                                                this.m_AlarmSum = false;
                                            }
                                            if (!this.m_ModuleInfo.TempUnit)
                                            {
                                                this.m_tValue = this.m_fTempValue.ToString("f2") + "℃";
                                                this.m_hValue = this.m_fHumiValue.ToString("f2") + humiUnit;
                                            }
                                            else
                                            {
                                                this.m_tValue = this.m_fTempValue.ToString("f2") + "℉";
                                                this.m_hValue = this.m_fHumiValue.ToString("f2") + humiUnit;
                                            }
                                        }
                                        else //传感器故障处理
                                        {
                                            this.m_ModuleInfo.DevStatus = Lan.GetEn("传感器错误");
                                        }
                                    }
                                    this.Refresh();
                                    break;
                                case 16:    //读回来的是产品校验数据
                                    this.CheckTheProduct(Data);
                                    break;
                            }
                        }
                        break;
                    default:
                        break;
                }
                // Chart insertion runs for every frame that did not return early, including
                // verification replies and frames for other addresses, using the current values.
                if (RunStatus)
                {
                   this.InsertPos(m_fTempValue, m_fHumiValue);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Can be set from any thread. The frame is queued to the UI thread, and an error, for
        /// example one raised before the handle exists, is swallowed.
        /// </summary>
        public byte[] ReceiveBytes
        {
            set 
            {
                try
                {
                    // BeginInvoke returns at once. The array itself, not a copy, is queued for the
                    // UI thread.
                    this.BeginInvoke(new UpdateDisplay(OnUpdateDisplay), new object[] { value });
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Clamps the stored position into the parent and applies it. A parent is required.
        /// </summary>
        public void ResetPoint()
        {
            // Left and top clamps run first. A panel wider than its parent ends at a negative X
            // from the right clamp, for example parent 300 and panel 400 give -100.
            if (m_ModuleInfo.Xpos < 0) m_ModuleInfo.Xpos = 0;
            if (m_ModuleInfo.Ypos < 0) m_ModuleInfo.Ypos = 0;
            if (m_ModuleInfo.Xpos + this.Width > this.Parent.Width) m_ModuleInfo.Xpos = this.Parent.Width - this.Width;
            if (m_ModuleInfo.Ypos + this.Height > this.Parent.Height) m_ModuleInfo.Ypos = this.Parent.Height - this.Height;
            this.Left = m_ModuleInfo.Xpos;
            this.Top = m_ModuleInfo.Ypos;
        }
        /// <summary>
        /// 超时
        /// </summary>
        private void OnTimeOut()
        {
            // Goes offline on the (ErrorCount + 2)th consecutive timeout, because the counter is
            // post-incremented. For example, ErrorCount 3 means the 5th timeout. Any decoded read
            // resets it.
            if (this.m_ErrorCount++ > this.m_ModuleInfo.ErrorCount)
            {
                this.m_ModuleInfo.TimeOut = true;
                this.m_ErrorCount = 0;
                this.m_tValue = "*****";
                this.m_hValue = "*****";
                this.IsOnline = false;
                this.m_ModuleInfo.DevStatus = Lan.GetEn("离线");
                // With ResetTime 0 the reset timer never starts, and TimeOut stays set.
                if (this.m_ModuleInfo.ResetTime > 0)
                {
                    this.m_ResetTime.Start();
                }
                // Reset repeats the placeholder and offline writes and also clears statistics,
                // alarms and the alarm count.
                this.Reset();
                this.Refresh();
            }
            // While a verification request is outstanding, timeouts also count toward invalidity.
            // The 4th one marks the product invalid.
            if (m_ValidationMode)
            {
                if (this.m_VerificationCNT++ > 2)
                {
                    this.m_ProductValidation = false;
                    this.m_ModuleInfo.TimeOut = true;
                    this.m_ErrorCount = 0;
                    this.m_tValue = "*****";
                    this.m_hValue = "*****";
                    this.IsOnline = false;
                    this.m_ModuleInfo.DevStatus = Lan.GetEn("非法产品");
                    // The warning is modal on the UI thread and shows again on each later timeout
                    // while m_ValidationMode stays set.
                    MessageBox.Show((Lan.GetEn("检测到设备码：") + m_ModuleInfo.Address.ToString()) + Lan.GetEn("号 与系统不兼容，可能会影响系统稳定性！"), Lan.GetEn("警告"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// 超时在控制中进行处理
        /// </summary>
        public void TimeOut()
        {
            // Queues the timeout handling onto the UI thread, so it needs a created handle.
            this.BeginInvoke(new DgeTimeOut(this.OnTimeOut));
        }

        /// <summary>
        /// dir values 1 to 4 move the panel up, down, left or right by PACKCNT pixels, clamped into
        /// the parent.
        /// </summary>
        public void MoveSelected(int dir)
        {
            //1 Up 2 Down 3 Left 4 Right
            switch (dir)
            { 
                // Moves are written to ModuleInfo first, so Paint keeps the new position.
                case 1:
                    this.m_ModuleInfo.Ypos -= PACKCNT;
                    break;
                case 2:
                    this.m_ModuleInfo.Ypos += PACKCNT;
                    break;
                case 3:
                    this.m_ModuleInfo.Xpos -= PACKCNT;
                    break;
                case 4:
                    this.m_ModuleInfo.Xpos += PACKCNT;
                    break;
            }
            // The clamps run for any dir, so an unknown value still pulls an out-of-bounds panel
            // back inside the parent.
            if (m_ModuleInfo.Xpos < 0) m_ModuleInfo.Xpos = 0;
            if (m_ModuleInfo.Ypos < 0) m_ModuleInfo.Ypos = 0;
            if (m_ModuleInfo.Xpos + this.Width > this.Parent.Width) m_ModuleInfo.Xpos = this.Parent.Width - this.Width;
            if (m_ModuleInfo.Ypos + this.Height > this.Parent.Height) m_ModuleInfo.Ypos = this.Parent.Height - this.Height;
            this.Left =  this.m_ModuleInfo.Xpos;
            this.Top =  this.m_ModuleInfo.Ypos;
            
        }
        /// <summary>
        /// 附加的报警标志
        /// </summary>
        public bool AlarmStatus
        {
            // Read by DewValue to decide whether to report any alarm bits.
            get { return m_AlarmStatus; }
            // Any assignment sets the flag true. Only the decoding paths clear it.
            set
            {
                m_AlarmStatus = true;
            }
        }

        /// <summary>
        /// 温度值
        /// </summary>
        public float TempValue
        {
            get { return m_fTempValue; }
            set
            {
                // Sets only the field. ModuleInfo.TempValue and the display strings keep their old
                // values until the next sample.
                m_fTempValue = value;
            }
        }

        public float HumiValue
        {
            get { return m_fHumiValue; }
            set
            {
                m_fHumiValue = value;
            }
        }

        /// <summary>
        /// Values arrive already decoded. Either humidity equal to 3276.8 is reported as a sensor
        /// error. The B values are stored only and take no part in alarms.
        /// </summary>
        public void SetValues(float temp, float humi, float tempB, float humiB)
        {
            string humiUnit = "％rh";
            // A humidity of 3276.8 on either channel skips statistics and alarms and sets only the
            // error status.
            if ((humi != 3276.8f) && (humiB != 3276.8f))
            {
                // No spike filter runs here, unlike in the two-argument overload. Calculate
                // applies the soft adjustment and the Fahrenheit conversion.
                this.Calculate(temp, humi);
                // The B channel values are mirrored into ModuleInfo as received.
                m_ModuleInfo.TempValueB = tempB;
                m_ModuleInfo.HumiValueB = humiB;
                if (this.m_fTempValue > this.m_ModuleInfo.TempTopAlarmValue && m_ModuleInfo.TempTopEn)
                {
                    this.m_TempTopAlarm = true;
                }
                else
                {
                    this.m_TempTopAlarm = false;
                }
                if (this.m_fTempValue < this.m_ModuleInfo.TempButAlarmValue && m_ModuleInfo.TempButEn)
                {
                    this.m_TempButAlarm = true;
                }
                else
                {
                    this.m_TempButAlarm = false;
                }
                if (this.m_fHumiValue > this.m_ModuleInfo.HumiTopAlarmValue && m_ModuleInfo.HumiTopEn)
                {
                    this.m_HumiTopAlarm = true;
                }
                else
                {
                    this.m_HumiTopAlarm = false;
                }
                if (this.m_fHumiValue < this.m_ModuleInfo.HumiButAlarmValue && m_ModuleInfo.HumiButEn)
                {
                    this.m_HumiButAlarm = true;
                }
                else
                {
                    this.m_HumiButAlarm = false;
                }

                m_ModuleInfo.TempTopAlarm = m_TempTopAlarm;
                m_ModuleInfo.TempButAlarm = m_TempButAlarm;
                m_ModuleInfo.HumiTopAlarm = m_HumiTopAlarm;
                m_ModuleInfo.HumiButAlarm = m_HumiButAlarm;

                if (this.m_TempTopAlarm | this.m_TempButAlarm | this.m_HumiTopAlarm | this.m_HumiButAlarm)
                {
                    this.m_Timer.Start();
                    m_AlarmStatus = true;
                    this.m_ModuleInfo.DevStatus = Lan.GetEn("报警");
                    if (!this.m_AlarmSum)
                    {
                        this.m_AlarmSum = true;
                        this.m_AlarmCount++;
                    }
                }
                else
                {
                    this.TempFontColor = this.m_ModuleInfo.NormalColor;
                    this.HumiFontColor = this.m_ModuleInfo.NormalColor;
                    if (FocusName != m_ModuleInfo.Key)
                    {
                        this.m_Timer.Stop();
                    }
                    this.m_ModuleInfo.DevStatus = Lan.GetEn("正常");
                    m_AlarmStatus = false;
                    this.m_AlarmSum = false;
                }
                if (m_ModuleInfo.DevType == DeviceModel.DeviceType.ATC_TH_WIFI) humiUnit = "℃";
                if (!this.m_ModuleInfo.TempUnit)
                {
                    this.m_tValue = this.m_fTempValue.ToString("f2") + "℃";
                    this.m_hValue = this.m_fHumiValue.ToString("f2") + humiUnit;
                }
                else
                {
                    this.m_tValue = this.m_fTempValue.ToString("f2") + "℉";
                    this.m_hValue = this.m_fHumiValue.ToString("f2") + humiUnit;
                }
                // The chart gets the converted temperature when TempUnit is set.
                if (RunStatus)
                {
                    this.InsertPos(m_fTempValue, m_fHumiValue);
                }
            }
            else
            {
                // The status changes but the previous values and alarms remain.
                this.m_ModuleInfo.DevStatus = Lan.GetEn("传感器错误");
            }
            this.Refresh();
        }


        /// <summary>
        /// Same spike filter as the decoders. The 3276.8 check runs after filtering, so it sees the
        /// filtered value.
        /// </summary>
        public void SetValues(float temp, float humi)
        {
            string humiUnit = "％rh";
            // Uses the same reference and count as the decoders, so mixing sources shares one
            // filter state.
            if (m_Start == true)
            {
                if (Math.Abs(m_PeakTempValue - temp) > TEMPPACKVALUE || Math.Abs(m_PeakHumiValue - humi) > HUMIPACKVALUE)
                {
                    if (m_PackCNT++ >= PACKCNT)
                    {
                        m_PeakHumiValue = humi;
                        m_PeakTempValue = temp;
                        m_PackCNT = 0;
                    }
                }
                else
                {
                    m_PackCNT = 0;
                    m_PeakHumiValue = humi;
                    m_PeakTempValue = temp;
                }
                m_fTempValue = m_PeakTempValue;
                m_fHumiValue = m_PeakHumiValue;
            }
            else
            {
                m_PackCNT = 0;
                m_fHumiValue = humi;
                m_fTempValue = temp;
            }
            // Checked after filtering, so a rejected reading compares the held level, not the new
            // value.
            if ((this.m_fHumiValue != 3276.8f))
            {
                this.Calculate(this.m_fTempValue, this.m_fHumiValue);
                if (this.m_fTempValue > this.m_ModuleInfo.TempTopAlarmValue && m_ModuleInfo.TempTopEn)
                {
                    this.m_TempTopAlarm = true;
                }
                else
                {
                    this.m_TempTopAlarm = false;
                }
                if (this.m_fTempValue < this.m_ModuleInfo.TempButAlarmValue && m_ModuleInfo.TempButEn)
                {
                    this.m_TempButAlarm = true;
                }
                else
                {
                    this.m_TempButAlarm = false;
                }
                if (this.m_fHumiValue > this.m_ModuleInfo.HumiTopAlarmValue && m_ModuleInfo.HumiTopEn)
                {
                    this.m_HumiTopAlarm = true;
                }
                else
                {
                    this.m_HumiTopAlarm = false;
                }
                if (this.m_fHumiValue < this.m_ModuleInfo.HumiButAlarmValue && m_ModuleInfo.HumiButEn)
                {
                    this.m_HumiButAlarm = true;
                }
                else
                {
                    this.m_HumiButAlarm = false;
                }
                m_ModuleInfo.TempTopAlarm = m_TempTopAlarm;
                m_ModuleInfo.TempButAlarm = m_TempButAlarm;
                m_ModuleInfo.HumiTopAlarm = m_HumiTopAlarm;
                m_ModuleInfo.HumiButAlarm = m_HumiButAlarm;
                if (m_TempTopAlarm | this.m_TempButAlarm | this.m_HumiTopAlarm | this.m_HumiButAlarm)
                {
                    this.m_Timer.Start();
                    m_AlarmStatus = true;
                    this.m_ModuleInfo.DevStatus = Lan.GetEn("报警");
                    if (!this.m_AlarmSum)
                    {
                        this.m_AlarmSum = true;
                        this.m_AlarmCount++;
                    }
                }
                else
                {
                    this.TempFontColor = this.m_ModuleInfo.NormalColor;
                    this.HumiFontColor = this.m_ModuleInfo.NormalColor;
                    if (FocusName != m_ModuleInfo.Key)
                    {
                        this.m_Timer.Stop();
                    }
                    this.m_ModuleInfo.DevStatus = Lan.GetEn("正常");
                    m_AlarmStatus = false;
                    this.m_AlarmSum = false;
                }
                if (m_ModuleInfo.DevType == DeviceModel.DeviceType.ATC_TH_WIFI) humiUnit = "℃";
                if (!this.m_ModuleInfo.TempUnit)
                {
                    this.m_tValue = this.m_fTempValue.ToString("f2") + "℃";
                    this.m_hValue = this.m_fHumiValue.ToString("f2") + humiUnit;
                }
                else
                {
                    this.m_tValue = this.m_fTempValue.ToString("f2") + "℉";
                    this.m_hValue = this.m_fHumiValue.ToString("f2") + humiUnit;
                }
                if (RunStatus)
                {   
                     this.InsertPos(this.m_fTempValue, this.m_fHumiValue);
                }
            }
            else
            {
                this.m_ModuleInfo.DevStatus = Lan.GetEn("传感器错误");
            }
            this.Refresh();
        }
        /// <summary>
        /// 报警标志组合值
        /// </summary>
        public float DewValue
        {
            get 
            {
                // Bits 1, 2, 4 and 8 are top temperature, bottom temperature, top humidity and
                // bottom humidity, reported only while AlarmStatus is set.
                if (AlarmStatus)//大于设定值才显示报警值
                {
                    byte AlarmValue = (byte)(System.Convert.ToByte(m_TempTopAlarm) + System.Convert.ToByte(m_TempButAlarm) * 2 + System.Convert.ToByte(m_HumiTopAlarm) * 4 + System.Convert.ToByte(m_HumiButAlarm) * 8);
                    // For example, top temperature with bottom humidity gives 1 + 8 = 9.
                    return AlarmValue;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool ListSelected
        {
            get { return m_Selected; }
            set
            {
                m_Selected = value;
            }
        }
        /// <summary>
        /// 列表中被选中的条目
        /// </summary>
        public bool Selected
        {
            // Reads and updates the shared static selection by this panel's key, with no
            // duplicates.
            get
            {
                if (SelectedItem.Count > 0)
                {
                        // The selection is keyed by ModuleInfo.Key, so two panels with the same
                        // key share one selection state.
                        if (SelectedItem.Contains(m_ModuleInfo.Key))
                            return true;
                }
                return false;
            }
            set
            {
                // Adding checks membership first, so the shared list never holds this key twice.
                if (value)
                {
                    if (!SelectedItem.Contains(m_ModuleInfo.Key))
                    {
                        SelectedItem.Add(m_ModuleInfo.Key);
                    }
                }
                else
                {
                    if (SelectedItem.Contains(m_ModuleInfo.Key))
                    {
                        SelectedItem.Remove(m_ModuleInfo.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Designer constructor. It leaves m_ModuleInfo null, and most members dereference it.
        /// Paint substitutes a default ModuleInfo.
        /// </summary>
        public MyControl(IContainer container)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            container.Add(this);
            // Registering with the container lets it dispose the control together with the other
            // components.
            InitializeComponent();
        }

        /// <summary>
        /// 模块信息
        /// </summary>
        public ModuleInfo ModuleInfo
        {
            get
            {
                return m_ModuleInfo;
            }
            set
            {
                // Replacing the ModuleInfo does not move or resize the control until the next
                // paint. GetInfo keeps the old reference.
                m_ModuleInfo = value;
            }
        }

        /// <summary>
        /// 模块是否使能
        /// </summary>
        public bool Enable
        {
            // Reads and writes straight through to the bound ModuleInfo, which gates the graphic
            // views.
            get { return m_ModuleInfo.Enable; }
            set { m_ModuleInfo.Enable = value; }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal, and base disposal runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ReadBox
            // 
            this.BackColor = System.Drawing.Color.White;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }

}
