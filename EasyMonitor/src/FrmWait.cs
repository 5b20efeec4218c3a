/*
 * A small always-on-top, centered wait box with no control box or taskbar entry; Show(msg) puts
 * the text into its label before showing it.
 */
using System;
using System.Windows.Forms;
using Lauguage;

namespace EasyMonitor
{
    /// <summary>
    /// 请稍候: a modeless window with a message, shown while the caller works on the UI thread and
    /// closed by the caller.
    /// </summary>
    public class FrmWait : Form
    {
        private Label lab_Msg;
        private System.ComponentModel.IContainer components = null;

        public FrmWait()
        {
            InitializeComponent();
        }

        public void Show(string msg)
        {
            lab_Msg.Text = msg;
            Show();
            // Refresh paints the form at once, because the caller keeps the UI thread busy and
            // normal painting would wait until it finishes.
            Refresh();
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
            this.lab_Msg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lab_Msg
            // 
            this.lab_Msg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lab_Msg.Text = Lan.GetEn("正在处理，请稍后......");
            this.lab_Msg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmWait
            // 
            this.ClientSize = new System.Drawing.Size(300, 80);
            this.ControlBox = false;
            this.Controls.Add(this.lab_Msg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmWait";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
