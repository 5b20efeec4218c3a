namespace EasyMonitor
{
    partial class FrmAutoDownload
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAutoDownload));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.dp_End = new System.Windows.Forms.DateTimePicker();
            this.dp_Start = new System.Windows.Forms.DateTimePicker();
            this.chk_TimeSave = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_Stop = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dp_End
            // 
            resources.ApplyResources(this.dp_End, "dp_End");
            this.dp_End.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dp_End.Name = "dp_End";
            // 
            // dp_Start
            // 
            resources.ApplyResources(this.dp_Start, "dp_Start");
            this.dp_Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dp_Start.Name = "dp_Start";
            // 
            // chk_TimeSave
            // 
            resources.ApplyResources(this.chk_TimeSave, "chk_TimeSave");
            this.chk_TimeSave.Name = "chk_TimeSave";
            this.chk_TimeSave.UseVisualStyleBackColor = true;
            this.chk_TimeSave.CheckedChanged += new System.EventHandler(this.chk_TimeSave_CheckedChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Crimson;
            this.label4.Name = "label4";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.panel1.BackgroundImage = global::EasyMonitor.Properties.Resources.LoginBG1;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Name = "panel1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label3.Name = "label3";
            // 
            // btn_Stop
            // 
            resources.ApplyResources(this.btn_Stop, "btn_Stop");
            this.btn_Stop.Image = global::EasyMonitor.Properties.Resources.downdata;
            this.btn_Stop.Name = "btn_Stop";
            this.btn_Stop.UseVisualStyleBackColor = true;
            this.btn_Stop.Click += new System.EventHandler(this.btn_Stop_Click);
            // 
            // FrmAutoDownload
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dp_End);
            this.Controls.Add(this.dp_Start);
            this.Controls.Add(this.chk_TimeSave);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btn_Stop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAutoDownload";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAutoDownload_FormClosing);
            this.Load += new System.EventHandler(this.FrmAutoDownload_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
