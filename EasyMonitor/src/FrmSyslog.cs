using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lauguage;

namespace EasyMonitor
{
    /// <summary>
    /// 系统日志。Lists tab_syslog (BLLSyslog) from the start day 00:00 up to the end of the end
    /// day, oldest first; today's lines on opening.
    /// </summary>
    public class FrmSyslog : Form
    {
        private Label label1;
        private Label label2;
        internal DateTimePicker dtp_Start;
        internal DateTimePicker dtp_End;
        private Button btn_Query;
        internal ListView lst_Log;
        private System.ComponentModel.IContainer components = null;

        public FrmSyslog()
        {
            InitializeComponent();
        }

        private void FrmSyslog_Load(object sender, EventArgs e)
        {
            btn_Query_Click(sender, e);
        }

        private void btn_Query_Click(object sender, EventArgs e)
        {
            try
            {
                Query();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal void Query()
        {
            DateTime start = dtp_Start.Value.Date;
            DateTime end = dtp_End.Value.Date.AddDays(1);
            DataCentre.BLLSyslog bll = new DataCentre.BLLSyslog(Program.Param.DataBaseType, Program.Param.ConnectionString);
            // The dates are compared here rather than put into the where text.
            List<Module.SysLogInfo> logs = bll.GetModelList(string.Empty);
            lst_Log.BeginUpdate();
            lst_Log.Items.Clear();
            foreach (Module.SysLogInfo log in logs)
            {
                if (log.OperateDate >= start && log.OperateDate < end)
                {
                    ListViewItem lvi = new ListViewItem(log.OperateDate.ToString());
                    lvi.SubItems.Add(log.UserName);
                    lvi.SubItems.Add(log.Operate);
                    lst_Log.Items.Add(lvi);
                }
            }
            lst_Log.EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtp_Start = new System.Windows.Forms.DateTimePicker();
            this.dtp_End = new System.Windows.Forms.DateTimePicker();
            this.btn_Query = new System.Windows.Forms.Button();
            this.lst_Log = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.Text = Lan.GetEn("开始日期：");
            // 
            // dtp_Start
            // 
            this.dtp_Start.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_Start.Location = new System.Drawing.Point(82, 12);
            this.dtp_Start.Size = new System.Drawing.Size(120, 21);
            this.dtp_Start.Name = "dtp_Start";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(215, 15);
            this.label2.Size = new System.Drawing.Size(70, 20);
            this.label2.Text = Lan.GetEn("结束日期：");
            // 
            // dtp_End
            // 
            this.dtp_End.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp_End.Location = new System.Drawing.Point(285, 12);
            this.dtp_End.Size = new System.Drawing.Size(120, 21);
            this.dtp_End.Name = "dtp_End";
            // 
            // btn_Query
            // 
            this.btn_Query.Location = new System.Drawing.Point(420, 10);
            this.btn_Query.Size = new System.Drawing.Size(75, 25);
            this.btn_Query.Name = "btn_Query";
            this.btn_Query.Text = Lan.GetEn("查询(&Q)");
            this.btn_Query.Click += new System.EventHandler(this.btn_Query_Click);
            // 
            // lst_Log
            // 
            this.lst_Log.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lst_Log.Columns.Add(Lan.GetEn("时间"), 140);
            this.lst_Log.Columns.Add(Lan.GetEn("用户"), 100);
            this.lst_Log.Columns.Add(Lan.GetEn("操作"), 300);
            this.lst_Log.FullRowSelect = true;
            this.lst_Log.GridLines = true;
            this.lst_Log.Location = new System.Drawing.Point(12, 45);
            this.lst_Log.Size = new System.Drawing.Size(560, 360);
            this.lst_Log.Name = "lst_Log";
            this.lst_Log.View = System.Windows.Forms.View.Details;
            // 
            // FrmSyslog
            // 
            this.ClientSize = new System.Drawing.Size(584, 417);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtp_Start);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtp_End);
            this.Controls.Add(this.btn_Query);
            this.Controls.Add(this.lst_Log);
            this.MinimizeBox = false;
            this.Name = "FrmSyslog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Lan.GetEn("系统日志");
            this.Load += new System.EventHandler(this.FrmSyslog_Load);
            this.ResumeLayout(false);
        }
    }
}
