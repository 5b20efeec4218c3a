namespace EasyMonitor
{
    partial class FrmPrintGuide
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrintGuide));
            this.rdo_Map = new System.Windows.Forms.RadioButton();
            this.rdo_Dev = new System.Windows.Forms.RadioButton();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Next = new System.Windows.Forms.Button();
            this.lab_Title = new System.Windows.Forms.Label();
            this.Step1 = new System.Windows.Forms.Panel();
            this.Step2 = new System.Windows.Forms.Panel();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.btn_PrintSeting = new System.Windows.Forms.Button();
            this.btn_View = new System.Windows.Forms.Button();
            this.btn_Xor = new System.Windows.Forms.Button();
            this.btn_Not = new System.Windows.Forms.Button();
            this.btn_All = new System.Windows.Forms.Button();
            this.lst_PrintItem = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.Step2_1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.num_Zoom = new System.Windows.Forms.NumericUpDown();
            this.rdo_Fix = new System.Windows.Forms.RadioButton();
            this.btn_PrintSeting1 = new System.Windows.Forms.Button();
            this.rdo_Full = new System.Windows.Forms.RadioButton();
            this.btn_View1 = new System.Windows.Forms.Button();
            this.chk_PrintDev = new System.Windows.Forms.CheckBox();
            this.chk_PrintMap = new System.Windows.Forms.CheckBox();
            this.PrintDoc = new System.Drawing.Printing.PrintDocument();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.Step1.SuspendLayout();
            this.Step2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.Step2_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Zoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // rdo_Map
            // 
            resources.ApplyResources(this.rdo_Map, "rdo_Map");
            this.rdo_Map.Checked = true;
            this.rdo_Map.Name = "rdo_Map";
            this.rdo_Map.TabStop = true;
            this.rdo_Map.UseVisualStyleBackColor = true;
            // 
            // rdo_Dev
            // 
            resources.ApplyResources(this.rdo_Dev, "rdo_Dev");
            this.rdo_Dev.Name = "rdo_Dev";
            this.rdo_Dev.UseVisualStyleBackColor = true;
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Next
            // 
            resources.ApplyResources(this.btn_Next, "btn_Next");
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.UseVisualStyleBackColor = true;
            this.btn_Next.Click += new System.EventHandler(this.btn_Next_Click);
            // 
            // lab_Title
            // 
            resources.ApplyResources(this.lab_Title, "lab_Title");
            this.lab_Title.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lab_Title.Name = "lab_Title";
            // 
            // Step1
            // 
            resources.ApplyResources(this.Step1, "Step1");
            this.Step1.Controls.Add(this.rdo_Dev);
            this.Step1.Controls.Add(this.rdo_Map);
            this.Step1.Name = "Step1";
            // 
            // Step2
            // 
            resources.ApplyResources(this.Step2, "Step2");
            this.Step2.Controls.Add(this.numericUpDown1);
            this.Step2.Controls.Add(this.btn_PrintSeting);
            this.Step2.Controls.Add(this.btn_View);
            this.Step2.Controls.Add(this.btn_Xor);
            this.Step2.Controls.Add(this.btn_Not);
            this.Step2.Controls.Add(this.btn_All);
            this.Step2.Controls.Add(this.lst_PrintItem);
            this.Step2.Name = "Step2";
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
            // btn_PrintSeting
            // 
            resources.ApplyResources(this.btn_PrintSeting, "btn_PrintSeting");
            this.btn_PrintSeting.Name = "btn_PrintSeting";
            this.btn_PrintSeting.UseVisualStyleBackColor = true;
            this.btn_PrintSeting.Click += new System.EventHandler(this.btn_PrintSeting_Click);
            // 
            // btn_View
            // 
            resources.ApplyResources(this.btn_View, "btn_View");
            this.btn_View.Name = "btn_View";
            this.btn_View.UseVisualStyleBackColor = true;
            this.btn_View.Click += new System.EventHandler(this.btn_View1_Click);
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
            // btn_All
            // 
            resources.ApplyResources(this.btn_All, "btn_All");
            this.btn_All.Name = "btn_All";
            this.btn_All.UseVisualStyleBackColor = true;
            this.btn_All.Click += new System.EventHandler(this.btn_All_Click);
            // 
            // lst_PrintItem
            // 
            resources.ApplyResources(this.lst_PrintItem, "lst_PrintItem");
            this.lst_PrintItem.CheckBoxes = true;
            this.lst_PrintItem.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lst_PrintItem.FullRowSelect = true;
            this.lst_PrintItem.GridLines = true;
            this.lst_PrintItem.HideSelection = false;
            this.lst_PrintItem.Name = "lst_PrintItem";
            this.lst_PrintItem.UseCompatibleStateImageBehavior = false;
            this.lst_PrintItem.View = System.Windows.Forms.View.Details;
            this.lst_PrintItem.Click += new System.EventHandler(this.lst_PrintItem_Click);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // Step2_1
            // 
            resources.ApplyResources(this.Step2_1, "Step2_1");
            this.Step2_1.Controls.Add(this.label1);
            this.Step2_1.Controls.Add(this.num_Zoom);
            this.Step2_1.Controls.Add(this.rdo_Fix);
            this.Step2_1.Controls.Add(this.btn_PrintSeting1);
            this.Step2_1.Controls.Add(this.rdo_Full);
            this.Step2_1.Controls.Add(this.btn_View1);
            this.Step2_1.Controls.Add(this.chk_PrintDev);
            this.Step2_1.Controls.Add(this.chk_PrintMap);
            this.Step2_1.Name = "Step2_1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // num_Zoom
            // 
            resources.ApplyResources(this.num_Zoom, "num_Zoom");
            this.num_Zoom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.num_Zoom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Zoom.Name = "num_Zoom";
            this.num_Zoom.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // rdo_Fix
            // 
            resources.ApplyResources(this.rdo_Fix, "rdo_Fix");
            this.rdo_Fix.Name = "rdo_Fix";
            this.rdo_Fix.UseVisualStyleBackColor = true;
            // 
            // btn_PrintSeting1
            // 
            resources.ApplyResources(this.btn_PrintSeting1, "btn_PrintSeting1");
            this.btn_PrintSeting1.Name = "btn_PrintSeting1";
            this.btn_PrintSeting1.UseVisualStyleBackColor = true;
            this.btn_PrintSeting1.Click += new System.EventHandler(this.btn_PrintSeting_Click);
            // 
            // rdo_Full
            // 
            resources.ApplyResources(this.rdo_Full, "rdo_Full");
            this.rdo_Full.Checked = true;
            this.rdo_Full.Name = "rdo_Full";
            this.rdo_Full.TabStop = true;
            this.rdo_Full.UseVisualStyleBackColor = true;
            // 
            // btn_View1
            // 
            resources.ApplyResources(this.btn_View1, "btn_View1");
            this.btn_View1.Name = "btn_View1";
            this.btn_View1.UseVisualStyleBackColor = true;
            this.btn_View1.Click += new System.EventHandler(this.btn_View1_Click);
            // 
            // chk_PrintDev
            // 
            resources.ApplyResources(this.chk_PrintDev, "chk_PrintDev");
            this.chk_PrintDev.Checked = true;
            this.chk_PrintDev.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_PrintDev.Name = "chk_PrintDev";
            this.chk_PrintDev.UseVisualStyleBackColor = true;
            // 
            // chk_PrintMap
            // 
            resources.ApplyResources(this.chk_PrintMap, "chk_PrintMap");
            this.chk_PrintMap.Checked = true;
            this.chk_PrintMap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_PrintMap.Name = "chk_PrintMap";
            this.chk_PrintMap.UseVisualStyleBackColor = true;
            // 
            // PrintDoc
            // 
            this.PrintDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocMap_PrintPage);
            // 
            // logoPictureBox
            // 
            resources.ApplyResources(this.logoPictureBox, "logoPictureBox");
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.TabStop = false;
            // 
            // FrmPrintGuide
            // 
            this.AcceptButton = this.btn_Next;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.Step1);
            this.Controls.Add(this.Step2);
            this.Controls.Add(this.lab_Title);
            this.Controls.Add(this.btn_Next);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.Step2_1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPrintGuide";
            this.ShowInTaskbar = false;
            this.Step1.ResumeLayout(false);
            this.Step1.PerformLayout();
            this.Step2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.Step2_1.ResumeLayout(false);
            this.Step2_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Zoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.RadioButton rdo_Map;
        private System.Windows.Forms.RadioButton rdo_Dev;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Next;
        private System.Windows.Forms.Label lab_Title;
        private System.Windows.Forms.Panel Step1;
        private System.Windows.Forms.Panel Step2;
        private System.Windows.Forms.ListView lst_PrintItem;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button btn_Xor;
        private System.Windows.Forms.Button btn_Not;
        private System.Windows.Forms.Button btn_All;
        private System.Windows.Forms.Panel Step2_1;
        private System.Windows.Forms.CheckBox chk_PrintDev;
        private System.Windows.Forms.CheckBox chk_PrintMap;
        private System.Windows.Forms.Button btn_PrintSeting;
        private System.Windows.Forms.Button btn_View;
        private System.Windows.Forms.Button btn_PrintSeting1;
        private System.Windows.Forms.Button btn_View1;
        private System.Drawing.Printing.PrintDocument PrintDoc;
        private System.Windows.Forms.RadioButton rdo_Fix;
        private System.Windows.Forms.RadioButton rdo_Full;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown num_Zoom;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.PictureBox logoPictureBox;
    }
}
