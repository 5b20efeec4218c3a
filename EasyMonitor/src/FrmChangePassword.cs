/*
 * Lets the logged-in user change their password. The old password is checked by passing the typed
 * text through EncryptStr and comparing it with Program.UserInfo.Password. Then the new and
 * confirm fields must match, and BLLUserLogin.ChangePassWord saves the new value. On success the
 * in-memory hash is updated and the dialog closes with OK. Captions and messages are chosen by
 * Program.Param.Language when the form is built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EasyMonitor
{
    public class FrmChangePassword : Form
    {
        private Label label1;
        private Button btn_OK;
        private Label label2;
        private TextBox txt_OldPassword;
        private Label label3;
        private Label label4;
        private TextBox txt_NewPassword;
        private TextBox txt_ComformPassword;
        private Button btn_Clear;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Default message texts; Language() replaces them for language 0 and 1.
        /// </summary>
        private string LAN_MSG1 = "旧密码验证不成功！请重新输入旧密码！";
        private string LAN_MSG2 = "两次密码不一致！请重新输入新密码！";
        private string LAN_MSG3 = "密码已经更改成功，请记住新密码！";
        /// <summary>
        /// Encrypts the authority value placed in the record sent to ChangePassWord.
        /// </summary>
        Tools.Encrypt encrypt = new Tools.Encrypt();

        public FrmChangePassword()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it overwrites the captions applied from
            // resources.
            Language();
        }

        /// <summary>
        /// For 0 the Chinese texts go through Lauguage.Lan.GetEn, for 1 fixed English is used, and
        /// any other value keeps the resource captions and default messages.
        /// </summary>
        private void Language()
        {
            switch (Program.Param.Language)
            {
                case 0:
                    this.label1.Text = Lauguage.Lan.GetEn("   密码修改");
                    this.btn_OK.Text = Lauguage.Lan.GetEn("确定(&OK)");
                    this.label2.Text = Lauguage.Lan.GetEn("输入旧密码：");
                    this.label3.Text = Lauguage.Lan.GetEn("输入新密码：");
                    this.label4.Text = Lauguage.Lan.GetEn("确认新密码：");
                    this.btn_Clear.Text = Lauguage.Lan.GetEn("清除(&C)");
                    this.Text = Lauguage.Lan.GetEn("密码修改");

                    LAN_MSG1 = Lauguage.Lan.GetEn("旧密码验证不成功！请重新输入旧密码！");
                    LAN_MSG2 = Lauguage.Lan.GetEn("两次密码不一致！请重新输入新密码！");
                    LAN_MSG3 = Lauguage.Lan.GetEn("密码已经更改成功，请记住新密码！");
                    break;
                case 1:
                    this.label1.Text = "   Change Password";
                    this.btn_OK.Text = "Done(&OK)";
                    this.label2.Text = "Enter the old password：";
                    this.label3.Text = "Enter the new password：";
                    this.label4.Text = "Confirm New Password：";
                    this.btn_Clear.Text = "Clear(&C)";
                    this.Text = "Change Password";

                    LAN_MSG1 = "Old Password Authentication failed! Please re-enter the old password!";
                    LAN_MSG2 = "The two passwords do not match! Please re-enter the new password!";
                    LAN_MSG3 = "Password has been changed successfully, please remember the new password!";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 对字符进行md5加密
        /// </summary>
        /// <param name="PWD">要加密的字符串</param>
        /// <param name="Format">加密格式（未使用）。</param>
        /// <returns>返回加密后的字符串</returns>
        private string EncryptStr(string PWD, int Format)
        {
            string PasswordString = "";

            // The same function produces both the value compared against the stored password and
            // the value saved, so the two stay consistent.
            PasswordString = Tools.MD5.MDString(PWD);

            return PasswordString;
        }

        /// <summary>
        /// The old password is checked before the match test; two empty new fields pass the match
        /// test.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            //密码验证
            if (EncryptStr(this.txt_OldPassword.Text, 1) != Program.UserInfo.Password)
            {
                MessageBox.Show(LAN_MSG1, "Error",
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Stop);
                txt_OldPassword.Focus();
                txt_OldPassword.SelectAll();
                return;
            }
            // Exact, case-sensitive comparison of the plain text fields.
            if (this.txt_NewPassword.Text != this.txt_ComformPassword.Text)
            {
                MessageBox.Show(LAN_MSG2, "Error",
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Stop);
                txt_ComformPassword.Focus();
                txt_ComformPassword.SelectAll();
                return;
            }
            DataCentre.BLLUserLogin bll = new DataCentre.BLLUserLogin(Program.Param.DataBaseType, Program.Param.ConnectionString); 
            Module.UserInfo MuserInfo = new Module.UserInfo();

            MuserInfo.Password = EncryptStr(this.txt_ComformPassword.Text,1);

            MuserInfo.UserName = Program.UserInfo.UserName;
            // The record sent carries the user name, the new hashed password and the authority
            // encrypted with Tools.Encrypt.
            MuserInfo.AuthorityString = encrypt.EncryptString(Program.UserInfo.Authority);

            // If the save returns false, no message is shown and the form stays open. The local
            // hash changes only after a successful save, and setting DialogResult closes the modal
            // form.
            if (bll.ChangePassWord(MuserInfo))
            {
                MessageBox.Show(LAN_MSG3, "OK", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Program.UserInfo.Password = EncryptStr(this.txt_ComformPassword.Text, 1);
                base.DialogResult = DialogResult.OK;
            }             
        }

        /// <summary>
        /// Clears all three fields so the user can start over.
        /// </summary>
        private void btn_Clear_Click(object sender, EventArgs e)
        {
            txt_ComformPassword.Clear();
            txt_NewPassword.Clear();
            txt_OldPassword.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls from resources and makes btn_OK the AcceptButton, so Enter runs the
        /// password change.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChangePassword));
            this.btn_OK = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_OldPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_NewPassword = new System.Windows.Forms.TextBox();
            this.txt_ComformPassword = new System.Windows.Forms.TextBox();
            this.btn_Clear = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txt_OldPassword
            // 
            resources.ApplyResources(this.txt_OldPassword, "txt_OldPassword");
            this.txt_OldPassword.Name = "txt_OldPassword";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txt_NewPassword
            // 
            resources.ApplyResources(this.txt_NewPassword, "txt_NewPassword");
            this.txt_NewPassword.Name = "txt_NewPassword";
            // 
            // txt_ComformPassword
            // 
            resources.ApplyResources(this.txt_ComformPassword, "txt_ComformPassword");
            this.txt_ComformPassword.Name = "txt_ComformPassword";
            // 
            // btn_Clear
            // 
            resources.ApplyResources(this.btn_Clear, "btn_Clear");
            this.btn_Clear.Name = "btn_Clear";
            this.btn_Clear.UseVisualStyleBackColor = true;
            this.btn_Clear.Click += new System.EventHandler(this.btn_Clear_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.CadetBlue;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Image = global::EasyMonitor.Properties.Resources._00156;
            this.label1.Name = "label1";
            // 
            // FrmChangePassword
            // 
            this.AcceptButton = this.btn_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btn_Clear);
            this.Controls.Add(this.txt_ComformPassword);
            this.Controls.Add(this.txt_NewPassword);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_OldPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmChangePassword";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
