using System;
using System.Drawing;
using System.Windows.Forms;
namespace EasyMonitor
{
    /// <summary>
    /// 项目主窗体
    /// </summary>
    #region 主窗体
    public partial class FrmMain : Form
    {
        #region 窗体设计器生成的代码
        /// <summary>
        /// Items sharing one Click handler are told apart only by their Tag strings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.status_Main = new System.Windows.Forms.StatusStrip();
            this.lab_COM_Static = new System.Windows.Forms.ToolStripStatusLabel();
            this.lab_LIN_Static = new System.Windows.Forms.ToolStripStatusLabel();
            this.lab_SaveStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.pbar_SavePro = new System.Windows.Forms.ToolStripProgressBar();
            this.lab_Status = new System.Windows.Forms.ToolStripStatusLabel();
            this.lab_time = new System.Windows.Forms.ToolStripStatusLabel();
            this.tool_btn_SysSleep = new System.Windows.Forms.ToolStripSplitButton();
            this.tool_Sub_DisableDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.tool_Sub_DisableSleep = new System.Windows.Forms.ToolStripMenuItem();
            this.tool_Login = new System.Windows.Forms.ToolStripSplitButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.SP_List = new System.Windows.Forms.SplitContainer();
            this.p_Guide = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btn_Down = new System.Windows.Forms.Button();
            this.btn_Up = new System.Windows.Forms.Button();
            this.Pic_Bitmap = new System.Windows.Forms.PictureBox();
            this.menu_Panel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_Run = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Stop = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Scandrv = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_V = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_H = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_Align = new System.Windows.Forms.ToolStripMenuItem();
            this.memu_UpAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_DownAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_LeftAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_RightAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_HightSame = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_WidthSame = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_AllSame = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Move = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_MoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_MoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_MoveLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_MoveRight = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_DevProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_gps_map = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_TravelingTrack = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_sub_fullscreen = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_ProInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.chart1 = new TH_Monitor.Chart();
            this.pane_Alarm = new System.Windows.Forms.Panel();
            this.lab_AlarmContex = new System.Windows.Forms.Label();
            this.panel_Main = new System.Windows.Forms.Panel();
            this.pic_0 = new System.Windows.Forms.PictureBox();
            this.pic_1 = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.menu_Tree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_Alarm = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Data = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_ResetalarmFlag = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_Property = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.labStatusBtn = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.label4 = new System.Windows.Forms.Label();
            this.labMapBtn = new System.Windows.Forms.Label();
            this.pic_Nav = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.listAlarm = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.cm_AlarmHandle = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.处理报警信息ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.全部选定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.选定取反ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全部不选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_No = new System.Windows.Forms.Button();
            this.btn_Not = new System.Windows.Forms.Button();
            this.btn_All = new System.Windows.Forms.Button();
            this.btn_Handle = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.listEvents = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.menu_Main = new System.Windows.Forms.MenuStrip();
            this.menu_Sys = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Start = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_New = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.meu_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Print = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_sub_SendAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_mh_setting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_Config = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_BackUpConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_ShutDown = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_ImportDev = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_dev_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_XorSel = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_NotSel = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Separator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_DeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_mainData = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_sub_DevSyn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_sub_Data = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_EquipChart = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_sub_AlarmData = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_DownLoad_rs232 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Compare = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_Syslog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_UploadData = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_View = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_FullScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Status = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Tools = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_SystemInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_chart = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_DisplayMode = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_ViewMap = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_ViewList = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Language = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Chian = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_English = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Helper = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_first = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_regedit = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_Update = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_About = new System.Windows.Forms.ToolStripMenuItem();
            this.tool_Main = new System.Windows.Forms.ToolStrip();
            this.tool_Start = new System.Windows.Forms.ToolStripButton();
            this.tool_Stop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tool_AlarmReset = new System.Windows.Forms.ToolStripSplitButton();
            this.暂停报警1分钟ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.暂停报警5分钟ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.暂停报警10分钟ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.暂停报警30分钟ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.tool_Open = new System.Windows.Forms.ToolStripButton();
            this.tool_Save = new System.Windows.Forms.ToolStripButton();
            this.tool_SaveAs = new System.Windows.Forms.ToolStripButton();
            this.tool_Print = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.tool_NewDev = new System.Windows.Forms.ToolStripSplitButton();
            this.tool_NewSignle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tool_NewMulti = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tool_Scan = new System.Windows.Forms.ToolStripButton();
            this.tool_zw = new System.Windows.Forms.ToolStripButton();
            this.tool_Config = new System.Windows.Forms.ToolStripButton();
            this.tools_ReSet = new System.Windows.Forms.ToolStripButton();
            this.tool_ToMin = new System.Windows.Forms.ToolStripButton();
            this.tool_ListViewMode = new System.Windows.Forms.ToolStripButton();
            this.tool_MapViewMode = new System.Windows.Forms.ToolStripButton();
            this.tool_Delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tool_Left = new System.Windows.Forms.ToolStripButton();
            this.tool_Right = new System.Windows.Forms.ToolStripButton();
            this.tool_Up = new System.Windows.Forms.ToolStripButton();
            this.tool_Down = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tool_HightSame = new System.Windows.Forms.ToolStripButton();
            this.tool_WidthSame = new System.Windows.Forms.ToolStripButton();
            this.tool_AllSame = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tool_lock = new System.Windows.Forms.ToolStripButton();
            this.tool_MoveLeft = new System.Windows.Forms.ToolStripButton();
            this.tool_MoveRight = new System.Windows.Forms.ToolStripButton();
            this.tool_MoveTop = new System.Windows.Forms.ToolStripButton();
            this.tool_MoveDown = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tool_BackAlarmObject = new System.Windows.Forms.ToolStripButton();
            this.tool_NextAlarmObject = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tool_Reset = new System.Windows.Forms.ToolStripButton();
            this.cmb_FindObject = new System.Windows.Forms.ToolStripComboBox();
            this.tool_Key = new System.Windows.Forms.ToolStripComboBox();
            this.tool_Find = new System.Windows.Forms.ToolStripButton();
            this.tool_Property = new System.Windows.Forms.ToolStripButton();
            this.tmr_Time = new System.Windows.Forms.Timer(this.components);
            this.tip_System = new System.Windows.Forms.ToolTip(this.components);
            this.NotifIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.status_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SP_List)).BeginInit();
            this.SP_List.Panel1.SuspendLayout();
            this.SP_List.Panel2.SuspendLayout();
            this.SP_List.SuspendLayout();
            this.p_Guide.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Bitmap)).BeginInit();
            this.menu_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.pane_Alarm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.menu_Tree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Nav)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.cm_AlarmHandle.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.menu_Main.SuspendLayout();
            this.tool_Main.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.BottomToolStripPanel, "toolStripContainer1.BottomToolStripPanel");
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.status_Main);
            this.tip_System.SetToolTip(this.toolStripContainer1.BottomToolStripPanel, resources.GetString("toolStripContainer1.BottomToolStripPanel.ToolTip"));
            // 
            // toolStripContainer1.ContentPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.textBox1);
            this.tip_System.SetToolTip(this.toolStripContainer1.ContentPanel, resources.GetString("toolStripContainer1.ContentPanel.ToolTip"));
            // 
            // toolStripContainer1.LeftToolStripPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.LeftToolStripPanel, "toolStripContainer1.LeftToolStripPanel");
            this.tip_System.SetToolTip(this.toolStripContainer1.LeftToolStripPanel, resources.GetString("toolStripContainer1.LeftToolStripPanel.ToolTip"));
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.RightToolStripPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.RightToolStripPanel, "toolStripContainer1.RightToolStripPanel");
            this.tip_System.SetToolTip(this.toolStripContainer1.RightToolStripPanel, resources.GetString("toolStripContainer1.RightToolStripPanel.ToolTip"));
            this.tip_System.SetToolTip(this.toolStripContainer1, resources.GetString("toolStripContainer1.ToolTip"));
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.TopToolStripPanel, "toolStripContainer1.TopToolStripPanel");
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menu_Main);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tool_Main);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.tip_System.SetToolTip(this.toolStripContainer1.TopToolStripPanel, resources.GetString("toolStripContainer1.TopToolStripPanel.ToolTip"));
            // 
            // status_Main
            // 
            resources.ApplyResources(this.status_Main, "status_Main");
            this.status_Main.ImageScalingSize = new System.Drawing.Size(30, 30);
            this.status_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lab_COM_Static,
            this.lab_LIN_Static,
            this.lab_SaveStatus,
            this.pbar_SavePro,
            this.lab_Status,
            this.lab_time,
            this.tool_btn_SysSleep,
            this.tool_Login});
            this.status_Main.Name = "status_Main";
            this.tip_System.SetToolTip(this.status_Main, resources.GetString("status_Main.ToolTip"));
            // 
            // lab_COM_Static
            // 
            resources.ApplyResources(this.lab_COM_Static, "lab_COM_Static");
            this.lab_COM_Static.Name = "lab_COM_Static";
            // 
            // lab_LIN_Static
            // 
            resources.ApplyResources(this.lab_LIN_Static, "lab_LIN_Static");
            this.lab_LIN_Static.Name = "lab_LIN_Static";
            // 
            // lab_SaveStatus
            // 
            resources.ApplyResources(this.lab_SaveStatus, "lab_SaveStatus");
            this.lab_SaveStatus.Name = "lab_SaveStatus";
            // 
            // pbar_SavePro
            // 
            resources.ApplyResources(this.pbar_SavePro, "pbar_SavePro");
            this.pbar_SavePro.Name = "pbar_SavePro";
            this.pbar_SavePro.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // lab_Status
            // 
            resources.ApplyResources(this.lab_Status, "lab_Status");
            this.lab_Status.Name = "lab_Status";
            // 
            // lab_time
            // 
            resources.ApplyResources(this.lab_time, "lab_time");
            this.lab_time.Name = "lab_time";
            this.lab_time.Spring = true;
            // 
            // tool_btn_SysSleep
            // 
            resources.ApplyResources(this.tool_btn_SysSleep, "tool_btn_SysSleep");
            this.tool_btn_SysSleep.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tool_Sub_DisableDisplay,
            this.tool_Sub_DisableSleep});
            this.tool_btn_SysSleep.Name = "tool_btn_SysSleep";
            // 
            // tool_Sub_DisableDisplay
            // 
            resources.ApplyResources(this.tool_Sub_DisableDisplay, "tool_Sub_DisableDisplay");
            this.tool_Sub_DisableDisplay.Name = "tool_Sub_DisableDisplay";
            this.tool_Sub_DisableDisplay.Click += new System.EventHandler(this.tool_Sub_DisableDisplay_Click);
            // 
            // tool_Sub_DisableSleep
            // 
            resources.ApplyResources(this.tool_Sub_DisableSleep, "tool_Sub_DisableSleep");
            this.tool_Sub_DisableSleep.Name = "tool_Sub_DisableSleep";
            this.tool_Sub_DisableSleep.Click += new System.EventHandler(this.tool_Sub_DisableSleep_Click);
            // 
            // tool_Login
            // 
            resources.ApplyResources(this.tool_Login, "tool_Login");
            this.tool_Login.Name = "tool_Login";
            this.tool_Login.ButtonClick += new System.EventHandler(this.tool_Login_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.DimGray;
            this.splitContainer1.Panel1.Controls.Add(this.SP_List);
            this.splitContainer1.Panel1.Controls.Add(this.pane_Alarm);
            this.splitContainer1.Panel1.Controls.Add(this.panel_Main);
            this.tip_System.SetToolTip(this.splitContainer1.Panel1, resources.GetString("splitContainer1.Panel1.ToolTip"));
            this.splitContainer1.Panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_Main_MouseDown);
            this.splitContainer1.Panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_Main_MouseUp);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel2.Controls.Add(this.pic_0);
            this.splitContainer1.Panel2.Controls.Add(this.pic_1);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.tip_System.SetToolTip(this.splitContainer1.Panel2, resources.GetString("splitContainer1.Panel2.ToolTip"));
            this.tip_System.SetToolTip(this.splitContainer1, resources.GetString("splitContainer1.ToolTip"));
            // 
            // SP_List
            // 
            resources.ApplyResources(this.SP_List, "SP_List");
            this.SP_List.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SP_List.Name = "SP_List";
            // 
            // SP_List.Panel1
            // 
            resources.ApplyResources(this.SP_List.Panel1, "SP_List.Panel1");
            this.SP_List.Panel1.Controls.Add(this.p_Guide);
            this.SP_List.Panel1.Controls.Add(this.btn_Down);
            this.SP_List.Panel1.Controls.Add(this.btn_Up);
            this.SP_List.Panel1.Controls.Add(this.Pic_Bitmap);
            this.tip_System.SetToolTip(this.SP_List.Panel1, resources.GetString("SP_List.Panel1.ToolTip"));
            // 
            // SP_List.Panel2
            // 
            resources.ApplyResources(this.SP_List.Panel2, "SP_List.Panel2");
            this.SP_List.Panel2.Controls.Add(this.chart1);
            this.tip_System.SetToolTip(this.SP_List.Panel2, resources.GetString("SP_List.Panel2.ToolTip"));
            this.tip_System.SetToolTip(this.SP_List, resources.GetString("SP_List.ToolTip"));
            // 
            // p_Guide
            // 
            resources.ApplyResources(this.p_Guide, "p_Guide");
            this.p_Guide.Controls.Add(this.button1);
            this.p_Guide.Controls.Add(this.label5);
            this.p_Guide.Name = "p_Guide";
            this.tip_System.SetToolTip(this.p_Guide, resources.GetString("p_Guide.ToolTip"));
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Image = global::EasyMonitor.Properties.Resources.Guide_24px;
            this.button1.Name = "button1";
            this.tip_System.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Name = "label5";
            this.tip_System.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // btn_Down
            // 
            resources.ApplyResources(this.btn_Down, "btn_Down");
            this.btn_Down.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btn_Down.Image = global::EasyMonitor.Properties.Resources.down;
            this.btn_Down.Name = "btn_Down";
            this.tip_System.SetToolTip(this.btn_Down, resources.GetString("btn_Down.ToolTip"));
            this.btn_Down.UseVisualStyleBackColor = false;
            this.btn_Down.Click += new System.EventHandler(this.btn_Down_Click);
            // 
            // btn_Up
            // 
            resources.ApplyResources(this.btn_Up, "btn_Up");
            this.btn_Up.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btn_Up.Image = global::EasyMonitor.Properties.Resources.up;
            this.btn_Up.Name = "btn_Up";
            this.tip_System.SetToolTip(this.btn_Up, resources.GetString("btn_Up.ToolTip"));
            this.btn_Up.UseVisualStyleBackColor = false;
            this.btn_Up.Click += new System.EventHandler(this.btn_Up_Click);
            // 
            // Pic_Bitmap
            // 
            resources.ApplyResources(this.Pic_Bitmap, "Pic_Bitmap");
            this.Pic_Bitmap.BackColor = System.Drawing.Color.White;
            this.Pic_Bitmap.ContextMenuStrip = this.menu_Panel;
            this.Pic_Bitmap.Name = "Pic_Bitmap";
            this.Pic_Bitmap.TabStop = false;
            this.tip_System.SetToolTip(this.Pic_Bitmap, resources.GetString("Pic_Bitmap.ToolTip"));
            this.Pic_Bitmap.Paint += new System.Windows.Forms.PaintEventHandler(this.Pic_Bitmap_Paint);
            this.Pic_Bitmap.DoubleClick += new System.EventHandler(this.Pic_Bitmap_DoubleClick);
            this.Pic_Bitmap.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Pic_Bitmap_MouseClick);
            this.Pic_Bitmap.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Pic_Bitmap_MouseDown);
            this.Pic_Bitmap.MouseEnter += new System.EventHandler(this.Pic_Bitmap_MouseEnter);
            this.Pic_Bitmap.MouseLeave += new System.EventHandler(this.Pic_Bitmap_MouseLeave);
            this.Pic_Bitmap.MouseHover += new System.EventHandler(this.Pic_Bitmap_MouseHover);
            this.Pic_Bitmap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Pic_Bitmap_MouseMove);
            this.Pic_Bitmap.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pic_Bitmap_MouseUp);
            // 
            // menu_Panel
            // 
            resources.ApplyResources(this.menu_Panel, "menu_Panel");
            this.menu_Panel.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.menu_Panel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Run,
            this.menu_Stop,
            this.menu_refresh,
            this.menu_Scandrv,
            this.toolStripSeparator10,
            this.menu_V,
            this.menu_H,
            this.toolStripSeparator1,
            this.menu_Align,
            this.menu_Move,
            this.menu_DevProperty,
            this.menu_gps_map,
            this.menu_TravelingTrack,
            this.toolStripSeparator13,
            this.menu_sub_fullscreen,
            this.menu_ProInfo});
            this.menu_Panel.Name = "contextMenuStrip1";
            this.tip_System.SetToolTip(this.menu_Panel, resources.GetString("menu_Panel.ToolTip"));
            this.menu_Panel.Opened += new System.EventHandler(this.menu_Panel_Opened);
            this.menu_Panel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.menu_Panel_MouseClick);
            // 
            // menu_Run
            // 
            resources.ApplyResources(this.menu_Run, "menu_Run");
            this.menu_Run.Name = "menu_Run";
            this.menu_Run.Click += new System.EventHandler(this.tool_Start_Click);
            // 
            // menu_Stop
            // 
            resources.ApplyResources(this.menu_Stop, "menu_Stop");
            this.menu_Stop.Name = "menu_Stop";
            this.menu_Stop.Click += new System.EventHandler(this.tool_Stop_Click);
            // 
            // menu_refresh
            // 
            resources.ApplyResources(this.menu_refresh, "menu_refresh");
            this.menu_refresh.Name = "menu_refresh";
            this.menu_refresh.Click += new System.EventHandler(this.menu_refresh_Click);
            // 
            // menu_Scandrv
            // 
            resources.ApplyResources(this.menu_Scandrv, "menu_Scandrv");
            this.menu_Scandrv.Name = "menu_Scandrv";
            this.menu_Scandrv.Click += new System.EventHandler(this.tool_Scan_Click);
            // 
            // toolStripSeparator10
            // 
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // menu_V
            // 
            resources.ApplyResources(this.menu_V, "menu_V");
            this.menu_V.Name = "menu_V";
            this.menu_V.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // menu_H
            // 
            resources.ApplyResources(this.menu_H, "menu_H");
            this.menu_H.Name = "menu_H";
            this.menu_H.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // menu_Align
            // 
            resources.ApplyResources(this.menu_Align, "menu_Align");
            this.menu_Align.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.memu_UpAlign,
            this.menu_DownAlign,
            this.menu_LeftAlign,
            this.menu_RightAlign,
            this.toolStripSeparator12,
            this.menu_HightSame,
            this.menu_WidthSame,
            this.menu_AllSame});
            this.menu_Align.Name = "menu_Align";
            // 
            // memu_UpAlign
            // 
            resources.ApplyResources(this.memu_UpAlign, "memu_UpAlign");
            this.memu_UpAlign.Name = "memu_UpAlign";
            this.memu_UpAlign.Tag = "3";
            this.memu_UpAlign.Click += new System.EventHandler(this.memu_UpAlign_Click);
            // 
            // menu_DownAlign
            // 
            resources.ApplyResources(this.menu_DownAlign, "menu_DownAlign");
            this.menu_DownAlign.Name = "menu_DownAlign";
            this.menu_DownAlign.Tag = "4";
            this.menu_DownAlign.Click += new System.EventHandler(this.memu_UpAlign_Click);
            // 
            // menu_LeftAlign
            // 
            resources.ApplyResources(this.menu_LeftAlign, "menu_LeftAlign");
            this.menu_LeftAlign.Name = "menu_LeftAlign";
            this.menu_LeftAlign.Tag = "1";
            this.menu_LeftAlign.Click += new System.EventHandler(this.memu_UpAlign_Click);
            // 
            // menu_RightAlign
            // 
            resources.ApplyResources(this.menu_RightAlign, "menu_RightAlign");
            this.menu_RightAlign.Name = "menu_RightAlign";
            this.menu_RightAlign.Tag = "2";
            this.menu_RightAlign.Click += new System.EventHandler(this.memu_UpAlign_Click);
            // 
            // toolStripSeparator12
            // 
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // menu_HightSame
            // 
            resources.ApplyResources(this.menu_HightSame, "menu_HightSame");
            this.menu_HightSame.Name = "menu_HightSame";
            this.menu_HightSame.Tag = "1";
            this.menu_HightSame.Click += new System.EventHandler(this.menu_HightSame_Click);
            // 
            // menu_WidthSame
            // 
            resources.ApplyResources(this.menu_WidthSame, "menu_WidthSame");
            this.menu_WidthSame.Name = "menu_WidthSame";
            this.menu_WidthSame.Tag = "2";
            this.menu_WidthSame.Click += new System.EventHandler(this.menu_HightSame_Click);
            // 
            // menu_AllSame
            // 
            resources.ApplyResources(this.menu_AllSame, "menu_AllSame");
            this.menu_AllSame.Name = "menu_AllSame";
            this.menu_AllSame.Tag = "3";
            this.menu_AllSame.Click += new System.EventHandler(this.menu_HightSame_Click);
            // 
            // menu_Move
            // 
            resources.ApplyResources(this.menu_Move, "menu_Move");
            this.menu_Move.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_MoveUp,
            this.menu_MoveDown,
            this.menu_MoveLeft,
            this.menu_MoveRight});
            this.menu_Move.Name = "menu_Move";
            // 
            // menu_MoveUp
            // 
            resources.ApplyResources(this.menu_MoveUp, "menu_MoveUp");
            this.menu_MoveUp.Name = "menu_MoveUp";
            this.menu_MoveUp.Tag = "1";
            this.menu_MoveUp.Click += new System.EventHandler(this.menu_MoveRight_Click);
            // 
            // menu_MoveDown
            // 
            resources.ApplyResources(this.menu_MoveDown, "menu_MoveDown");
            this.menu_MoveDown.Name = "menu_MoveDown";
            this.menu_MoveDown.Tag = "2";
            this.menu_MoveDown.Click += new System.EventHandler(this.menu_MoveRight_Click);
            // 
            // menu_MoveLeft
            // 
            resources.ApplyResources(this.menu_MoveLeft, "menu_MoveLeft");
            this.menu_MoveLeft.Name = "menu_MoveLeft";
            this.menu_MoveLeft.Tag = "3";
            this.menu_MoveLeft.Click += new System.EventHandler(this.menu_MoveRight_Click);
            // 
            // menu_MoveRight
            // 
            resources.ApplyResources(this.menu_MoveRight, "menu_MoveRight");
            this.menu_MoveRight.Name = "menu_MoveRight";
            this.menu_MoveRight.Tag = "4";
            this.menu_MoveRight.Click += new System.EventHandler(this.menu_MoveRight_Click);
            // 
            // menu_DevProperty
            // 
            resources.ApplyResources(this.menu_DevProperty, "menu_DevProperty");
            this.menu_DevProperty.Name = "menu_DevProperty";
            this.menu_DevProperty.Click += new System.EventHandler(this.menu_DevProperty_Click);
            // 
            // menu_gps_map
            // 
            resources.ApplyResources(this.menu_gps_map, "menu_gps_map");
            this.menu_gps_map.Name = "menu_gps_map";
            this.menu_gps_map.Click += new System.EventHandler(this.menu_gps_map_Click);
            // 
            // menu_TravelingTrack
            // 
            resources.ApplyResources(this.menu_TravelingTrack, "menu_TravelingTrack");
            this.menu_TravelingTrack.Name = "menu_TravelingTrack";
            this.menu_TravelingTrack.Click += new System.EventHandler(this.menu_TravelingTrack_Click);
            // 
            // toolStripSeparator13
            // 
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // menu_sub_fullscreen
            // 
            resources.ApplyResources(this.menu_sub_fullscreen, "menu_sub_fullscreen");
            this.menu_sub_fullscreen.Name = "menu_sub_fullscreen";
            this.menu_sub_fullscreen.Click += new System.EventHandler(this.menu_FullScreen_Click);
            // 
            // menu_ProInfo
            // 
            resources.ApplyResources(this.menu_ProInfo, "menu_ProInfo");
            this.menu_ProInfo.Name = "menu_ProInfo";
            this.menu_ProInfo.Click += new System.EventHandler(this.menu_Config_Click);
            // 
            // chart1
            // 
            resources.ApplyResources(this.chart1, "chart1");
            this.chart1.EndColor = System.Drawing.Color.Gray;
            this.chart1.LeftOffset = 35;
            this.chart1.LinearGradient = true;
            this.chart1.LineColor = System.Drawing.Color.Chartreuse;
            this.chart1.Max = 0F;
            this.chart1.Min = 100F;
            this.chart1.Name = "chart1";
            this.chart1.RightOffset = 35;
            this.chart1.SetAutoSize = true;
            this.chart1.SetBackColor = System.Drawing.Color.Black;
            this.chart1.SetLineColor = System.Drawing.Color.Chartreuse;
            this.chart1.SetMousePoint = true;
            this.chart1.SetPointCount = 500;
            this.chart1.ShowGrid = false;
            this.chart1.StartColor = System.Drawing.Color.Black;
            this.chart1.TabStop = false;
            this.chart1.Title = null;
            this.tip_System.SetToolTip(this.chart1, resources.GetString("chart1.ToolTip"));
            // 
            // pane_Alarm
            // 
            resources.ApplyResources(this.pane_Alarm, "pane_Alarm");
            this.pane_Alarm.BackColor = System.Drawing.Color.LightSeaGreen;
            this.pane_Alarm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pane_Alarm.Controls.Add(this.lab_AlarmContex);
            this.pane_Alarm.Name = "pane_Alarm";
            this.tip_System.SetToolTip(this.pane_Alarm, resources.GetString("pane_Alarm.ToolTip"));
            this.pane_Alarm.DoubleClick += new System.EventHandler(this.pane_Alarm_DoubleClick);
            // 
            // lab_AlarmContex
            // 
            resources.ApplyResources(this.lab_AlarmContex, "lab_AlarmContex");
            this.lab_AlarmContex.BackColor = System.Drawing.Color.Transparent;
            this.lab_AlarmContex.ForeColor = System.Drawing.Color.Red;
            this.lab_AlarmContex.Name = "lab_AlarmContex";
            this.tip_System.SetToolTip(this.lab_AlarmContex, resources.GetString("lab_AlarmContex.ToolTip"));
            this.lab_AlarmContex.DoubleClick += new System.EventHandler(this.pane_Alarm_DoubleClick);
            // 
            // panel_Main
            // 
            resources.ApplyResources(this.panel_Main, "panel_Main");
            this.panel_Main.BackColor = System.Drawing.Color.FloralWhite;
            this.panel_Main.ContextMenuStrip = this.menu_Panel;
            this.panel_Main.Name = "panel_Main";
            this.tip_System.SetToolTip(this.panel_Main, resources.GetString("panel_Main.ToolTip"));
            this.panel_Main.Click += new System.EventHandler(this.panel_Main_Click);
            this.panel_Main.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Main_Paint);
            this.panel_Main.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panel_Main_MouseDoubleClick);
            this.panel_Main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_Main_MouseDown);
            this.panel_Main.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_Main_MouseMove);
            this.panel_Main.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_Main_MouseUp);
            // 
            // pic_0
            // 
            resources.ApplyResources(this.pic_0, "pic_0");
            this.pic_0.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.pic_0.Image = global::EasyMonitor.Properties.Resources._00923;
            this.pic_0.Name = "pic_0";
            this.pic_0.TabStop = false;
            this.tip_System.SetToolTip(this.pic_0, resources.GetString("pic_0.ToolTip"));
            this.pic_0.Click += new System.EventHandler(this.pic_0_Click);
            // 
            // pic_1
            // 
            resources.ApplyResources(this.pic_1, "pic_1");
            this.pic_1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.pic_1.Name = "pic_1";
            this.pic_1.TabStop = false;
            this.tip_System.SetToolTip(this.pic_1, resources.GetString("pic_1.ToolTip"));
            this.pic_1.Click += new System.EventHandler(this.pic_1_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tip_System.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.splitContainer2);
            this.tabPage3.Name = "tabPage3";
            this.tip_System.SetToolTip(this.tabPage3, resources.GetString("tabPage3.ToolTip"));
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            this.tip_System.SetToolTip(this.splitContainer2.Panel1, resources.GetString("splitContainer2.Panel1.ToolTip"));
            // 
            // splitContainer2.Panel2
            // 
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            this.splitContainer2.Panel2.Controls.Add(this.labMapBtn);
            this.splitContainer2.Panel2.Controls.Add(this.pic_Nav);
            this.splitContainer2.Panel2.Controls.Add(this.label2);
            this.tip_System.SetToolTip(this.splitContainer2.Panel2, resources.GetString("splitContainer2.Panel2.ToolTip"));
            this.tip_System.SetToolTip(this.splitContainer2, resources.GetString("splitContainer2.ToolTip"));
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            resources.ApplyResources(this.splitContainer3.Panel1, "splitContainer3.Panel1");
            this.splitContainer3.Panel1.Controls.Add(this.treeView1);
            this.splitContainer3.Panel1.Controls.Add(this.label3);
            this.tip_System.SetToolTip(this.splitContainer3.Panel1, resources.GetString("splitContainer3.Panel1.ToolTip"));
            // 
            // splitContainer3.Panel2
            // 
            resources.ApplyResources(this.splitContainer3.Panel2, "splitContainer3.Panel2");
            this.splitContainer3.Panel2.Controls.Add(this.labStatusBtn);
            this.splitContainer3.Panel2.Controls.Add(this.listView1);
            this.splitContainer3.Panel2.Controls.Add(this.label4);
            this.tip_System.SetToolTip(this.splitContainer3.Panel2, resources.GetString("splitContainer3.Panel2.ToolTip"));
            this.tip_System.SetToolTip(this.splitContainer3, resources.GetString("splitContainer3.ToolTip"));
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.ContextMenuStrip = this.menu_Tree;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Name = "treeView1";
            this.tip_System.SetToolTip(this.treeView1, resources.GetString("treeView1.ToolTip"));
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseDoubleClick);
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            // 
            // menu_Tree
            // 
            resources.ApplyResources(this.menu_Tree, "menu_Tree");
            this.menu_Tree.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.menu_Tree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Alarm,
            this.menu_Data,
            this.menu_ResetalarmFlag,
            this.toolStripMenuItem1,
            this.menu_Property});
            this.menu_Tree.Name = "menu_Tree";
            this.tip_System.SetToolTip(this.menu_Tree, resources.GetString("menu_Tree.ToolTip"));
            // 
            // menu_Alarm
            // 
            resources.ApplyResources(this.menu_Alarm, "menu_Alarm");
            this.menu_Alarm.Name = "menu_Alarm";
            // 
            // menu_Data
            // 
            resources.ApplyResources(this.menu_Data, "menu_Data");
            this.menu_Data.Name = "menu_Data";
            this.menu_Data.Click += new System.EventHandler(this.menu_Data_Click);
            // 
            // menu_ResetalarmFlag
            // 
            resources.ApplyResources(this.menu_ResetalarmFlag, "menu_ResetalarmFlag");
            this.menu_ResetalarmFlag.Name = "menu_ResetalarmFlag";
            this.menu_ResetalarmFlag.Click += new System.EventHandler(this.menu_ResetalarmFlag_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // menu_Property
            // 
            resources.ApplyResources(this.menu_Property, "menu_Property");
            this.menu_Property.Name = "menu_Property";
            this.menu_Property.Click += new System.EventHandler(this.menu_Property_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "00473.ico");
            this.imageList1.Images.SetKeyName(1, "00487.ico");
            this.imageList1.Images.SetKeyName(2, "00463.ico");
            this.imageList1.Images.SetKeyName(3, "Nothing.ico");
            this.imageList1.Images.SetKeyName(4, "17.png");
            this.imageList1.Images.SetKeyName(5, "18.png");
            this.imageList1.Images.SetKeyName(6, "07.png");
            this.imageList1.Images.SetKeyName(7, "08.png");
            this.imageList1.Images.SetKeyName(8, "47.png");
            this.imageList1.Images.SetKeyName(9, "02.png");
            this.imageList1.Images.SetKeyName(10, "03.png");
            this.imageList1.Images.SetKeyName(11, "38.png");
            this.imageList1.Images.SetKeyName(12, "39.png");
            this.imageList1.Images.SetKeyName(13, "dev(1).png");
            this.imageList1.Images.SetKeyName(14, "node.png");
            this.imageList1.Images.SetKeyName(15, "alarm(1).png");
            this.imageList1.Images.SetKeyName(16, "sendmsm.png");
            this.imageList1.Images.SetKeyName(17, "sms.png");
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.CadetBlue;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            this.tip_System.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // labStatusBtn
            // 
            resources.ApplyResources(this.labStatusBtn, "labStatusBtn");
            this.labStatusBtn.BackColor = System.Drawing.Color.AliceBlue;
            this.labStatusBtn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labStatusBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labStatusBtn.Name = "labStatusBtn";
            this.tip_System.SetToolTip(this.labStatusBtn, resources.GetString("labStatusBtn.ToolTip"));
            this.labStatusBtn.Click += new System.EventHandler(this.labStatusBtn_Click);
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader9});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items6"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items7"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items8"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items9"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView1.Items10")))});
            this.listView1.Name = "listView1";
            this.listView1.SmallImageList = this.imageList1;
            this.tip_System.SetToolTip(this.listView1, resources.GetString("listView1.ToolTip"));
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // columnHeader9
            // 
            resources.ApplyResources(this.columnHeader9, "columnHeader9");
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.CadetBlue;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            this.tip_System.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // labMapBtn
            // 
            resources.ApplyResources(this.labMapBtn, "labMapBtn");
            this.labMapBtn.BackColor = System.Drawing.Color.AliceBlue;
            this.labMapBtn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labMapBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labMapBtn.Name = "labMapBtn";
            this.tip_System.SetToolTip(this.labMapBtn, resources.GetString("labMapBtn.ToolTip"));
            this.labMapBtn.Click += new System.EventHandler(this.labMapBtn_Click);
            // 
            // pic_Nav
            // 
            resources.ApplyResources(this.pic_Nav, "pic_Nav");
            this.pic_Nav.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pic_Nav.Name = "pic_Nav";
            this.pic_Nav.TabStop = false;
            this.tip_System.SetToolTip(this.pic_Nav, resources.GetString("pic_Nav.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.CadetBlue;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            this.tip_System.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.listAlarm);
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Name = "tabPage2";
            this.tip_System.SetToolTip(this.tabPage2, resources.GetString("tabPage2.ToolTip"));
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // listAlarm
            // 
            resources.ApplyResources(this.listAlarm, "listAlarm");
            this.listAlarm.CheckBoxes = true;
            this.listAlarm.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listAlarm.ContextMenuStrip = this.cm_AlarmHandle;
            this.listAlarm.FullRowSelect = true;
            this.listAlarm.GridLines = true;
            this.listAlarm.HideSelection = false;
            this.listAlarm.Name = "listAlarm";
            this.listAlarm.SmallImageList = this.imageList1;
            this.tip_System.SetToolTip(this.listAlarm, resources.GetString("listAlarm.ToolTip"));
            this.listAlarm.UseCompatibleStateImageBehavior = false;
            this.listAlarm.View = System.Windows.Forms.View.Details;
            this.listAlarm.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listAlarm_ColumnClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // cm_AlarmHandle
            // 
            resources.ApplyResources(this.cm_AlarmHandle, "cm_AlarmHandle");
            this.cm_AlarmHandle.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.cm_AlarmHandle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.处理报警信息ToolStripMenuItem,
            this.toolStripSeparator21,
            this.全部选定ToolStripMenuItem,
            this.选定取反ToolStripMenuItem,
            this.全部不选ToolStripMenuItem});
            this.cm_AlarmHandle.Name = "cm_AlarmHandle";
            this.tip_System.SetToolTip(this.cm_AlarmHandle, resources.GetString("cm_AlarmHandle.ToolTip"));
            // 
            // 处理报警信息ToolStripMenuItem
            // 
            resources.ApplyResources(this.处理报警信息ToolStripMenuItem, "处理报警信息ToolStripMenuItem");
            this.处理报警信息ToolStripMenuItem.Name = "处理报警信息ToolStripMenuItem";
            this.处理报警信息ToolStripMenuItem.Click += new System.EventHandler(this.btn_Handle_Click);
            // 
            // toolStripSeparator21
            // 
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            // 
            // 全部选定ToolStripMenuItem
            // 
            resources.ApplyResources(this.全部选定ToolStripMenuItem, "全部选定ToolStripMenuItem");
            this.全部选定ToolStripMenuItem.Name = "全部选定ToolStripMenuItem";
            this.全部选定ToolStripMenuItem.Click += new System.EventHandler(this.btn_All_Click);
            // 
            // 选定取反ToolStripMenuItem
            // 
            resources.ApplyResources(this.选定取反ToolStripMenuItem, "选定取反ToolStripMenuItem");
            this.选定取反ToolStripMenuItem.Name = "选定取反ToolStripMenuItem";
            this.选定取反ToolStripMenuItem.Click += new System.EventHandler(this.btn_No_Click);
            // 
            // 全部不选ToolStripMenuItem
            // 
            resources.ApplyResources(this.全部不选ToolStripMenuItem, "全部不选ToolStripMenuItem");
            this.全部不选ToolStripMenuItem.Name = "全部不选ToolStripMenuItem";
            this.全部不选ToolStripMenuItem.Click += new System.EventHandler(this.btn_Not_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btn_No);
            this.panel1.Controls.Add(this.btn_Not);
            this.panel1.Controls.Add(this.btn_All);
            this.panel1.Controls.Add(this.btn_Handle);
            this.panel1.Name = "panel1";
            this.tip_System.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // btn_No
            // 
            resources.ApplyResources(this.btn_No, "btn_No");
            this.btn_No.Name = "btn_No";
            this.tip_System.SetToolTip(this.btn_No, resources.GetString("btn_No.ToolTip"));
            this.btn_No.UseVisualStyleBackColor = true;
            this.btn_No.Click += new System.EventHandler(this.btn_No_Click);
            // 
            // btn_Not
            // 
            resources.ApplyResources(this.btn_Not, "btn_Not");
            this.btn_Not.Name = "btn_Not";
            this.tip_System.SetToolTip(this.btn_Not, resources.GetString("btn_Not.ToolTip"));
            this.btn_Not.UseVisualStyleBackColor = true;
            this.btn_Not.Click += new System.EventHandler(this.btn_Not_Click);
            // 
            // btn_All
            // 
            resources.ApplyResources(this.btn_All, "btn_All");
            this.btn_All.Name = "btn_All";
            this.tip_System.SetToolTip(this.btn_All, resources.GetString("btn_All.ToolTip"));
            this.btn_All.UseVisualStyleBackColor = true;
            this.btn_All.Click += new System.EventHandler(this.btn_All_Click);
            // 
            // btn_Handle
            // 
            resources.ApplyResources(this.btn_Handle, "btn_Handle");
            this.btn_Handle.Name = "btn_Handle";
            this.tip_System.SetToolTip(this.btn_Handle, resources.GetString("btn_Handle.ToolTip"));
            this.btn_Handle.UseVisualStyleBackColor = true;
            this.btn_Handle.Click += new System.EventHandler(this.btn_Handle_Click);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.listEvents);
            this.tabPage1.Name = "tabPage1";
            this.tip_System.SetToolTip(this.tabPage1, resources.GetString("tabPage1.ToolTip"));
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // listEvents
            // 
            resources.ApplyResources(this.listEvents, "listEvents");
            this.listEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.listEvents.FullRowSelect = true;
            this.listEvents.GridLines = true;
            this.listEvents.HideSelection = false;
            this.listEvents.Name = "listEvents";
            this.listEvents.SmallImageList = this.imageList1;
            this.tip_System.SetToolTip(this.listEvents, resources.GetString("listEvents.ToolTip"));
            this.listEvents.UseCompatibleStateImageBehavior = false;
            this.listEvents.View = System.Windows.Forms.View.Details;
            this.listEvents.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listEvents_ColumnClick);
            this.listEvents.DoubleClick += new System.EventHandler(this.listEvents_DoubleClick);
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            this.tip_System.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.tip_System.SetToolTip(this.textBox1, resources.GetString("textBox1.ToolTip"));
            // 
            // menu_Main
            // 
            resources.ApplyResources(this.menu_Main, "menu_Main");
            this.menu_Main.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.menu_Main.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.menu_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Sys,
            this.menu_Edit,
            this.menu_mainData,
            this.menu_View,
            this.menu_Language,
            this.menu_Help});
            this.menu_Main.Name = "menu_Main";
            this.tip_System.SetToolTip(this.menu_Main, resources.GetString("menu_Main.ToolTip"));
            // 
            // menu_Sys
            // 
            resources.ApplyResources(this.menu_Sys, "menu_Sys");
            this.menu_Sys.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Start,
            this.toolStripSeparator9,
            this.menu_New,
            this.menu_Open,
            this.menu_Separator1,
            this.meu_Save,
            this.menu_SaveAs,
            this.menu_Print,
            this.menu_Separator2,
            this.menu_sub_SendAlarm,
            this.menu_mh_setting,
            this.toolStripSeparator16,
            this.menu_Config,
            this.menu_BackUpConfig,
            this.menu_Separator3,
            this.menu_ShutDown,
            this.menu_Exit});
            this.menu_Sys.Name = "menu_Sys";
            // 
            // menu_Start
            // 
            resources.ApplyResources(this.menu_Start, "menu_Start");
            this.menu_Start.Image = global::EasyMonitor.Properties.Resources._31;
            this.menu_Start.Name = "menu_Start";
            this.menu_Start.Click += new System.EventHandler(this.menu_Start_Click);
            // 
            // toolStripSeparator9
            // 
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // menu_New
            // 
            resources.ApplyResources(this.menu_New, "menu_New");
            this.menu_New.Name = "menu_New";
            this.menu_New.Click += new System.EventHandler(this.menu_New_Click);
            // 
            // menu_Open
            // 
            resources.ApplyResources(this.menu_Open, "menu_Open");
            this.menu_Open.Name = "menu_Open";
            this.menu_Open.Click += new System.EventHandler(this.menu_Open_Click);
            // 
            // menu_Separator1
            // 
            resources.ApplyResources(this.menu_Separator1, "menu_Separator1");
            this.menu_Separator1.Name = "menu_Separator1";
            // 
            // meu_Save
            // 
            resources.ApplyResources(this.meu_Save, "meu_Save");
            this.meu_Save.Name = "meu_Save";
            this.meu_Save.Click += new System.EventHandler(this.meu_Save_Click);
            // 
            // menu_SaveAs
            // 
            resources.ApplyResources(this.menu_SaveAs, "menu_SaveAs");
            this.menu_SaveAs.Name = "menu_SaveAs";
            this.menu_SaveAs.Click += new System.EventHandler(this.menu_SaveAs_Click);
            // 
            // menu_Print
            // 
            resources.ApplyResources(this.menu_Print, "menu_Print");
            this.menu_Print.Name = "menu_Print";
            this.menu_Print.Click += new System.EventHandler(this.menu_Print_Click);
            // 
            // menu_Separator2
            // 
            resources.ApplyResources(this.menu_Separator2, "menu_Separator2");
            this.menu_Separator2.Name = "menu_Separator2";
            // 
            // menu_sub_SendAlarm
            // 
            resources.ApplyResources(this.menu_sub_SendAlarm, "menu_sub_SendAlarm");
            this.menu_sub_SendAlarm.Name = "menu_sub_SendAlarm";
            this.menu_sub_SendAlarm.Click += new System.EventHandler(this.menu_sub_SendAlarm_Click);
            // 
            // menu_mh_setting
            // 
            resources.ApplyResources(this.menu_mh_setting, "menu_mh_setting");
            this.menu_mh_setting.Name = "menu_mh_setting";
            this.menu_mh_setting.Click += new System.EventHandler(this.menu_task_setting_Click);
            // 
            // toolStripSeparator16
            // 
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            // 
            // menu_Config
            // 
            resources.ApplyResources(this.menu_Config, "menu_Config");
            this.menu_Config.Name = "menu_Config";
            this.menu_Config.Click += new System.EventHandler(this.menu_Config_Click);
            // 
            // menu_BackUpConfig
            // 
            resources.ApplyResources(this.menu_BackUpConfig, "menu_BackUpConfig");
            this.menu_BackUpConfig.Name = "menu_BackUpConfig";
            this.menu_BackUpConfig.Click += new System.EventHandler(this.menu_BackUpConfig_Click);
            // 
            // menu_Separator3
            // 
            resources.ApplyResources(this.menu_Separator3, "menu_Separator3");
            this.menu_Separator3.Name = "menu_Separator3";
            // 
            // menu_ShutDown
            // 
            resources.ApplyResources(this.menu_ShutDown, "menu_ShutDown");
            this.menu_ShutDown.Name = "menu_ShutDown";
            this.menu_ShutDown.Click += new System.EventHandler(this.menu_ShutDown_Click);
            // 
            // menu_Exit
            // 
            resources.ApplyResources(this.menu_Exit, "menu_Exit");
            this.menu_Exit.Name = "menu_Exit";
            this.menu_Exit.Click += new System.EventHandler(this.menu_Exit_Click);
            // 
            // menu_Edit
            // 
            resources.ApplyResources(this.menu_Edit, "menu_Edit");
            this.menu_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_ImportDev,
            this.menu_dev_edit,
            this.toolStripSeparator19,
            this.menu_SelectAll,
            this.menu_XorSel,
            this.menu_NotSel,
            this.menu_Separator4,
            this.menu_Delete,
            this.menu_DeleteAll});
            this.menu_Edit.Name = "menu_Edit";
            // 
            // menu_ImportDev
            // 
            resources.ApplyResources(this.menu_ImportDev, "menu_ImportDev");
            this.menu_ImportDev.Name = "menu_ImportDev";
            this.menu_ImportDev.Click += new System.EventHandler(this.menu_ImportDev_Click);
            // 
            // menu_dev_edit
            // 
            resources.ApplyResources(this.menu_dev_edit, "menu_dev_edit");
            this.menu_dev_edit.Name = "menu_dev_edit";
            this.menu_dev_edit.Click += new System.EventHandler(this.menu_dev_edit_Click);
            // 
            // toolStripSeparator19
            // 
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            // 
            // menu_SelectAll
            // 
            resources.ApplyResources(this.menu_SelectAll, "menu_SelectAll");
            this.menu_SelectAll.Name = "menu_SelectAll";
            this.menu_SelectAll.Click += new System.EventHandler(this.menu_SelectAll_Click);
            // 
            // menu_XorSel
            // 
            resources.ApplyResources(this.menu_XorSel, "menu_XorSel");
            this.menu_XorSel.Name = "menu_XorSel";
            this.menu_XorSel.Click += new System.EventHandler(this.menu_XorSel_Click);
            // 
            // menu_NotSel
            // 
            resources.ApplyResources(this.menu_NotSel, "menu_NotSel");
            this.menu_NotSel.Name = "menu_NotSel";
            this.menu_NotSel.Click += new System.EventHandler(this.menu_NotSel_Click);
            // 
            // menu_Separator4
            // 
            resources.ApplyResources(this.menu_Separator4, "menu_Separator4");
            this.menu_Separator4.Name = "menu_Separator4";
            // 
            // menu_Delete
            // 
            resources.ApplyResources(this.menu_Delete, "menu_Delete");
            this.menu_Delete.Name = "menu_Delete";
            this.menu_Delete.Click += new System.EventHandler(this.tool_Delete_Click);
            // 
            // menu_DeleteAll
            // 
            resources.ApplyResources(this.menu_DeleteAll, "menu_DeleteAll");
            this.menu_DeleteAll.Name = "menu_DeleteAll";
            this.menu_DeleteAll.Click += new System.EventHandler(this.menu_DeleteAll_Click);
            // 
            // menu_mainData
            // 
            resources.ApplyResources(this.menu_mainData, "menu_mainData");
            this.menu_mainData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_sub_DevSyn,
            this.toolStripSeparator15,
            this.menu_sub_Data,
            this.menu_EquipChart,
            this.menu_sub_AlarmData,
            this.menu_DownLoad_rs232,
            this.menu_Compare,
            this.toolStripSeparator18,
            this.menu_Syslog,
            this.toolStripSeparator6,
            this.menu_UploadData});
            this.menu_mainData.Name = "menu_mainData";
            // 
            // menu_sub_DevSyn
            // 
            resources.ApplyResources(this.menu_sub_DevSyn, "menu_sub_DevSyn");
            this.menu_sub_DevSyn.Name = "menu_sub_DevSyn";
            this.menu_sub_DevSyn.Click += new System.EventHandler(this.menu_sub_DevSyn_Click);
            // 
            // toolStripSeparator15
            // 
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // menu_sub_Data
            // 
            resources.ApplyResources(this.menu_sub_Data, "menu_sub_Data");
            this.menu_sub_Data.Name = "menu_sub_Data";
            this.menu_sub_Data.Click += new System.EventHandler(this.menu_sub_Data_Click);
            // 
            // menu_EquipChart
            // 
            resources.ApplyResources(this.menu_EquipChart, "menu_EquipChart");
            this.menu_EquipChart.Name = "menu_EquipChart";
            this.menu_EquipChart.Click += new System.EventHandler(this.menu_EquipChart_Click);
            // 
            // menu_sub_AlarmData
            // 
            resources.ApplyResources(this.menu_sub_AlarmData, "menu_sub_AlarmData");
            this.menu_sub_AlarmData.Name = "menu_sub_AlarmData";
            this.menu_sub_AlarmData.Click += new System.EventHandler(this.menu_sub_AlarmData_Click);
            // 
            // menu_DownLoad_rs232
            // 
            resources.ApplyResources(this.menu_DownLoad_rs232, "menu_DownLoad_rs232");
            this.menu_DownLoad_rs232.Name = "menu_DownLoad_rs232";
            this.menu_DownLoad_rs232.Click += new System.EventHandler(this.menu_DownLoad_Click);
            // 
            // menu_Compare
            // 
            resources.ApplyResources(this.menu_Compare, "menu_Compare");
            this.menu_Compare.Name = "menu_Compare";
            this.menu_Compare.Click += new System.EventHandler(this.menu_Compare_Click);
            // 
            // toolStripSeparator18
            // 
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            // 
            // menu_Syslog
            // 
            resources.ApplyResources(this.menu_Syslog, "menu_Syslog");
            this.menu_Syslog.Name = "menu_Syslog";
            this.menu_Syslog.Click += new System.EventHandler(this.menu_Syslog_Click);
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // menu_UploadData
            // 
            resources.ApplyResources(this.menu_UploadData, "menu_UploadData");
            this.menu_UploadData.Name = "menu_UploadData";
            this.menu_UploadData.Click += new System.EventHandler(this.menu_UploadData_Click);
            // 
            // menu_View
            // 
            resources.ApplyResources(this.menu_View, "menu_View");
            this.menu_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_FullScreen,
            this.menu_Status,
            this.menu_Tools,
            this.menu_SystemInfo,
            this.menu_chart,
            this.menu_DisplayMode});
            this.menu_View.Name = "menu_View";
            // 
            // menu_FullScreen
            // 
            resources.ApplyResources(this.menu_FullScreen, "menu_FullScreen");
            this.menu_FullScreen.Name = "menu_FullScreen";
            this.menu_FullScreen.Click += new System.EventHandler(this.menu_FullScreen_Click);
            // 
            // menu_Status
            // 
            resources.ApplyResources(this.menu_Status, "menu_Status");
            this.menu_Status.Checked = true;
            this.menu_Status.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menu_Status.Name = "menu_Status";
            this.menu_Status.Click += new System.EventHandler(this.menu_Status_Click);
            // 
            // menu_Tools
            // 
            resources.ApplyResources(this.menu_Tools, "menu_Tools");
            this.menu_Tools.Checked = true;
            this.menu_Tools.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menu_Tools.Name = "menu_Tools";
            this.menu_Tools.Click += new System.EventHandler(this.menu_Tools_Click);
            // 
            // menu_SystemInfo
            // 
            resources.ApplyResources(this.menu_SystemInfo, "menu_SystemInfo");
            this.menu_SystemInfo.Checked = true;
            this.menu_SystemInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menu_SystemInfo.Name = "menu_SystemInfo";
            this.menu_SystemInfo.Click += new System.EventHandler(this.menu_SystemInfo_Click);
            // 
            // menu_chart
            // 
            resources.ApplyResources(this.menu_chart, "menu_chart");
            this.menu_chart.Checked = true;
            this.menu_chart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menu_chart.Name = "menu_chart";
            this.menu_chart.Click += new System.EventHandler(this.menu_chart_Click);
            // 
            // menu_DisplayMode
            // 
            resources.ApplyResources(this.menu_DisplayMode, "menu_DisplayMode");
            this.menu_DisplayMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_ViewMap,
            this.menu_ViewList});
            this.menu_DisplayMode.Name = "menu_DisplayMode";
            // 
            // menu_ViewMap
            // 
            resources.ApplyResources(this.menu_ViewMap, "menu_ViewMap");
            this.menu_ViewMap.Name = "menu_ViewMap";
            this.menu_ViewMap.Click += new System.EventHandler(this.menu_ViewMap_Click);
            // 
            // menu_ViewList
            // 
            resources.ApplyResources(this.menu_ViewList, "menu_ViewList");
            this.menu_ViewList.Checked = true;
            this.menu_ViewList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menu_ViewList.Name = "menu_ViewList";
            this.menu_ViewList.Click += new System.EventHandler(this.menu_ViewList_Click);
            // 
            // menu_Language
            // 
            resources.ApplyResources(this.menu_Language, "menu_Language");
            this.menu_Language.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Chian,
            this.menu_English});
            this.menu_Language.Name = "menu_Language";
            // 
            // menu_Chian
            // 
            resources.ApplyResources(this.menu_Chian, "menu_Chian");
            this.menu_Chian.Checked = true;
            this.menu_Chian.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menu_Chian.Name = "menu_Chian";
            this.menu_Chian.Click += new System.EventHandler(this.menu_Chian_Click);
            // 
            // menu_English
            // 
            resources.ApplyResources(this.menu_English, "menu_English");
            this.menu_English.Name = "menu_English";
            this.menu_English.Click += new System.EventHandler(this.menu_English_Click);
            // 
            // menu_Help
            // 
            resources.ApplyResources(this.menu_Help, "menu_Help");
            this.menu_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_Helper,
            this.menu_first,
            this.menu_regedit,
            this.btn_Update,
            this.menu_About});
            this.menu_Help.Name = "menu_Help";
            // 
            // menu_Helper
            // 
            resources.ApplyResources(this.menu_Helper, "menu_Helper");
            this.menu_Helper.Name = "menu_Helper";
            // 
            // menu_first
            // 
            resources.ApplyResources(this.menu_first, "menu_first");
            this.menu_first.Name = "menu_first";
            this.menu_first.Click += new System.EventHandler(this.menu_first_Click);
            // 
            // menu_regedit
            // 
            resources.ApplyResources(this.menu_regedit, "menu_regedit");
            this.menu_regedit.Name = "menu_regedit";
            this.menu_regedit.Click += new System.EventHandler(this.menu_regedit_Click);
            // 
            // btn_Update
            // 
            resources.ApplyResources(this.btn_Update, "btn_Update");
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Click += new System.EventHandler(this.btn_Update_Click);
            // 
            // menu_About
            // 
            resources.ApplyResources(this.menu_About, "menu_About");
            this.menu_About.Name = "menu_About";
            this.menu_About.Click += new System.EventHandler(this.menu_About_Click);
            // 
            // tool_Main
            // 
            resources.ApplyResources(this.tool_Main, "tool_Main");
            this.tool_Main.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.tool_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tool_Start,
            this.tool_Stop,
            this.toolStripSeparator3,
            this.tool_AlarmReset,
            this.toolStripSeparator17,
            this.tool_Open,
            this.tool_Save,
            this.tool_SaveAs,
            this.tool_Print,
            this.toolStripSeparator14,
            this.tool_NewDev,
            this.toolStripSeparator5,
            this.tool_Scan,
            this.tool_zw,
            this.tool_Config,
            this.tools_ReSet,
            this.tool_ToMin,
            this.tool_ListViewMode,
            this.tool_MapViewMode,
            this.tool_Delete,
            this.toolStripSeparator7,
            this.tool_Left,
            this.tool_Right,
            this.tool_Up,
            this.tool_Down,
            this.toolStripSeparator2,
            this.tool_HightSame,
            this.tool_WidthSame,
            this.tool_AllSame,
            this.toolStripSeparator8,
            this.tool_lock,
            this.tool_MoveLeft,
            this.tool_MoveRight,
            this.tool_MoveTop,
            this.tool_MoveDown});
            this.tool_Main.Name = "tool_Main";
            this.tip_System.SetToolTip(this.tool_Main, resources.GetString("tool_Main.ToolTip"));
            // 
            // tool_Start
            // 
            resources.ApplyResources(this.tool_Start, "tool_Start");
            this.tool_Start.Name = "tool_Start";
            this.tool_Start.Click += new System.EventHandler(this.tool_Start_Click);
            // 
            // tool_Stop
            // 
            resources.ApplyResources(this.tool_Stop, "tool_Stop");
            this.tool_Stop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Stop.Name = "tool_Stop";
            this.tool_Stop.Click += new System.EventHandler(this.tool_Stop_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tool_AlarmReset
            // 
            resources.ApplyResources(this.tool_AlarmReset, "tool_AlarmReset");
            this.tool_AlarmReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_AlarmReset.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.暂停报警1分钟ToolStripMenuItem,
            this.暂停报警5分钟ToolStripMenuItem,
            this.暂停报警10分钟ToolStripMenuItem,
            this.暂停报警30分钟ToolStripMenuItem});
            this.tool_AlarmReset.Name = "tool_AlarmReset";
            // 
            // 暂停报警1分钟ToolStripMenuItem
            // 
            resources.ApplyResources(this.暂停报警1分钟ToolStripMenuItem, "暂停报警1分钟ToolStripMenuItem");
            this.暂停报警1分钟ToolStripMenuItem.Name = "暂停报警1分钟ToolStripMenuItem";
            this.暂停报警1分钟ToolStripMenuItem.Tag = "1";
            this.暂停报警1分钟ToolStripMenuItem.Click += new System.EventHandler(this.暂停报警1分钟ToolStripMenuItem_Click);
            // 
            // 暂停报警5分钟ToolStripMenuItem
            // 
            resources.ApplyResources(this.暂停报警5分钟ToolStripMenuItem, "暂停报警5分钟ToolStripMenuItem");
            this.暂停报警5分钟ToolStripMenuItem.Name = "暂停报警5分钟ToolStripMenuItem";
            this.暂停报警5分钟ToolStripMenuItem.Tag = "5";
            this.暂停报警5分钟ToolStripMenuItem.Click += new System.EventHandler(this.暂停报警1分钟ToolStripMenuItem_Click);
            // 
            // 暂停报警10分钟ToolStripMenuItem
            // 
            resources.ApplyResources(this.暂停报警10分钟ToolStripMenuItem, "暂停报警10分钟ToolStripMenuItem");
            this.暂停报警10分钟ToolStripMenuItem.Name = "暂停报警10分钟ToolStripMenuItem";
            this.暂停报警10分钟ToolStripMenuItem.Tag = "10";
            this.暂停报警10分钟ToolStripMenuItem.Click += new System.EventHandler(this.暂停报警1分钟ToolStripMenuItem_Click);
            // 
            // 暂停报警30分钟ToolStripMenuItem
            // 
            resources.ApplyResources(this.暂停报警30分钟ToolStripMenuItem, "暂停报警30分钟ToolStripMenuItem");
            this.暂停报警30分钟ToolStripMenuItem.Name = "暂停报警30分钟ToolStripMenuItem";
            this.暂停报警30分钟ToolStripMenuItem.Tag = "30";
            this.暂停报警30分钟ToolStripMenuItem.Click += new System.EventHandler(this.暂停报警1分钟ToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            // 
            // tool_Open
            // 
            resources.ApplyResources(this.tool_Open, "tool_Open");
            this.tool_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Open.Name = "tool_Open";
            this.tool_Open.Click += new System.EventHandler(this.menu_Open_Click);
            // 
            // tool_Save
            // 
            resources.ApplyResources(this.tool_Save, "tool_Save");
            this.tool_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Save.Name = "tool_Save";
            this.tool_Save.Click += new System.EventHandler(this.meu_Save_Click);
            // 
            // tool_SaveAs
            // 
            resources.ApplyResources(this.tool_SaveAs, "tool_SaveAs");
            this.tool_SaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_SaveAs.Name = "tool_SaveAs";
            this.tool_SaveAs.Click += new System.EventHandler(this.menu_SaveAs_Click);
            // 
            // tool_Print
            // 
            resources.ApplyResources(this.tool_Print, "tool_Print");
            this.tool_Print.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Print.Name = "tool_Print";
            this.tool_Print.Click += new System.EventHandler(this.menu_Print_Click);
            // 
            // toolStripSeparator14
            // 
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // tool_NewDev
            // 
            resources.ApplyResources(this.tool_NewDev, "tool_NewDev");
            this.tool_NewDev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_NewDev.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tool_NewSignle,
            this.toolStripSeparator11,
            this.tool_NewMulti});
            this.tool_NewDev.Name = "tool_NewDev";
            this.tool_NewDev.ButtonClick += new System.EventHandler(this.tool_NewDev_Click);
            // 
            // tool_NewSignle
            // 
            resources.ApplyResources(this.tool_NewSignle, "tool_NewSignle");
            this.tool_NewSignle.Name = "tool_NewSignle";
            this.tool_NewSignle.Click += new System.EventHandler(this.tool_NewDev_Click);
            // 
            // toolStripSeparator11
            // 
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // tool_NewMulti
            // 
            resources.ApplyResources(this.tool_NewMulti, "tool_NewMulti");
            this.tool_NewMulti.Name = "tool_NewMulti";
            this.tool_NewMulti.Click += new System.EventHandler(this.tool_NewMulti_Click);
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // tool_Scan
            // 
            resources.ApplyResources(this.tool_Scan, "tool_Scan");
            this.tool_Scan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Scan.Name = "tool_Scan";
            this.tool_Scan.Click += new System.EventHandler(this.tool_Scan_Click);
            // 
            // tool_zw
            // 
            resources.ApplyResources(this.tool_zw, "tool_zw");
            this.tool_zw.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_zw.Image = global::EasyMonitor.Properties.Resources.zw;
            this.tool_zw.Name = "tool_zw";
            this.tool_zw.Click += new System.EventHandler(this.tool_zw_Click);
            // 
            // tool_Config
            // 
            resources.ApplyResources(this.tool_Config, "tool_Config");
            this.tool_Config.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Config.Name = "tool_Config";
            this.tool_Config.Click += new System.EventHandler(this.menu_Config_Click);
            // 
            // tools_ReSet
            // 
            resources.ApplyResources(this.tools_ReSet, "tools_ReSet");
            this.tools_ReSet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tools_ReSet.Name = "tools_ReSet";
            this.tools_ReSet.Click += new System.EventHandler(this.tools_ReSet_Click);
            // 
            // tool_ToMin
            // 
            resources.ApplyResources(this.tool_ToMin, "tool_ToMin");
            this.tool_ToMin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_ToMin.Name = "tool_ToMin";
            this.tool_ToMin.Click += new System.EventHandler(this.NotifIcon_Click);
            // 
            // tool_ListViewMode
            // 
            resources.ApplyResources(this.tool_ListViewMode, "tool_ListViewMode");
            this.tool_ListViewMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_ListViewMode.Image = global::EasyMonitor.Properties.Resources.list;
            this.tool_ListViewMode.Name = "tool_ListViewMode";
            this.tool_ListViewMode.Click += new System.EventHandler(this.menu_ViewList_Click);
            // 
            // tool_MapViewMode
            // 
            resources.ApplyResources(this.tool_MapViewMode, "tool_MapViewMode");
            this.tool_MapViewMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_MapViewMode.Image = global::EasyMonitor.Properties.Resources.map1;
            this.tool_MapViewMode.Name = "tool_MapViewMode";
            this.tool_MapViewMode.Click += new System.EventHandler(this.menu_ViewMap_Click);
            // 
            // tool_Delete
            // 
            resources.ApplyResources(this.tool_Delete, "tool_Delete");
            this.tool_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Delete.Name = "tool_Delete";
            this.tool_Delete.Click += new System.EventHandler(this.tool_Delete_Click);
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // tool_Left
            // 
            resources.ApplyResources(this.tool_Left, "tool_Left");
            this.tool_Left.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Left.Name = "tool_Left";
            this.tool_Left.Tag = "1";
            this.tool_Left.Click += new System.EventHandler(this.tool_Left_Click);
            // 
            // tool_Right
            // 
            resources.ApplyResources(this.tool_Right, "tool_Right");
            this.tool_Right.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Right.Name = "tool_Right";
            this.tool_Right.Tag = "2";
            this.tool_Right.Click += new System.EventHandler(this.tool_Left_Click);
            // 
            // tool_Up
            // 
            resources.ApplyResources(this.tool_Up, "tool_Up");
            this.tool_Up.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Up.Name = "tool_Up";
            this.tool_Up.Tag = "3";
            this.tool_Up.Click += new System.EventHandler(this.tool_Left_Click);
            // 
            // tool_Down
            // 
            resources.ApplyResources(this.tool_Down, "tool_Down");
            this.tool_Down.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Down.Name = "tool_Down";
            this.tool_Down.Tag = "4";
            this.tool_Down.Click += new System.EventHandler(this.tool_Left_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // tool_HightSame
            // 
            resources.ApplyResources(this.tool_HightSame, "tool_HightSame");
            this.tool_HightSame.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_HightSame.Name = "tool_HightSame";
            this.tool_HightSame.Tag = "1";
            this.tool_HightSame.Click += new System.EventHandler(this.tool_HightSame_Click);
            // 
            // tool_WidthSame
            // 
            resources.ApplyResources(this.tool_WidthSame, "tool_WidthSame");
            this.tool_WidthSame.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_WidthSame.Name = "tool_WidthSame";
            this.tool_WidthSame.Tag = "2";
            this.tool_WidthSame.Click += new System.EventHandler(this.tool_HightSame_Click);
            // 
            // tool_AllSame
            // 
            resources.ApplyResources(this.tool_AllSame, "tool_AllSame");
            this.tool_AllSame.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_AllSame.Name = "tool_AllSame";
            this.tool_AllSame.Tag = "3";
            this.tool_AllSame.Click += new System.EventHandler(this.tool_HightSame_Click);
            // 
            // toolStripSeparator8
            // 
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // tool_lock
            // 
            resources.ApplyResources(this.tool_lock, "tool_lock");
            this.tool_lock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_lock.Name = "tool_lock";
            this.tool_lock.Click += new System.EventHandler(this.tool_lock_Click);
            // 
            // tool_MoveLeft
            // 
            resources.ApplyResources(this.tool_MoveLeft, "tool_MoveLeft");
            this.tool_MoveLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_MoveLeft.Name = "tool_MoveLeft";
            this.tool_MoveLeft.Tag = "3";
            this.tool_MoveLeft.Click += new System.EventHandler(this.tool_MoveLeft_Click);
            // 
            // tool_MoveRight
            // 
            resources.ApplyResources(this.tool_MoveRight, "tool_MoveRight");
            this.tool_MoveRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_MoveRight.Name = "tool_MoveRight";
            this.tool_MoveRight.Tag = "4";
            this.tool_MoveRight.Click += new System.EventHandler(this.tool_MoveLeft_Click);
            // 
            // tool_MoveTop
            // 
            resources.ApplyResources(this.tool_MoveTop, "tool_MoveTop");
            this.tool_MoveTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_MoveTop.Name = "tool_MoveTop";
            this.tool_MoveTop.Tag = "1";
            this.tool_MoveTop.Click += new System.EventHandler(this.tool_MoveLeft_Click);
            // 
            // tool_MoveDown
            // 
            resources.ApplyResources(this.tool_MoveDown, "tool_MoveDown");
            this.tool_MoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_MoveDown.Name = "tool_MoveDown";
            this.tool_MoveDown.Tag = "2";
            this.tool_MoveDown.Click += new System.EventHandler(this.tool_MoveLeft_Click);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tool_BackAlarmObject,
            this.tool_NextAlarmObject,
            this.toolStripSeparator4,
            this.toolStripLabel1,
            this.tool_Reset,
            this.cmb_FindObject,
            this.tool_Key,
            this.tool_Find,
            this.tool_Property});
            this.toolStrip1.Name = "toolStrip1";
            this.tip_System.SetToolTip(this.toolStrip1, resources.GetString("toolStrip1.ToolTip"));
            // 
            // tool_BackAlarmObject
            // 
            resources.ApplyResources(this.tool_BackAlarmObject, "tool_BackAlarmObject");
            this.tool_BackAlarmObject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_BackAlarmObject.Name = "tool_BackAlarmObject";
            this.tool_BackAlarmObject.Click += new System.EventHandler(this.tool_BackAlarmObject_Click);
            // 
            // tool_NextAlarmObject
            // 
            resources.ApplyResources(this.tool_NextAlarmObject, "tool_NextAlarmObject");
            this.tool_NextAlarmObject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_NextAlarmObject.Name = "tool_NextAlarmObject";
            this.tool_NextAlarmObject.Click += new System.EventHandler(this.tool_NextAlarmObject_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // tool_Reset
            // 
            resources.ApplyResources(this.tool_Reset, "tool_Reset");
            this.tool_Reset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Reset.Name = "tool_Reset";
            this.tool_Reset.Click += new System.EventHandler(this.tool_Reset_Click);
            // 
            // cmb_FindObject
            // 
            resources.ApplyResources(this.cmb_FindObject, "cmb_FindObject");
            this.cmb_FindObject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_FindObject.Name = "cmb_FindObject";
            this.cmb_FindObject.SelectedIndexChanged += new System.EventHandler(this.cmb_FindObject_SelectedIndexChanged);
            // 
            // tool_Key
            // 
            resources.ApplyResources(this.tool_Key, "tool_Key");
            this.tool_Key.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tool_Key.Name = "tool_Key";
            // 
            // tool_Find
            // 
            resources.ApplyResources(this.tool_Find, "tool_Find");
            this.tool_Find.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Find.Name = "tool_Find";
            this.tool_Find.Click += new System.EventHandler(this.tool_Find_Click);
            // 
            // tool_Property
            // 
            resources.ApplyResources(this.tool_Property, "tool_Property");
            this.tool_Property.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Property.Name = "tool_Property";
            this.tool_Property.Click += new System.EventHandler(this.tool_Property_Click);
            // 
            // tmr_Time
            // 
            this.tmr_Time.Enabled = true;
            this.tmr_Time.Interval = 500;
            this.tmr_Time.Tick += new System.EventHandler(this.tmr_Time_Tick);
            // 
            // NotifIcon
            // 
            resources.ApplyResources(this.NotifIcon, "NotifIcon");
            this.NotifIcon.Click += new System.EventHandler(this.NotifIcon_Click);
            // 
            // FrmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.KeyPreview = true;
            this.Name = "FrmMain";
            this.tip_System.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.status_Main.ResumeLayout(false);
            this.status_Main.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.SP_List.Panel1.ResumeLayout(false);
            this.SP_List.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SP_List)).EndInit();
            this.SP_List.ResumeLayout(false);
            this.p_Guide.ResumeLayout(false);
            this.p_Guide.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Bitmap)).EndInit();
            this.menu_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.pane_Alarm.ResumeLayout(false);
            this.pane_Alarm.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.menu_Tree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Nav)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.cm_AlarmHandle.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.menu_Main.ResumeLayout(false);
            this.menu_Main.PerformLayout();
            this.tool_Main.ResumeLayout(false);
            this.tool_Main.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
    #endregion




}
