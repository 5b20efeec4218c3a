/*
 * Collects an enterprise ID and an upload password in a small modal dialog. OK copies both trimmed
 * values into public fields and closes with DialogResult OK. Cancel closes through the button's
 * own DialogResult.
 */
using System;
using System.Windows.Forms;
using Lauguage;

namespace EasyMonitor
{
    /// <summary>
    /// 上传用户注册: the enterprise ID (QYID) and upload password that FrmConfig puts into its
    /// upload settings and QR code.
    /// </summary>
    public class FrmRegisteredUser : Form
    {
        private Label label1;
        private Label label2;
        internal TextBox txt_QYID;
        internal TextBox txt_Password;
        private Button btn_OK;
        private Button btn_Cancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set only when OK passes the check, so read them only after ShowDialog returns OK.
        /// </summary>
        public string QYID, UploadPassowrd;

        public FrmRegisteredUser()
        {
            InitializeComponent();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Text made only of spaces counts as empty, and the message keeps the dialog open.
            if (txt_QYID.Text.Trim().Length == 0 || txt_Password.Text.Trim().Length == 0)
            {
                MessageBox.Show(Lan.GetEn("企业ID和上传密码不能为空！"), Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            QYID = txt_QYID.Text.Trim();
            UploadPassowrd = txt_Password.Text.Trim();
            DialogResult = DialogResult.OK;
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
            this.txt_QYID = new System.Windows.Forms.TextBox();
            this.txt_Password = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1, label2
            // 
            this.label1.Location = new System.Drawing.Point(15, 18);
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Text = Lan.GetEn("企业ID：");
            this.label2.Location = new System.Drawing.Point(15, 48);
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.Text = Lan.GetEn("上传密码：");
            // 
            // txt_QYID, txt_Password
            // 
            this.txt_QYID.Location = new System.Drawing.Point(95, 15);
            this.txt_QYID.Size = new System.Drawing.Size(180, 21);
            this.txt_QYID.Name = "txt_QYID";
            this.txt_Password.Location = new System.Drawing.Point(95, 45);
            this.txt_Password.Size = new System.Drawing.Size(180, 21);
            this.txt_Password.Name = "txt_Password";
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(115, 80);
            this.btn_OK.Size = new System.Drawing.Size(75, 25);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Text = Lan.GetEn("确定(&OK)");
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(200, 80);
            this.btn_Cancel.Size = new System.Drawing.Size(75, 25);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Text = Lan.GetEn("取消(&C)");
            // 
            // FrmRegisteredUser
            // 
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(290, 120);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.label2, this.txt_QYID, this.txt_Password, this.btn_OK, this.btn_Cancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRegisteredUser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Lan.GetEn("上传用户注册");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
