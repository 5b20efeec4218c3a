/*
 * Handles the configuration form's buttons and checkboxes: attaching a SQL Server database file,
 * testing SMTP mail and GSM-modem SMS settings, testing a serial control board, managing users and
 * their permission checkboxes, and editing the outage-alarm phone list. Most handlers read the
 * form's controls directly, act on them, and report through message boxes. State shared with the
 * rest of the program lives in Program.Param and Program.UserInfo. User editing is a cycle:
 * LoadUserList fills treeView2, selecting a user calls ShowAuthority to fill listView1,
 * btn_Edit_Click unlocks listView1 and locks the tree, and btn_Save_Click writes the checkboxes
 * back and unlocks it again.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Mail;
using System.Reflection;
using Microsoft.Win32;
using Lauguage;
using System.Windows;

namespace EasyMonitor
{
    public partial class FrmConfig : Form
    {
        #region 按键事件
        /// <summary>
        /// Connects to the server's master catalog, stops if the typed database name already
        /// exists, then lets the user pick an .mdf file and attaches it under that name with
        /// sp_attach_db. A SqlException is not shown directly; it is packed into an ErrorInfo
        /// record and passed to Program.ErrorDlg.
        /// </summary>
        private void btn_Attach_Click(object sender, EventArgs e)
        {
            string strConn = string.Empty;
            if (string.IsNullOrEmpty(txt_SQL_Name.Text))
            {
                // These checks run before any SQL work and report through a message box.
                MessageBox.Show(Lan.GetEn("SQL实例名不能为空"), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (string.IsNullOrEmpty(txt_Data_Name.Text))
            {
                MessageBox.Show(Lan.GetEn("数据库名不能为空"), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Index 0 selects Windows integrated security. Any other index uses the SQL login
            // typed into txt_UserName and txt_Password, which cmb_Logo_type_SelectedIndexChanged
            // enables.
            if (cmb_Logo_type.SelectedIndex == 0)
            {
                // The connection targets master rather than the new database, because that
                // database does not exist until it is attached and the existence check reads
                // master's sysdatabases.
                strConn = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", txt_SQL_Name.Text, "master");
            }
            else
            {
                strConn = string.Format("Data Source={0};Initial Catalog={1};User ID={2};PassWord={3}", txt_SQL_Name.Text, "master", txt_UserName.Text, txt_Password.Text);
            }
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(strConn))
            {
                try
                {
                    conn.Open();
                    //检查数据库是否存在
                    string testsql = "select name from sysdatabases where name=@name";
                    // The name goes in as a parameter, and this same command object and its @name
                    // parameter are reused later for the attach call.
                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(testsql, conn);
                    cmd.Parameters.AddWithValue("@name", txt_Data_Name.Text);
                    System.Data.SqlClient.SqlDataReader dr = cmd.ExecuteReader();
                    // Any returned row means the name is taken. The user is sent back to the name
                    // box with its text selected, and nothing is attached.
                    if (dr.Read())
                    {
                        MessageBox.Show(Lan.GetEn("数据库名称已经存在请重新输入数据库名。"), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        conn.Close();
                        txt_Data_Name.Focus();
                        txt_Data_Name.SelectAll();
                        dr.Close();
                        return;
                    }
                    // The reader has to be closed before the same connection can run the attach
                    // command.
                    dr.Close();
                    OpenFileDialog openfile = new OpenFileDialog();
                    // The file dialog opens in the SQLData folder under the application's startup
                    // directory.
                    openfile.InitialDirectory = Application.StartupPath + "\\SQLData";
                    openfile.Filter = Lan.GetEn("MDF文件|*.mdf");
                    if (openfile.ShowDialog() == DialogResult.OK)
                    {
                        // If the user cancels here, the method returns without attaching, and the
                        // using block still disposes the connection.
                        if (MessageBox.Show(Lan.GetEn("点击确定后开始进行附加数据库确定吗？"), "confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            return;
                        }
                        // The command text binds @dbname to the existing @name parameter and
                        // @filename1 to the @filename parameter added next, so one command carries
                        // both the database name and the file path.
                        string strcmd = "sp_attach_db @dbname = @name, @filename1 = @filename";
                        cmd.Parameters.AddWithValue("@filename", openfile.FileName);
                        cmd.CommandText = strcmd;
                        cmd.CommandType = CommandType.Text;
                        int row = cmd.ExecuteNonQuery();
                        if (row != 1)
                        {
                            MessageBox.Show(Lan.GetEn("数据库文件已经成功附加到服务器请测试连接是否成功！"), "SUCCESS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    // Only SqlException is caught. The record holds the method name, the time, the
                    // message, and a context built from the source, the stack trace and the full
                    // exception text.
                    Module.ErrorInfo er = new Module.ErrorInfo();
                    er.SubName = "btn_Attach_Click";
                    er.ErrDateTime = DateTime.Now;
                    er.Point = ex.Message;
                    er.Contex = ex.Source + "\n\r";
                    er.Contex += ex.StackTrace;
                    er.Contex += ex.ToString();
                    Program.ErrorDlg.InsertErrorInfo(er);
                }
            }
        }

        /// <summary>
        /// Keeps the credential boxes in step with the login type. They are disabled for index 0
        /// (integrated security) and enabled otherwise, which matches how btn_Attach_Click builds
        /// its connection string.
        /// </summary>
        private void cmb_Logo_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmb_Logo_type.SelectedIndex == 0)
            {
                txt_UserName.Enabled = false;
                txt_Password.Enabled = false;
            }
            else
            {
                txt_UserName.Enabled = true;
                txt_Password.Enabled = true;
            }
        }

        /// <summary>
        /// Applies the auto-start setting through SetAutoRun and stores it in
        /// Program.Param.AutoRun. Turning it on also ticks chk_AutoScan, while turning it off
        /// leaves chk_AutoScan unchanged.
        /// </summary>
        private void chk_AutoRun_CheckedChanged(object sender, EventArgs e)
        {
            SetAutoRun(chk_AutoRun.Checked);
            if (chk_AutoRun.Checked)
                chk_AutoScan.Checked = true;
            Program.Param.AutoRun = chk_AutoRun.Checked;
        }

        #region 邮件
        private void btn_testemail_Click(object sender, EventArgs e)
        {
            // The test runs only when the account, the SMTP host and the mail address are all
            // filled in; otherwise one error box covers all three.
            if (!string.IsNullOrEmpty(txt_email.Text) &&
                !string.IsNullOrEmpty(txt_smtp.Text) &&
                !string.IsNullOrEmpty(txtmailaddress.Text))
            {
                TestEmail();
            }
            else
            {
                MessageBox.Show(Lan.GetEn("发件人信息或邮件服务器设置不能为空！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Sends one low-priority test message using the host, port, SSL flag and account/password
        /// taken from the form. SmtpException and FormatException each get their own message box;
        /// any other exception propagates to the caller.
        /// </summary>
        private void TestEmail()
        {
            try
            {
                string pwd = txt_mailpassword.Text;
                MailMessage email = new MailMessage();                 // 邮件信息
                System.Net.Mail.MailAddress made_address = new MailAddress(txtmailaddress.Text);
                SmtpClient client = new SmtpClient();                  // smtp 客户端
                client.EnableSsl = this.chk_SSL.Checked;
                client.Host = txt_smtp.Text;
                // The port comes from the numeric control num_smtpaddress and is cast to int.
                client.Port = (int)num_smtpaddress.Value;
                // Default credentials are turned off so that the account and password set on the
                // next line are the ones sent to the server.
                client.UseDefaultCredentials = false;
                client.Credentials = new System.Net.NetworkCredential(txt_email.Text, pwd); // 用户名，密码
                client.DeliveryMethod = SmtpDeliveryMethod.Network;
                StringBuilder sb = new StringBuilder();
                sb.Append(Lan.GetEn("恭喜您！您看到这邮件时表示你的设置已经正确，您可以保存当前的设置。"));
                email.Subject = Lan.GetEn("温湿度报警测试邮件");
                email.Priority = MailPriority.Low;
                email.From = made_address;
                email.Body = sb.ToString();
                // The recipient is the same address as the sender, so the result can be checked in
                // that one mailbox.
                email.To.Add(txtmailaddress.Text);
                client.Send(email);
                MessageBox.Show(Lan.GetEn("测试邮件已经成功发送，请登录到") + txtmailaddress.Text + Lan.GetEn("查看测试邮件！"), Lan.GetEn("测试"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (System.Net.Mail.SmtpException)
            {
                MessageBox.Show(Lan.GetEn("邮件测试失败，请检查发件箱信息是否正确！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.FormatException)
            {
                MessageBox.Show(Lan.GetEn("非法的邮件地址"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion

        #region 短信
        /// <summary>
        /// Opens the GSM modem on the chosen port and baud rate and reads its model with
        /// GetMachineNo. If chk_TestSms is unchecked, it only reports the connection; if it is
        /// checked, it also sends a dated test SMS to txt_Number. Any exception is shown in a box,
        /// and the opened flag makes sure Close runs only after Open has succeeded.
        /// </summary>
        private void Btu_Linksms_Click(object sender, EventArgs e)
        {
            GSMMODEM.GsmModem GsmPort = new GSMMODEM.GsmModem();
            // The port must be chosen first; returning here means the modem object is never
            // opened.
            if (string.IsNullOrEmpty(cmb_SMS_PORT.Text))
            {
                MessageBox.Show(Lan.GetEn("请选择通信端口！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                //检测端口是否可用
                bool opened = false;
                try
                {
                    // Convert.ToInt32 throws on non-numeric baud text, and the catch below reports
                    // it like any other failure.
                    GsmPort.BaudRate = Convert.ToInt32(cmb_SMS_BAUD.Text);
                    GsmPort.ComPort = cmb_SMS_PORT.Text;
                    GsmPort.Open();
                    opened = true;
                    string myphone = GsmPort.GetMachineNo();
                    if (!chk_TestSms.Checked)
                    {
                        MessageBox.Show(Lan.GetEn("短信模块连接测试成功！模块型号：") + myphone, Lan.GetEn("成功"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // MaskCompleted requires every required mask position to be filled. If any
                        // is missing, no SMS is sent, but the port is still closed in finally.
                        if (!txt_Number.MaskCompleted)
                        {
                            MessageBox.Show(Lan.GetEn("请输入要接收信息的号码!"), Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            string str = txt_Number.Text.ToString();
                            // The dashes that the mask inserts are removed before sending, so
                            // "12-34" becomes "1234".
                            str = str.Replace("-", "");
                            GsmPort.SendMsg(str, Lan.GetEn("恭喜！短信测试成功。本短信测试时间为：") + DateTime.Now.ToString());
                            MessageBox.Show(Lan.GetEn("短信已成功发出，请查收！"), Lan.GetEn("测试"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                catch (Exception Error)
                {
                    MessageBox.Show(Error.Message, Lan.GetEn("失败"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // Open may throw before opened becomes true; in that case Close is skipped.
                    if (opened)
                        GsmPort.Close();
                }
            }
        }

        //刷新端口信息
        private void btn_COM_Ref_Click(object sender, EventArgs e)
        {
            // Fills both the data-port and the SMS-port dropdowns from one list of serial port
            // names. Both are cleared first so that repeated clicks do not create duplicate
            // entries.
            string[] Port = SerialPort.GetPortNames();
            cmbport.Items.Clear();
            cmb_SMS_PORT.Items.Clear();
            for (int i = 0; i < Port.Length; i++)
            {
                cmbport.Items.Add(Port[i]);//将本机串口加到下拉框
                cmb_SMS_PORT.Items.Add(Port[i]);//将本机串口加到下拉框
            }
        }
        /// <summary>
        /// Same refresh as btn_COM_Ref_Click, but only for the SMS port dropdown.
        /// </summary>
        private void btn_SMS_COM_Ref_Click(object sender, EventArgs e)
        {
            string[] Port = SerialPort.GetPortNames();
            cmb_SMS_PORT.Items.Clear();
            for (int i = 0; i < Port.Length; i++)
            {
                cmb_SMS_PORT.Items.Add(Port[i]);//将本机串口加到下拉框
            }
        }
        #endregion
        //测试控制卡
        private void btn_Test_Ctr_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds a ControlBroad from the chosen port, baud rate and data bits and calls
                // Test_Board. Convert.ToInt16 accepts only values from -32768 to 32767, so a baud
                // text such as 115200 throws OverflowException, which the catch below shows.
                Tools.ControlBroad ctr = new Tools.ControlBroad();
                ctr.PortName = this.cmb_Ctr_Port.Text;
                ctr.Baudrate = Convert.ToInt16(cmb_Ctr_Baud.Text);
                ctr.Databit = Convert.ToInt16(cmb_Ctr_DataBit.Text);
                ctr.Test_Board();
                // The message only confirms that the command was sent; whether the board reacts
                // has to be checked by eye.
                MessageBox.Show(Lan.GetEn("系统已发出控制指令请观察控制板是否有动作！"), Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 插入日志
        /// </summary>
        /// <param name="opt"></param>
        private void InsertSysLog(string opt)
        {
            // Writes one SysLogInfo row with the current time, the logged-in user name and the
            // given text. Any exception is swallowed, so a logging failure never interrupts the
            // handler that called it.
            try
            {
                // For one fixed account name, compared after ToUpper so case does not matter,
                // nothing is logged. The check reads Program.UserName, while the logged name comes
                // from Program.UserInfo.UserName.
                if (Program.UserName.ToUpper() == "TELNOVIA_MASTER")
                {
                    return;
                }
                DataCentre.BLLSyslog bll = new DataCentre.BLLSyslog(Program.Param.DataBaseType, Program.Param.ConnectionString);
                Module.SysLogInfo log = new Module.SysLogInfo();
                log.OperateDate = DateTime.Now;
                log.UserName = Program.UserInfo.UserName;
                log.Operate = opt;
                bll.Add(log);
            }
            catch { }
        }
        #region 权限管理
        //新建用户
        private void btn_New_Click(object sender, EventArgs e)
        {
            // The user list is reloaded only when the add dialog closes with OK.
            using (FrmAddUser frm = new FrmAddUser())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                { LoadUserList(); }
            }
        }

        /// <summary>
        /// Rebuilds treeView2 from all users as two group nodes with one child per user. Each
        /// child's Tag is 1 under the first group and 0 under the second, and btn_Save_Click later
        /// reads that Tag as the Master flag. Exceptions are swallowed, which can leave the tree
        /// already cleared but empty.
        /// </summary>
        private void LoadUserList()
        {
            DataCentre.BLLUserLogin bll = new DataCentre.BLLUserLogin(Program.Param.DataBaseType, Program.Param.ConnectionString);
            try
            {
                IList<Module.UserInfo> Users = new List<Module.UserInfo>();
                Users = bll.GetModelList(string.Empty);
                this.treeView2.Nodes.Clear();
                TreeNode master = new TreeNode(Lan.GetEn("管理员组"));
                TreeNode user = new TreeNode(Lan.GetEn("用户组"));
                master.ImageIndex = 1;
                user.ImageIndex = 1;
                TreeNode newnode = new TreeNode();
                // When the logged-in user is Master, Master users go under the first group and all
                // other users under the second.
                if (Program.UserInfo.Master)
                {
                    for (int i = 0; i < Users.Count; i++)
                    {
                        if (Users[i].Master)
                        {
                            newnode = new TreeNode();
                            newnode.Text = Users[i].UserName;
                            newnode.ImageIndex = 2;
                            newnode.Tag = 1;
                            master.Nodes.Add(newnode);
                        }
                        else
                        {
                            newnode = new TreeNode();
                            newnode.Text = Users[i].UserName;
                            newnode.ImageIndex = 2;
                            newnode.Tag = 0;
                            user.Nodes.Add(newnode);
                        }
                    }
                    if (Program.UserInfo.Master)
                    {
                        this.treeView2.Nodes.Add(master);
                    }
                    this.treeView2.Nodes.Add(user);
                    this.treeView2.ExpandAll();
                }
                else
                {
                    // For a non-master login, users with Master set are never shown. A user with
                    // Master false and UserMaster true goes under the first group with Tag 1; a
                    // user with UserMaster false goes under the second with Tag 0.
                    for (int i = 0; i < Users.Count; i++)
                    {
                        if (!Users[i].Master && Users[i].UserMaster)
                        {
                            newnode = new TreeNode();
                            newnode.Text = Users[i].UserName;
                            newnode.ImageIndex = 2;
                            newnode.Tag = 1;
                            master.Nodes.Add(newnode);
                        }
                        else if (!Users[i].UserMaster)
                        {
                            newnode = new TreeNode();
                            newnode.Text = Users[i].UserName;
                            newnode.ImageIndex = 2;
                            newnode.Tag = 0;
                            user.Nodes.Add(newnode);
                        }
                    }
                    this.treeView2.Nodes.Add(master);
                    this.treeView2.Nodes.Add(user);
                    this.treeView2.ExpandAll();
                }
            }
            catch { }
        }

        /// <summary>
        /// 显示用户权限
        /// </summary>
        /// <param name="Name"></param>
        private void ShowAuthority(string Name)
        {
            // Looks up the user by name, doubling any single quotes in the filter text, so O'Neil
            // becomes O''Neil. If a user is found, its flags are copied into listView1 by fixed
            // index: items 0 to 13 always, and items 14 to 16 only for a master login. If no user
            // matches, the checkboxes keep their old state. The index order must match
            // btn_Save_Click.
            DataCentre.BLLUserLogin bll = new DataCentre.BLLUserLogin(Program.Param.DataBaseType, Program.Param.ConnectionString);
            IList<Module.UserInfo> Users = bll.GetModelList("username='" + Name.Replace("'", "''") + "'");
            if (Users.Count > 0)
            {
                if (Program.UserInfo.Master)
                {
                    this.listView1.Items[0].Checked = Users[0].NewDev;
                    this.listView1.Items[1].Checked = Users[0].EditDev;
                    this.listView1.Items[2].Checked = Users[0].DelDev;
                    this.listView1.Items[3].Checked = Users[0].AlarmView;
                    this.listView1.Items[4].Checked = Users[0].AlarmPrint;
                    this.listView1.Items[5].Checked = Users[0].AlarmExport;
                    this.listView1.Items[6].Checked = Users[0].DataView;
                    this.listView1.Items[7].Checked = Users[0].DataPrint;
                    this.listView1.Items[8].Checked = Users[0].DataExport;
                    this.listView1.Items[9].Checked = Users[0].ConfigSys;
                    this.listView1.Items[10].Checked = Users[0].DataSyn;
                    this.listView1.Items[11].Checked = Users[0].SmsSeting;
                    this.listView1.Items[12].Checked = Users[0].DataInit;
                    this.listView1.Items[13].Checked = Users[0].SoftExit;
                    this.listView1.Items[14].Checked = Users[0].UserMaster;
                    this.listView1.Items[15].Checked = Users[0].Adjust;
                    this.listView1.Items[16].Checked = Users[0].MasterHostSet;
                }
                else
                {
                    this.listView1.Items[0].Checked = Users[0].NewDev;
                    this.listView1.Items[1].Checked = Users[0].EditDev;
                    this.listView1.Items[2].Checked = Users[0].DelDev;
                    this.listView1.Items[3].Checked = Users[0].AlarmView;
                    this.listView1.Items[4].Checked = Users[0].AlarmPrint;
                    this.listView1.Items[5].Checked = Users[0].AlarmExport;
                    this.listView1.Items[6].Checked = Users[0].DataView;
                    this.listView1.Items[7].Checked = Users[0].DataPrint;
                    this.listView1.Items[8].Checked = Users[0].DataExport;
                    this.listView1.Items[9].Checked = Users[0].ConfigSys;
                    this.listView1.Items[10].Checked = Users[0].DataSyn;
                    this.listView1.Items[11].Checked = Users[0].SmsSeting;
                    this.listView1.Items[12].Checked = Users[0].DataInit;
                    this.listView1.Items[13].Checked = Users[0].SoftExit;
                }
            }
        }

        private void treeView2_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Group nodes also raise this event, so their label is passed as a user name as well.
            ShowAuthority(this.treeView2.SelectedNode.Text);
        }

        //删除用户
        private void btn_Delete_Click(object sender, EventArgs e)
        {

            // Only level-1 nodes, the users under a group, can be deleted; a group node or no
            // selection is ignored without a message.
            if (this.treeView2.SelectedNode != null)
            {
                if (this.treeView2.SelectedNode.Level == 1)
                {
                    // The user who is currently logged in cannot delete their own account.
                    if (Program.UserInfo.UserName == this.treeView2.SelectedNode.Text)
                    {
                        MessageBox.Show(Lan.GetEn("当前用户已经登录不能删除！"), Lan.GetEn("警告"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (MessageBox.Show(Lan.GetEn("真的要删除用户") + this.treeView2.SelectedNode.Text + Lan.GetEn("吗？"), Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        DataCentre.BLLUserLogin bll = new DataCentre.BLLUserLogin(Program.Param.DataBaseType, Program.Param.ConnectionString);
                        // The filter doubles single quotes in the same way as ShowAuthority. The
                        // deletion is logged and the tree reloaded only when Delete returns true.
                        if (bll.Delete("username='" + this.treeView2.SelectedNode.Text.Replace("'", "''") + "'"))
                        {
                            InsertSysLog(Lan.GetEn("删除用户") + this.treeView2.SelectedNode.Text);
                            LoadUserList();
                        }
                    }
                }
            }
        }

        //编辑用户
        private void btn_Edit_Click(object sender, EventArgs e)
        {
            // Enters edit mode: listView1 is unlocked and the tree locked so the selected user
            // cannot change mid-edit, and Save takes over from Edit and Delete. btn_Save_Click
            // reverses this only after a successful update.
            if (this.treeView2.SelectedNode != null)
            {
                if (this.treeView2.SelectedNode.Level == 1)
                {
                    this.listView1.Enabled = true;
                    this.treeView2.Enabled = false;
                    this.btn_Edit.Enabled = false;
                    this.btn_Save.Enabled = true;
                    this.btn_Delete.Enabled = false;
                }
                else
                {
                    MessageBox.Show(Lan.GetEn("请选择要编辑的用户！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else { MessageBox.Show(Lan.GetEn("请选择要编辑的用户！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        //保存用户
        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Builds a UserInfo from the selected node's text and Tag and the current checkbox
            // states, then saves it with Update.
            if (treeView2.SelectedNode != null)
            {
                DataCentre.BLLUserLogin bll = new DataCentre.BLLUserLogin(Program.Param.DataBaseType, Program.Param.ConnectionString);
                Module.UserInfo User = new Module.UserInfo();
                User.UserName = treeView2.SelectedNode.Text;

                if (Program.UserInfo.Master)
                {
                    // The Tag set by LoadUserList becomes Master through Convert.ToInt16 then
                    // ToBoolean: 1 gives true, 0 gives false.
                    User.Master = Convert.ToBoolean(Convert.ToInt16(treeView2.SelectedNode.Tag));
                    User.NewDev = listView1.Items[0].Checked;
                    User.EditDev = listView1.Items[1].Checked;
                    User.DelDev = listView1.Items[2].Checked;
                    User.AlarmView = listView1.Items[3].Checked;
                    User.AlarmPrint = listView1.Items[4].Checked;
                    User.AlarmExport = listView1.Items[5].Checked;
                    User.DataView = listView1.Items[6].Checked;
                    User.DataPrint = listView1.Items[7].Checked;
                    User.DataExport = listView1.Items[8].Checked;
                    User.ConfigSys = listView1.Items[9].Checked;
                    User.DataSyn = listView1.Items[10].Checked;
                    User.SmsSeting = listView1.Items[11].Checked;
                    User.DataInit = listView1.Items[12].Checked;
                    User.SoftExit = listView1.Items[13].Checked;
                    User.UserMaster = listView1.Items[14].Checked;
                    User.Adjust = listView1.Items[15].Checked;
                    User.MasterHostSet = listView1.Items[16].Checked;
                }
                else
                {
                    User.Master = Convert.ToBoolean(Convert.ToInt16(treeView2.SelectedNode.Tag));
                    User.NewDev = listView1.Items[0].Checked;
                    User.EditDev = listView1.Items[1].Checked;
                    User.DelDev = listView1.Items[2].Checked;
                    User.AlarmView = listView1.Items[3].Checked;
                    User.AlarmPrint = listView1.Items[4].Checked;
                    User.AlarmExport = listView1.Items[5].Checked;
                    User.DataView = listView1.Items[6].Checked;
                    User.DataPrint = listView1.Items[7].Checked;
                    User.DataExport = listView1.Items[8].Checked;
                    User.ConfigSys = listView1.Items[9].Checked;
                    User.DataSyn = listView1.Items[10].Checked;
                    User.SmsSeting = listView1.Items[11].Checked;
                    User.DataInit = listView1.Items[12].Checked;
                    User.SoftExit = listView1.Items[13].Checked;
                    // For a non-master login, the last three flags are forced to false whatever
                    // their checkboxes show; ShowAuthority never fills those checkboxes for such a
                    // login.
                    User.UserMaster = false;
                    User.Adjust = false;
                    User.MasterHostSet = false;
                }
                // If Update returns false, the form stays in edit mode with the tree still locked.
                if (bll.Update(User))
                {
                    btn_Save.Enabled = false;
                    btn_Edit.Enabled = true;
                    this.treeView2.Enabled = true;
                    btn_Delete.Enabled = true;
                    InsertSysLog(Lan.GetEn("修改保存用户权限") + User.UserName);
                }
            }
        }
        #endregion

        private void chk_TestSms_CheckedChanged(object sender, EventArgs e)
        {
            // The number box is shown only when a test SMS is requested.
            this.txt_Number.Visible = chk_TestSms.Checked;
        }

        #region 显示属性
        private void lst_DisplayItem_Click(object sender, EventArgs e)
        {
            // Copies the selected row's second column into numericUpDown1; decimal.Parse throws if
            // that text is not a number.
            if (this.lst_DisplayItem.SelectedItems.Count <= 0) return;
            numericUpDown1.Value = decimal.Parse(lst_DisplayItem.SelectedItems[0].SubItems[1].Text);
        }

        /// <summary>
        /// Writes the spinner value back into the selected row. Because of this, the assignment in
        /// lst_DisplayItem_Click also triggers a write-back, though only when the value actually
        /// changes.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            if (this.lst_DisplayItem.SelectedItems.Count <= 0) return;
            lst_DisplayItem.SelectedItems[0].SubItems[1].Text = numericUpDown1.Value.ToString();
        }

        /// <summary>
        /// Shared by the colour labels through sender, which is cast to Label. The dialog starts
        /// from the label's current colour, and the chosen colour is stored only in that label's
        /// BackColor.
        /// </summary>
        private void lab_OffLine_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = ((Label)sender).BackColor;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ((Label)sender).BackColor = dlg.Color;
                    InsertSysLog(Lan.GetEn("修改列表显示颜色"));
                }
            }
        }
        #endregion


        #region 断电报警电话

        /// <summary>
        /// Asks for a number using the given pattern, skips it if it already exists, and then adds
        /// it both as a row with image index 2 in lstTel and as an entry in Program.Param.Outage,
        /// keyed by number.
        /// </summary>
        private void Btn_AddTel_Click(object sender, EventArgs e)
        {
            using (FrmAddressBooks dlg = new FrmAddressBooks())
            {
                if (dlg.ShowDialog(Lan.GetEn("添加新的电话号码"), Lan.GetEn("号码："), "^\\d{11}|\\d{13}") == DialogResult.OK)
                {
                    // A number already in Outage is not added again, so lstTel stays in step with
                    // Outage.
                    if (Program.Param.Outage.ContainsKey(dlg.AddressBook.Number)) return;
                    // InsertItem also sets Tools.MyControl.Modified, marking the settings as
                    // changed.
                    InsertItem(lstTel, dlg.AddressBook, 2);
                    Program.Param.Outage.Add(dlg.AddressBook.Number, dlg.AddressBook);
                    InsertSysLog(Lan.GetEn("添加断电报警电话  ") + dlg.AddressBook.Number);
                }
            }
        }

        /// <summary>
        /// After a Yes answer, removes every checked row from lstTel; passing flag 2 makes
        /// DeleteItem remove the matching entries from Outage as well.
        /// </summary>
        private void Btn_DelTel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Lan.GetEn("真的要删除选中的项目吗？"), Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
            DeleteItem(lstTel, 2);
        }

        /// <summary>
        /// Ticks each lstTel row whose number is a key in the given list and unticks every other
        /// row.
        /// </summary>
        private void SelectItem(SortedList<string, Module.AddressBook> tel)
        {
            for (int i = 0; i < lstTel.Items.Count; i++)
            {
                if (tel.ContainsKey(lstTel.Items[i].Text))
                {
                    lstTel.Items[i].Checked = true;

                }
                else
                {
                    lstTel.Items[i].Checked = false;

                }
            }
        }

        /// <summary>
        /// Creates one row per entry, with the number as its main text, name and memo as sub-items,
        /// and the given image index.
        /// </summary>
        private void InsertItem(ListView lst, Module.AddressBook Item, int imgindx)
        {
            ListViewItem NewItem = new ListViewItem();
            NewItem.Text = Item.Number;
            NewItem.SubItems.Add(Item.Name);
            NewItem.SubItems.Add(Item.Memo);
            NewItem.ImageIndex = imgindx;
            lst.Items.Add(NewItem);
            Tools.MyControl.Modified = true;
        }

        /// <summary>
        /// Walks from the last row to the first so that removing a row does not shift rows not yet
        /// visited. For example, with rows 0 to 3 and rows 1 and 3 checked, row 3 is removed and
        /// then row 1. Flag 1 removes the entry from AlarmEmail; any other flag removes it from
        /// Outage and logs the deletion.
        /// </summary>
        private void DeleteItem(ListView lst, int flag)
        {
            int i = lst.Items.Count - 1;
            for (; i >= 0; i--)
            {
                if (lst.Items[i].Checked)
                {
                    if (flag == 1)
                    { Program.Param.AlarmEmail.Remove(lst.Items[i].Text); }
                    else
                    {
                        Program.Param.Outage.Remove(lst.Items[i].Text);
                        InsertSysLog(Lan.GetEn("删除断电报警电话") + lst.Items[i].Text);
                    }
                    lst.Items[i].Remove();
                }
            }
        }

        /// <summary>
        /// Ticks every phone row.
        /// </summary>
        private void Btn_SelAllTel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstTel.Items.Count; i++)
            {
                lstTel.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// Inverts the tick on every phone row.
        /// </summary>
        private void Btn_NorSelTel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstTel.Items.Count; i++)
            {
                lstTel.Items[i].Checked = !lstTel.Items[i].Checked;
            }
        }

        /// <summary>
        /// Clears the tick on every phone row.
        /// </summary>
        private void Btn_NotSelTel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstTel.Items.Count; i++)
            {
                lstTel.Items[i].Checked = false;
            }
        }
        #endregion

        /// <summary>
        /// Only a confirmed folder choice replaces txt_Path.
        /// </summary>
        private void btn_Path_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fdlg = new FolderBrowserDialog())
            {
                if (fdlg.ShowDialog() == DialogResult.OK)
                {
                    this.txt_Path.Text = fdlg.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Ticks every display item.
        /// </summary>
        private void btn_All_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lst_DisplayItem.Items.Count; i++)
            {
                lst_DisplayItem.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// Clears the tick on every display item.
        /// </summary>
        private void btn_Not_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lst_DisplayItem.Items.Count; i++)
            {
                lst_DisplayItem.Items[i].Checked = false;
            }
        }

        /// <summary>
        /// Inverts the tick on every display item.
        /// </summary>
        private void btn_Xor_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lst_DisplayItem.Items.Count; i++)
            {
                lst_DisplayItem.Items[i].Checked = !lst_DisplayItem.Items[i].Checked;
            }
        }

        private void chk_ACCESS_CheckedChanged(object sender, EventArgs e)
        {
        }


        private void btn_RESTORE_Click(object sender, EventArgs e)
        {
        }





        /// <summary>
        /// Logs the action first, then clears the stored background image, the picture box's Tag
        /// and its displayed image.
        /// </summary>
        private void btn_ClearMap_Click(object sender, EventArgs e)
        {
            InsertSysLog(Lan.GetEn("清除平面图"));
            Program.Param.BackImage = null;
            this.pic_Map.Tag = null;
            this.pic_Map.Image = null;
        }


        /// <summary>
        /// Refreshes only the data-port dropdown, clearing it first so entries are not duplicated.
        /// </summary>
        private void btn_COM_Ref_Click_1(object sender, EventArgs e)
        {
            string[] Port = SerialPort.GetPortNames();
            this.cmbport.Items.Clear();
            for (int i = 0; i < Port.Length; i++)
            {
                this.cmbport.Items.Add(Port[i]);//将本机串口加到下拉框
            }
        }

        /// <summary>
        /// Refreshes the control-board port dropdown in the same way.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string[] Port = SerialPort.GetPortNames();
            this.cmb_Ctr_Port.Items.Clear();
            for (int i = 0; i < Port.Length; i++)
            {
                this.cmb_Ctr_Port.Items.Add(Port[i]);//将本机串口加到下拉框
            }
        }

        /// <summary>
        /// With the default AutoCheck, Checked already holds the new state when Click fires, so
        /// each of these Click handlers logs the state just chosen.
        /// </summary>
        private void chk_Relay1_Click(object sender, EventArgs e)
        {
            if (chk_Relay1.Checked)
                InsertSysLog(Lan.GetEn("允许合并断电与设备报警输出到通道1"));
            else InsertSysLog(Lan.GetEn("禁止合并断电与设备报警输出到通道1"));
        }

        private void chk_Relay2_Click(object sender, EventArgs e)
        {
            if (chk_Relay2.Checked)
                InsertSysLog(Lan.GetEn("允许断电时启用继电器输出"));
            else InsertSysLog(Lan.GetEn("禁止断电时启用继电器输出"));
        }

        private void chk_Beep_Click(object sender, EventArgs e)
        {
            if (chk_Beep.Checked)
                InsertSysLog(Lan.GetEn("允许断电时启用锋鸣器报警"));
            else
                InsertSysLog(Lan.GetEn("禁止断电时启用锋鸣器报警"));
        }

        private void chk_SendSmsEN_Click(object sender, EventArgs e)
        {
            if (chk_SendSmsEN.Checked)
                InsertSysLog(Lan.GetEn("允许断电时发送短信报警"));
            else
                InsertSysLog(Lan.GetEn("禁止断电时发送短信报警"));
        }

        private void chk_AutoDownload_Click(object sender, EventArgs e)
        {
            if (chk_AutoDownload.Checked)
                InsertSysLog(Lan.GetEn("允许软件启动后自动下载数据"));
            else
                InsertSysLog(Lan.GetEn("禁止软件启动后自动下载数据"));
        }

        /// <summary>
        /// Only logs the change; applying auto-start is done by chk_AutoRun_CheckedChanged.
        /// </summary>
        private void chk_AutoRun_Click(object sender, EventArgs e)
        {
            if (chk_AutoRun.Checked)
                InsertSysLog(Lan.GetEn("允许软件随系统启动"));
            else
                InsertSysLog(Lan.GetEn("禁止软件随系统启动"));
        }

        private void chk_AutoScan_Click(object sender, EventArgs e)
        {
            if (chk_AutoScan.Checked)
                InsertSysLog(Lan.GetEn("允许软件启动后自动扫描"));
            else
                InsertSysLog(Lan.GetEn("禁止软件启动后自动扫描"));
        }

        private void chk_ShowErrorDlg_Click(object sender, EventArgs e)
        {
            if (chk_ShowErrorDlg.Checked)
                InsertSysLog(Lan.GetEn("允许软件显示错误信息框"));
            else
                InsertSysLog(Lan.GetEn("禁止软件显示错误信息框"));
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is used directly as the tab index, so the combo items must be in the
            // same order as the tabs.
            tabControl1.SelectedIndex = comboBox1.SelectedIndex;
        }

        /// <summary>
        /// Puts the chosen .sdf file path into txt_SSCEPath only when the dialog closes with OK.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = Lan.GetEn("数据库文件|*.sdf");
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.txt_SSCEPath.Text = dlg.FileName;
                }
            }
        }
        #endregion
    }
}
