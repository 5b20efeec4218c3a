/*
 * Configuration dialog for the monitoring program. The constructor creates the controls and then
 * fills them from shared static state before the form is shown. That state is mainly
 * Program.Param, Program.UserInfo and Program.Ver. InitListViewItem both reads
 * Program.Param.FieldSetting and writes defaults back into it wherever an entry is missing. All
 * label text added here passes through Lauguage.Lan.GetEn, so what the user sees is that call's
 * result rather than the literal string.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Net.Sockets;
using System.Management;
using Tools;
using EasyMonitor;
using Lauguage;
using DataCentre;
using System.Collections.Generic;

namespace EasyMonitor
{
	public partial class FrmConfig : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeNode NormalNode;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel P2;
		private System.Windows.Forms.ComboBox cmbdatabit;
		private System.Windows.Forms.ComboBox cmbhand;
		private System.Windows.Forms.ComboBox cmbport;
		private System.Windows.Forms.ComboBox cmbparity;
		private System.Windows.Forms.ComboBox cmbbaudrate;
		private System.Windows.Forms.ComboBox cmbstopbit;
		private System.Windows.Forms.Button btn_OK;
		private System.Windows.Forms.Button btn_Cancel;
		private System.Windows.Forms.Panel P3;
		private System.Windows.Forms.TabControl tabControl1;
		
	
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Button btn_SelectDB;
		private System.Windows.Forms.TextBox txt_DBPath;
		private System.Windows.Forms.CheckBox chk_useDefaultDB;
		private System.Windows.Forms.Button btnBak;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button btn_Attach;
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.ComboBox cmb_Logo_type;
		private System.Windows.Forms.TextBox txt_Password;
		private System.Windows.Forms.TextBox txt_UserName;
		private System.Windows.Forms.TextBox txt_Data_Name;
		private System.Windows.Forms.TextBox txt_SQL_Name;
		private System.Windows.Forms.Label label61;
		private System.Windows.Forms.Label label63;
		private System.Windows.Forms.Label label64;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.Label label67;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.CheckBox chk_restore;
		private System.Windows.Forms.CheckBox chk_Alarm;
		private System.Windows.Forms.Button btn_DBInit;
		private System.Windows.Forms.Panel P1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btn_SelectPic;
		private System.Windows.Forms.TextBox txt_Name;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown num_Freq;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TextBox txt_Sound;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btn_SelectSound;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox chk_SettingCheckout;
		private System.Windows.Forms.Button btn_ChanePass;
		private System.Windows.Forms.CheckBox chk_OpenCheckout;
		private System.Windows.Forms.NumericUpDown num_CSM;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown num_CSH;
		private System.Windows.Forms.NumericUpDown num_ASM;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.NumericUpDown num_ASH;
		private System.Windows.Forms.NumericUpDown num_AEM;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.NumericUpDown num_AEH;
		private System.Windows.Forms.NumericUpDown num_CEM;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.NumericUpDown num_CEH;
		private System.Windows.Forms.PictureBox pic_Map;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.ComboBox cmb_Language;
		private System.Windows.Forms.NumericUpDown num_ComTime;
		private System.Windows.Forms.NumericUpDown num_AckTime;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.CheckBox chk_AutoScan;
		private System.Windows.Forms.CheckBox chk_AutoRun;
		private System.Windows.Forms.NumericUpDown num_AlarmFeq;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Panel P4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown num_WebPort;
		private System.Windows.Forms.CheckBox chk_EnableRemote;
		/// <summary>
		/// InitVerAuthority sets this box's Enabled state from Program.Ver, and also its Checked
		/// state when the value does not match.
		/// </summary>
		private System.Windows.Forms.CheckBox chk_EnableWeb;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.NumericUpDown num_RemotePort;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.CheckBox chk_ScanETH;
		private System.Windows.Forms.CheckBox chk_Scan485;
		private System.Windows.Forms.NumericUpDown num_PageCount;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TabControl tabControl2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.ComboBox cmb_SMS_PORT;
		private System.Windows.Forms.ComboBox cmb_SMS_STOPBIT;
		private System.Windows.Forms.ComboBox cmb_SMS_BAUD;
		private System.Windows.Forms.ComboBox cmb_SMS_PARITY;
		private System.Windows.Forms.ComboBox cmb_SMS_DATABIT;
		private System.Windows.Forms.ComboBox cmb_SMS_HAND;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TextBox txtmailaddress;
		private System.Windows.Forms.NumericUpDown num_smtpaddress;
		private System.Windows.Forms.Button btn_testemail;
		private System.Windows.Forms.TextBox txt_mailpassword;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.TextBox txt_smtp;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.TextBox txt_email;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Button Btn_TestSms;
		private System.Windows.Forms.Button Btu_Linksms;
		private System.Windows.Forms.Button btn_COM_Ref;
		private System.Windows.Forms.Button btn_SMS_COM_Ref;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button btn_Test_Ctr;
		private System.Windows.Forms.ComboBox cmb_Ctr_Port;
		private System.Windows.Forms.ComboBox cmb_Ctr_Stop;
		private System.Windows.Forms.ComboBox cmb_Ctr_Baud;
		private System.Windows.Forms.ComboBox cmb_Ctr_Parity;
		private System.Windows.Forms.ComboBox cmb_Ctr_DataBit;
		private System.Windows.Forms.ComboBox cmb_Ctr_Hank;
		private System.Windows.Forms.Panel P5;
		/// <summary>
		/// InitAuthorityList fills this list with one row per permission label. A Master user gets
		/// 17 rows and any other user gets 14, so the row count depends on who is logged in.
		/// </summary>
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.TreeView treeView2;
		private System.Windows.Forms.Button btn_New;
		private System.Windows.Forms.Button btn_Save;
		private System.Windows.Forms.Button btn_Delete;
		private System.Windows.Forms.Button btn_Edit;
		private System.Windows.Forms.MaskedTextBox txt_Number;
		private System.Windows.Forms.CheckBox chk_TestSms;
		private System.Windows.Forms.Panel P6;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		/// <summary>
		/// InitListViewItem fills this list with sixteen rows, one per display column. Each row's
		/// check box reflects that column's Visible flag, and its second cell shows the column
		/// width as text.
		/// </summary>
		private System.Windows.Forms.ListView lst_DisplayItem;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button btn_All;
		private System.Windows.Forms.Button btn_Xor;
		private System.Windows.Forms.Button btn_Not;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label lab_OffLine;
		private System.Windows.Forms.Label lab_Alarm;
		private System.Windows.Forms.Label lab_Normal;
		private System.Windows.Forms.CheckBox chk_AutoDownload;
		private System.Windows.Forms.Panel P7;
		private System.Windows.Forms.CheckBox chk_Beep;
		private System.Windows.Forms.CheckBox chk_SendSmsEN;
		private System.Windows.Forms.CheckBox chk_Relay2;
		private System.Windows.Forms.CheckBox chk_Relay1;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Button Btn_NotSelTel;
		private System.Windows.Forms.Button Btn_NorSelTel;
		private System.Windows.Forms.Button Btn_SelAllTel;
		private System.Windows.Forms.Button Btn_DelTel;
		private System.Windows.Forms.Button Btn_AddTel;
		private System.Windows.Forms.ListView lstTel;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.Button btn_ClearMap;
		private System.Windows.Forms.TextBox txt_AccessPassword;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.CheckBox chk_UseControl;
		private System.Windows.Forms.CheckBox chk_ShowErrorDlg;
		private System.Windows.Forms.TextBox txt_RemoteIP;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox chk_updatedevtodb;
		private System.Windows.Forms.NumericUpDown num_NET_Port;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.CheckBox chk_EnableEth;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label56;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.TextBox txt_SSCEPath;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Button btn_DataSync;
		private System.Windows.Forms.Label label58;
		private System.Windows.Forms.CheckBox chk_logclear;
		private System.Windows.Forms.Label lab_SenErrCol;
		private System.Windows.Forms.CheckBox chk_DevOffLineAlarm;
		private System.Windows.Forms.Panel P8;
		private System.Windows.Forms.Label label65;
		private System.Windows.Forms.Label label62;
		private System.Windows.Forms.TextBox txt_UploadCode;
		private System.Windows.Forms.Label label60;
		private System.Windows.Forms.TextBox txt_QYID;
		private System.Windows.Forms.NumericUpDown num_UploadFrq;
		private System.Windows.Forms.CheckBox chk_EnableUplad;
		private System.Windows.Forms.Label label59;
		private System.Windows.Forms.TextBox txt_InterfaceAddress;
		private System.Windows.Forms.Button btn_reguploaduser;
		private System.Windows.Forms.NumericUpDown num_WirelessTmr;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Button btn_PrintCode;
		private System.Windows.Forms.Button btn_SaveCode;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Drawing.Printing.PrintDocument PrintDoc;
		private System.Windows.Forms.Panel P9;
		private System.Windows.Forms.CheckBox chk_DropLocation;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.Button btn_DevReset;
		private System.Windows.Forms.Button btn_EditNode;
		private System.Windows.Forms.Button btn_DelNode;
		private System.Windows.Forms.Button btn_NewNode;
		private System.Windows.Forms.Button btn_SetPic;
		private Label label70;
		private PictureBox pictureBox2;
		private TreeView treeView3;
		private Label label72;
		private Label label73;
		private CheckBox chk_DefaultAccount;
		private Button button4;
		private Label label71;
		private CheckBox chk_AlarmShow;
		private CheckBox chk_SSL;
		private System.Windows.Forms.Panel P10;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.TextBox txt_Path;
		private System.Windows.Forms.RadioButton rdo_Month;
		private System.Windows.Forms.ComboBox cmb_Second;
		private System.Windows.Forms.RadioButton rdo_Week;
		private System.Windows.Forms.ComboBox cmb_Minute;
		private System.Windows.Forms.Button btn_selpath;
		private System.Windows.Forms.ComboBox cmb_Hour;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.ComboBox cmb_Day;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.Label label76;
		private System.Windows.Forms.Label label77;
		private System.Windows.Forms.CheckBox chk_W6;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.CheckBox chk_W5;
		private System.Windows.Forms.Label label79;
		private System.Windows.Forms.CheckBox chk_W4;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.CheckBox chk_W3;
		private System.Windows.Forms.CheckBox chk_W1;
		private System.Windows.Forms.CheckBox chk_W2;
		private System.Windows.Forms.CheckBox chk_W7;
		private System.Windows.Forms.CheckBox chk_EnableBAK;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox chk_EnEarlyWarning;
		private System.Windows.Forms.Panel P11;
		private System.Windows.Forms.TextBox txt_AlarmSetName;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.NumericUpDown num_HumiBut;
		private System.Windows.Forms.NumericUpDown num_HumiTop;
		private System.Windows.Forms.NumericUpDown num_TempBut;
		private System.Windows.Forms.NumericUpDown num_TempTop;
		private System.Windows.Forms.CheckBox chk_HumiBut;
		private System.Windows.Forms.CheckBox chk_HumiTop;
		private System.Windows.Forms.CheckBox chk_TempBut;
		private System.Windows.Forms.CheckBox chk_TempTop;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Button btn_alarm_edit;
		private System.Windows.Forms.Button btn_alarm_save;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.ListView lst_AlarmPresets;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.Button btn_alarm_delete;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label82;
		private System.Windows.Forms.Label label81;
		private System.ComponentModel.IContainer components = null;



		/// <summary>
		/// Runs the setup steps in a fixed order, so the lists and option boxes are already
		/// populated when the dialog appears.
		/// </summary>
		public FrmConfig()
		{
			// Runs before the Init calls below, because InitListViewItem and InitAuthorityList add
			// items to lst_DisplayItem and listView1 through their fields, and those fields must
			// already hold controls.
			InitializeComponent();
			InitGUI();
			LoadUserList();
			// Also writes any missing column defaults into Program.Param.FieldSetting, so after
			// this line every one of its sixteen members is non-null.
			InitListViewItem();
            // Takes its list length from Program.UserInfo.Master, which must be set before this
            // form is constructed.
            InitAuthorityList();
            InitAlarmPresets();
		}
		/// <summary>
		/// Gates the web option on Program.Ver equalling the literal "Duly authorized" exactly. The
		/// comparison is ordinal and case-sensitive, so any other spelling or case takes the else
		/// branch.
		/// </summary>
		private void InitVerAuthority()
		{
            
			if (Program.Ver == "Duly authorized")
			{
                
				// Only Enabled changes here, so the box keeps its current Checked value.
				chk_EnableWeb.Enabled = true;
			}
			else
			{    
				// Unchecking happens before disabling, so the box is never left disabled but
				// showing checked. Any code that reads chk_EnableWeb.Checked afterwards gets
				// false.
				chk_EnableWeb.Checked = false;
				chk_EnableWeb.Enabled = false;
			}
		}

		/// <summary>
		/// Appends permission labels to listView1 in a fixed order without clearing it first, so a
		/// second call would duplicate every row; the constructor calls it once. Both branches
		/// start with the same fourteen labels in the same order, so a given row index names the
		/// same permission for every user. Master users get three extra rows at the end.
		/// </summary>
		private void InitAuthorityList()
		{
			// Master adds "用户管理" (user management), "数据校正" (data correction) and "管理主机设置"
			// (management host settings) as rows 14 to 16. A non-master list therefore ends at row
			// 13, "退出软件" (exit the software).
			if(Program.UserInfo.Master)
			{
				// Each literal goes through Lauguage.Lan.GetEn before it becomes an item, so the
				// item text is whatever that call returns for the literal.
				listView1.Items.Add(Lauguage.Lan.GetEn("新建设备"));	
				listView1.Items.Add(Lauguage.Lan.GetEn("修改设备"));	
				listView1.Items.Add(Lauguage.Lan.GetEn("删除设备"));	
				listView1.Items.Add(Lauguage.Lan.GetEn("报警数据查看"));	
				listView1.Items.Add(Lauguage.Lan.GetEn("报警数据打印"));	
				listView1.Items.Add(Lauguage.Lan.GetEn("报警数据导出"));    
				listView1.Items.Add(Lauguage.Lan.GetEn("历史数据查看"));
                listView1.Items.Add(Lauguage.Lan.GetEn("历史数据打印"));    
                listView1.Items.Add(Lauguage.Lan.GetEn("历史数据导出"));
                listView1.Items.Add(Lauguage.Lan.GetEn("系统参数设置"));    
                listView1.Items.Add(Lauguage.Lan.GetEn("设备数据同步")); 
                listView1.Items.Add(Lauguage.Lan.GetEn("报警短信设置"));    
                listView1.Items.Add(Lauguage.Lan.GetEn("数据库设置"));    
                listView1.Items.Add(Lauguage.Lan.GetEn("退出软件"));    
                // These three rows exist only in the Master branch; with 0-based indexing they are
                // rows 14, 15 and 16.
                listView1.Items.Add(Lauguage.Lan.GetEn("用户管理"));
                listView1.Items.Add(Lauguage.Lan.GetEn("数据校正"));
                listView1.Items.Add(Lauguage.Lan.GetEn("管理主机设置")); 
			}
			else
			{
				// These are the same fourteen labels, in the same order, as the first fourteen of
				// the Master branch, so the indices line up between the two lists.
				listView1.Items.Add(Lauguage.Lan.GetEn("新建设备"));	
				listView1.Items.Add(Lauguage.Lan.GetEn("修改设备"));	
				listView1.Items.Add(Lauguage.Lan.GetEn("删除设备"));	
				listView1.Items.Add(Lauguage.Lan.GetEn("报警数据查看"));	
				listView1.Items.Add(Lauguage.Lan.GetEn("报警数据打印"));	
				listView1.Items.Add(Lauguage.Lan.GetEn("报警数据导出"));    
				listView1.Items.Add(Lauguage.Lan.GetEn("历史数据查看"));
                listView1.Items.Add(Lauguage.Lan.GetEn("历史数据打印"));    
                listView1.Items.Add(Lauguage.Lan.GetEn("历史数据导出"));
                listView1.Items.Add(Lauguage.Lan.GetEn("系统参数设置"));    
                listView1.Items.Add(Lauguage.Lan.GetEn("设备数据同步")); 
                listView1.Items.Add(Lauguage.Lan.GetEn("报警短信设置"));    
                listView1.Items.Add(Lauguage.Lan.GetEn("数据库设置"));
                listView1.Items.Add(Lauguage.Lan.GetEn("退出软件"));    
			}
		}
		/// <summary>
		/// Makes sure every column entry in Program.Param.FieldSetting exists, then shows all
		/// sixteen entries as checkable rows in lst_DisplayItem. Missing entries are created in
		/// place on the shared settings object, so those defaults stay in Program.Param even if the
		/// dialog is closed without saving. Entries that already exist are left untouched, which
		/// keeps any saved names, widths and visibility.
		/// </summary>
		private void InitListViewItem()
		{
           // A null FieldSetting is replaced with a new Module.Field. The checks that follow then
           // fill in whichever of its members are still null, one member per line.
           if (Program.Param.FieldSetting == null) Program.Param.FieldSetting = new Module.Field();
           // Each default is built from a name returned by Lauguage.Lan.GetEn, a width of 80 or
           // 100, and a visibility flag. These checks run in alphabetical order by member name,
           // not in the order the rows are displayed.
           if ((Program.Param.FieldSetting.Address)==null) Program.Param.FieldSetting.Address=new Module.FieldInfo(Lauguage.Lan.GetEn("设备地址"),80,true);
           if ((Program.Param.FieldSetting.AlarmCount)==null) Program.Param.FieldSetting.AlarmCount=new Module.FieldInfo(Lauguage.Lan.GetEn("报警次数"),80,true);
           if ((Program.Param.FieldSetting.DevType)==null) Program.Param.FieldSetting.DevType=new Module.FieldInfo(Lauguage.Lan.GetEn("设备类型"),100,true);
           // This is the only default created hidden (false); TempAvgValue, the matching
           // temperature column below, defaults to visible. On a first run, then, the humidity
           // average is the single unchecked row.
           if ((Program.Param.FieldSetting.HumiAvgValue)==null) Program.Param.FieldSetting.HumiAvgValue=new Module.FieldInfo(Lauguage.Lan.GetEn("湿度平均值"),80,false);
           if ((Program.Param.FieldSetting.HumiMaxValue)==null) Program.Param.FieldSetting.HumiMaxValue=new Module.FieldInfo(Lauguage.Lan.GetEn("湿度最大值"),80,true);
           if ((Program.Param.FieldSetting.HumiMinValue)==null) Program.Param.FieldSetting.HumiMinValue=new Module.FieldInfo(Lauguage.Lan.GetEn("湿度最小值"),80,true);
           if ((Program.Param.FieldSetting.HumiRange)==null) Program.Param.FieldSetting.HumiRange=new Module.FieldInfo(Lauguage.Lan.GetEn("湿度范围"),100,true);
           if ((Program.Param.FieldSetting.HumiValue)==null) Program.Param.FieldSetting.HumiValue=new Module.FieldInfo(Lauguage.Lan.GetEn("湿度值"),100,true);
           if ((Program.Param.FieldSetting.Location)==null) Program.Param.FieldSetting.Location=new Module.FieldInfo(Lauguage.Lan.GetEn("设备位置"),100,true);
           if ((Program.Param.FieldSetting.Name)==null) Program.Param.FieldSetting.Name=new Module.FieldInfo(Lauguage.Lan.GetEn("设备名称"),100,true);
           if ((Program.Param.FieldSetting.Status)==null) Program.Param.FieldSetting.Status=new Module.FieldInfo(Lauguage.Lan.GetEn("设备状态"),100,true);
           if ((Program.Param.FieldSetting.TempAvgValue)==null) Program.Param.FieldSetting.TempAvgValue=new Module.FieldInfo(Lauguage.Lan.GetEn("温度平均值"),80,true);
           if ((Program.Param.FieldSetting.TempMaxValue)==null) Program.Param.FieldSetting.TempMaxValue=new Module.FieldInfo(Lauguage.Lan.GetEn("温度最大值"),80,true);
           if ((Program.Param.FieldSetting.TempMinValue)==null) Program.Param.FieldSetting.TempMinValue=new Module.FieldInfo(Lauguage.Lan.GetEn("温度最小值"),80,true);
           if ((Program.Param.FieldSetting.TempRange)==null) Program.Param.FieldSetting.TempRange=new Module.FieldInfo(Lauguage.Lan.GetEn("温度范围"),100,true);
           if ((Program.Param.FieldSetting.TempValue)==null) Program.Param.FieldSetting.TempValue=new Module.FieldInfo(Lauguage.Lan.GetEn("温度值"),100,true);
           
         
		


           // Rows are built in display order: name, address, location, type, temperature value,
           // humidity value, the two ranges, temperature min/max/avg, humidity min/max/avg, alarm
           // count, then status. Each row has two cells, the column name and its width converted
           // to text, and image index -1, so no image is drawn. For example, a saved TempAvgValue
           // with width 120 gives item11 the cells (its name, "120").
           ListViewItem item1 = new ListViewItem(new string[]{ Program.Param.FieldSetting.Name.Name,Program.Param.FieldSetting.Name.Width.ToString()}, -1); 
           ListViewItem item2 = new ListViewItem(new string[]{ Program.Param.FieldSetting.Address.Name, Program.Param.FieldSetting.Address.Width.ToString()}, -1); 
           ListViewItem item3 = new ListViewItem(new string[]{ Program.Param.FieldSetting.Location.Name, Program.Param.FieldSetting.Location.Width.ToString()}, -1);
           ListViewItem item4 = new ListViewItem(new string[]{ Program.Param.FieldSetting.DevType.Name,Program.Param.FieldSetting.DevType.Width.ToString()}, -1);
           ListViewItem item5 = new ListViewItem(new string[]{ Program.Param.FieldSetting.TempValue.Name, Program.Param.FieldSetting.TempValue.Width.ToString()}, -1);
           ListViewItem item6 = new ListViewItem(new string[]{ Program.Param.FieldSetting.HumiValue.Name, Program.Param.FieldSetting.HumiValue.Width.ToString()}, -1); 
          
           ListViewItem item7 = new ListViewItem(new string[]{ Program.Param.FieldSetting.TempRange.Name,Program.Param.FieldSetting.TempRange.Width.ToString()}, -1); 
           ListViewItem item8 = new ListViewItem(new string[]{ Program.Param.FieldSetting.HumiRange.Name,Program.Param.FieldSetting.HumiRange.Width.ToString()}, -1); 
           ListViewItem item9 = new ListViewItem(new string[]{ Program.Param.FieldSetting.TempMinValue.Name,Program.Param.FieldSetting.TempMinValue.Width.ToString()}, -1); 
           ListViewItem item10 = new ListViewItem(new string[]{ Program.Param.FieldSetting.TempMaxValue.Name, Program.Param.FieldSetting.TempMaxValue.Width.ToString()}, -1); 
           ListViewItem item11 = new ListViewItem(new string[]{ Program.Param.FieldSetting.TempAvgValue.Name,Program.Param.FieldSetting.TempAvgValue.Width.ToString()}, -1);
           ListViewItem item12 = new ListViewItem(new string[]{ Program.Param.FieldSetting.HumiMinValue.Name,Program.Param.FieldSetting.HumiMinValue.Width.ToString()}, -1); 
          
           ListViewItem item13 = new ListViewItem(new string[]{ Program.Param.FieldSetting.HumiMaxValue.Name,Program.Param.FieldSetting.HumiMaxValue.Width.ToString()}, -1); 
           ListViewItem item14 = new ListViewItem(new string[]{ Program.Param.FieldSetting.HumiAvgValue.Name,Program.Param.FieldSetting.HumiAvgValue.Width.ToString()}, -1); 
           ListViewItem item15 = new ListViewItem(new string[]{ Program.Param.FieldSetting.AlarmCount.Name, Program.Param.FieldSetting.AlarmCount.Width.ToString()}, -1);
           ListViewItem item16 = new ListViewItem(new string[]{ Program.Param.FieldSetting.Status.Name,Program.Param.FieldSetting.Status.Width.ToString()}, -1);
           
           // Each row's check box copies the stored Visible flag. With all defaults this leaves
           // every row checked except item14, the humidity average.
           item1.Checked = Program.Param.FieldSetting.Name.Visible;
           item2.Checked = Program.Param.FieldSetting.Address.Visible;
           item3.Checked = Program.Param.FieldSetting.Location.Visible;
           item4.Checked = Program.Param.FieldSetting.DevType.Visible;
           item5.Checked = Program.Param.FieldSetting.TempValue.Visible;
           item6.Checked = Program.Param.FieldSetting.HumiValue.Visible;
           item7.Checked = Program.Param.FieldSetting.TempRange.Visible;
           item8.Checked = Program.Param.FieldSetting.HumiRange.Visible;
           item9.Checked = Program.Param.FieldSetting.TempMinValue.Visible;
           item10.Checked= Program.Param.FieldSetting.TempMaxValue.Visible;
           item11.Checked= Program.Param.FieldSetting.TempAvgValue.Visible;
           item12.Checked= Program.Param.FieldSetting.HumiMinValue.Visible;
           item13.Checked= Program.Param.FieldSetting.HumiMaxValue.Visible;
           item14.Checked= Program.Param.FieldSetting.HumiAvgValue.Visible;
           item15.Checked= Program.Param.FieldSetting.AlarmCount.Visible;
           item16.Checked= Program.Param.FieldSetting.Status.Visible;
           // The array order fixes the row order in lst_DisplayItem, so row 0 is Name and row 15
           // is Status. Rows and FieldSetting members correspond only through this order.
           ListViewItem[] Items=new ListViewItem[]{item1,item2,item3,item4,item5,item6,item7,item8,item9,item10,item11,item12,item13,item14,item15,item16};
           // AddRange appends to whatever lst_DisplayItem already holds and does not clear it, so
           // each call to this method adds another sixteen rows.
           lst_DisplayItem.Items.AddRange(Items);
		}
		private void LoadFileList(int mode)
		{			
			
		}
	}
}
