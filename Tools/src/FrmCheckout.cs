/*
 * A modal password prompt. OK hashes the typed text with MD5.MDString and compares the result with
 * MyControl.Password, closing with DialogResult.OK on a match. On a mismatch it shows the error
 * and reselects the text so the user can type again.
 */
using System;
using System.Windows.Forms;
using Lauguage;

namespace Tools
{
    /// <summary>
    /// 设置密码验证：受保护的操作前输入设置密码。
    /// 密码以 MD5（Tools.MD5.MDString）保存在 MyControl.Password（由 Program.Param.Password 复制）。
    /// </summary>
    public class FrmCheckout : Form
    {
        private Label lab_Password;
        internal TextBox txt_Password;
        private Button btn_OK;
        private Button btn_Cancel;

        public FrmCheckout()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 检查输入的密码，返回错误信息；正确返回 null
        /// </summary>
        internal string CheckPassword()
        {
            if (txt_Password.Text.Length == 0)
                return Lan.GetEn("密码不能为空，请输入！");
            // The string comparison is ordinal and case-sensitive, so the stored value must be the
            // uppercase hex that MDString produces.
            if (MD5.MDString(txt_Password.Text) != MyControl.Password)
                return Lan.GetEn("密码错误，请重新输入！");
            return null;
        }

        internal void btn_OK_Click(object sender, EventArgs e)
        {
            string msg = CheckPassword();
            if (msg == null)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show(msg, Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            txt_Password.Focus();
            txt_Password.SelectAll();
        }

        private void InitializeComponent()
        {
            this.lab_Password = new Label();
            this.txt_Password = new TextBox();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.SuspendLayout();
            // lab_Password
            this.lab_Password.AutoSize = true;
            this.lab_Password.Location = new System.Drawing.Point(12, 18);
            this.lab_Password.Text = Lan.GetEn("请输入设置密码：");
            // txt_Password
            this.txt_Password.Location = new System.Drawing.Point(12, 40);
            this.txt_Password.Size = new System.Drawing.Size(240, 21);
            this.txt_Password.PasswordChar = '*';
            // btn_OK
            this.btn_OK.Location = new System.Drawing.Point(96, 75);
            this.btn_OK.Size = new System.Drawing.Size(75, 25);
            this.btn_OK.Text = Lan.GetEn("确定");
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // btn_Cancel
            this.btn_Cancel.Location = new System.Drawing.Point(177, 75);
            this.btn_Cancel.Size = new System.Drawing.Size(75, 25);
            this.btn_Cancel.Text = Lan.GetEn("取消");
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            // FrmCheckout
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(266, 112);
            this.Controls.Add(this.lab_Password);
            this.Controls.Add(this.txt_Password);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Lan.GetEn("密码验证");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
