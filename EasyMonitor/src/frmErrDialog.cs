/*
 * Shows an error message in a modal prompt that answers Continue by itself after a countdown. Show
 * starts a one-second timer, and each tick relabels the Continue button with the seconds left.
 * When the count reaches zero, the tick clicks Continue. Continue returns Ignore if the checkbox
 * is ticked and Retry otherwise, while Stop returns Abort.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lauguage;
namespace EasyMonitor
{
    public class frmErrDialog : Form
    {
        private CheckBox chk_ignore;
        private Button btn_Stop;
        private Label label1;
        private Button btn_Continue;
        private TextBox txt_Msg;
        private Timer tmrTimeOut = new Timer();
        private int TimeCnt = 10;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmErrDialog()
        {
            InitializeComponent();
        }
        public DialogResult Show(string msg)
        {
            txt_Msg.Text = msg;
            tmrTimeOut.Interval = 1000;
            TimeCnt = 10;
            // The handler is subscribed on every Show call, so a second Show on the same instance
            // makes each tick run it twice.
            tmrTimeOut.Tick +=new EventHandler(tmrTimeOut_Tick);
            tmrTimeOut.Start();
            return this.ShowDialog();
        }

        private void tmrTimeOut_Tick(object sender, EventArgs e)
        {
            // Starting from 10, ticks one to ten show 10 down to 1, and the eleventh tick (about
            // 11 s) clicks Continue.
            if (TimeCnt <= 0)
            {
                tmrTimeOut.Stop();
                btn_Continue.PerformClick();
            }
            else
            {
                btn_Continue.Text = string.Format(Lan.GetEn("继续[{0}]"), TimeCnt);
                TimeCnt--;
            }
        }

        private void btn_Stop_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog and ShowDialog returns Abort.
            this.DialogResult = DialogResult.Abort;
        }

        private void btn_Continue_Click(object sender, EventArgs e)
        {
            // The timer is stopped first so a later tick cannot click Continue again after a
            // manual click.
            tmrTimeOut.Stop();
            if (chk_ignore.Checked)
            {
                this.DialogResult = DialogResult.Ignore;
            }
            else
            {
                this.DialogResult = DialogResult.Retry;
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmErrDialog));
            this.chk_ignore = new System.Windows.Forms.CheckBox();
            this.btn_Stop = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_Continue = new System.Windows.Forms.Button();
            this.txt_Msg = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // chk_ignore
            // 
            resources.ApplyResources(this.chk_ignore, "chk_ignore");
            this.chk_ignore.Name = "chk_ignore";
            this.chk_ignore.UseVisualStyleBackColor = true;
            // 
            // btn_Stop
            // 
            resources.ApplyResources(this.btn_Stop, "btn_Stop");
            this.btn_Stop.Name = "btn_Stop";
            this.btn_Stop.UseVisualStyleBackColor = true;
            this.btn_Stop.Click += new System.EventHandler(this.btn_Stop_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btn_Continue
            // 
            resources.ApplyResources(this.btn_Continue, "btn_Continue");
            this.btn_Continue.Name = "btn_Continue";
            this.btn_Continue.UseVisualStyleBackColor = true;
            this.btn_Continue.Click += new System.EventHandler(this.btn_Continue_Click);
            // 
            // txt_Msg
            // 
            resources.ApplyResources(this.txt_Msg, "txt_Msg");
            this.txt_Msg.Name = "txt_Msg";
            this.txt_Msg.ReadOnly = true;
            // 
            // frmErrDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txt_Msg);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_Continue);
            this.Controls.Add(this.btn_Stop);
            this.Controls.Add(this.chk_ignore);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmErrDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }

}
