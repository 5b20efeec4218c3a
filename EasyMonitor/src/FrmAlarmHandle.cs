/*
 * Asks for a handling method in a modal dialog. OK runs Accept, which rejects blank text with a
 * message. Otherwise it stores the trimmed text in Method and closes with OK. Cancel, which is
 * also the Escape key, closes without setting Method.
 */
using System;
using System.Windows.Forms;
using Lauguage;

namespace EasyMonitor
{
    /// <summary>
    /// 处理报警信息: the caller stores Method as the handling method of every checked alarm.
    /// </summary>
    public class FrmAlarmHandle : Form
    {
        private Label label1;
        internal TextBox txt_Method;
        private Button btn_OK;
        private Button btn_Cancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 处理方法, set on OK.
        /// </summary>
        public string Method;

        public FrmAlarmHandle()
        {
            InitializeComponent();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string err = Accept();
            if (err != null)
            {
                MessageBox.Show(err, Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                txt_Method.Focus();
            }
        }

        /// <summary>
        /// Returns null and sets DialogResult OK when a method was written, otherwise the text to show.
        /// </summary>
        internal string Accept()
        {
            // Whitespace-only text counts as empty, because the trimmed length is tested.
            if (txt_Method.Text.Trim().Length == 0)
            {
                return Lan.GetEn("请输入处理方法！");
            }
            Method = txt_Method.Text.Trim();
            // Setting DialogResult closes the modal form. When the dialog is cancelled, Method
            // keeps its previous value.
            DialogResult = DialogResult.OK;
            return null;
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
            this.txt_Method = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Size = new System.Drawing.Size(300, 20);
            this.label1.Text = Lan.GetEn("处理方法：");
            // 
            // txt_Method
            // 
            this.txt_Method.Location = new System.Drawing.Point(12, 35);
            this.txt_Method.MaxLength = 255;
            this.txt_Method.Multiline = true;
            this.txt_Method.Size = new System.Drawing.Size(320, 90);
            this.txt_Method.Name = "txt_Method";
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(172, 135);
            this.btn_OK.Size = new System.Drawing.Size(75, 25);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Text = Lan.GetEn("确定(&OK)");
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(257, 135);
            this.btn_Cancel.Size = new System.Drawing.Size(75, 25);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Text = Lan.GetEn("取消(&C)");
            // 
            // FrmAlarmHandle
            // 
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(344, 172);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_Method);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAlarmHandle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Lan.GetEn("处理报警信息");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
