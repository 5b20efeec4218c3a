/*
 * Main monitoring form: picks the UI language from the loaded configuration, builds the window,
 * and on load switches between list and map display, may run an automatic download and starts
 * scanning when configured. The parameterless constructor leaves every menu, toolbar, context menu
 * and the alarm-handling panel disabled. The file-taking constructor instead lays out a maximized
 * window and opens the given file directly. Closing is gated by the user's exit permission, any
 * save in progress and a confirmation, then backs up and saves the configuration and stops the
 * reader thread and communication. ReLoadFrm saves and replaces the application's current form
 * with a fresh instance shown modally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using DataCentre;
using Lauguage;
using Module;
using Tools;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Net.Mail;
using EasyMonitor.DataIntface;
using HttpUtils;
using System.Net.Sockets;
using Newtonsoft.Json;
using System.Globalization;
using System.Runtime.InteropServices;

namespace EasyMonitor
{
    public partial class FrmMain : Form
    {
        private Tools.Host host;
        /// <summary>
        /// Fallback HTML text saying the data file is lost and the software should be reinstalled;
        /// HtmlData below starts with the same text.
        /// </summary>
        private const string HTML_DATA = "<p align=center>数据文件掉失请重新安装软件！</p>";
        /// <summary>
        /// Fallback HTML text saying the data is not ready.
        /// </summary>
        private const string HTML_NOTHING = "<p align=center>数据未准备</p>";
        private const int LINE_UP_TIME = 2;
        /// <summary>
        /// Named integer codes 1, 2, 3, 4 and 6; no constant here takes the value 5, so new codes
        /// must not clash with these.
        /// </summary>
        private const int RS485 = 1;
        private const int ETH = 2;
        private const int ASx585Y = 3;
        private const int ASx485Y = 4;
        private const int TP401_TH = 6;
        private FormWindowState LastWindowState;
        private Tools.Client tcpClient;
        private ListViewColumnSorter lvwColumnSorter;
        private BLLClass Class;
        private SerialPort Port;
        private SerialPort SmsPort;
        private Thread Read485_Thread;
        private Thread ReadTCP_Thread;
        private Thread AcceptTcpClient_Thread;
        private TcpListener tcpServer;
        private int AlarmIndex;
        private int SelControlType;
        private int m_WidthTemp;
        private int m_HeightTemp;
        private int m_MousePointY;
        private int m_MousePointX;
        private int m_MousePointLastX;
        private int m_MousePointLastY;
        private bool m_MouseEnter;
        private bool m_BackupDataing;
        private bool m_MouseDowned;
        private bool SelControl;
        private bool m_NoDogExit;
        private bool SysConfigStatic;
        private bool SysDataStatic;
        private bool FullScreen;
        private System.Drawing.Point m_Point;
        private HttpListener WebListener;
        private DateTime m_SysStartTime;
        private DateTime m_m_SuspendAlarmTime;
        private DateTime m_DBtime;
        private FrmHistroyData HistroryFrm;
        private FrmAlarmData AlarmFrm;
        private FrmEquipChart EquipChartFrm;
        private ComponentResourceManager rs;
        private ToolStripContainer toolStripContainer1;
        private StatusStrip status_Main;
        private MenuStrip menu_Main;
        private ToolStripMenuItem menu_Sys;
        private ToolStrip tool_Main;
        private ToolStripButton tool_Start;
        private ToolStripButton tool_Stop;
        private ToolStripMenuItem menu_New;
        private ToolStripMenuItem menu_Open;
        private ToolStripSeparator menu_Separator1;
        private ToolStripMenuItem meu_Save;
        private ToolStripMenuItem menu_SaveAs;
        private ToolStripSeparator menu_Separator2;
        private ToolStripMenuItem menu_Print;
        private ToolStripSeparator menu_Separator3;
        private ToolStripMenuItem menu_Exit;
        private ToolStripMenuItem menu_Config;
        private ToolStripMenuItem menu_Edit;
        private ToolStripMenuItem menu_SelectAll;
        private ToolStripMenuItem menu_View;
        private ToolStripSeparator menu_Separator4;
        private ToolStripMenuItem menu_Delete;
        private ToolStripMenuItem menu_FullScreen;
        private ToolStripMenuItem menu_Status;
        private ToolStripMenuItem menu_Tools;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TextBox textBox1;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton tool_Left;
        private ToolStripButton tool_Right;
        private ToolStripButton tool_Up;
        private ToolStripButton tool_Down;
        private ToolStripButton tool_AllSame;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton tool_MoveLeft;
        private ToolStripButton tool_MoveRight;
        private ToolStripButton tool_MoveTop;
        private ToolStripButton tool_MoveDown;
        private Label label1;
        private ToolStripButton tool_HightSame;
        private ToolStripButton tool_WidthSame;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox cmb_FindObject;
        private ToolStripButton tool_Find;
        private ListView listAlarm;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private SplitContainer splitContainer1;
        private ToolStripButton tool_Delete;
        private ToolStripMenuItem menu_Language;
        private ToolStripMenuItem menu_Chian;
        private ToolStripMenuItem menu_English;
        private ToolStripMenuItem menu_Help;
        private ToolStripMenuItem menu_Helper;
        private ToolStripMenuItem menu_About;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tool_Config;
        private ToolStripStatusLabel lab_Status;
        private PictureBox pic_0;
        private PictureBox pic_1;
        private ToolStripButton tool_BackAlarmObject;
        private ToolStripButton tool_NextAlarmObject;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tool_lock;
        private ToolStripButton tool_Reset;
        private ToolStripMenuItem menu_DeleteAll;
        private ToolStripButton tool_Property;
        private Panel panel_Main;
        private ListView listEvents;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ToolStripMenuItem menu_SystemInfo;
        private ToolStripMenuItem menu_Run;
        private ToolStripMenuItem menu_Stop;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem menu_Align;
        private ToolStripMenuItem memu_UpAlign;
        private ToolStripMenuItem menu_DownAlign;
        private ToolStripMenuItem menu_LeftAlign;
        private ToolStripMenuItem menu_RightAlign;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem menu_HightSame;
        private ToolStripMenuItem menu_WidthSame;
        private ToolStripMenuItem menu_AllSame;
        private ToolStripMenuItem menu_Move;
        private ToolStripMenuItem menu_MoveUp;
        private ToolStripMenuItem menu_MoveDown;
        private ToolStripMenuItem menu_MoveLeft;
        private ToolStripMenuItem menu_MoveRight;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem menu_ProInfo;
        private ContextMenuStrip menu_Panel;
        private TabPage tabPage3;
        private TreeView treeView1;
        private ImageList imageList1;
        private SplitContainer splitContainer2;
        private PictureBox pic_Nav;
        private Label label2;
        private System.Windows.Forms.Timer tmr_Time;
        private ToolStripStatusLabel lab_time;
        private ToolStripButton tool_Save;
        private ToolStripButton tool_SaveAs;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripButton tool_Open;
        private ContextMenuStrip menu_Tree;
        private ToolStripMenuItem menu_Alarm;
        private ToolStripMenuItem menu_Data;
        private ToolStripMenuItem menu_Property;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripButton tool_Print;
        private ToolStripMenuItem menu_mainData;
        private ToolStripMenuItem menu_sub_AlarmData;
        private Panel pane_Alarm;
        private Label lab_AlarmContex;
        private ToolTip tip_System;
        private ToolStripMenuItem menu_sub_fullscreen;
        private ToolStripComboBox tool_Key;
        private NotifyIcon NotifIcon;
        private ToolStripButton tool_ToMin;
        private ToolStripMenuItem menu_BackUpConfig;
        private ToolStripButton tool_Scan;
        private ToolStripMenuItem menu_V;
        private ToolStripMenuItem menu_H;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripStatusLabel lab_COM_Static;
        private ToolStripStatusLabel lab_LIN_Static;
        private ToolStripSplitButton tool_NewDev;
        private ToolStripMenuItem tool_NewSignle;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem tool_NewMulti;
        private ToolStripMenuItem menu_Start;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem menu_sub_DevSyn;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem menu_sub_Data;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem menu_sub_SendAlarm;
        private ToolStripMenuItem menu_DevProperty;
        private ToolStripMenuItem menu_XorSel;
        private ToolStripMenuItem menu_NotSel;
        private SplitContainer splitContainer3;
        private ListView listView1;
        private Label label4;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ToolStripMenuItem menu_Scandrv;
        private ToolStripMenuItem menu_regedit;
        private ToolStripMenuItem menu_first;
        private ToolStripSplitButton tool_btn_SysSleep;
        private ToolStripMenuItem tool_Sub_DisableDisplay;
        private ToolStripMenuItem tool_Sub_DisableSleep;
        private ToolStripSplitButton tool_AlarmReset;
        private ToolStripMenuItem 暂停报警1分钟ToolStripMenuItem;
        private ToolStripMenuItem 暂停报警5分钟ToolStripMenuItem;
        private ToolStripMenuItem 暂停报警10分钟ToolStripMenuItem;
        private ToolStripMenuItem 暂停报警30分钟ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem menu_ShutDown;
        private PictureBox Pic_Bitmap;
        private ToolStripMenuItem menu_DisplayMode;
        private ToolStripMenuItem menu_ViewMap;
        private ToolStripMenuItem menu_ViewList;
        private SplitContainer SP_List;
        private ToolStripButton tools_ReSet;
        private ToolStripMenuItem menu_ImportDev;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripSplitButton tool_Login;
        private ToolStripMenuItem menu_Syslog;
        private ToolStripMenuItem menu_refresh;
        private Panel panel1;
        private Button btn_Handle;
        private Button btn_No;
        private Button btn_Not;
        private Button btn_All;
        private ContextMenuStrip cm_AlarmHandle;
        private ToolStripMenuItem 处理报警信息ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripMenuItem 全部选定ToolStripMenuItem;
        private ToolStripMenuItem 选定取反ToolStripMenuItem;
        private ToolStripMenuItem 全部不选ToolStripMenuItem;
        private ToolStripMenuItem menu_Compare;
        private ToolStripMenuItem menu_chart;
        private ToolStripMenuItem menu_gps_map;
        private ToolStripMenuItem menu_mh_setting;
        private ToolStripMenuItem menu_dev_edit;
        private ToolStripMenuItem menu_DownLoad_rs232;
        private ToolStripMenuItem menu_TravelingTrack;
        private Label label3;
        private ToolStripButton tool_ListViewMode;
        private ToolStripButton tool_MapViewMode;
        private Button btn_Down;
        private Button btn_Up;
        private ToolStripMenuItem btn_Update;
        private ToolStripButton tool_zw;
        private Label labStatusBtn;
        private Label labMapBtn;
        private ToolStripMenuItem menu_ResetalarmFlag;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem menu_UploadData;
        private ToolStripStatusLabel lab_SaveStatus;
        private ToolStripProgressBar pbar_SavePro;
        private TH_Monitor.Chart chart1;
        private Panel p_Guide;
        private Button button1;
        private Label label5;
        private ToolStripMenuItem menu_EquipChart;

        /// <summary>
        /// Win32 call that tells Windows whether the calling thread needs the system or display
        /// kept awake; the flags come from the nested ExecutionFlag enum, and the return value is
        /// the previous state, or zero on failure.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(FrmMain.ExecutionFlag flags);

        private SoftKey ytsoftkey = new SoftKey();
        private EasyMonitor.DataIntface.Service DIS = new EasyMonitor.DataIntface.Service();
        /// <summary>
        /// Encoding.Default is the system's active code page on .NET Framework, so text decoded
        /// with it depends on the machine's regional settings.
        /// </summary>
        private Encoding m_Encoding = Encoding.Default;
        private string DownloadPath = string.Empty;
        private IList<ModuleInfo> ClipBoardBuff = new List<ModuleInfo>();
        /// <summary>
        /// Keyed by string and kept in key order by SortedList, so adding an existing key throws
        /// rather than replacing the client.
        /// </summary>
        private SortedList<string, TcpClient> EthClientSocketList = new SortedList<string, TcpClient>();
        private SortedList<string, AlarmDataInfo> AlarmSortedList = new SortedList<string, AlarmDataInfo>();
        /// <summary>
        /// Pending SMS recipients and pending mail messages, consumed in first-in, first-out order.
        /// </summary>
        private Queue<AddressBook> m_SmsQueue = new Queue<AddressBook>();
        private Queue<MailMessage> m_EmailQueue = new Queue<MailMessage>();
        private IList<MyControl> m_DevList = new List<MyControl>();
        private IList<MH6401> objMH6401_List = new List<MH6401>();
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, so any
        /// handler that touches controls has to marshal back to the form.
        /// </summary>
        private System.Timers.Timer NetCheckTimeoutTmr = new System.Timers.Timer();
        private int TimeOut = 100;
        private int FlashTime = 60;
        private int FlashCNT = 0;
        private int RefreshTime = 2;
        private int m_DevCount = 0;
        private int m_PageCount = 0;
        private int m_LineIndex = 0;
        private int m_LineUpdate = 0;
        private int m_SendSmsCount = 0;
        private string ParentID = string.Empty;
        private string LastParentID = string.Empty;
        /// <summary>
        /// When set, alarm output is held back; m_m_SuspendAlarmTime is the matching time field.
        /// </summary>
        private bool m_SuspendAlarm = false;
        private string m_Direction = "NORMAL";
        /// <summary>
        /// Default Chinese UI texts; when shown they pass through Lan.GetEn, as the exit prompt
        /// does with LAN_MSG_EXIT, so the selected language decides the text the user sees.
        /// </summary>
        private string LAN_MSG_AL_THREAD_ERR = "报警服务线程启动失败";
        private string LAN_MSG_AL_THREAD_OK = "报警服务已经启动";
        private string LAN_MSG_EW_THREAD_OK = "预警服务已经启动";
        private string LAN_MSG_AL_THREAD_EXIT = "报警服务已经退出";
        private string LAN_MSG_COM_ERR1 = "端口处于无效状态";
        private string LAN_MSG_COM_ERR2 = "指定的端口已打开";
        private string LAN_MSG_COM_ERR3 = "端口设置的一个或多个属性无效，请重新设置端口参数！";
        private string LAN_MSG_COM_ERR4 = "端口的访问被拒绝请重新启动计算机来尝试解决问题！";
        private string LAN_MSG_COM_ERR5 = "端口打开失败";
        private string LAN_MSG_STOP = "确定要停止通信吗？";
        private string LAN_MSG_DATA_THREAD_ERR = "数据服务线程启动失败";
        private string LAN_MSG_DATA_THREAD_OK = "数据服务已经启动";
        private string LAN_MSG_DATA_THREAD_EXIT = "数据服务已经退出";
        private string LAN_MSG_SYS_THREAD_ERR = "系统状态服务启动失败";
        private string LAN_MSG_DELETE_ALL = "真的要删除所有元件吗？";
        private string LAN_MSG_DELETE = "真的要删除选中的元件吗？";
        private string LAN_MSG_SAVE = "配置已更改是否要保存?";
        private string LAN_MSG_EXIT = "真的要退出系统吗?";
        private string LAN_FULLSCREEN_BUT_TXT = "全屏显示";
        private string LAN_EXITFULLSCREEN_BUT_TXT = "退出全屏";
        private string LAN_LOADMAP_ERROR = "";
        private string OUTAGE_MESSAGE = "系统已断电，请及时处理";
        private string LAN_EV_SYSINFO = "系统信息";
        private string LAN_EV_COMM = "通信事件";
        private string LAN_EV_CONFIG = "配置变动";
        private string HtmlData = "<p align=center>数据文件掉失请重新安装软件！</p>";
        private bool m_MouseDown = false;
        private bool m_ScanAlarm = false;
        private bool m_HistoryData = false;
        private bool m_Play = false;
        private bool m_PlayLoop = false;
        private bool m_485_Scan = false;
        private bool m_433_Scan = false;
        private bool m_TCP_Scan = false;
        private bool m_Sys_Scan = false;
        private bool m_OffLineScan = false;
        private bool m_Web_Start = false;
        private bool m_Remote_Thread = false;
        private bool m_Flash_Alarm = false;
        private bool m_Flash_Event = false;
        private bool m_DataProces_Flag = false;
        private bool m_HtmlFile_Flag = false;
        private bool m_LogOut_Flag = false;
        private bool m_Firsh_Flag = false;
        private bool m_SysPowerStatus = false;
        private bool m_AcceptTcpClient = false;
        private bool m_USB_Scan = false;
        private bool m_NormalPowerSupply = false;
        private bool m_NormalSupplyFailure = false;
        private bool m_PowerSupplyStatus = false;
        private bool m_PowerAlarmStatus = false;
        private bool m_SaveDataStatus = false;
        private bool m_SaveAlarmStatus = false;
        /// <summary>
        /// 控件激活标记.
        /// </summary>
        private bool mActivationed = false;
        private bool m_SendSms_Flag = false;
        private bool m_SendEmail_Flag = false;
        private bool m_BackupDB = false;
        private System.Drawing.Image BackImage = null;
        private string m_MaxTempName = string.Empty;
        private string m_MinTempName = string.Empty;
        private string m_MaxHumiName = string.Empty;
        private string m_MinHumiName = string.Empty;
        private float m_MaxTemp = 0f;
        private float m_MinTemp = 0f;
        private float m_AvgTemp = 0f;
        private float m_MaxHumi = 0f;
        private float m_MinHumi = 0f;
        private float m_AvgHumi = 0f;
        private int m_AlarmCount = 0;
        private int m_DrvCount = 0;
        private int m_OnlineCount = 0;
        private int m_BaseDrawList_Left = 0;
        private int m_TitleWidth = 0;
        private int m_StartPoint = 0;
        /// <summary>
        /// Created signalled, so a WaitOne on it returns at once until Reset is called and blocks
        /// again only until Set.
        /// </summary>
        private ManualResetEvent mResetRecordSave = new ManualResetEvent(true);
        private bool bResetRecordFlag = false;
        /// <summary>
        /// Upload work queue; bUploading is the companion flag next to it.
        /// </summary>
        private Queue<PostContex> QUpContex = new Queue<PostContex>();
        private bool bUploading = false;
        /// <summary>
        /// Field initializers run before the constructor body, so this factory call reads the
        /// InterfaceType setting before OpenConfigFile has run.
        /// </summary>
        private IDataPacking DataPacking = DPFactory.Create(EasyMonitor.Properties.Settings.Default.InterfaceType);
        /// <summary>
        /// History records waiting to be written; SaveingFlag and SaveDataBaseErrorCNT sit beside
        /// it.
        /// </summary>
        private Queue<HistoryDataInfo> QHistoryList = new Queue<HistoryDataInfo>();
        private bool SaveingFlag = false;
        private int SaveDataBaseErrorCNT = 0;

        /// <summary>
        /// Designer container for components that are disposed along with the form.
        /// </summary>
        private IContainer components = null;

        public FrmMain()
        {
            // Language index passed to Lan: 0 for Chinese, switched to 1 only when the loaded
            // parameters say Language is 1.
            int lan = 0;
            // Configuration must be loaded first, because Program.Param is read immediately
            // afterwards to choose the language.
            OpenConfigFile();
            if (null != Program.Param && 1 == Program.Param.Language)
            {
                lan = 1;
                // The UI culture is set before InitializeComponent and before the resource manager
                // is created, so localized resources are looked up for this culture.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                Program.Param.PrjectName = "Temperature And Humidity Monitoring System";
            }
            else
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
                Program.Param.PrjectName = "温湿度监控系统";
            }
            // Program.lan is shared application state; replacing it here changes the language used
            // everywhere that reads it.
            Program.lan = new Lan(lan);
            Program.Param.FieldSetting = new Field();
            // Resource manager for FrmMain's localized resources, chosen by the CurrentUICulture
            // set above.
            this.rs = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.InitializeComponent();
            // Registers this instance as the main form in a static field of GraphicsElement, so a
            // newer FrmMain overwrites the reference held by the previous one.
            Module.GraphicsElement.MYMainForm = this;
            // Chinese is checked by default; the block below swaps the two checks only when
            // Language is 1.
            this.menu_Chian.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menu_English.CheckState = System.Windows.Forms.CheckState.Unchecked;
            if (null != Program.Param && 1 == Program.Param.Language)
            {
                this.menu_English.CheckState = System.Windows.Forms.CheckState.Checked;
                this.menu_Chian.CheckState = System.Windows.Forms.CheckState.Unchecked;
            }
            // This constructor enables none of these menus, toolbars, context menus or the
            // alarm-handling panel.
            this.menu_Main.Enabled = false;
            this.tool_Main.Enabled = false;
            this.toolStrip1.Enabled = false;
            this.menu_Panel.Enabled = false;
            this.menu_Tree.Enabled = false;
            this.panel1.Enabled = false;
            this.cm_AlarmHandle.Enabled = false;
        }

        public FrmMain(string file)
        {
            // This constructor does not call OpenConfigFile and does not set the UI culture, so
            // the window is built with whatever culture and parameters are already in effect.
            InitializeComponent();
            // The form stays hidden while its layout and sorters are set up, and is shown again
            // just before the file is opened.
            this.Visible = false;
            m_SysStartTime = DateTime.Now;
            WindowState = FormWindowState.Maximized;
            // One sorter instance serves both the alarm list and the event list, so sorting state
            // changed for one list applies to the other.
            lvwColumnSorter = new ListViewColumnSorter();
            listAlarm.ListViewItemSorter = lvwColumnSorter;
            listEvents.ListViewItemSorter = lvwColumnSorter;
            // If panel_Main is wider or taller than the left pane of splitContainer1, its left or
            // top edge is pinned to 0 so the origin remains reachable.
            if (panel_Main.Width > splitContainer1.Panel1.Width)
            {
                panel_Main.Left = 0;
            }
            if (panel_Main.Height > splitContainer1.Panel1.Height)
            {
                panel_Main.Top = 0;
            }
            // Application.Exit returns to the caller, so the lines below still run before the exit
            // takes effect.
            if (string.IsNullOrEmpty(Program.Ver))
            {
                Application.Exit();
            }
            this.Visible = true;
            // The modified flag is static and shared by all MyControl instances; it is cleared
            // before the file is loaded.
            MyControl.Modified = false;
            OpenFile(file);
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
            // With AutoRun off, the login split button's ButtonClick is raised as if the user had
            // pressed it, so login starts as soon as the form first appears.
            if (!Program.Param.AutoRun)
            {
                // 手动登录操作
                this.tool_Login.PerformButtonClick();
            }
        }
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // InitSystem runs before any Program.Param display or scan flags are read below.
            InitSystem();
            // DisPlayMode true selects the list view: SP_List is shown and docked to fill the area
            // while panel_Main is hidden. False selects the map view, with panel_Main shown and
            // SP_List hidden.
            if (Program.Param.DisPlayMode)
            {
                this.tool_ListViewMode.Checked = true;
                this.tool_MapViewMode.Checked = false;
                this.menu_ViewList.Checked = true;
                this.menu_ViewMap.Checked = false;
                this.panel_Main.Visible = false;
                this.SP_List.Visible = true;
                this.SP_List.Dock = DockStyle.Fill;
            }
            else
            {
                this.tool_ListViewMode.Checked = false;
                this.tool_MapViewMode.Checked = true;
                this.menu_ViewList.Checked = false;
                this.menu_ViewMap.Checked = true;
                this.panel_Main.Visible = true;
                this.SP_List.Visible = false;
            }
            // The status handler is attached before ShowDialog, so events raised while the modal
            // download dialog runs reach autoDownload_DownloadStatus; the using block disposes the
            // dialog once it closes.
            if (Program.Param.AutoDownLoad)
            {
                using (FrmAutoDownload frmAD = new FrmAutoDownload())
                {
                    frmAD.DownloadStatus += new FrmAutoDownload.mDownloadStatus(autoDownload_DownloadStatus);
                    frmAD.ShowDialog();
                }
            }
            // Scanning starts automatically only when AutoScan is on and at least one master host
            // or control is configured; with both lists empty nothing is started.
            if (Program.Param.AutoScan && (Program.Param.MasterHost.Count > 0 || Program.Param.Controls.Count > 0))
            {
                RunStatus();
            }
            // Mouse-wheel events on the form go to the same handler that Pic_Bitmap uses.
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(Pic_Bitmap_MouseWheel);
        }
        private string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                    return "";
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When m_NoDogExit is set, every check, save and shutdown step in this handler is
            // skipped and the close goes ahead unchanged.
            if (!m_NoDogExit)
            {
                // A user without exit permission may log in as someone else. The close is
                // cancelled on No, on a failed or cancelled login, or when the new user also lacks
                // the permission. InitAuthority refreshes the permissions before SoftExit is
                // checked again.
                if (!Program.UserInfo.SoftExit)
                {
                    if (MessageBox.Show(Lan.GetEn("当前用户没有退出权限,是否要切换用户继续退出？"), Lan.GetEn("权限不足"), MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        using (FrmLogin frmLogin = new FrmLogin())
                        {
                            if (frmLogin.ShowDialog(true) == DialogResult.OK)
                            {
                                InitAuthority();
                                if (!Program.UserInfo.SoftExit)
                                {
                                    MessageBox.Show(Lan.GetEn("当前用户没有退出权限,请重新输入！"), Lan.GetEn("权限不足"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            else
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // While data is being saved the close is always refused, even after the permission
                // check has passed.
                if (m_SaveDataStatus == true)
                {
                    MessageBox.Show(Lan.GetEn("系统正在保存数据，请稍后退出。"), Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }

                // The confirmation prompt appears only when the user closes the window; closes for
                // other reasons, such as Windows shutting down or Application.Exit, skip it.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    if (MessageBox.Show(Lan.GetEn(LAN_MSG_EXIT), "Exit", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // On logout the application is ended without saving the configuration or stopping
                // threads in this handler.
                if (m_LogOut_Flag)
                {
                    Application.Exit();
                }
                else
                {
                    if (MyControl.Modified)
                    {
                        // Backups go to ConfigBak under the startup folder, which is created on
                        // first use.
                        string p = Application.StartupPath + "\\ConfigBak";
                        if (Directory.Exists(p) == false)
                        {
                            Directory.CreateDirectory(p);
                        }
                        // The backup name is the year, month, day, hour, minute and second
                        // concatenated with no separators or zero padding, followed by .cfg.
                        p = (p + "\\" + DateTime.Now.Year.ToString()) + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + ".cfg";
                        // The current file is copied before SaveFile overwrites it, so the backup
                        // holds the previous on-disk version; File.Copy without the overwrite flag
                        // throws if the target name already exists.
                        File.Copy(Program.DefaultPath, p);
                    }
                    SaveFile(Program.DefaultPath);
                    if (Read485_Thread != null)
                    {
                        // Aborting a suspended thread throws ThreadStateException, so a suspended
                        // reader is resumed first and then aborted.
                        if ((Read485_Thread.ThreadState & System.Threading.ThreadState.Suspended) != 0)
                        {
                            Read485_Thread.Resume();
                        }
                        Read485_Thread.Abort();
                    }
                    // Status processing is stopped before communication is closed, and the exit is
                    // written to the system log last.
                    StopStatus();
                    CloseComm();
                    InsertSysLog(Lan.GetEn("退出系统"));
                }
            }
        }
        /// <summary>
        /// Saves the current configuration, hides this window, then replaces Program.frm with a new
        /// form built by the parameterless constructor, so the language and configuration are read
        /// again.
        /// </summary>
        private void ReLoadFrm()
        {
            SaveFile(Program.DefaultPath);
            this.Hide();
            if (null != Program.frm)
            {
                // The closing handler is removed first, so disposing and closing the old form does
                // not trigger the permission check, the exit prompt or another save.
                Program.frm.FormClosing -= new FormClosingEventHandler(this.FrmMain_FormClosing);
                Program.frm.DialogResult = DialogResult.OK;
                Program.frm.Dispose();
                Program.frm.Close();
                Program.frm = null;
            }
            Program.frm = new FrmMain();
            Program.frm.WindowState = FormWindowState.Normal;
            // ShowDialog blocks until the new form closes; only then is this instance disposed.
            Program.frm.ShowDialog();
            this.Dispose();
            this.Close();
        }
    }
}
