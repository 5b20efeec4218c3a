namespace EasyMonitor
{
    public partial class FrmConfig
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfig));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.P2 = new System.Windows.Forms.Panel();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.num_WirelessTmr = new System.Windows.Forms.NumericUpDown();
            this.label68 = new System.Windows.Forms.Label();
            this.chk_EnableEth = new System.Windows.Forms.CheckBox();
            this.num_NET_Port = new System.Windows.Forms.NumericUpDown();
            this.label55 = new System.Windows.Forms.Label();
            this.btn_COM_Ref = new System.Windows.Forms.Button();
            this.cmbport = new System.Windows.Forms.ComboBox();
            this.chk_ScanETH = new System.Windows.Forms.CheckBox();
            this.label36 = new System.Windows.Forms.Label();
            this.chk_Scan485 = new System.Windows.Forms.CheckBox();
            this.cmbstopbit = new System.Windows.Forms.ComboBox();
            this.num_ComTime = new System.Windows.Forms.NumericUpDown();
            this.label37 = new System.Windows.Forms.Label();
            this.num_AckTime = new System.Windows.Forms.NumericUpDown();
            this.label35 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbbaudrate = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cmbparity = new System.Windows.Forms.ComboBox();
            this.cmbdatabit = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.cmbhand = new System.Windows.Forms.ComboBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txt_Number = new System.Windows.Forms.MaskedTextBox();
            this.chk_TestSms = new System.Windows.Forms.CheckBox();
            this.btn_SMS_COM_Ref = new System.Windows.Forms.Button();
            this.cmb_SMS_PORT = new System.Windows.Forms.ComboBox();
            this.cmb_SMS_STOPBIT = new System.Windows.Forms.ComboBox();
            this.cmb_SMS_BAUD = new System.Windows.Forms.ComboBox();
            this.cmb_SMS_PARITY = new System.Windows.Forms.ComboBox();
            this.cmb_SMS_DATABIT = new System.Windows.Forms.ComboBox();
            this.cmb_SMS_HAND = new System.Windows.Forms.ComboBox();
            this.Btu_Linksms = new System.Windows.Forms.Button();
            this.Btn_TestSms = new System.Windows.Forms.Button();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.chk_UseControl = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.cmb_Ctr_Port = new System.Windows.Forms.ComboBox();
            this.cmb_Ctr_Stop = new System.Windows.Forms.ComboBox();
            this.cmb_Ctr_Baud = new System.Windows.Forms.ComboBox();
            this.cmb_Ctr_Parity = new System.Windows.Forms.ComboBox();
            this.cmb_Ctr_DataBit = new System.Windows.Forms.ComboBox();
            this.cmb_Ctr_Hank = new System.Windows.Forms.ComboBox();
            this.btn_Test_Ctr = new System.Windows.Forms.Button();
            this.P3 = new System.Windows.Forms.Panel();
            this.label58 = new System.Windows.Forms.Label();
            this.btn_DataSync = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label57 = new System.Windows.Forms.Label();
            this.txt_AccessPassword = new System.Windows.Forms.TextBox();
            this.btn_SelectDB = new System.Windows.Forms.Button();
            this.txt_DBPath = new System.Windows.Forms.TextBox();
            this.chk_useDefaultDB = new System.Windows.Forms.CheckBox();
            this.btnBak = new System.Windows.Forms.Button();
            this.label54 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btn_Attach = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.cmb_Logo_type = new System.Windows.Forms.ComboBox();
            this.txt_Password = new System.Windows.Forms.TextBox();
            this.txt_UserName = new System.Windows.Forms.TextBox();
            this.txt_Data_Name = new System.Windows.Forms.TextBox();
            this.txt_SQL_Name = new System.Windows.Forms.TextBox();
            this.label61 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.label56 = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.txt_SSCEPath = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chk_logclear = new System.Windows.Forms.CheckBox();
            this.chk_restore = new System.Windows.Forms.CheckBox();
            this.chk_Alarm = new System.Windows.Forms.CheckBox();
            this.btn_DBInit = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.P1 = new System.Windows.Forms.Panel();
            this.chk_AlarmShow = new System.Windows.Forms.CheckBox();
            this.chk_DevOffLineAlarm = new System.Windows.Forms.CheckBox();
            this.chk_updatedevtodb = new System.Windows.Forms.CheckBox();
            this.chk_EnEarlyWarning = new System.Windows.Forms.CheckBox();
            this.chk_ShowErrorDlg = new System.Windows.Forms.CheckBox();
            this.btn_ClearMap = new System.Windows.Forms.Button();
            this.chk_AutoDownload = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lab_SenErrCol = new System.Windows.Forms.Label();
            this.lab_OffLine = new System.Windows.Forms.Label();
            this.lab_Alarm = new System.Windows.Forms.Label();
            this.lab_Normal = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.chk_AutoRun = new System.Windows.Forms.CheckBox();
            this.chk_AutoScan = new System.Windows.Forms.CheckBox();
            this.cmb_Language = new System.Windows.Forms.ComboBox();
            this.pic_Map = new System.Windows.Forms.PictureBox();
            this.num_AEM = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.chk_EnableRemote = new System.Windows.Forms.CheckBox();
            this.num_AEH = new System.Windows.Forms.NumericUpDown();
            this.num_CEM = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.num_CEH = new System.Windows.Forms.NumericUpDown();
            this.num_ASM = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.num_ASH = new System.Windows.Forms.NumericUpDown();
            this.num_CSM = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.num_CSH = new System.Windows.Forms.NumericUpDown();
            this.chk_OpenCheckout = new System.Windows.Forms.CheckBox();
            this.chk_SettingCheckout = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_Sound = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btn_SelectSound = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_SelectPic = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.num_AlarmFeq = new System.Windows.Forms.NumericUpDown();
            this.num_Freq = new System.Windows.Forms.NumericUpDown();
            this.btn_ChanePass = new System.Windows.Forms.Button();
            this.P4 = new System.Windows.Forms.Panel();
            this.label42 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txt_RemoteIP = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.num_PageCount = new System.Windows.Forms.NumericUpDown();
            this.num_RemotePort = new System.Windows.Forms.NumericUpDown();
            this.num_WebPort = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chk_EnableWeb = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chk_SSL = new System.Windows.Forms.CheckBox();
            this.chk_DefaultAccount = new System.Windows.Forms.CheckBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtmailaddress = new System.Windows.Forms.TextBox();
            this.num_smtpaddress = new System.Windows.Forms.NumericUpDown();
            this.btn_testemail = new System.Windows.Forms.Button();
            this.txt_mailpassword = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txt_smtp = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.txt_email = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.P5 = new System.Windows.Forms.Panel();
            this.btn_Edit = new System.Windows.Forms.Button();
            this.btn_New = new System.Windows.Forms.Button();
            this.btn_Save = new System.Windows.Forms.Button();
            this.btn_Delete = new System.Windows.Forms.Button();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.listView1 = new System.Windows.Forms.ListView();
            this.P6 = new System.Windows.Forms.Panel();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.lst_DisplayItem = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btn_All = new System.Windows.Forms.Button();
            this.btn_Xor = new System.Windows.Forms.Button();
            this.btn_Not = new System.Windows.Forms.Button();
            this.P7 = new System.Windows.Forms.Panel();
            this.chk_SendSmsEN = new System.Windows.Forms.CheckBox();
            this.chk_Relay2 = new System.Windows.Forms.CheckBox();
            this.chk_Relay1 = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.Btn_NotSelTel = new System.Windows.Forms.Button();
            this.Btn_NorSelTel = new System.Windows.Forms.Button();
            this.Btn_SelAllTel = new System.Windows.Forms.Button();
            this.Btn_DelTel = new System.Windows.Forms.Button();
            this.Btn_AddTel = new System.Windows.Forms.Button();
            this.lstTel = new System.Windows.Forms.ListView();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.chk_Beep = new System.Windows.Forms.CheckBox();
            this.P8 = new System.Windows.Forms.Panel();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btn_PrintCode = new System.Windows.Forms.Button();
            this.btn_SaveCode = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label59 = new System.Windows.Forms.Label();
            this.txt_InterfaceAddress = new System.Windows.Forms.TextBox();
            this.btn_reguploaduser = new System.Windows.Forms.Button();
            this.label65 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.txt_UploadCode = new System.Windows.Forms.TextBox();
            this.label60 = new System.Windows.Forms.Label();
            this.txt_QYID = new System.Windows.Forms.TextBox();
            this.num_UploadFrq = new System.Windows.Forms.NumericUpDown();
            this.chk_EnableUplad = new System.Windows.Forms.CheckBox();
            this.PrintDoc = new System.Drawing.Printing.PrintDocument();
            this.P9 = new System.Windows.Forms.Panel();
            this.chk_DropLocation = new System.Windows.Forms.CheckBox();
            this.label69 = new System.Windows.Forms.Label();
            this.btn_DevReset = new System.Windows.Forms.Button();
            this.btn_EditNode = new System.Windows.Forms.Button();
            this.btn_DelNode = new System.Windows.Forms.Button();
            this.btn_NewNode = new System.Windows.Forms.Button();
            this.btn_SetPic = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.treeView3 = new System.Windows.Forms.TreeView();
            this.button4 = new System.Windows.Forms.Button();
            this.P10 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txt_Path = new System.Windows.Forms.TextBox();
            this.rdo_Month = new System.Windows.Forms.RadioButton();
            this.chk_W7 = new System.Windows.Forms.CheckBox();
            this.cmb_Second = new System.Windows.Forms.ComboBox();
            this.chk_W2 = new System.Windows.Forms.CheckBox();
            this.rdo_Week = new System.Windows.Forms.RadioButton();
            this.chk_W1 = new System.Windows.Forms.CheckBox();
            this.cmb_Minute = new System.Windows.Forms.ComboBox();
            this.chk_W3 = new System.Windows.Forms.CheckBox();
            this.btn_selpath = new System.Windows.Forms.Button();
            this.label80 = new System.Windows.Forms.Label();
            this.cmb_Hour = new System.Windows.Forms.ComboBox();
            this.chk_W4 = new System.Windows.Forms.CheckBox();
            this.label74 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.cmb_Day = new System.Windows.Forms.ComboBox();
            this.chk_W5 = new System.Windows.Forms.CheckBox();
            this.label75 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.chk_W6 = new System.Windows.Forms.CheckBox();
            this.label77 = new System.Windows.Forms.Label();
            this.chk_EnableBAK = new System.Windows.Forms.CheckBox();
            this.P11 = new System.Windows.Forms.Panel();
            this.btn_alarm_delete = new System.Windows.Forms.Button();
            this.btn_alarm_edit = new System.Windows.Forms.Button();
            this.btn_alarm_save = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.num_HumiTop = new System.Windows.Forms.NumericUpDown();
            this.num_HumiBut = new System.Windows.Forms.NumericUpDown();
            this.label50 = new System.Windows.Forms.Label();
            this.chk_HumiTop = new System.Windows.Forms.CheckBox();
            this.label49 = new System.Windows.Forms.Label();
            this.chk_HumiBut = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.num_TempTop = new System.Windows.Forms.NumericUpDown();
            this.num_TempBut = new System.Windows.Forms.NumericUpDown();
            this.chk_TempTop = new System.Windows.Forms.CheckBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.chk_TempBut = new System.Windows.Forms.CheckBox();
            this.txt_AlarmSetName = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.lst_AlarmPresets = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.P2.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_WirelessTmr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_NET_Port)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ComTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AckTime)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.P3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.P1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Map)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AEM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AEH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CEM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CEH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ASM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ASH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CSM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CSH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AlarmFeq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Freq)).BeginInit();
            this.P4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_PageCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_RemotePort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_WebPort)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_smtpaddress)).BeginInit();
            this.P5.SuspendLayout();
            this.P6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.P7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.P8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_UploadFrq)).BeginInit();
            this.P9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.P10.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.P11.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_HumiTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HumiBut)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_TempTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TempBut)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.HideSelection = false;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.StateImageList = this.imageList1;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "00039.ico");
            this.imageList1.Images.SetKeyName(1, "02131.ico");
            this.imageList1.Images.SetKeyName(2, "02248.ico");
            this.imageList1.Images.SetKeyName(3, "dev(1).png");
            this.imageList1.Images.SetKeyName(4, "node.png");
            // 
            // P2
            // 
            this.P2.Controls.Add(this.tabControl2);
            resources.ApplyResources(this.P2, "P2");
            this.P2.Name = "P2";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Controls.Add(this.tabPage5);
            resources.ApplyResources(this.tabControl2, "tabControl2");
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.num_WirelessTmr);
            this.tabPage3.Controls.Add(this.label68);
            this.tabPage3.Controls.Add(this.chk_EnableEth);
            this.tabPage3.Controls.Add(this.num_NET_Port);
            this.tabPage3.Controls.Add(this.label55);
            this.tabPage3.Controls.Add(this.btn_COM_Ref);
            this.tabPage3.Controls.Add(this.cmbport);
            this.tabPage3.Controls.Add(this.chk_ScanETH);
            this.tabPage3.Controls.Add(this.label36);
            this.tabPage3.Controls.Add(this.chk_Scan485);
            this.tabPage3.Controls.Add(this.cmbstopbit);
            this.tabPage3.Controls.Add(this.num_ComTime);
            this.tabPage3.Controls.Add(this.label37);
            this.tabPage3.Controls.Add(this.num_AckTime);
            this.tabPage3.Controls.Add(this.label35);
            this.tabPage3.Controls.Add(this.label19);
            this.tabPage3.Controls.Add(this.cmbbaudrate);
            this.tabPage3.Controls.Add(this.label20);
            this.tabPage3.Controls.Add(this.cmbparity);
            this.tabPage3.Controls.Add(this.cmbdatabit);
            this.tabPage3.Controls.Add(this.label38);
            this.tabPage3.Controls.Add(this.label39);
            this.tabPage3.Controls.Add(this.label34);
            this.tabPage3.Controls.Add(this.cmbhand);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // num_WirelessTmr
            // 
            resources.ApplyResources(this.num_WirelessTmr, "num_WirelessTmr");
            this.num_WirelessTmr.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_WirelessTmr.Name = "num_WirelessTmr";
            this.num_WirelessTmr.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.Name = "label68";
            // 
            // chk_EnableEth
            // 
            resources.ApplyResources(this.chk_EnableEth, "chk_EnableEth");
            this.chk_EnableEth.Name = "chk_EnableEth";
            this.chk_EnableEth.UseVisualStyleBackColor = true;
            // 
            // num_NET_Port
            // 
            resources.ApplyResources(this.num_NET_Port, "num_NET_Port");
            this.num_NET_Port.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_NET_Port.Name = "num_NET_Port";
            this.num_NET_Port.Value = new decimal(new int[] {
            8384,
            0,
            0,
            0});
            // 
            // label55
            // 
            resources.ApplyResources(this.label55, "label55");
            this.label55.Name = "label55";
            // 
            // btn_COM_Ref
            // 
            resources.ApplyResources(this.btn_COM_Ref, "btn_COM_Ref");
            this.btn_COM_Ref.Name = "btn_COM_Ref";
            this.btn_COM_Ref.UseVisualStyleBackColor = true;
            this.btn_COM_Ref.Click += new System.EventHandler(this.btn_COM_Ref_Click_1);
            // 
            // cmbport
            // 
            this.cmbport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbport.FormattingEnabled = true;
            resources.ApplyResources(this.cmbport, "cmbport");
            this.cmbport.Name = "cmbport";
            // 
            // chk_ScanETH
            // 
            resources.ApplyResources(this.chk_ScanETH, "chk_ScanETH");
            this.chk_ScanETH.Name = "chk_ScanETH";
            this.chk_ScanETH.UseVisualStyleBackColor = true;
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // chk_Scan485
            // 
            resources.ApplyResources(this.chk_Scan485, "chk_Scan485");
            this.chk_Scan485.Name = "chk_Scan485";
            this.chk_Scan485.UseVisualStyleBackColor = true;
            // 
            // cmbstopbit
            // 
            this.cmbstopbit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbstopbit.FormattingEnabled = true;
            this.cmbstopbit.Items.AddRange(new object[] {
            resources.GetString("cmbstopbit.Items"),
            resources.GetString("cmbstopbit.Items1")});
            resources.ApplyResources(this.cmbstopbit, "cmbstopbit");
            this.cmbstopbit.Name = "cmbstopbit";
            // 
            // num_ComTime
            // 
            resources.ApplyResources(this.num_ComTime, "num_ComTime");
            this.num_ComTime.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_ComTime.Name = "num_ComTime";
            this.num_ComTime.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // num_AckTime
            // 
            resources.ApplyResources(this.num_AckTime, "num_AckTime");
            this.num_AckTime.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_AckTime.Name = "num_AckTime";
            this.num_AckTime.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // cmbbaudrate
            // 
            this.cmbbaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbbaudrate.FormattingEnabled = true;
            this.cmbbaudrate.Items.AddRange(new object[] {
            resources.GetString("cmbbaudrate.Items"),
            resources.GetString("cmbbaudrate.Items1"),
            resources.GetString("cmbbaudrate.Items2"),
            resources.GetString("cmbbaudrate.Items3"),
            resources.GetString("cmbbaudrate.Items4"),
            resources.GetString("cmbbaudrate.Items5"),
            resources.GetString("cmbbaudrate.Items6"),
            resources.GetString("cmbbaudrate.Items7"),
            resources.GetString("cmbbaudrate.Items8"),
            resources.GetString("cmbbaudrate.Items9")});
            resources.ApplyResources(this.cmbbaudrate, "cmbbaudrate");
            this.cmbbaudrate.Name = "cmbbaudrate";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // cmbparity
            // 
            this.cmbparity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbparity.FormattingEnabled = true;
            this.cmbparity.Items.AddRange(new object[] {
            resources.GetString("cmbparity.Items"),
            resources.GetString("cmbparity.Items1"),
            resources.GetString("cmbparity.Items2"),
            resources.GetString("cmbparity.Items3"),
            resources.GetString("cmbparity.Items4")});
            resources.ApplyResources(this.cmbparity, "cmbparity");
            this.cmbparity.Name = "cmbparity";
            // 
            // cmbdatabit
            // 
            this.cmbdatabit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbdatabit.FormattingEnabled = true;
            this.cmbdatabit.Items.AddRange(new object[] {
            resources.GetString("cmbdatabit.Items"),
            resources.GetString("cmbdatabit.Items1"),
            resources.GetString("cmbdatabit.Items2"),
            resources.GetString("cmbdatabit.Items3")});
            resources.ApplyResources(this.cmbdatabit, "cmbdatabit");
            this.cmbdatabit.Name = "cmbdatabit";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // cmbhand
            // 
            this.cmbhand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbhand.FormattingEnabled = true;
            this.cmbhand.Items.AddRange(new object[] {
            resources.GetString("cmbhand.Items"),
            resources.GetString("cmbhand.Items1"),
            resources.GetString("cmbhand.Items2"),
            resources.GetString("cmbhand.Items3")});
            resources.ApplyResources(this.cmbhand, "cmbhand");
            this.cmbhand.Name = "cmbhand";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label24);
            this.tabPage4.Controls.Add(this.label25);
            this.tabPage4.Controls.Add(this.label26);
            this.tabPage4.Controls.Add(this.label27);
            this.tabPage4.Controls.Add(this.label28);
            this.tabPage4.Controls.Add(this.label30);
            this.tabPage4.Controls.Add(this.txt_Number);
            this.tabPage4.Controls.Add(this.chk_TestSms);
            this.tabPage4.Controls.Add(this.btn_SMS_COM_Ref);
            this.tabPage4.Controls.Add(this.cmb_SMS_PORT);
            this.tabPage4.Controls.Add(this.cmb_SMS_STOPBIT);
            this.tabPage4.Controls.Add(this.cmb_SMS_BAUD);
            this.tabPage4.Controls.Add(this.cmb_SMS_PARITY);
            this.tabPage4.Controls.Add(this.cmb_SMS_DATABIT);
            this.tabPage4.Controls.Add(this.cmb_SMS_HAND);
            this.tabPage4.Controls.Add(this.Btu_Linksms);
            this.tabPage4.Controls.Add(this.Btn_TestSms);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // txt_Number
            // 
            resources.ApplyResources(this.txt_Number, "txt_Number");
            this.txt_Number.Name = "txt_Number";
            // 
            // chk_TestSms
            // 
            resources.ApplyResources(this.chk_TestSms, "chk_TestSms");
            this.chk_TestSms.Name = "chk_TestSms";
            this.chk_TestSms.UseVisualStyleBackColor = true;
            this.chk_TestSms.CheckedChanged += new System.EventHandler(this.chk_TestSms_CheckedChanged);
            // 
            // btn_SMS_COM_Ref
            // 
            resources.ApplyResources(this.btn_SMS_COM_Ref, "btn_SMS_COM_Ref");
            this.btn_SMS_COM_Ref.Name = "btn_SMS_COM_Ref";
            this.btn_SMS_COM_Ref.UseVisualStyleBackColor = true;
            this.btn_SMS_COM_Ref.Click += new System.EventHandler(this.btn_SMS_COM_Ref_Click);
            // 
            // cmb_SMS_PORT
            // 
            this.cmb_SMS_PORT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SMS_PORT.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_SMS_PORT, "cmb_SMS_PORT");
            this.cmb_SMS_PORT.Name = "cmb_SMS_PORT";
            // 
            // cmb_SMS_STOPBIT
            // 
            this.cmb_SMS_STOPBIT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SMS_STOPBIT.FormattingEnabled = true;
            this.cmb_SMS_STOPBIT.Items.AddRange(new object[] {
            resources.GetString("cmb_SMS_STOPBIT.Items"),
            resources.GetString("cmb_SMS_STOPBIT.Items1")});
            resources.ApplyResources(this.cmb_SMS_STOPBIT, "cmb_SMS_STOPBIT");
            this.cmb_SMS_STOPBIT.Name = "cmb_SMS_STOPBIT";
            // 
            // cmb_SMS_BAUD
            // 
            this.cmb_SMS_BAUD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SMS_BAUD.FormattingEnabled = true;
            this.cmb_SMS_BAUD.Items.AddRange(new object[] {
            resources.GetString("cmb_SMS_BAUD.Items"),
            resources.GetString("cmb_SMS_BAUD.Items1"),
            resources.GetString("cmb_SMS_BAUD.Items2"),
            resources.GetString("cmb_SMS_BAUD.Items3"),
            resources.GetString("cmb_SMS_BAUD.Items4"),
            resources.GetString("cmb_SMS_BAUD.Items5"),
            resources.GetString("cmb_SMS_BAUD.Items6"),
            resources.GetString("cmb_SMS_BAUD.Items7"),
            resources.GetString("cmb_SMS_BAUD.Items8"),
            resources.GetString("cmb_SMS_BAUD.Items9")});
            resources.ApplyResources(this.cmb_SMS_BAUD, "cmb_SMS_BAUD");
            this.cmb_SMS_BAUD.Name = "cmb_SMS_BAUD";
            // 
            // cmb_SMS_PARITY
            // 
            this.cmb_SMS_PARITY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SMS_PARITY.FormattingEnabled = true;
            this.cmb_SMS_PARITY.Items.AddRange(new object[] {
            resources.GetString("cmb_SMS_PARITY.Items"),
            resources.GetString("cmb_SMS_PARITY.Items1"),
            resources.GetString("cmb_SMS_PARITY.Items2"),
            resources.GetString("cmb_SMS_PARITY.Items3"),
            resources.GetString("cmb_SMS_PARITY.Items4")});
            resources.ApplyResources(this.cmb_SMS_PARITY, "cmb_SMS_PARITY");
            this.cmb_SMS_PARITY.Name = "cmb_SMS_PARITY";
            // 
            // cmb_SMS_DATABIT
            // 
            this.cmb_SMS_DATABIT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SMS_DATABIT.FormattingEnabled = true;
            this.cmb_SMS_DATABIT.Items.AddRange(new object[] {
            resources.GetString("cmb_SMS_DATABIT.Items"),
            resources.GetString("cmb_SMS_DATABIT.Items1"),
            resources.GetString("cmb_SMS_DATABIT.Items2"),
            resources.GetString("cmb_SMS_DATABIT.Items3")});
            resources.ApplyResources(this.cmb_SMS_DATABIT, "cmb_SMS_DATABIT");
            this.cmb_SMS_DATABIT.Name = "cmb_SMS_DATABIT";
            // 
            // cmb_SMS_HAND
            // 
            this.cmb_SMS_HAND.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SMS_HAND.FormattingEnabled = true;
            this.cmb_SMS_HAND.Items.AddRange(new object[] {
            resources.GetString("cmb_SMS_HAND.Items"),
            resources.GetString("cmb_SMS_HAND.Items1"),
            resources.GetString("cmb_SMS_HAND.Items2"),
            resources.GetString("cmb_SMS_HAND.Items3")});
            resources.ApplyResources(this.cmb_SMS_HAND, "cmb_SMS_HAND");
            this.cmb_SMS_HAND.Name = "cmb_SMS_HAND";
            // 
            // Btu_Linksms
            // 
            this.Btu_Linksms.Image = global::EasyMonitor.Properties.Resources._211;
            resources.ApplyResources(this.Btu_Linksms, "Btu_Linksms");
            this.Btu_Linksms.Name = "Btu_Linksms";
            this.Btu_Linksms.UseVisualStyleBackColor = true;
            this.Btu_Linksms.Click += new System.EventHandler(this.Btu_Linksms_Click);
            // 
            // Btn_TestSms
            // 
            this.Btn_TestSms.Image = global::EasyMonitor.Properties.Resources._00162;
            resources.ApplyResources(this.Btn_TestSms, "Btn_TestSms");
            this.Btn_TestSms.Name = "Btn_TestSms";
            this.Btn_TestSms.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label43);
            this.tabPage5.Controls.Add(this.label44);
            this.tabPage5.Controls.Add(this.label45);
            this.tabPage5.Controls.Add(this.label46);
            this.tabPage5.Controls.Add(this.label47);
            this.tabPage5.Controls.Add(this.label48);
            this.tabPage5.Controls.Add(this.chk_UseControl);
            this.tabPage5.Controls.Add(this.button1);
            this.tabPage5.Controls.Add(this.cmb_Ctr_Port);
            this.tabPage5.Controls.Add(this.cmb_Ctr_Stop);
            this.tabPage5.Controls.Add(this.cmb_Ctr_Baud);
            this.tabPage5.Controls.Add(this.cmb_Ctr_Parity);
            this.tabPage5.Controls.Add(this.cmb_Ctr_DataBit);
            this.tabPage5.Controls.Add(this.cmb_Ctr_Hank);
            this.tabPage5.Controls.Add(this.btn_Test_Ctr);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // chk_UseControl
            // 
            resources.ApplyResources(this.chk_UseControl, "chk_UseControl");
            this.chk_UseControl.Name = "chk_UseControl";
            this.chk_UseControl.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cmb_Ctr_Port
            // 
            this.cmb_Ctr_Port.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Ctr_Port.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_Ctr_Port, "cmb_Ctr_Port");
            this.cmb_Ctr_Port.Name = "cmb_Ctr_Port";
            // 
            // cmb_Ctr_Stop
            // 
            this.cmb_Ctr_Stop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Ctr_Stop.FormattingEnabled = true;
            this.cmb_Ctr_Stop.Items.AddRange(new object[] {
            resources.GetString("cmb_Ctr_Stop.Items"),
            resources.GetString("cmb_Ctr_Stop.Items1")});
            resources.ApplyResources(this.cmb_Ctr_Stop, "cmb_Ctr_Stop");
            this.cmb_Ctr_Stop.Name = "cmb_Ctr_Stop";
            // 
            // cmb_Ctr_Baud
            // 
            this.cmb_Ctr_Baud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Ctr_Baud.FormattingEnabled = true;
            this.cmb_Ctr_Baud.Items.AddRange(new object[] {
            resources.GetString("cmb_Ctr_Baud.Items"),
            resources.GetString("cmb_Ctr_Baud.Items1"),
            resources.GetString("cmb_Ctr_Baud.Items2"),
            resources.GetString("cmb_Ctr_Baud.Items3"),
            resources.GetString("cmb_Ctr_Baud.Items4"),
            resources.GetString("cmb_Ctr_Baud.Items5"),
            resources.GetString("cmb_Ctr_Baud.Items6"),
            resources.GetString("cmb_Ctr_Baud.Items7"),
            resources.GetString("cmb_Ctr_Baud.Items8"),
            resources.GetString("cmb_Ctr_Baud.Items9")});
            resources.ApplyResources(this.cmb_Ctr_Baud, "cmb_Ctr_Baud");
            this.cmb_Ctr_Baud.Name = "cmb_Ctr_Baud";
            // 
            // cmb_Ctr_Parity
            // 
            this.cmb_Ctr_Parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Ctr_Parity.FormattingEnabled = true;
            this.cmb_Ctr_Parity.Items.AddRange(new object[] {
            resources.GetString("cmb_Ctr_Parity.Items"),
            resources.GetString("cmb_Ctr_Parity.Items1"),
            resources.GetString("cmb_Ctr_Parity.Items2"),
            resources.GetString("cmb_Ctr_Parity.Items3"),
            resources.GetString("cmb_Ctr_Parity.Items4")});
            resources.ApplyResources(this.cmb_Ctr_Parity, "cmb_Ctr_Parity");
            this.cmb_Ctr_Parity.Name = "cmb_Ctr_Parity";
            // 
            // cmb_Ctr_DataBit
            // 
            this.cmb_Ctr_DataBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Ctr_DataBit.FormattingEnabled = true;
            this.cmb_Ctr_DataBit.Items.AddRange(new object[] {
            resources.GetString("cmb_Ctr_DataBit.Items"),
            resources.GetString("cmb_Ctr_DataBit.Items1"),
            resources.GetString("cmb_Ctr_DataBit.Items2"),
            resources.GetString("cmb_Ctr_DataBit.Items3")});
            resources.ApplyResources(this.cmb_Ctr_DataBit, "cmb_Ctr_DataBit");
            this.cmb_Ctr_DataBit.Name = "cmb_Ctr_DataBit";
            // 
            // cmb_Ctr_Hank
            // 
            this.cmb_Ctr_Hank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Ctr_Hank.FormattingEnabled = true;
            this.cmb_Ctr_Hank.Items.AddRange(new object[] {
            resources.GetString("cmb_Ctr_Hank.Items"),
            resources.GetString("cmb_Ctr_Hank.Items1"),
            resources.GetString("cmb_Ctr_Hank.Items2"),
            resources.GetString("cmb_Ctr_Hank.Items3")});
            resources.ApplyResources(this.cmb_Ctr_Hank, "cmb_Ctr_Hank");
            this.cmb_Ctr_Hank.Name = "cmb_Ctr_Hank";
            // 
            // btn_Test_Ctr
            // 
            this.btn_Test_Ctr.Image = global::EasyMonitor.Properties.Resources._211;
            resources.ApplyResources(this.btn_Test_Ctr, "btn_Test_Ctr");
            this.btn_Test_Ctr.Name = "btn_Test_Ctr";
            this.btn_Test_Ctr.UseVisualStyleBackColor = true;
            this.btn_Test_Ctr.Click += new System.EventHandler(this.btn_Test_Ctr_Click);
            // 
            // P3
            // 
            this.P3.Controls.Add(this.groupBox5);
            this.P3.Controls.Add(this.label58);
            this.P3.Controls.Add(this.btn_DataSync);
            this.P3.Controls.Add(this.comboBox1);
            this.P3.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.P3, "P3");
            this.P3.Name = "P3";
            // 
            // label58
            // 
            this.label58.AutoEllipsis = true;
            this.label58.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.label58, "label58");
            this.label58.Name = "label58";
            // 
            // btn_DataSync
            // 
            resources.ApplyResources(this.btn_DataSync, "btn_DataSync");
            this.btn_DataSync.Name = "btn_DataSync";
            this.btn_DataSync.UseVisualStyleBackColor = true;
            this.btn_DataSync.Click += new System.EventHandler(this.btn_DataSync_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1"),
            resources.GetString("comboBox1.Items2")});
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage6);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label57);
            this.tabPage1.Controls.Add(this.txt_AccessPassword);
            this.tabPage1.Controls.Add(this.btn_SelectDB);
            this.tabPage1.Controls.Add(this.txt_DBPath);
            this.tabPage1.Controls.Add(this.chk_useDefaultDB);
            this.tabPage1.Controls.Add(this.btnBak);
            this.tabPage1.Controls.Add(this.label54);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label57
            // 
            resources.ApplyResources(this.label57, "label57");
            this.label57.Name = "label57";
            // 
            // txt_AccessPassword
            // 
            this.txt_AccessPassword.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txt_AccessPassword, "txt_AccessPassword");
            this.txt_AccessPassword.Name = "txt_AccessPassword";
            // 
            // btn_SelectDB
            // 
            resources.ApplyResources(this.btn_SelectDB, "btn_SelectDB");
            this.btn_SelectDB.Name = "btn_SelectDB";
            this.btn_SelectDB.UseVisualStyleBackColor = true;
            this.btn_SelectDB.Click += new System.EventHandler(this.btn_SelectDB_Click);
            // 
            // txt_DBPath
            // 
            resources.ApplyResources(this.txt_DBPath, "txt_DBPath");
            this.txt_DBPath.Name = "txt_DBPath";
            this.txt_DBPath.ReadOnly = true;
            // 
            // chk_useDefaultDB
            // 
            resources.ApplyResources(this.chk_useDefaultDB, "chk_useDefaultDB");
            this.chk_useDefaultDB.Name = "chk_useDefaultDB";
            this.chk_useDefaultDB.UseVisualStyleBackColor = true;
            this.chk_useDefaultDB.CheckedChanged += new System.EventHandler(this.chk_useDefaultDB_CheckedChanged);
            // 
            // btnBak
            // 
            resources.ApplyResources(this.btnBak, "btnBak");
            this.btnBak.Name = "btnBak";
            this.btnBak.UseVisualStyleBackColor = true;
            this.btnBak.Click += new System.EventHandler(this.btnBak_Click);
            // 
            // label54
            // 
            resources.ApplyResources(this.label54, "label54");
            this.label54.Name = "label54";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btn_Attach);
            this.tabPage2.Controls.Add(this.btnTest);
            this.tabPage2.Controls.Add(this.cmb_Logo_type);
            this.tabPage2.Controls.Add(this.txt_Password);
            this.tabPage2.Controls.Add(this.txt_UserName);
            this.tabPage2.Controls.Add(this.txt_Data_Name);
            this.tabPage2.Controls.Add(this.txt_SQL_Name);
            this.tabPage2.Controls.Add(this.label61);
            this.tabPage2.Controls.Add(this.label63);
            this.tabPage2.Controls.Add(this.label64);
            this.tabPage2.Controls.Add(this.label66);
            this.tabPage2.Controls.Add(this.label67);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btn_Attach
            // 
            resources.ApplyResources(this.btn_Attach, "btn_Attach");
            this.btn_Attach.Name = "btn_Attach";
            this.btn_Attach.UseVisualStyleBackColor = true;
            this.btn_Attach.Click += new System.EventHandler(this.btn_Attach_Click);
            // 
            // btnTest
            // 
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // cmb_Logo_type
            // 
            this.cmb_Logo_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Logo_type.FormattingEnabled = true;
            this.cmb_Logo_type.Items.AddRange(new object[] {
            resources.GetString("cmb_Logo_type.Items"),
            resources.GetString("cmb_Logo_type.Items1")});
            resources.ApplyResources(this.cmb_Logo_type, "cmb_Logo_type");
            this.cmb_Logo_type.Name = "cmb_Logo_type";
            this.cmb_Logo_type.SelectedIndexChanged += new System.EventHandler(this.cmb_Logo_type_SelectedIndexChanged);
            // 
            // txt_Password
            // 
            resources.ApplyResources(this.txt_Password, "txt_Password");
            this.txt_Password.Name = "txt_Password";
            // 
            // txt_UserName
            // 
            resources.ApplyResources(this.txt_UserName, "txt_UserName");
            this.txt_UserName.Name = "txt_UserName";
            // 
            // txt_Data_Name
            // 
            resources.ApplyResources(this.txt_Data_Name, "txt_Data_Name");
            this.txt_Data_Name.Name = "txt_Data_Name";
            // 
            // txt_SQL_Name
            // 
            resources.ApplyResources(this.txt_SQL_Name, "txt_SQL_Name");
            this.txt_SQL_Name.Name = "txt_SQL_Name";
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.Name = "label61";
            // 
            // label63
            // 
            resources.ApplyResources(this.label63, "label63");
            this.label63.Name = "label63";
            // 
            // label64
            // 
            resources.ApplyResources(this.label64, "label64");
            this.label64.Name = "label64";
            // 
            // label66
            // 
            resources.ApplyResources(this.label66, "label66");
            this.label66.Name = "label66";
            // 
            // label67
            // 
            resources.ApplyResources(this.label67, "label67");
            this.label67.Name = "label67";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.label56);
            this.tabPage6.Controls.Add(this.button2);
            this.tabPage6.Controls.Add(this.txt_SSCEPath);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // label56
            // 
            resources.ApplyResources(this.label56, "label56");
            this.label56.Name = "label56";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txt_SSCEPath
            // 
            resources.ApplyResources(this.txt_SSCEPath, "txt_SSCEPath");
            this.txt_SSCEPath.Name = "txt_SSCEPath";
            this.txt_SSCEPath.ReadOnly = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.chk_logclear);
            this.groupBox5.Controls.Add(this.chk_restore);
            this.groupBox5.Controls.Add(this.chk_Alarm);
            this.groupBox5.Controls.Add(this.btn_DBInit);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // chk_logclear
            // 
            resources.ApplyResources(this.chk_logclear, "chk_logclear");
            this.chk_logclear.Name = "chk_logclear";
            this.chk_logclear.UseVisualStyleBackColor = true;
            this.chk_logclear.CheckedChanged += new System.EventHandler(this.chk_Alarm_CheckedChanged);
            // 
            // chk_restore
            // 
            resources.ApplyResources(this.chk_restore, "chk_restore");
            this.chk_restore.Name = "chk_restore";
            this.chk_restore.UseVisualStyleBackColor = true;
            this.chk_restore.CheckedChanged += new System.EventHandler(this.chk_Alarm_CheckedChanged);
            // 
            // chk_Alarm
            // 
            resources.ApplyResources(this.chk_Alarm, "chk_Alarm");
            this.chk_Alarm.Name = "chk_Alarm";
            this.chk_Alarm.UseVisualStyleBackColor = true;
            this.chk_Alarm.CheckedChanged += new System.EventHandler(this.chk_Alarm_CheckedChanged);
            // 
            // btn_DBInit
            // 
            resources.ApplyResources(this.btn_DBInit, "btn_DBInit");
            this.btn_DBInit.Name = "btn_DBInit";
            this.btn_DBInit.UseVisualStyleBackColor = true;
            this.btn_DBInit.Click += new System.EventHandler(this.btn_DBInit_Click);
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // P1
            // 
            this.P1.Controls.Add(this.chk_AlarmShow);
            this.P1.Controls.Add(this.chk_DevOffLineAlarm);
            this.P1.Controls.Add(this.chk_updatedevtodb);
            this.P1.Controls.Add(this.chk_EnEarlyWarning);
            this.P1.Controls.Add(this.chk_ShowErrorDlg);
            this.P1.Controls.Add(this.btn_ClearMap);
            this.P1.Controls.Add(this.chk_AutoDownload);
            this.P1.Controls.Add(this.groupBox3);
            this.P1.Controls.Add(this.label29);
            this.P1.Controls.Add(this.chk_AutoRun);
            this.P1.Controls.Add(this.chk_AutoScan);
            this.P1.Controls.Add(this.cmb_Language);
            this.P1.Controls.Add(this.pic_Map);
            this.P1.Controls.Add(this.num_AEM);
            this.P1.Controls.Add(this.label16);
            this.P1.Controls.Add(this.label17);
            this.P1.Controls.Add(this.chk_EnableRemote);
            this.P1.Controls.Add(this.num_AEH);
            this.P1.Controls.Add(this.num_CEM);
            this.P1.Controls.Add(this.label14);
            this.P1.Controls.Add(this.label15);
            this.P1.Controls.Add(this.num_CEH);
            this.P1.Controls.Add(this.num_ASM);
            this.P1.Controls.Add(this.label12);
            this.P1.Controls.Add(this.label13);
            this.P1.Controls.Add(this.num_ASH);
            this.P1.Controls.Add(this.num_CSM);
            this.P1.Controls.Add(this.label11);
            this.P1.Controls.Add(this.label82);
            this.P1.Controls.Add(this.label81);
            this.P1.Controls.Add(this.label10);
            this.P1.Controls.Add(this.num_CSH);
            this.P1.Controls.Add(this.chk_OpenCheckout);
            this.P1.Controls.Add(this.chk_SettingCheckout);
            this.P1.Controls.Add(this.label8);
            this.P1.Controls.Add(this.label7);
            this.P1.Controls.Add(this.txt_Sound);
            this.P1.Controls.Add(this.label6);
            this.P1.Controls.Add(this.btn_SelectSound);
            this.P1.Controls.Add(this.label4);
            this.P1.Controls.Add(this.txt_Name);
            this.P1.Controls.Add(this.label3);
            this.P1.Controls.Add(this.label2);
            this.P1.Controls.Add(this.btn_SelectPic);
            this.P1.Controls.Add(this.label18);
            resources.ApplyResources(this.P1, "P1");
            this.P1.Name = "P1";
            // 
            // chk_AlarmShow
            // 
            resources.ApplyResources(this.chk_AlarmShow, "chk_AlarmShow");
            this.chk_AlarmShow.Name = "chk_AlarmShow";
            this.chk_AlarmShow.UseVisualStyleBackColor = true;
            // 
            // chk_DevOffLineAlarm
            // 
            resources.ApplyResources(this.chk_DevOffLineAlarm, "chk_DevOffLineAlarm");
            this.chk_DevOffLineAlarm.Name = "chk_DevOffLineAlarm";
            this.chk_DevOffLineAlarm.UseVisualStyleBackColor = true;
            // 
            // chk_updatedevtodb
            // 
            resources.ApplyResources(this.chk_updatedevtodb, "chk_updatedevtodb");
            this.chk_updatedevtodb.Name = "chk_updatedevtodb";
            this.chk_updatedevtodb.UseVisualStyleBackColor = true;
            // 
            // chk_EnEarlyWarning
            // 
            resources.ApplyResources(this.chk_EnEarlyWarning, "chk_EnEarlyWarning");
            this.chk_EnEarlyWarning.Name = "chk_EnEarlyWarning";
            this.chk_EnEarlyWarning.UseVisualStyleBackColor = true;
            this.chk_EnEarlyWarning.Click += new System.EventHandler(this.chk_ShowErrorDlg_Click);
            // 
            // chk_ShowErrorDlg
            // 
            resources.ApplyResources(this.chk_ShowErrorDlg, "chk_ShowErrorDlg");
            this.chk_ShowErrorDlg.Name = "chk_ShowErrorDlg";
            this.chk_ShowErrorDlg.UseVisualStyleBackColor = true;
            this.chk_ShowErrorDlg.Click += new System.EventHandler(this.chk_ShowErrorDlg_Click);
            // 
            // btn_ClearMap
            // 
            resources.ApplyResources(this.btn_ClearMap, "btn_ClearMap");
            this.btn_ClearMap.Name = "btn_ClearMap";
            this.btn_ClearMap.UseVisualStyleBackColor = true;
            this.btn_ClearMap.Click += new System.EventHandler(this.btn_ClearMap_Click);
            // 
            // chk_AutoDownload
            // 
            resources.ApplyResources(this.chk_AutoDownload, "chk_AutoDownload");
            this.chk_AutoDownload.Name = "chk_AutoDownload";
            this.chk_AutoDownload.UseVisualStyleBackColor = true;
            this.chk_AutoDownload.Click += new System.EventHandler(this.chk_AutoDownload_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lab_SenErrCol);
            this.groupBox3.Controls.Add(this.lab_OffLine);
            this.groupBox3.Controls.Add(this.lab_Alarm);
            this.groupBox3.Controls.Add(this.lab_Normal);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // lab_SenErrCol
            // 
            this.lab_SenErrCol.BackColor = System.Drawing.Color.SkyBlue;
            this.lab_SenErrCol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lab_SenErrCol, "lab_SenErrCol");
            this.lab_SenErrCol.Name = "lab_SenErrCol";
            this.lab_SenErrCol.Click += new System.EventHandler(this.lab_OffLine_Click);
            // 
            // lab_OffLine
            // 
            this.lab_OffLine.BackColor = System.Drawing.Color.Gainsboro;
            this.lab_OffLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lab_OffLine, "lab_OffLine");
            this.lab_OffLine.Name = "lab_OffLine";
            this.lab_OffLine.Click += new System.EventHandler(this.lab_OffLine_Click);
            // 
            // lab_Alarm
            // 
            this.lab_Alarm.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lab_Alarm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lab_Alarm, "lab_Alarm");
            this.lab_Alarm.Name = "lab_Alarm";
            this.lab_Alarm.Click += new System.EventHandler(this.lab_OffLine_Click);
            // 
            // lab_Normal
            // 
            this.lab_Normal.BackColor = System.Drawing.Color.Honeydew;
            this.lab_Normal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lab_Normal, "lab_Normal");
            this.lab_Normal.Name = "lab_Normal";
            this.lab_Normal.Click += new System.EventHandler(this.lab_OffLine_Click);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // chk_AutoRun
            // 
            resources.ApplyResources(this.chk_AutoRun, "chk_AutoRun");
            this.chk_AutoRun.Name = "chk_AutoRun";
            this.chk_AutoRun.UseVisualStyleBackColor = true;
            this.chk_AutoRun.CheckedChanged += new System.EventHandler(this.chk_AutoRun_CheckedChanged);
            this.chk_AutoRun.Click += new System.EventHandler(this.chk_AutoRun_Click);
            // 
            // chk_AutoScan
            // 
            resources.ApplyResources(this.chk_AutoScan, "chk_AutoScan");
            this.chk_AutoScan.Name = "chk_AutoScan";
            this.chk_AutoScan.UseVisualStyleBackColor = true;
            this.chk_AutoScan.Click += new System.EventHandler(this.chk_AutoScan_Click);
            // 
            // cmb_Language
            // 
            this.cmb_Language.FormattingEnabled = true;
            this.cmb_Language.Items.AddRange(new object[] {
            resources.GetString("cmb_Language.Items"),
            resources.GetString("cmb_Language.Items1")});
            resources.ApplyResources(this.cmb_Language, "cmb_Language");
            this.cmb_Language.Name = "cmb_Language";
            // 
            // pic_Map
            // 
            this.pic_Map.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pic_Map, "pic_Map");
            this.pic_Map.Name = "pic_Map";
            this.pic_Map.TabStop = false;
            // 
            // num_AEM
            // 
            resources.ApplyResources(this.num_AEM, "num_AEM");
            this.num_AEM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.num_AEM.Name = "num_AEM";
            this.num_AEM.Value = new decimal(new int[] {
            59,
            0,
            0,
            0});
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // chk_EnableRemote
            // 
            resources.ApplyResources(this.chk_EnableRemote, "chk_EnableRemote");
            this.chk_EnableRemote.Name = "chk_EnableRemote";
            this.chk_EnableRemote.UseVisualStyleBackColor = true;
            // 
            // num_AEH
            // 
            resources.ApplyResources(this.num_AEH, "num_AEH");
            this.num_AEH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.num_AEH.Name = "num_AEH";
            this.num_AEH.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            // 
            // num_CEM
            // 
            resources.ApplyResources(this.num_CEM, "num_CEM");
            this.num_CEM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.num_CEM.Name = "num_CEM";
            this.num_CEM.Value = new decimal(new int[] {
            59,
            0,
            0,
            0});
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // num_CEH
            // 
            resources.ApplyResources(this.num_CEH, "num_CEH");
            this.num_CEH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.num_CEH.Name = "num_CEH";
            this.num_CEH.Value = new decimal(new int[] {
            23,
            0,
            0,
            0});
            // 
            // num_ASM
            // 
            resources.ApplyResources(this.num_ASM, "num_ASM");
            this.num_ASM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.num_ASM.Name = "num_ASM";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // num_ASH
            // 
            resources.ApplyResources(this.num_ASH, "num_ASH");
            this.num_ASH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.num_ASH.Name = "num_ASH";
            // 
            // num_CSM
            // 
            resources.ApplyResources(this.num_CSM, "num_CSM");
            this.num_CSM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.num_CSM.Name = "num_CSM";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label82
            // 
            resources.ApplyResources(this.label82, "label82");
            this.label82.Name = "label82";
            // 
            // label81
            // 
            resources.ApplyResources(this.label81, "label81");
            this.label81.Name = "label81";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // num_CSH
            // 
            resources.ApplyResources(this.num_CSH, "num_CSH");
            this.num_CSH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.num_CSH.Name = "num_CSH";
            this.num_CSH.Tag = "/";
            // 
            // chk_OpenCheckout
            // 
            resources.ApplyResources(this.chk_OpenCheckout, "chk_OpenCheckout");
            this.chk_OpenCheckout.Name = "chk_OpenCheckout";
            this.chk_OpenCheckout.UseVisualStyleBackColor = true;
            // 
            // chk_SettingCheckout
            // 
            resources.ApplyResources(this.chk_SettingCheckout, "chk_SettingCheckout");
            this.chk_SettingCheckout.Name = "chk_SettingCheckout";
            this.chk_SettingCheckout.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txt_Sound
            // 
            resources.ApplyResources(this.txt_Sound, "txt_Sound");
            this.txt_Sound.Name = "txt_Sound";
            this.txt_Sound.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btn_SelectSound
            // 
            resources.ApplyResources(this.btn_SelectSound, "btn_SelectSound");
            this.btn_SelectSound.Name = "btn_SelectSound";
            this.btn_SelectSound.UseVisualStyleBackColor = true;
            this.btn_SelectSound.Click += new System.EventHandler(this.btn_SelectSound_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txt_Name
            // 
            resources.ApplyResources(this.txt_Name, "txt_Name");
            this.txt_Name.Name = "txt_Name";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btn_SelectPic
            // 
            resources.ApplyResources(this.btn_SelectPic, "btn_SelectPic");
            this.btn_SelectPic.Name = "btn_SelectPic";
            this.btn_SelectPic.UseVisualStyleBackColor = true;
            this.btn_SelectPic.Click += new System.EventHandler(this.btn_SelectPic_Click);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label72
            // 
            resources.ApplyResources(this.label72, "label72");
            this.label72.Name = "label72";
            // 
            // label73
            // 
            resources.ApplyResources(this.label73, "label73");
            this.label73.Name = "label73";
            // 
            // label71
            // 
            resources.ApplyResources(this.label71, "label71");
            this.label71.Name = "label71";
            // 
            // label70
            // 
            resources.ApplyResources(this.label70, "label70");
            this.label70.Name = "label70";
            // 
            // num_AlarmFeq
            // 
            resources.ApplyResources(this.num_AlarmFeq, "num_AlarmFeq");
            this.num_AlarmFeq.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.num_AlarmFeq.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_AlarmFeq.Name = "num_AlarmFeq";
            this.num_AlarmFeq.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // num_Freq
            // 
            resources.ApplyResources(this.num_Freq, "num_Freq");
            this.num_Freq.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.num_Freq.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Freq.Name = "num_Freq";
            this.num_Freq.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // btn_ChanePass
            // 
            resources.ApplyResources(this.btn_ChanePass, "btn_ChanePass");
            this.btn_ChanePass.Name = "btn_ChanePass";
            this.btn_ChanePass.UseVisualStyleBackColor = true;
            this.btn_ChanePass.Click += new System.EventHandler(this.btn_ChanePass_Click);
            // 
            // P4
            // 
            this.P4.Controls.Add(this.label42);
            this.P4.Controls.Add(this.groupBox1);
            this.P4.Controls.Add(this.groupBox2);
            this.P4.Controls.Add(this.label22);
            resources.ApplyResources(this.P4, "P4");
            this.P4.Name = "P4";
            // 
            // label42
            // 
            this.label42.BackColor = System.Drawing.Color.DarkSlateGray;
            this.label42.ForeColor = System.Drawing.Color.White;
            this.label42.Image = global::EasyMonitor.Properties.Resources._00156;
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txt_RemoteIP);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.num_PageCount);
            this.groupBox1.Controls.Add(this.num_RemotePort);
            this.groupBox1.Controls.Add(this.num_WebPort);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.chk_EnableWeb);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txt_RemoteIP
            // 
            this.txt_RemoteIP.BackColor = System.Drawing.Color.White;
            this.txt_RemoteIP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txt_RemoteIP, "txt_RemoteIP");
            this.txt_RemoteIP.Name = "txt_RemoteIP";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // num_PageCount
            // 
            resources.ApplyResources(this.num_PageCount, "num_PageCount");
            this.num_PageCount.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_PageCount.Name = "num_PageCount";
            this.num_PageCount.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // num_RemotePort
            // 
            resources.ApplyResources(this.num_RemotePort, "num_RemotePort");
            this.num_RemotePort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_RemotePort.Name = "num_RemotePort";
            this.num_RemotePort.Value = new decimal(new int[] {
            999,
            0,
            0,
            0});
            // 
            // num_WebPort
            // 
            resources.ApplyResources(this.num_WebPort, "num_WebPort");
            this.num_WebPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_WebPort.Name = "num_WebPort";
            this.num_WebPort.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // chk_EnableWeb
            // 
            resources.ApplyResources(this.chk_EnableWeb, "chk_EnableWeb");
            this.chk_EnableWeb.Name = "chk_EnableWeb";
            this.chk_EnableWeb.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chk_SSL);
            this.groupBox2.Controls.Add(this.chk_DefaultAccount);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.txtmailaddress);
            this.groupBox2.Controls.Add(this.num_smtpaddress);
            this.groupBox2.Controls.Add(this.btn_testemail);
            this.groupBox2.Controls.Add(this.txt_mailpassword);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.txt_smtp);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.label40);
            this.groupBox2.Controls.Add(this.txt_email);
            this.groupBox2.Controls.Add(this.label41);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // chk_SSL
            // 
            resources.ApplyResources(this.chk_SSL, "chk_SSL");
            this.chk_SSL.Name = "chk_SSL";
            this.chk_SSL.UseVisualStyleBackColor = true;
            // 
            // chk_DefaultAccount
            // 
            resources.ApplyResources(this.chk_DefaultAccount, "chk_DefaultAccount");
            this.chk_DefaultAccount.Name = "chk_DefaultAccount";
            this.chk_DefaultAccount.UseVisualStyleBackColor = true;
            this.chk_DefaultAccount.CheckedChanged += new System.EventHandler(this.chk_DefaultAccount_CheckedChanged);
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.ForeColor = System.Drawing.Color.Black;
            this.label31.Name = "label31";
            // 
            // txtmailaddress
            // 
            this.txtmailaddress.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtmailaddress, "txtmailaddress");
            this.txtmailaddress.Name = "txtmailaddress";
            // 
            // num_smtpaddress
            // 
            resources.ApplyResources(this.num_smtpaddress, "num_smtpaddress");
            this.num_smtpaddress.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_smtpaddress.Name = "num_smtpaddress";
            this.num_smtpaddress.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // btn_testemail
            // 
            resources.ApplyResources(this.btn_testemail, "btn_testemail");
            this.btn_testemail.Name = "btn_testemail";
            this.btn_testemail.UseVisualStyleBackColor = true;
            this.btn_testemail.Click += new System.EventHandler(this.btn_testemail_Click);
            // 
            // txt_mailpassword
            // 
            this.txt_mailpassword.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txt_mailpassword, "txt_mailpassword");
            this.txt_mailpassword.Name = "txt_mailpassword";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.ForeColor = System.Drawing.Color.Black;
            this.label32.Name = "label32";
            // 
            // txt_smtp
            // 
            this.txt_smtp.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txt_smtp, "txt_smtp");
            this.txt_smtp.Name = "txt_smtp";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.ForeColor = System.Drawing.Color.Black;
            this.label33.Name = "label33";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.ForeColor = System.Drawing.Color.Black;
            this.label40.Name = "label40";
            // 
            // txt_email
            // 
            this.txt_email.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txt_email, "txt_email");
            this.txt_email.Name = "txt_email";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.ForeColor = System.Drawing.Color.Black;
            this.label41.Name = "label41";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.ForeColor = System.Drawing.Color.Red;
            this.label22.Name = "label22";
            // 
            // P5
            // 
            this.P5.Controls.Add(this.btn_Edit);
            this.P5.Controls.Add(this.btn_New);
            this.P5.Controls.Add(this.btn_Save);
            this.P5.Controls.Add(this.btn_Delete);
            this.P5.Controls.Add(this.treeView2);
            this.P5.Controls.Add(this.listView1);
            this.P5.Controls.Add(this.btn_ChanePass);
            resources.ApplyResources(this.P5, "P5");
            this.P5.Name = "P5";
            this.P5.Tag = "5";
            // 
            // btn_Edit
            // 
            resources.ApplyResources(this.btn_Edit, "btn_Edit");
            this.btn_Edit.Image = global::EasyMonitor.Properties.Resources._00162;
            this.btn_Edit.Name = "btn_Edit";
            this.btn_Edit.UseVisualStyleBackColor = true;
            this.btn_Edit.Click += new System.EventHandler(this.btn_Edit_Click);
            // 
            // btn_New
            // 
            resources.ApplyResources(this.btn_New, "btn_New");
            this.btn_New.Image = global::EasyMonitor.Properties.Resources._00018;
            this.btn_New.Name = "btn_New";
            this.btn_New.UseVisualStyleBackColor = true;
            this.btn_New.Click += new System.EventHandler(this.btn_New_Click);
            // 
            // btn_Save
            // 
            resources.ApplyResources(this.btn_Save, "btn_Save");
            this.btn_Save.Image = global::EasyMonitor.Properties.Resources._06677;
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Delete
            // 
            resources.ApplyResources(this.btn_Delete, "btn_Delete");
            this.btn_Delete.Image = global::EasyMonitor.Properties.Resources._01564;
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.UseVisualStyleBackColor = true;
            this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
            // 
            // treeView2
            // 
            this.treeView2.HideSelection = false;
            resources.ApplyResources(this.treeView2, "treeView2");
            this.treeView2.ImageList = this.imageList1;
            this.treeView2.Name = "treeView2";
            this.treeView2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterSelect);
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.HideSelection = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.SmallIcon;
            // 
            // P6
            // 
            this.P6.Controls.Add(this.numericUpDown1);
            this.P6.Controls.Add(this.lst_DisplayItem);
            this.P6.Controls.Add(this.btn_All);
            this.P6.Controls.Add(this.btn_Xor);
            this.P6.Controls.Add(this.btn_Not);
            resources.ApplyResources(this.P6, "P6");
            this.P6.Name = "P6";
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // lst_DisplayItem
            // 
            this.lst_DisplayItem.CheckBoxes = true;
            this.lst_DisplayItem.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lst_DisplayItem.FullRowSelect = true;
            this.lst_DisplayItem.GridLines = true;
            this.lst_DisplayItem.HideSelection = false;
            this.lst_DisplayItem.LabelEdit = true;
            resources.ApplyResources(this.lst_DisplayItem, "lst_DisplayItem");
            this.lst_DisplayItem.Name = "lst_DisplayItem";
            this.lst_DisplayItem.UseCompatibleStateImageBehavior = false;
            this.lst_DisplayItem.View = System.Windows.Forms.View.Details;
            this.lst_DisplayItem.Click += new System.EventHandler(this.lst_DisplayItem_Click);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // btn_All
            // 
            resources.ApplyResources(this.btn_All, "btn_All");
            this.btn_All.Name = "btn_All";
            this.btn_All.UseVisualStyleBackColor = true;
            this.btn_All.Click += new System.EventHandler(this.btn_All_Click);
            // 
            // btn_Xor
            // 
            resources.ApplyResources(this.btn_Xor, "btn_Xor");
            this.btn_Xor.Name = "btn_Xor";
            this.btn_Xor.UseVisualStyleBackColor = true;
            this.btn_Xor.Click += new System.EventHandler(this.btn_Xor_Click);
            // 
            // btn_Not
            // 
            resources.ApplyResources(this.btn_Not, "btn_Not");
            this.btn_Not.Name = "btn_Not";
            this.btn_Not.UseVisualStyleBackColor = true;
            this.btn_Not.Click += new System.EventHandler(this.btn_Not_Click);
            // 
            // P7
            // 
            this.P7.Controls.Add(this.chk_SendSmsEN);
            this.P7.Controls.Add(this.chk_Relay2);
            this.P7.Controls.Add(this.chk_Relay1);
            this.P7.Controls.Add(this.groupBox6);
            this.P7.Controls.Add(this.chk_Beep);
            resources.ApplyResources(this.P7, "P7");
            this.P7.Name = "P7";
            // 
            // chk_SendSmsEN
            // 
            resources.ApplyResources(this.chk_SendSmsEN, "chk_SendSmsEN");
            this.chk_SendSmsEN.Name = "chk_SendSmsEN";
            this.chk_SendSmsEN.UseVisualStyleBackColor = true;
            this.chk_SendSmsEN.Click += new System.EventHandler(this.chk_SendSmsEN_Click);
            // 
            // chk_Relay2
            // 
            resources.ApplyResources(this.chk_Relay2, "chk_Relay2");
            this.chk_Relay2.Name = "chk_Relay2";
            this.chk_Relay2.UseVisualStyleBackColor = true;
            this.chk_Relay2.Click += new System.EventHandler(this.chk_Relay2_Click);
            // 
            // chk_Relay1
            // 
            resources.ApplyResources(this.chk_Relay1, "chk_Relay1");
            this.chk_Relay1.Name = "chk_Relay1";
            this.chk_Relay1.UseVisualStyleBackColor = true;
            this.chk_Relay1.Click += new System.EventHandler(this.chk_Relay1_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.Btn_NotSelTel);
            this.groupBox6.Controls.Add(this.Btn_NorSelTel);
            this.groupBox6.Controls.Add(this.Btn_SelAllTel);
            this.groupBox6.Controls.Add(this.Btn_DelTel);
            this.groupBox6.Controls.Add(this.Btn_AddTel);
            this.groupBox6.Controls.Add(this.lstTel);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // Btn_NotSelTel
            // 
            resources.ApplyResources(this.Btn_NotSelTel, "Btn_NotSelTel");
            this.Btn_NotSelTel.Name = "Btn_NotSelTel";
            this.Btn_NotSelTel.UseVisualStyleBackColor = true;
            this.Btn_NotSelTel.Click += new System.EventHandler(this.Btn_NotSelTel_Click);
            // 
            // Btn_NorSelTel
            // 
            resources.ApplyResources(this.Btn_NorSelTel, "Btn_NorSelTel");
            this.Btn_NorSelTel.Name = "Btn_NorSelTel";
            this.Btn_NorSelTel.UseVisualStyleBackColor = true;
            this.Btn_NorSelTel.Click += new System.EventHandler(this.Btn_NorSelTel_Click);
            // 
            // Btn_SelAllTel
            // 
            resources.ApplyResources(this.Btn_SelAllTel, "Btn_SelAllTel");
            this.Btn_SelAllTel.Name = "Btn_SelAllTel";
            this.Btn_SelAllTel.UseVisualStyleBackColor = true;
            this.Btn_SelAllTel.Click += new System.EventHandler(this.Btn_SelAllTel_Click);
            // 
            // Btn_DelTel
            // 
            this.Btn_DelTel.Image = global::EasyMonitor.Properties.Resources._01564;
            resources.ApplyResources(this.Btn_DelTel, "Btn_DelTel");
            this.Btn_DelTel.Name = "Btn_DelTel";
            this.Btn_DelTel.UseVisualStyleBackColor = true;
            this.Btn_DelTel.Click += new System.EventHandler(this.Btn_DelTel_Click);
            // 
            // Btn_AddTel
            // 
            this.Btn_AddTel.Image = global::EasyMonitor.Properties.Resources._00018;
            resources.ApplyResources(this.Btn_AddTel, "Btn_AddTel");
            this.Btn_AddTel.Name = "Btn_AddTel";
            this.Btn_AddTel.UseVisualStyleBackColor = true;
            this.Btn_AddTel.Click += new System.EventHandler(this.Btn_AddTel_Click);
            // 
            // lstTel
            // 
            this.lstTel.CheckBoxes = true;
            this.lstTel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10});
            this.lstTel.FullRowSelect = true;
            this.lstTel.GridLines = true;
            this.lstTel.HideSelection = false;
            resources.ApplyResources(this.lstTel, "lstTel");
            this.lstTel.Name = "lstTel";
            this.lstTel.SmallImageList = this.imageList1;
            this.lstTel.UseCompatibleStateImageBehavior = false;
            this.lstTel.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // columnHeader9
            // 
            resources.ApplyResources(this.columnHeader9, "columnHeader9");
            // 
            // columnHeader10
            // 
            resources.ApplyResources(this.columnHeader10, "columnHeader10");
            // 
            // chk_Beep
            // 
            resources.ApplyResources(this.chk_Beep, "chk_Beep");
            this.chk_Beep.Name = "chk_Beep";
            this.chk_Beep.UseVisualStyleBackColor = true;
            this.chk_Beep.Click += new System.EventHandler(this.chk_Beep_Click);
            // 
            // P8
            // 
            this.P8.Controls.Add(this.groupBox7);
            this.P8.Controls.Add(this.btn_reguploaduser);
            this.P8.Controls.Add(this.label65);
            this.P8.Controls.Add(this.label62);
            this.P8.Controls.Add(this.txt_UploadCode);
            this.P8.Controls.Add(this.label60);
            this.P8.Controls.Add(this.txt_QYID);
            this.P8.Controls.Add(this.num_UploadFrq);
            this.P8.Controls.Add(this.chk_EnableUplad);
            resources.ApplyResources(this.P8, "P8");
            this.P8.Name = "P8";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btn_PrintCode);
            this.groupBox7.Controls.Add(this.btn_SaveCode);
            this.groupBox7.Controls.Add(this.pictureBox1);
            this.groupBox7.Controls.Add(this.label59);
            this.groupBox7.Controls.Add(this.txt_InterfaceAddress);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // btn_PrintCode
            // 
            resources.ApplyResources(this.btn_PrintCode, "btn_PrintCode");
            this.btn_PrintCode.Name = "btn_PrintCode";
            this.btn_PrintCode.UseVisualStyleBackColor = true;
            this.btn_PrintCode.Click += new System.EventHandler(this.btn_PrintCode_Click);
            // 
            // btn_SaveCode
            // 
            resources.ApplyResources(this.btn_SaveCode, "btn_SaveCode");
            this.btn_SaveCode.Name = "btn_SaveCode";
            this.btn_SaveCode.UseVisualStyleBackColor = true;
            this.btn_SaveCode.Click += new System.EventHandler(this.btn_SaveCode_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            // 
            // txt_InterfaceAddress
            // 
            this.txt_InterfaceAddress.AcceptsTab = true;
            resources.ApplyResources(this.txt_InterfaceAddress, "txt_InterfaceAddress");
            this.txt_InterfaceAddress.Name = "txt_InterfaceAddress";
            // 
            // btn_reguploaduser
            // 
            resources.ApplyResources(this.btn_reguploaduser, "btn_reguploaduser");
            this.btn_reguploaduser.Name = "btn_reguploaduser";
            this.btn_reguploaduser.UseVisualStyleBackColor = true;
            this.btn_reguploaduser.Click += new System.EventHandler(this.btn_reguploaduser_Click);
            // 
            // label65
            // 
            resources.ApplyResources(this.label65, "label65");
            this.label65.Name = "label65";
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // txt_UploadCode
            // 
            resources.ApplyResources(this.txt_UploadCode, "txt_UploadCode");
            this.txt_UploadCode.Name = "txt_UploadCode";
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            // 
            // txt_QYID
            // 
            resources.ApplyResources(this.txt_QYID, "txt_QYID");
            this.txt_QYID.Name = "txt_QYID";
            // 
            // num_UploadFrq
            // 
            resources.ApplyResources(this.num_UploadFrq, "num_UploadFrq");
            this.num_UploadFrq.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.num_UploadFrq.Name = "num_UploadFrq";
            this.num_UploadFrq.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // chk_EnableUplad
            // 
            resources.ApplyResources(this.chk_EnableUplad, "chk_EnableUplad");
            this.chk_EnableUplad.Name = "chk_EnableUplad";
            this.chk_EnableUplad.UseVisualStyleBackColor = true;
            // 
            // PrintDoc
            // 
            this.PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDoc_PrintPage);
            // 
            // P9
            // 
            this.P9.Controls.Add(this.chk_DropLocation);
            this.P9.Controls.Add(this.label69);
            this.P9.Controls.Add(this.btn_DevReset);
            this.P9.Controls.Add(this.btn_EditNode);
            this.P9.Controls.Add(this.btn_DelNode);
            this.P9.Controls.Add(this.btn_NewNode);
            this.P9.Controls.Add(this.btn_SetPic);
            this.P9.Controls.Add(this.pictureBox2);
            this.P9.Controls.Add(this.treeView3);
            resources.ApplyResources(this.P9, "P9");
            this.P9.Name = "P9";
            // 
            // chk_DropLocation
            // 
            resources.ApplyResources(this.chk_DropLocation, "chk_DropLocation");
            this.chk_DropLocation.Name = "chk_DropLocation";
            this.chk_DropLocation.UseVisualStyleBackColor = true;
            // 
            // label69
            // 
            resources.ApplyResources(this.label69, "label69");
            this.label69.Name = "label69";
            // 
            // btn_DevReset
            // 
            resources.ApplyResources(this.btn_DevReset, "btn_DevReset");
            this.btn_DevReset.Name = "btn_DevReset";
            this.btn_DevReset.UseVisualStyleBackColor = true;
            this.btn_DevReset.Click += new System.EventHandler(this.btn_DevReset_Click);
            // 
            // btn_EditNode
            // 
            resources.ApplyResources(this.btn_EditNode, "btn_EditNode");
            this.btn_EditNode.Name = "btn_EditNode";
            this.btn_EditNode.UseVisualStyleBackColor = true;
            this.btn_EditNode.Click += new System.EventHandler(this.btn_EditNode_Click);
            // 
            // btn_DelNode
            // 
            resources.ApplyResources(this.btn_DelNode, "btn_DelNode");
            this.btn_DelNode.Name = "btn_DelNode";
            this.btn_DelNode.UseVisualStyleBackColor = true;
            this.btn_DelNode.Click += new System.EventHandler(this.btn_DelNode_Click);
            // 
            // btn_NewNode
            // 
            resources.ApplyResources(this.btn_NewNode, "btn_NewNode");
            this.btn_NewNode.Name = "btn_NewNode";
            this.btn_NewNode.UseVisualStyleBackColor = true;
            this.btn_NewNode.Click += new System.EventHandler(this.btn_NewNode_Click);
            // 
            // btn_SetPic
            // 
            resources.ApplyResources(this.btn_SetPic, "btn_SetPic");
            this.btn_SetPic.Name = "btn_SetPic";
            this.btn_SetPic.UseVisualStyleBackColor = true;
            this.btn_SetPic.Click += new System.EventHandler(this.btn_SetPic_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // treeView3
            // 
            this.treeView3.AllowDrop = true;
            this.treeView3.FullRowSelect = true;
            this.treeView3.HideSelection = false;
            resources.ApplyResources(this.treeView3, "treeView3");
            this.treeView3.ImageList = this.imageList1;
            this.treeView3.Name = "treeView3";
            this.treeView3.PathSeparator = " ";
            this.treeView3.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView3_ItemDrag);
            this.treeView3.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView3_AfterSelect);
            this.treeView3.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView3_DragDrop);
            this.treeView3.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView3_DragEnter);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // P10
            // 
            this.P10.Controls.Add(this.panel3);
            this.P10.Controls.Add(this.chk_EnableBAK);
            resources.ApplyResources(this.P10, "P10");
            this.P10.Name = "P10";
            this.P10.Tag = "10";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txt_Path);
            this.groupBox4.Controls.Add(this.rdo_Month);
            this.groupBox4.Controls.Add(this.chk_W7);
            this.groupBox4.Controls.Add(this.cmb_Second);
            this.groupBox4.Controls.Add(this.chk_W2);
            this.groupBox4.Controls.Add(this.rdo_Week);
            this.groupBox4.Controls.Add(this.chk_W1);
            this.groupBox4.Controls.Add(this.cmb_Minute);
            this.groupBox4.Controls.Add(this.chk_W3);
            this.groupBox4.Controls.Add(this.btn_selpath);
            this.groupBox4.Controls.Add(this.label80);
            this.groupBox4.Controls.Add(this.cmb_Hour);
            this.groupBox4.Controls.Add(this.chk_W4);
            this.groupBox4.Controls.Add(this.label74);
            this.groupBox4.Controls.Add(this.label79);
            this.groupBox4.Controls.Add(this.cmb_Day);
            this.groupBox4.Controls.Add(this.chk_W5);
            this.groupBox4.Controls.Add(this.label75);
            this.groupBox4.Controls.Add(this.label78);
            this.groupBox4.Controls.Add(this.label76);
            this.groupBox4.Controls.Add(this.chk_W6);
            this.groupBox4.Controls.Add(this.label77);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // txt_Path
            // 
            resources.ApplyResources(this.txt_Path, "txt_Path");
            this.txt_Path.Name = "txt_Path";
            // 
            // rdo_Month
            // 
            resources.ApplyResources(this.rdo_Month, "rdo_Month");
            this.rdo_Month.Checked = true;
            this.rdo_Month.Name = "rdo_Month";
            this.rdo_Month.TabStop = true;
            this.rdo_Month.UseVisualStyleBackColor = true;
            // 
            // chk_W7
            // 
            resources.ApplyResources(this.chk_W7, "chk_W7");
            this.chk_W7.Name = "chk_W7";
            this.chk_W7.UseVisualStyleBackColor = true;
            // 
            // cmb_Second
            // 
            this.cmb_Second.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Second.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_Second, "cmb_Second");
            this.cmb_Second.Name = "cmb_Second";
            // 
            // chk_W2
            // 
            resources.ApplyResources(this.chk_W2, "chk_W2");
            this.chk_W2.Name = "chk_W2";
            this.chk_W2.UseVisualStyleBackColor = true;
            // 
            // rdo_Week
            // 
            resources.ApplyResources(this.rdo_Week, "rdo_Week");
            this.rdo_Week.Name = "rdo_Week";
            this.rdo_Week.UseVisualStyleBackColor = true;
            // 
            // chk_W1
            // 
            resources.ApplyResources(this.chk_W1, "chk_W1");
            this.chk_W1.Name = "chk_W1";
            this.chk_W1.UseVisualStyleBackColor = true;
            // 
            // cmb_Minute
            // 
            this.cmb_Minute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Minute.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_Minute, "cmb_Minute");
            this.cmb_Minute.Name = "cmb_Minute";
            // 
            // chk_W3
            // 
            resources.ApplyResources(this.chk_W3, "chk_W3");
            this.chk_W3.Name = "chk_W3";
            this.chk_W3.UseVisualStyleBackColor = true;
            // 
            // btn_selpath
            // 
            resources.ApplyResources(this.btn_selpath, "btn_selpath");
            this.btn_selpath.Name = "btn_selpath";
            this.btn_selpath.UseVisualStyleBackColor = true;
            this.btn_selpath.Click += new System.EventHandler(this.btn_selpath_Click);
            // 
            // label80
            // 
            resources.ApplyResources(this.label80, "label80");
            this.label80.Name = "label80";
            // 
            // cmb_Hour
            // 
            this.cmb_Hour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Hour.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_Hour, "cmb_Hour");
            this.cmb_Hour.Name = "cmb_Hour";
            // 
            // chk_W4
            // 
            resources.ApplyResources(this.chk_W4, "chk_W4");
            this.chk_W4.Name = "chk_W4";
            this.chk_W4.UseVisualStyleBackColor = true;
            // 
            // label74
            // 
            resources.ApplyResources(this.label74, "label74");
            this.label74.Name = "label74";
            // 
            // label79
            // 
            resources.ApplyResources(this.label79, "label79");
            this.label79.Name = "label79";
            // 
            // cmb_Day
            // 
            this.cmb_Day.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Day.FormattingEnabled = true;
            resources.ApplyResources(this.cmb_Day, "cmb_Day");
            this.cmb_Day.Name = "cmb_Day";
            // 
            // chk_W5
            // 
            resources.ApplyResources(this.chk_W5, "chk_W5");
            this.chk_W5.Name = "chk_W5";
            this.chk_W5.UseVisualStyleBackColor = true;
            // 
            // label75
            // 
            resources.ApplyResources(this.label75, "label75");
            this.label75.Name = "label75";
            // 
            // label78
            // 
            resources.ApplyResources(this.label78, "label78");
            this.label78.Name = "label78";
            // 
            // label76
            // 
            resources.ApplyResources(this.label76, "label76");
            this.label76.Name = "label76";
            // 
            // chk_W6
            // 
            resources.ApplyResources(this.chk_W6, "chk_W6");
            this.chk_W6.Name = "chk_W6";
            this.chk_W6.UseVisualStyleBackColor = true;
            // 
            // label77
            // 
            resources.ApplyResources(this.label77, "label77");
            this.label77.Name = "label77";
            // 
            // chk_EnableBAK
            // 
            resources.ApplyResources(this.chk_EnableBAK, "chk_EnableBAK");
            this.chk_EnableBAK.Name = "chk_EnableBAK";
            this.chk_EnableBAK.UseVisualStyleBackColor = true;
            this.chk_EnableBAK.CheckedChanged += new System.EventHandler(this.chk_EnableBAK_CheckedChanged);
            // 
            // P11
            // 
            this.P11.Controls.Add(this.btn_alarm_delete);
            this.P11.Controls.Add(this.btn_alarm_edit);
            this.P11.Controls.Add(this.btn_alarm_save);
            this.P11.Controls.Add(this.groupBox9);
            this.P11.Controls.Add(this.groupBox8);
            this.P11.Controls.Add(this.txt_AlarmSetName);
            this.P11.Controls.Add(this.label53);
            this.P11.Controls.Add(this.lst_AlarmPresets);
            resources.ApplyResources(this.P11, "P11");
            this.P11.Name = "P11";
            // 
            // btn_alarm_delete
            // 
            resources.ApplyResources(this.btn_alarm_delete, "btn_alarm_delete");
            this.btn_alarm_delete.Name = "btn_alarm_delete";
            this.btn_alarm_delete.UseVisualStyleBackColor = true;
            this.btn_alarm_delete.Click += new System.EventHandler(this.btn_alarm_delete_Click);
            // 
            // btn_alarm_edit
            // 
            resources.ApplyResources(this.btn_alarm_edit, "btn_alarm_edit");
            this.btn_alarm_edit.Name = "btn_alarm_edit";
            this.btn_alarm_edit.UseVisualStyleBackColor = true;
            this.btn_alarm_edit.Click += new System.EventHandler(this.btn_alarm_edit_Click);
            // 
            // btn_alarm_save
            // 
            resources.ApplyResources(this.btn_alarm_save, "btn_alarm_save");
            this.btn_alarm_save.Name = "btn_alarm_save";
            this.btn_alarm_save.UseVisualStyleBackColor = true;
            this.btn_alarm_save.Click += new System.EventHandler(this.btn_alarm_save_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.num_HumiTop);
            this.groupBox9.Controls.Add(this.num_HumiBut);
            this.groupBox9.Controls.Add(this.label50);
            this.groupBox9.Controls.Add(this.chk_HumiTop);
            this.groupBox9.Controls.Add(this.label49);
            this.groupBox9.Controls.Add(this.chk_HumiBut);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // num_HumiTop
            // 
            this.num_HumiTop.BackColor = System.Drawing.Color.White;
            this.num_HumiTop.DecimalPlaces = 1;
            resources.ApplyResources(this.num_HumiTop, "num_HumiTop");
            this.num_HumiTop.Name = "num_HumiTop";
            this.num_HumiTop.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            // 
            // num_HumiBut
            // 
            this.num_HumiBut.BackColor = System.Drawing.Color.White;
            this.num_HumiBut.DecimalPlaces = 1;
            resources.ApplyResources(this.num_HumiBut, "num_HumiBut");
            this.num_HumiBut.Name = "num_HumiBut";
            this.num_HumiBut.Value = new decimal(new int[] {
            35,
            0,
            0,
            0});
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.BackColor = System.Drawing.Color.Transparent;
            this.label50.ForeColor = System.Drawing.Color.Black;
            this.label50.Name = "label50";
            // 
            // chk_HumiTop
            // 
            resources.ApplyResources(this.chk_HumiTop, "chk_HumiTop");
            this.chk_HumiTop.BackColor = System.Drawing.Color.Transparent;
            this.chk_HumiTop.ForeColor = System.Drawing.Color.Black;
            this.chk_HumiTop.Name = "chk_HumiTop";
            this.chk_HumiTop.UseVisualStyleBackColor = false;
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.BackColor = System.Drawing.Color.Transparent;
            this.label49.ForeColor = System.Drawing.Color.Black;
            this.label49.Name = "label49";
            // 
            // chk_HumiBut
            // 
            resources.ApplyResources(this.chk_HumiBut, "chk_HumiBut");
            this.chk_HumiBut.BackColor = System.Drawing.Color.Transparent;
            this.chk_HumiBut.ForeColor = System.Drawing.Color.Black;
            this.chk_HumiBut.Name = "chk_HumiBut";
            this.chk_HumiBut.UseVisualStyleBackColor = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.num_TempTop);
            this.groupBox8.Controls.Add(this.num_TempBut);
            this.groupBox8.Controls.Add(this.chk_TempTop);
            this.groupBox8.Controls.Add(this.label52);
            this.groupBox8.Controls.Add(this.label51);
            this.groupBox8.Controls.Add(this.chk_TempBut);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // num_TempTop
            // 
            this.num_TempTop.BackColor = System.Drawing.Color.White;
            this.num_TempTop.DecimalPlaces = 1;
            resources.ApplyResources(this.num_TempTop, "num_TempTop");
            this.num_TempTop.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.num_TempTop.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.num_TempTop.Name = "num_TempTop";
            this.num_TempTop.Value = new decimal(new int[] {
            35,
            0,
            0,
            0});
            // 
            // num_TempBut
            // 
            this.num_TempBut.BackColor = System.Drawing.Color.White;
            this.num_TempBut.DecimalPlaces = 1;
            resources.ApplyResources(this.num_TempBut, "num_TempBut");
            this.num_TempBut.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.num_TempBut.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.num_TempBut.Name = "num_TempBut";
            this.num_TempBut.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // chk_TempTop
            // 
            resources.ApplyResources(this.chk_TempTop, "chk_TempTop");
            this.chk_TempTop.BackColor = System.Drawing.Color.Transparent;
            this.chk_TempTop.ForeColor = System.Drawing.Color.Black;
            this.chk_TempTop.Name = "chk_TempTop";
            this.chk_TempTop.UseVisualStyleBackColor = false;
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.BackColor = System.Drawing.Color.Transparent;
            this.label52.ForeColor = System.Drawing.Color.Black;
            this.label52.Name = "label52";
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.BackColor = System.Drawing.Color.Transparent;
            this.label51.ForeColor = System.Drawing.Color.Black;
            this.label51.Name = "label51";
            // 
            // chk_TempBut
            // 
            resources.ApplyResources(this.chk_TempBut, "chk_TempBut");
            this.chk_TempBut.BackColor = System.Drawing.Color.Transparent;
            this.chk_TempBut.ForeColor = System.Drawing.Color.Black;
            this.chk_TempBut.Name = "chk_TempBut";
            this.chk_TempBut.UseVisualStyleBackColor = false;
            // 
            // txt_AlarmSetName
            // 
            resources.ApplyResources(this.txt_AlarmSetName, "txt_AlarmSetName");
            this.txt_AlarmSetName.Name = "txt_AlarmSetName";
            // 
            // label53
            // 
            resources.ApplyResources(this.label53, "label53");
            this.label53.BackColor = System.Drawing.Color.Transparent;
            this.label53.ForeColor = System.Drawing.Color.Black;
            this.label53.Name = "label53";
            // 
            // lst_AlarmPresets
            // 
            this.lst_AlarmPresets.CheckBoxes = true;
            this.lst_AlarmPresets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14});
            this.lst_AlarmPresets.FullRowSelect = true;
            this.lst_AlarmPresets.GridLines = true;
            this.lst_AlarmPresets.HideSelection = false;
            resources.ApplyResources(this.lst_AlarmPresets, "lst_AlarmPresets");
            this.lst_AlarmPresets.Name = "lst_AlarmPresets";
            this.lst_AlarmPresets.UseCompatibleStateImageBehavior = false;
            this.lst_AlarmPresets.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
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
            // columnHeader11
            // 
            resources.ApplyResources(this.columnHeader11, "columnHeader11");
            // 
            // columnHeader12
            // 
            resources.ApplyResources(this.columnHeader12, "columnHeader12");
            // 
            // columnHeader13
            // 
            resources.ApplyResources(this.columnHeader13, "columnHeader13");
            // 
            // columnHeader14
            // 
            resources.ApplyResources(this.columnHeader14, "columnHeader14");
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.DarkSlateGray;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Image = global::EasyMonitor.Properties.Resources._00156;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FrmConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.P6);
            this.Controls.Add(this.P10);
            this.Controls.Add(this.P2);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.label72);
            this.Controls.Add(this.label73);
            this.Controls.Add(this.label71);
            this.Controls.Add(this.label70);
            this.Controls.Add(this.num_AlarmFeq);
            this.Controls.Add(this.num_Freq);
            this.Controls.Add(this.P4);
            this.Controls.Add(this.P5);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.P9);
            this.Controls.Add(this.P1);
            this.Controls.Add(this.P3);
            this.Controls.Add(this.P11);
            this.Controls.Add(this.P7);
            this.Controls.Add(this.P8);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConfig";
            this.ShowInTaskbar = false;
            this.P2.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_WirelessTmr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_NET_Port)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ComTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AckTime)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.P3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Map)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AEM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AEH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CEM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CEH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ASM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ASH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CSM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CSH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AlarmFeq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Freq)).EndInit();
            this.P4.ResumeLayout(false);
            this.P4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_PageCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_RemotePort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_WebPort)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_smtpaddress)).EndInit();
            this.P5.ResumeLayout(false);
            this.P6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.P7.ResumeLayout(false);
            this.P7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.P8.ResumeLayout(false);
            this.P8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_UploadFrq)).EndInit();
            this.P9.ResumeLayout(false);
            this.P9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.P10.ResumeLayout(false);
            this.P10.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.P11.ResumeLayout(false);
            this.P11.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_HumiTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HumiBut)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_TempTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TempBut)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
