/*
 * Creates a user account. The constructor fills the rights list according to the current user's
 * level. On OK, AddUser validates the input, checks that the name is free, builds the authority
 * string and stores the user through the data layer. Any failure comes back as text, which
 * btn_OK_Click shows while the dialog stays open.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Lauguage;

namespace EasyMonitor
{
    /// <summary>
    /// 新建用户。The rights list follows FrmConfig's listView1 order (Authority positions 1 to 17);
    /// a non-master gets the first 14 only and cannot make a master, as in FrmConfig's btn_Save_Click.
    /// </summary>
    public class FrmAddUser : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        internal TextBox txt_UserName;
        internal TextBox txt_Password;
        internal TextBox txt_Confirm;
        internal CheckBox chk_Master;
        internal CheckedListBox lst_Authority;
        private Button btn_OK;
        private Button btn_Cancel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Order matters: an item's position here is its position in the authority string, after
        /// the master flag.
        /// </summary>
        private static readonly string[] Rights = { "新建设备", "修改设备", "删除设备", "报警数据查看", "报警数据打印", "报警数据导出", "历史数据查看", "历史数据打印", "历史数据导出", "系统参数设置", "设备数据同步", "报警短信设置", "数据库设置", "退出软件", "用户管理", "数据校正", "管理主机设置" };

        public FrmAddUser()
        {
            InitializeComponent();
            // Only the first 14 rights are listed for a non-master, and AddUser writes 0 for the
            // rest.
            int count = Program.UserInfo.Master ? Rights.Length : 14;
            for (int i = 0; i < count; i++)
            {
                lst_Authority.Items.Add(Lan.GetEn(Rights[i]));
            }
            chk_Master.Enabled = Program.UserInfo.Master;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string err = AddUser();
            if (err != null)
            {
                MessageBox.Show(err, Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds the user through BLLUserLogin. Returns null and sets DialogResult OK on success,
        /// otherwise the text to show.
        /// </summary>
        internal string AddUser()
        {
            string name = txt_UserName.Text.Trim();
            if (name.Length == 0)
            {
                return Lan.GetEn("用户名不能为空！");
            }
            // Passwords are compared untrimmed. Two empty fields match, so an empty password is
            // accepted.
            if (txt_Password.Text != txt_Confirm.Text)
            {
                return Lan.GetEn("两次密码不一致！请重新输入新密码！");
            }
            try
            {
                DataCentre.BLLUserLogin bll = new DataCentre.BLLUserLogin(Program.Param.DataBaseType, Program.Param.ConnectionString);
                if (bll.Exists(name))
                {
                    return Lan.GetEn("用户已经存在！");
                }
                Module.UserInfo user = new Module.UserInfo();
                user.UserName = name;
                user.Password = txt_Password.Text;
                // The first character is the master flag, then one per right, 18 in all. Master
                // unchecked with only the first two rights ticked gives 011000000000000000.
                StringBuilder authority = new StringBuilder(chk_Master.Checked ? "1" : "0");
                for (int i = 0; i < Rights.Length; i++)
                {
                    // The count check covers the rights that are not listed for a non-master.
                    authority.Append(i < lst_Authority.Items.Count && lst_Authority.GetItemChecked(i) ? "1" : "0");
                }
                user.Authority = authority.ToString();
                bll.Add(user);
                // 系统不记录管理员的操作
                if (!Program.UserInfo.Master)
                {
                    Module.SysLogInfo log = new Module.SysLogInfo();
                    log.OperateDate = DateTime.Now;
                    log.UserName = Program.UserInfo.UserName;
                    log.Operate = Lan.GetEn("新建用户") + name;
                    new DataCentre.BLLSyslog(Program.Param.DataBaseType, Program.Param.ConnectionString).Add(log);
                }
                DialogResult = DialogResult.OK;
                return null;
            }
            catch (Exception ex)
            {
                // Any exception from the data layer is returned as its message, and the dialog
                // stays open.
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

        /// <summary>
        /// OK has no DialogResult of its own, so the dialog closes only when AddUser sets one.
        /// Cancel closes it with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_UserName = new System.Windows.Forms.TextBox();
            this.txt_Password = new System.Windows.Forms.TextBox();
            this.txt_Confirm = new System.Windows.Forms.TextBox();
            this.chk_Master = new System.Windows.Forms.CheckBox();
            this.lst_Authority = new System.Windows.Forms.CheckedListBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 18);
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Text = Lan.GetEn("用户名：");
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 48);
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.Text = Lan.GetEn("密码：");
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 78);
            this.label3.Size = new System.Drawing.Size(80, 20);
            this.label3.Text = Lan.GetEn("确认密码：");
            // 
            // txt_UserName
            // 
            this.txt_UserName.Location = new System.Drawing.Point(95, 15);
            this.txt_UserName.Size = new System.Drawing.Size(180, 21);
            this.txt_UserName.Name = "txt_UserName";
            // 
            // txt_Password
            // 
            this.txt_Password.Location = new System.Drawing.Point(95, 45);
            this.txt_Password.Size = new System.Drawing.Size(180, 21);
            this.txt_Password.Name = "txt_Password";
            this.txt_Password.PasswordChar = '*';
            // 
            // txt_Confirm
            // 
            this.txt_Confirm.Location = new System.Drawing.Point(95, 75);
            this.txt_Confirm.Size = new System.Drawing.Size(180, 21);
            this.txt_Confirm.Name = "txt_Confirm";
            this.txt_Confirm.PasswordChar = '*';
            // 
            // chk_Master
            // 
            this.chk_Master.Location = new System.Drawing.Point(95, 103);
            this.chk_Master.Size = new System.Drawing.Size(180, 20);
            this.chk_Master.Name = "chk_Master";
            this.chk_Master.Text = Lan.GetEn("系统管理员");
            // 
            // lst_Authority
            // 
            this.lst_Authority.CheckOnClick = true;
            this.lst_Authority.Location = new System.Drawing.Point(15, 130);
            this.lst_Authority.Size = new System.Drawing.Size(260, 260);
            this.lst_Authority.Name = "lst_Authority";
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(115, 400);
            this.btn_OK.Size = new System.Drawing.Size(75, 25);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Text = Lan.GetEn("确定(&OK)");
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(200, 400);
            this.btn_Cancel.Size = new System.Drawing.Size(75, 25);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Text = Lan.GetEn("取消(&C)");
            // 
            // FrmAddUser
            // 
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(290, 440);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_UserName);
            this.Controls.Add(this.txt_Password);
            this.Controls.Add(this.txt_Confirm);
            this.Controls.Add(this.chk_Master);
            this.Controls.Add(this.lst_Authority);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddUser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Lan.GetEn("新建用户");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
