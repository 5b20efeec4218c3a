namespace EasyMonitor
{
    partial class FrmEquipChart
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEquipChart));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lst_Equip = new System.Windows.Forms.ListView();
            this.columnHeader9 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader10 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label2 = new System.Windows.Forms.Label();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.打印图表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lab_LoadStatus = new System.Windows.Forms.Label();
            this.dgvHistory = new System.Windows.Forms.DataGridView();
            this.DevName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TempValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HumiValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TempAlarmRange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HumiAlarmRange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataFlag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tsCurveOptions = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cbbChartType = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chk_DisplayTopBut = new System.Windows.Forms.CheckBox();
            this.btn_ClearChart = new System.Windows.Forms.Button();
            this.dpEnd = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.dpStart = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.取消缩放ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_Recover = new System.Windows.Forms.ToolStripButton();
            this.btn_Print = new System.Windows.Forms.ToolStripButton();
            this.btn_Find = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).BeginInit();
            this.tsCurveOptions.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.lst_Equip);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.chart1);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Panel2.Controls.Add(this.tsCurveOptions);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            // 
            // lst_Equip
            // 
            resources.ApplyResources(this.lst_Equip, "lst_Equip");
            this.lst_Equip.CheckBoxes = true;
            this.lst_Equip.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader1});
            this.lst_Equip.FullRowSelect = true;
            this.lst_Equip.GridLines = true;
            this.lst_Equip.HideSelection = false;
            this.lst_Equip.Name = "lst_Equip";
            this.lst_Equip.UseCompatibleStateImageBehavior = false;
            this.lst_Equip.View = System.Windows.Forms.View.Details;
            this.lst_Equip.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lst_Equip_ItemChecked);
            // 
            // columnHeader9
            // 
            resources.ApplyResources(this.columnHeader9, "columnHeader9");
            // 
            // columnHeader10
            // 
            resources.ApplyResources(this.columnHeader10, "columnHeader10");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Gray;
            this.label2.ForeColor = System.Drawing.Color.Cornsilk;
            this.label2.Name = "label2";
            // 
            // chart1
            // 
            resources.ApplyResources(this.chart1, "chart1");
            this.chart1.ContextMenuStrip = this.contextMenuStrip2;
            this.chart1.Name = "chart1";
            // 
            // contextMenuStrip2
            // 
            resources.ApplyResources(this.contextMenuStrip2, "contextMenuStrip2");
            this.contextMenuStrip2.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.取消缩放ToolStripMenuItem,
            this.toolStripSeparator4,
            this.打印图表ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // 打印图表ToolStripMenuItem
            // 
            resources.ApplyResources(this.打印图表ToolStripMenuItem, "打印图表ToolStripMenuItem");
            this.打印图表ToolStripMenuItem.Name = "打印图表ToolStripMenuItem";
            this.打印图表ToolStripMenuItem.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.lab_LoadStatus);
            this.tabPage1.Controls.Add(this.dgvHistory);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lab_LoadStatus
            // 
            resources.ApplyResources(this.lab_LoadStatus, "lab_LoadStatus");
            this.lab_LoadStatus.BackColor = System.Drawing.Color.Gray;
            this.lab_LoadStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lab_LoadStatus.ForeColor = System.Drawing.Color.White;
            this.lab_LoadStatus.Name = "lab_LoadStatus";
            // 
            // dgvHistory
            // 
            resources.ApplyResources(this.dgvHistory, "dgvHistory");
            this.dgvHistory.AllowUserToAddRows = false;
            this.dgvHistory.AllowUserToDeleteRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(234)))), ((int)(((byte)(188)))));
            this.dgvHistory.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DevName,
            this.RecDateTime,
            this.DevType,
            this.DevAddress,
            this.DevLocation,
            this.TempValue,
            this.HumiValue,
            this.TempAlarmRange,
            this.HumiAlarmRange,
            this.DataFlag});
            this.dgvHistory.Name = "dgvHistory";
            this.dgvHistory.ReadOnly = true;
            this.dgvHistory.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvHistory.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvHistory.RowTemplate.Height = 23;
            this.dgvHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHistory.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvHistory_RowPostPaint);
            // 
            // DevName
            // 
            resources.ApplyResources(this.DevName, "DevName");
            this.DevName.Name = "DevName";
            this.DevName.ReadOnly = true;
            // 
            // RecDateTime
            // 
            resources.ApplyResources(this.RecDateTime, "RecDateTime");
            this.RecDateTime.Name = "RecDateTime";
            this.RecDateTime.ReadOnly = true;
            // 
            // DevType
            // 
            resources.ApplyResources(this.DevType, "DevType");
            this.DevType.Name = "DevType";
            this.DevType.ReadOnly = true;
            // 
            // DevAddress
            // 
            resources.ApplyResources(this.DevAddress, "DevAddress");
            this.DevAddress.Name = "DevAddress";
            this.DevAddress.ReadOnly = true;
            // 
            // DevLocation
            // 
            resources.ApplyResources(this.DevLocation, "DevLocation");
            this.DevLocation.Name = "DevLocation";
            this.DevLocation.ReadOnly = true;
            // 
            // TempValue
            // 
            resources.ApplyResources(this.TempValue, "TempValue");
            this.TempValue.Name = "TempValue";
            this.TempValue.ReadOnly = true;
            // 
            // HumiValue
            // 
            resources.ApplyResources(this.HumiValue, "HumiValue");
            this.HumiValue.Name = "HumiValue";
            this.HumiValue.ReadOnly = true;
            // 
            // TempAlarmRange
            // 
            resources.ApplyResources(this.TempAlarmRange, "TempAlarmRange");
            this.TempAlarmRange.Name = "TempAlarmRange";
            this.TempAlarmRange.ReadOnly = true;
            // 
            // HumiAlarmRange
            // 
            resources.ApplyResources(this.HumiAlarmRange, "HumiAlarmRange");
            this.HumiAlarmRange.Name = "HumiAlarmRange";
            this.HumiAlarmRange.ReadOnly = true;
            // 
            // DataFlag
            // 
            resources.ApplyResources(this.DataFlag, "DataFlag");
            this.DataFlag.Name = "DataFlag";
            this.DataFlag.ReadOnly = true;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "chart.png");
            this.imageList1.Images.SetKeyName(1, "datalist.png");
            // 
            // tsCurveOptions
            // 
            resources.ApplyResources(this.tsCurveOptions, "tsCurveOptions");
            this.tsCurveOptions.BackColor = System.Drawing.Color.White;
            this.tsCurveOptions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsCurveOptions.ImageScalingSize = new System.Drawing.Size(40, 40);
            this.tsCurveOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.cbbChartType,
            this.toolStripSeparator1,
            this.toolStripLabel2,
            this.toolStripComboBox1,
            this.toolStripSeparator2,
            this.btn_Recover,
            this.toolStripSeparator3,
            this.btn_Print});
            this.tsCurveOptions.Name = "tsCurveOptions";
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // cbbChartType
            // 
            resources.ApplyResources(this.cbbChartType, "cbbChartType");
            this.cbbChartType.BackColor = System.Drawing.SystemColors.Info;
            this.cbbChartType.Items.AddRange(new object[] {
            resources.GetString("cbbChartType.Items"),
            resources.GetString("cbbChartType.Items1"),
            resources.GetString("cbbChartType.Items2")});
            this.cbbChartType.Name = "cbbChartType";
            this.cbbChartType.SelectedIndexChanged += new System.EventHandler(this.cbbChartType_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripLabel2
            // 
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripLabel2.Name = "toolStripLabel2";
            // 
            // toolStripComboBox1
            // 
            resources.ApplyResources(this.toolStripComboBox1, "toolStripComboBox1");
            this.toolStripComboBox1.Items.AddRange(new object[] {
            resources.GetString("toolStripComboBox1.Items"),
            resources.GetString("toolStripComboBox1.Items1"),
            resources.GetString("toolStripComboBox1.Items2"),
            resources.GetString("toolStripComboBox1.Items3"),
            resources.GetString("toolStripComboBox1.Items4"),
            resources.GetString("toolStripComboBox1.Items5"),
            resources.GetString("toolStripComboBox1.Items6"),
            resources.GetString("toolStripComboBox1.Items7"),
            resources.GetString("toolStripComboBox1.Items8"),
            resources.GetString("toolStripComboBox1.Items9"),
            resources.GetString("toolStripComboBox1.Items10"),
            resources.GetString("toolStripComboBox1.Items11")});
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(234)))), ((int)(((byte)(188)))));
            this.panel1.Controls.Add(this.chk_DisplayTopBut);
            this.panel1.Controls.Add(this.btn_ClearChart);
            this.panel1.Controls.Add(this.btn_Find);
            this.panel1.Controls.Add(this.dpEnd);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.dpStart);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Name = "panel1";
            // 
            // chk_DisplayTopBut
            // 
            resources.ApplyResources(this.chk_DisplayTopBut, "chk_DisplayTopBut");
            this.chk_DisplayTopBut.Checked = true;
            this.chk_DisplayTopBut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_DisplayTopBut.Name = "chk_DisplayTopBut";
            this.chk_DisplayTopBut.UseVisualStyleBackColor = true;
            // 
            // btn_ClearChart
            // 
            resources.ApplyResources(this.btn_ClearChart, "btn_ClearChart");
            this.btn_ClearChart.Name = "btn_ClearChart";
            this.btn_ClearChart.UseVisualStyleBackColor = true;
            this.btn_ClearChart.Click += new System.EventHandler(this.btn_ClearChart_Click);
            // 
            // dpEnd
            // 
            resources.ApplyResources(this.dpEnd, "dpEnd");
            this.dpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpEnd.Name = "dpEnd";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // dpStart
            // 
            resources.ApplyResources(this.dpStart, "dpStart");
            this.dpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dpStart.Name = "dpStart";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // 取消缩放ToolStripMenuItem
            // 
            resources.ApplyResources(this.取消缩放ToolStripMenuItem, "取消缩放ToolStripMenuItem");
            this.取消缩放ToolStripMenuItem.Image = global::EasyMonitor.Properties.Resources._27;
            this.取消缩放ToolStripMenuItem.Name = "取消缩放ToolStripMenuItem";
            this.取消缩放ToolStripMenuItem.Click += new System.EventHandler(this.btn_Recover_Click);
            // 
            // btn_Recover
            // 
            resources.ApplyResources(this.btn_Recover, "btn_Recover");
            this.btn_Recover.Image = global::EasyMonitor.Properties.Resources._27;
            this.btn_Recover.Name = "btn_Recover";
            this.btn_Recover.Click += new System.EventHandler(this.btn_Recover_Click);
            // 
            // btn_Print
            // 
            resources.ApplyResources(this.btn_Print, "btn_Print");
            this.btn_Print.Image = global::EasyMonitor.Properties.Resources._00004;
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Click += new System.EventHandler(this.btn_Print_Click);
            // 
            // btn_Find
            // 
            resources.ApplyResources(this.btn_Find, "btn_Find");
            this.btn_Find.Image = global::EasyMonitor.Properties.Resources._00046;
            this.btn_Find.Name = "btn_Find";
            this.btn_Find.UseVisualStyleBackColor = true;
            this.btn_Find.Click += new System.EventHandler(this.btn_Find_Click);
            // 
            // FrmEquipChart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "FrmEquipChart";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).EndInit();
            this.tsCurveOptions.ResumeLayout(false);
            this.tsCurveOptions.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
