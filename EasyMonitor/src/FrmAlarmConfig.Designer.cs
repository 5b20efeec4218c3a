namespace EasyMonitor
{
    partial class FrmAlarmConfig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAlarmConfig));
            this.lstDev = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_SelAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_NorSel = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_NotSel = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Btn_SaveEmail = new System.Windows.Forms.Button();
            this.Btn_NotSel = new System.Windows.Forms.Button();
            this.Btn_NorSel = new System.Windows.Forms.Button();
            this.Btn_SelAll = new System.Windows.Forms.Button();
            this.Btn_DelEmail = new System.Windows.Forms.Button();
            this.Btn_AddEmail = new System.Windows.Forms.Button();
            this.lstEmail = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Btn_SaveTel = new System.Windows.Forms.Button();
            this.Btn_NotSelTel = new System.Windows.Forms.Button();
            this.Btn_NorSelTel = new System.Windows.Forms.Button();
            this.Btn_SelAllTel = new System.Windows.Forms.Button();
            this.Btn_DelTel = new System.Windows.Forms.Button();
            this.Btn_AddTel = new System.Windows.Forms.Button();
            this.lstTel = new System.Windows.Forms.ListView();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.But_Save = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_EmailContex = new System.Windows.Forms.TextBox();
            this.menu_Email = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_EmailDevName = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_EmailType = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_EmailAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_EmailLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_EmailAlarmType = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Emailrange = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_EmailAlarmValue = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_EmailTemp = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_EmailHumi = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_EmailSysitem = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_SmsContex = new System.Windows.Forms.TextBox();
            this.menu_SMS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_DevName = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_DevType = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_DevAddr = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_DevLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_AlarmType = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_smsRange = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_AlarmValue = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_TempValue = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_HumiValue = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_SysTime = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.num_HumiLevelValue = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_AlarmLevelName = new System.Windows.Forms.TextBox();
            this.btn_DeleteLevel = new System.Windows.Forms.Button();
            this.btn_AddAlarmLevel = new System.Windows.Forms.Button();
            this.num_TempLevelValue = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lsAlarmLevel = new System.Windows.Forms.ListView();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.menu_Email.SuspendLayout();
            this.menu_SMS.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_HumiLevelValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TempLevelValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lstDev
            // 
            resources.ApplyResources(this.lstDev, "lstDev");
            this.lstDev.CheckBoxes = true;
            this.lstDev.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lstDev.ContextMenuStrip = this.contextMenuStrip1;
            this.lstDev.FullRowSelect = true;
            this.lstDev.GridLines = true;
            this.lstDev.HideSelection = false;
            this.lstDev.Name = "lstDev";
            this.lstDev.SmallImageList = this.imageList1;
            this.lstDev.UseCompatibleStateImageBehavior = false;
            this.lstDev.View = System.Windows.Forms.View.Details;
            this.lstDev.SelectedIndexChanged += new System.EventHandler(this.lstDev_SelectedIndexChanged);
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
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_SelAll,
            this.menu_NorSel,
            this.menu_NotSel});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // menu_SelAll
            // 
            resources.ApplyResources(this.menu_SelAll, "menu_SelAll");
            this.menu_SelAll.Name = "menu_SelAll";
            this.menu_SelAll.Click += new System.EventHandler(this.menu_SelAll_Click);
            // 
            // menu_NorSel
            // 
            resources.ApplyResources(this.menu_NorSel, "menu_NorSel");
            this.menu_NorSel.Name = "menu_NorSel";
            this.menu_NorSel.Click += new System.EventHandler(this.menu_NorSel_Click);
            // 
            // menu_NotSel
            // 
            resources.ApplyResources(this.menu_NotSel, "menu_NotSel");
            this.menu_NotSel.Name = "menu_NotSel";
            this.menu_NotSel.Click += new System.EventHandler(this.menu_NotSel_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "03850.ico");
            this.imageList1.Images.SetKeyName(1, "00258.ico");
            this.imageList1.Images.SetKeyName(2, "00568.ico");
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.Btn_SaveEmail);
            this.groupBox1.Controls.Add(this.Btn_NotSel);
            this.groupBox1.Controls.Add(this.Btn_NorSel);
            this.groupBox1.Controls.Add(this.Btn_SelAll);
            this.groupBox1.Controls.Add(this.Btn_DelEmail);
            this.groupBox1.Controls.Add(this.Btn_AddEmail);
            this.groupBox1.Controls.Add(this.lstEmail);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // Btn_SaveEmail
            // 
            resources.ApplyResources(this.Btn_SaveEmail, "Btn_SaveEmail");
            this.Btn_SaveEmail.Image = global::EasyMonitor.Properties.Resources._06677;
            this.Btn_SaveEmail.Name = "Btn_SaveEmail";
            this.Btn_SaveEmail.UseVisualStyleBackColor = true;
            this.Btn_SaveEmail.Click += new System.EventHandler(this.Btn_SaveEmail_Click);
            // 
            // Btn_NotSel
            // 
            resources.ApplyResources(this.Btn_NotSel, "Btn_NotSel");
            this.Btn_NotSel.Name = "Btn_NotSel";
            this.Btn_NotSel.UseVisualStyleBackColor = true;
            this.Btn_NotSel.Click += new System.EventHandler(this.Btn_NotSel_Click);
            // 
            // Btn_NorSel
            // 
            resources.ApplyResources(this.Btn_NorSel, "Btn_NorSel");
            this.Btn_NorSel.Name = "Btn_NorSel";
            this.Btn_NorSel.UseVisualStyleBackColor = true;
            this.Btn_NorSel.Click += new System.EventHandler(this.Btn_NorSel_Click);
            // 
            // Btn_SelAll
            // 
            resources.ApplyResources(this.Btn_SelAll, "Btn_SelAll");
            this.Btn_SelAll.Name = "Btn_SelAll";
            this.Btn_SelAll.UseVisualStyleBackColor = true;
            this.Btn_SelAll.Click += new System.EventHandler(this.Btn_SelAll_Click);
            // 
            // Btn_DelEmail
            // 
            resources.ApplyResources(this.Btn_DelEmail, "Btn_DelEmail");
            this.Btn_DelEmail.Image = global::EasyMonitor.Properties.Resources._01564;
            this.Btn_DelEmail.Name = "Btn_DelEmail";
            this.Btn_DelEmail.UseVisualStyleBackColor = true;
            this.Btn_DelEmail.Click += new System.EventHandler(this.Btn_DelEmail_Click);
            // 
            // Btn_AddEmail
            // 
            resources.ApplyResources(this.Btn_AddEmail, "Btn_AddEmail");
            this.Btn_AddEmail.Image = global::EasyMonitor.Properties.Resources._00018;
            this.Btn_AddEmail.Name = "Btn_AddEmail";
            this.Btn_AddEmail.UseVisualStyleBackColor = true;
            this.Btn_AddEmail.Click += new System.EventHandler(this.Btn_AddEmail_Click);
            // 
            // lstEmail
            // 
            resources.ApplyResources(this.lstEmail, "lstEmail");
            this.lstEmail.CheckBoxes = true;
            this.lstEmail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader13,
            this.columnHeader6,
            this.columnHeader7});
            this.lstEmail.FullRowSelect = true;
            this.lstEmail.GridLines = true;
            this.lstEmail.HideSelection = false;
            this.lstEmail.Name = "lstEmail";
            this.lstEmail.SmallImageList = this.imageList1;
            this.lstEmail.UseCompatibleStateImageBehavior = false;
            this.lstEmail.View = System.Windows.Forms.View.Details;
            this.lstEmail.ItemActivate += new System.EventHandler(this.lstEmail_ItemActivate);
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader13
            // 
            resources.ApplyResources(this.columnHeader13, "columnHeader13");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.Btn_SaveTel);
            this.groupBox2.Controls.Add(this.Btn_NotSelTel);
            this.groupBox2.Controls.Add(this.Btn_NorSelTel);
            this.groupBox2.Controls.Add(this.Btn_SelAllTel);
            this.groupBox2.Controls.Add(this.Btn_DelTel);
            this.groupBox2.Controls.Add(this.Btn_AddTel);
            this.groupBox2.Controls.Add(this.lstTel);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // Btn_SaveTel
            // 
            resources.ApplyResources(this.Btn_SaveTel, "Btn_SaveTel");
            this.Btn_SaveTel.Image = global::EasyMonitor.Properties.Resources._06677;
            this.Btn_SaveTel.Name = "Btn_SaveTel";
            this.Btn_SaveTel.UseVisualStyleBackColor = true;
            this.Btn_SaveTel.Click += new System.EventHandler(this.Btn_SaveTel_Click);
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
            resources.ApplyResources(this.Btn_DelTel, "Btn_DelTel");
            this.Btn_DelTel.Image = global::EasyMonitor.Properties.Resources._01564;
            this.Btn_DelTel.Name = "Btn_DelTel";
            this.Btn_DelTel.UseVisualStyleBackColor = true;
            this.Btn_DelTel.Click += new System.EventHandler(this.Btn_DelTel_Click);
            // 
            // Btn_AddTel
            // 
            resources.ApplyResources(this.Btn_AddTel, "Btn_AddTel");
            this.Btn_AddTel.Image = global::EasyMonitor.Properties.Resources._00018;
            this.Btn_AddTel.Name = "Btn_AddTel";
            this.Btn_AddTel.UseVisualStyleBackColor = true;
            this.Btn_AddTel.Click += new System.EventHandler(this.Btn_AddTel_Click);
            // 
            // lstTel
            // 
            resources.ApplyResources(this.lstTel, "lstTel");
            this.lstTel.CheckBoxes = true;
            this.lstTel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader14,
            this.columnHeader9,
            this.columnHeader10});
            this.lstTel.FullRowSelect = true;
            this.lstTel.GridLines = true;
            this.lstTel.HideSelection = false;
            this.lstTel.Name = "lstTel";
            this.lstTel.SmallImageList = this.imageList1;
            this.lstTel.UseCompatibleStateImageBehavior = false;
            this.lstTel.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // columnHeader14
            // 
            resources.ApplyResources(this.columnHeader14, "columnHeader14");
            // 
            // columnHeader9
            // 
            resources.ApplyResources(this.columnHeader9, "columnHeader9");
            // 
            // columnHeader10
            // 
            resources.ApplyResources(this.columnHeader10, "columnHeader10");
            // 
            // Btn_OK
            // 
            resources.ApplyResources(this.Btn_OK, "Btn_OK");
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.UseVisualStyleBackColor = true;
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.But_Save);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.txt_EmailContex);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.txt_SmsContex);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // But_Save
            // 
            resources.ApplyResources(this.But_Save, "But_Save");
            this.But_Save.Name = "But_Save";
            this.But_Save.UseVisualStyleBackColor = true;
            this.But_Save.Click += new System.EventHandler(this.But_Save_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txt_EmailContex
            // 
            resources.ApplyResources(this.txt_EmailContex, "txt_EmailContex");
            this.txt_EmailContex.ContextMenuStrip = this.menu_Email;
            this.txt_EmailContex.Name = "txt_EmailContex";
            // 
            // menu_Email
            // 
            resources.ApplyResources(this.menu_Email, "menu_Email");
            this.menu_Email.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.menu_Email.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_EmailDevName,
            this.menu_EmailType,
            this.menu_EmailAddress,
            this.menu_EmailLocation,
            this.menu_EmailAlarmType,
            this.menu_Emailrange,
            this.menu_EmailAlarmValue,
            this.menu_EmailTemp,
            this.menu_EmailHumi,
            this.menu_EmailSysitem});
            this.menu_Email.Name = "menu_SMS";
            // 
            // menu_EmailDevName
            // 
            resources.ApplyResources(this.menu_EmailDevName, "menu_EmailDevName");
            this.menu_EmailDevName.Name = "menu_EmailDevName";
            this.menu_EmailDevName.Tag = "[DEVNAME]";
            this.menu_EmailDevName.Click += new System.EventHandler(this.menu_EmailDevName_Click);
            // 
            // menu_EmailType
            // 
            resources.ApplyResources(this.menu_EmailType, "menu_EmailType");
            this.menu_EmailType.Name = "menu_EmailType";
            this.menu_EmailType.Tag = "[DEVTYPE]";
            this.menu_EmailType.Click += new System.EventHandler(this.menu_EmailDevName_Click);
            // 
            // menu_EmailAddress
            // 
            resources.ApplyResources(this.menu_EmailAddress, "menu_EmailAddress");
            this.menu_EmailAddress.Name = "menu_EmailAddress";
            this.menu_EmailAddress.Tag = "[DEVADDRESS]";
            this.menu_EmailAddress.Click += new System.EventHandler(this.menu_EmailDevName_Click);
            // 
            // menu_EmailLocation
            // 
            resources.ApplyResources(this.menu_EmailLocation, "menu_EmailLocation");
            this.menu_EmailLocation.Name = "menu_EmailLocation";
            this.menu_EmailLocation.Tag = "[DEVLOC]";
            this.menu_EmailLocation.Click += new System.EventHandler(this.menu_EmailDevName_Click);
            // 
            // menu_EmailAlarmType
            // 
            resources.ApplyResources(this.menu_EmailAlarmType, "menu_EmailAlarmType");
            this.menu_EmailAlarmType.Name = "menu_EmailAlarmType";
            this.menu_EmailAlarmType.Tag = "[ALARMTYPE]";
            this.menu_EmailAlarmType.Click += new System.EventHandler(this.menu_EmailDevName_Click);
            // 
            // menu_Emailrange
            // 
            resources.ApplyResources(this.menu_Emailrange, "menu_Emailrange");
            this.menu_Emailrange.Name = "menu_Emailrange";
            this.menu_Emailrange.Tag = "[RANGE]";
            this.menu_Emailrange.Click += new System.EventHandler(this.menu_EmailDevName_Click);
            // 
            // menu_EmailAlarmValue
            // 
            resources.ApplyResources(this.menu_EmailAlarmValue, "menu_EmailAlarmValue");
            this.menu_EmailAlarmValue.Name = "menu_EmailAlarmValue";
            this.menu_EmailAlarmValue.Tag = "[ALARMVALUE]";
            this.menu_EmailAlarmValue.Click += new System.EventHandler(this.menu_EmailDevName_Click);
            // 
            // menu_EmailTemp
            // 
            resources.ApplyResources(this.menu_EmailTemp, "menu_EmailTemp");
            this.menu_EmailTemp.Name = "menu_EmailTemp";
            this.menu_EmailTemp.Tag = "[TEMPVALUE]";
            this.menu_EmailTemp.Click += new System.EventHandler(this.menu_EmailDevName_Click);
            // 
            // menu_EmailHumi
            // 
            resources.ApplyResources(this.menu_EmailHumi, "menu_EmailHumi");
            this.menu_EmailHumi.Name = "menu_EmailHumi";
            this.menu_EmailHumi.Tag = "[HUMIVALUE]";
            this.menu_EmailHumi.Click += new System.EventHandler(this.menu_EmailDevName_Click);
            // 
            // menu_EmailSysitem
            // 
            resources.ApplyResources(this.menu_EmailSysitem, "menu_EmailSysitem");
            this.menu_EmailSysitem.Name = "menu_EmailSysitem";
            this.menu_EmailSysitem.Tag = "[SYSTIME]";
            this.menu_EmailSysitem.Click += new System.EventHandler(this.menu_EmailDevName_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txt_SmsContex
            // 
            resources.ApplyResources(this.txt_SmsContex, "txt_SmsContex");
            this.txt_SmsContex.ContextMenuStrip = this.menu_SMS;
            this.txt_SmsContex.Name = "txt_SmsContex";
            // 
            // menu_SMS
            // 
            resources.ApplyResources(this.menu_SMS, "menu_SMS");
            this.menu_SMS.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.menu_SMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_DevName,
            this.menu_DevType,
            this.menu_DevAddr,
            this.menu_DevLocation,
            this.menu_AlarmType,
            this.menu_smsRange,
            this.menu_AlarmValue,
            this.menu_TempValue,
            this.menu_HumiValue,
            this.menu_SysTime});
            this.menu_SMS.Name = "menu_SMS";
            // 
            // menu_DevName
            // 
            resources.ApplyResources(this.menu_DevName, "menu_DevName");
            this.menu_DevName.Name = "menu_DevName";
            this.menu_DevName.Tag = "[DEVNAME]";
            this.menu_DevName.Click += new System.EventHandler(this.menu_DevName_Click_1);
            // 
            // menu_DevType
            // 
            resources.ApplyResources(this.menu_DevType, "menu_DevType");
            this.menu_DevType.Name = "menu_DevType";
            this.menu_DevType.Tag = "[DEVTYPE]";
            this.menu_DevType.Click += new System.EventHandler(this.menu_DevName_Click_1);
            // 
            // menu_DevAddr
            // 
            resources.ApplyResources(this.menu_DevAddr, "menu_DevAddr");
            this.menu_DevAddr.Name = "menu_DevAddr";
            this.menu_DevAddr.Tag = "[DEVADDRESS]";
            this.menu_DevAddr.Click += new System.EventHandler(this.menu_DevName_Click_1);
            // 
            // menu_DevLocation
            // 
            resources.ApplyResources(this.menu_DevLocation, "menu_DevLocation");
            this.menu_DevLocation.Name = "menu_DevLocation";
            this.menu_DevLocation.Tag = "[DEVLOC]";
            this.menu_DevLocation.Click += new System.EventHandler(this.menu_DevName_Click_1);
            // 
            // menu_AlarmType
            // 
            resources.ApplyResources(this.menu_AlarmType, "menu_AlarmType");
            this.menu_AlarmType.Name = "menu_AlarmType";
            this.menu_AlarmType.Tag = "[ALARMTYPE]";
            this.menu_AlarmType.Click += new System.EventHandler(this.menu_DevName_Click_1);
            // 
            // menu_smsRange
            // 
            resources.ApplyResources(this.menu_smsRange, "menu_smsRange");
            this.menu_smsRange.Name = "menu_smsRange";
            this.menu_smsRange.Tag = "[RANGE]";
            this.menu_smsRange.Click += new System.EventHandler(this.menu_DevName_Click_1);
            // 
            // menu_AlarmValue
            // 
            resources.ApplyResources(this.menu_AlarmValue, "menu_AlarmValue");
            this.menu_AlarmValue.Name = "menu_AlarmValue";
            this.menu_AlarmValue.Tag = "[ALARMVALUE]";
            this.menu_AlarmValue.Click += new System.EventHandler(this.menu_DevName_Click_1);
            // 
            // menu_TempValue
            // 
            resources.ApplyResources(this.menu_TempValue, "menu_TempValue");
            this.menu_TempValue.Name = "menu_TempValue";
            this.menu_TempValue.Tag = "[TEMPVALUE]";
            this.menu_TempValue.Click += new System.EventHandler(this.menu_DevName_Click_1);
            // 
            // menu_HumiValue
            // 
            resources.ApplyResources(this.menu_HumiValue, "menu_HumiValue");
            this.menu_HumiValue.Name = "menu_HumiValue";
            this.menu_HumiValue.Tag = "[HUMIVALUE]";
            this.menu_HumiValue.Click += new System.EventHandler(this.menu_DevName_Click_1);
            // 
            // menu_SysTime
            // 
            resources.ApplyResources(this.menu_SysTime, "menu_SysTime");
            this.menu_SysTime.Name = "menu_SysTime";
            this.menu_SysTime.Tag = "[SYSTIME]";
            this.menu_SysTime.Click += new System.EventHandler(this.menu_DevName_Click_1);
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.num_HumiLevelValue);
            this.tabPage3.Controls.Add(this.label6);
            this.tabPage3.Controls.Add(this.txt_AlarmLevelName);
            this.tabPage3.Controls.Add(this.btn_DeleteLevel);
            this.tabPage3.Controls.Add(this.btn_AddAlarmLevel);
            this.tabPage3.Controls.Add(this.num_TempLevelValue);
            this.tabPage3.Controls.Add(this.label5);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Controls.Add(this.lsAlarmLevel);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // num_HumiLevelValue
            // 
            resources.ApplyResources(this.num_HumiLevelValue, "num_HumiLevelValue");
            this.num_HumiLevelValue.DecimalPlaces = 1;
            this.num_HumiLevelValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_HumiLevelValue.Name = "num_HumiLevelValue";
            this.num_HumiLevelValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txt_AlarmLevelName
            // 
            resources.ApplyResources(this.txt_AlarmLevelName, "txt_AlarmLevelName");
            this.txt_AlarmLevelName.Name = "txt_AlarmLevelName";
            // 
            // btn_DeleteLevel
            // 
            resources.ApplyResources(this.btn_DeleteLevel, "btn_DeleteLevel");
            this.btn_DeleteLevel.Name = "btn_DeleteLevel";
            this.btn_DeleteLevel.UseVisualStyleBackColor = true;
            this.btn_DeleteLevel.Click += new System.EventHandler(this.btn_DeleteLevel_Click);
            // 
            // btn_AddAlarmLevel
            // 
            resources.ApplyResources(this.btn_AddAlarmLevel, "btn_AddAlarmLevel");
            this.btn_AddAlarmLevel.Name = "btn_AddAlarmLevel";
            this.btn_AddAlarmLevel.UseVisualStyleBackColor = true;
            this.btn_AddAlarmLevel.Click += new System.EventHandler(this.btn_AddAlarmLevel_Click);
            // 
            // num_TempLevelValue
            // 
            resources.ApplyResources(this.num_TempLevelValue, "num_TempLevelValue");
            this.num_TempLevelValue.DecimalPlaces = 1;
            this.num_TempLevelValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.num_TempLevelValue.Name = "num_TempLevelValue";
            this.num_TempLevelValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lsAlarmLevel
            // 
            resources.ApplyResources(this.lsAlarmLevel, "lsAlarmLevel");
            this.lsAlarmLevel.CheckBoxes = true;
            this.lsAlarmLevel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader15});
            this.lsAlarmLevel.FullRowSelect = true;
            this.lsAlarmLevel.GridLines = true;
            this.lsAlarmLevel.HideSelection = false;
            this.lsAlarmLevel.Name = "lsAlarmLevel";
            this.lsAlarmLevel.UseCompatibleStateImageBehavior = false;
            this.lsAlarmLevel.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader11
            // 
            resources.ApplyResources(this.columnHeader11, "columnHeader11");
            // 
            // columnHeader12
            // 
            resources.ApplyResources(this.columnHeader12, "columnHeader12");
            // 
            // columnHeader15
            // 
            resources.ApplyResources(this.columnHeader15, "columnHeader15");
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = global::EasyMonitor.Properties.Resources.top;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // FrmAlarmConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.lstDev);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAlarmConfig";
            this.ShowInTaskbar = false;
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.menu_Email.ResumeLayout(false);
            this.menu_SMS.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_HumiLevelValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_TempLevelValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lstDev;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button Btn_DelEmail;
        private System.Windows.Forms.Button Btn_AddEmail;
        private System.Windows.Forms.ListView lstEmail;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ListView lstTel;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.Button Btn_NotSel;
        private System.Windows.Forms.Button Btn_NorSel;
        private System.Windows.Forms.Button Btn_SelAll;
        private System.Windows.Forms.Button Btn_NotSelTel;
        private System.Windows.Forms.Button Btn_NorSelTel;
        private System.Windows.Forms.Button Btn_SelAllTel;
        private System.Windows.Forms.Button Btn_DelTel;
        private System.Windows.Forms.Button Btn_AddTel;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menu_SelAll;
        private System.Windows.Forms.ToolStripMenuItem menu_NorSel;
        private System.Windows.Forms.ToolStripMenuItem menu_NotSel;
        private System.Windows.Forms.Button Btn_SaveEmail;
        private System.Windows.Forms.Button Btn_SaveTel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_EmailContex;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_SmsContex;
        private System.Windows.Forms.ContextMenuStrip menu_SMS;
        private System.Windows.Forms.ToolStripMenuItem menu_DevName;
        private System.Windows.Forms.ToolStripMenuItem menu_DevType;
        private System.Windows.Forms.ToolStripMenuItem menu_DevAddr;
        private System.Windows.Forms.ToolStripMenuItem menu_DevLocation;
        private System.Windows.Forms.ToolStripMenuItem menu_TempValue;
        private System.Windows.Forms.ToolStripMenuItem menu_HumiValue;
        private System.Windows.Forms.ToolStripMenuItem menu_SysTime;
        private System.Windows.Forms.ToolStripMenuItem menu_AlarmType;
        private System.Windows.Forms.ContextMenuStrip menu_Email;
        private System.Windows.Forms.ToolStripMenuItem menu_EmailDevName;
        private System.Windows.Forms.ToolStripMenuItem menu_EmailType;
        private System.Windows.Forms.ToolStripMenuItem menu_EmailAddress;
        private System.Windows.Forms.ToolStripMenuItem menu_EmailLocation;
        private System.Windows.Forms.ToolStripMenuItem menu_EmailAlarmType;
        private System.Windows.Forms.ToolStripMenuItem menu_EmailTemp;
        private System.Windows.Forms.ToolStripMenuItem menu_EmailHumi;
        private System.Windows.Forms.ToolStripMenuItem menu_EmailSysitem;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button But_Save;
        private System.Windows.Forms.ToolStripMenuItem menu_EmailAlarmValue;
        private System.Windows.Forms.ToolStripMenuItem menu_AlarmValue;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btn_AddAlarmLevel;
        private System.Windows.Forms.NumericUpDown num_TempLevelValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_AlarmLevelName;
        private System.Windows.Forms.ListView lsAlarmLevel;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.Button btn_DeleteLevel;
        private System.Windows.Forms.NumericUpDown num_HumiLevelValue;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ToolStripMenuItem menu_Emailrange;
        private System.Windows.Forms.ToolStripMenuItem menu_smsRange;
    }
}
