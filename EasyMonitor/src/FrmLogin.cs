/*
 * Checks a user name and password and, on success, stores the user as the current one and closes
 * with OK. A failed check keeps the dialog open and shows the reason. ShowDialog(bool) decides
 * whether Cancel is usable before showing the form. Login and both text boxes are internal, so
 * other code in the assembly can fill them and log in without the button.
 */
using System;
using System.Windows.Forms;
using Lauguage;

namespace EasyMonitor
{
    /// <summary>
    /// 用户登录。On OK, Program.UserInfo is the user that logged in, with the rights decoded from
    /// the user's Authority string; the caller then runs InitAuthority. A refused login leaves
    /// Program.UserInfo as it was.
    /// </summary>
    public class FrmLogin : Form
    {
        private Label label1;
        private Label label2;
        internal TextBox txt_UserName;
        internal TextBox txt_Password;
        private Button btn_OK;
        private Button btn_Cancel;
        private System.ComponentModel.IContainer components = null;

        public FrmLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both callers (login from the status bar, switch user before exit) pass true and treat
        /// any result but OK as "not logged in", so true lets the user cancel.
        /// </summary>
        public DialogResult ShowDialog(bool cancel)
        {
            btn_Cancel.Enabled = cancel;
            return ShowDialog();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string err = Login();
            // Login sets DialogResult only on success, so after a failure the dialog stays open
            // and the password is selected for retyping.
            if (err != null)
            {
                MessageBox.Show(err, Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                txt_Password.Focus();
                txt_Password.SelectAll();
            }
        }

        /// <summary>
        /// Checks name and password through BLLUserLogin (the password is compared as its MD5).
        /// Returns null and sets DialogResult OK on success, otherwise the text to show.
        /// </summary>
        internal string Login()
        {
            if (txt_UserName.Text.Trim().Length == 0)
            {
                return Lan.GetEn("请输入用户名！");
            }
            try
            {
                DataCentre.BLLUserLogin bll = new DataCentre.BLLUserLogin(Program.Param.DataBaseType, Program.Param.ConnectionString);
                Module.UserInfo user = new Module.UserInfo();
                // Only the name is trimmed; spaces at either end of the password count as part of
                // it.
                user.UserName = txt_UserName.Text.Trim();
                user.Password = txt_Password.Text;
                // Login replaces user.Password by its MD5, the form FrmChangePassword compares with.
                string authority = bll.Login(user);
                // An empty authority string is treated as a refused login.
                if (authority.Length == 0)
                {
                    return Lan.GetEn("用户名或密码错误！");
                }
                user.Authority = authority;
                Program.UserInfo = user;
                // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
                DialogResult = DialogResult.OK;
                return null;
            }
            catch (Exception ex)
            {
                // Database or connection errors come back as their message and are shown the same
                // way as a wrong password.
                return ex.Message;
            }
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
            this.txt_UserName = new System.Windows.Forms.TextBox();
            this.txt_Password = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Text = Lan.GetEn("用户名：");
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 58);
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.Text = Lan.GetEn("密  码：");
            // 
            // txt_UserName
            // 
            this.txt_UserName.Location = new System.Drawing.Point(100, 20);
            this.txt_UserName.Size = new System.Drawing.Size(160, 21);
            this.txt_UserName.Name = "txt_UserName";
            // 
            // txt_Password
            // 
            this.txt_Password.Location = new System.Drawing.Point(100, 55);
            this.txt_Password.Size = new System.Drawing.Size(160, 21);
            this.txt_Password.Name = "txt_Password";
            this.txt_Password.PasswordChar = '*';
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(100, 95);
            this.btn_OK.Size = new System.Drawing.Size(75, 25);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Text = Lan.GetEn("登录(&L)");
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(185, 95);
            this.btn_Cancel.Size = new System.Drawing.Size(75, 25);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Text = Lan.GetEn("取消(&C)");
            // 
            // FrmLogin
            // 
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(290, 140);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_UserName);
            this.Controls.Add(this.txt_Password);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Lan.GetEn("用户登录");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
