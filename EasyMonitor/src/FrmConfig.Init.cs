/*
 * Loads the configuration form from the shared Program.Param settings and handles page navigation.
 * InitGUI fills the choice lists (serial ports, clock values, days) and stacks the eleven setting
 * panels at one spot. It then applies default selections and copies each stored setting into its
 * control, correcting a few out-of-range values in Program.Param itself along the way. It builds a
 * navigation tree whose node tags, 1 to 11, are read back by treeView1_AfterSelect to show the
 * matching panel P1 to P11. Helpers convert the backup weekday checkboxes to and from a bit flag
 * and read or write the start-at-login entry in the machine Run registry key.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing;
using System.Data.OleDb;

namespace EasyMonitor
{
    public partial class FrmConfig : Form
    {
        /// <summary>
        /// Must run once the form's controls exist, because every step writes into them. If any
        /// step throws, the catch logs it and every later step is skipped, leaving the remaining
        /// controls at their current values.
        /// </summary>
        private void InitGUI()
        {
            // A NumericUpDown or ComboBox setter below throws when given a value outside its
            // range, for example a stored hour above the control's Maximum, so a single bad stored
            // setting ends initialisation here.
            try
            {
                //Init Data
                string[] ports = SerialPort.GetPortNames();
                // The same port list feeds all three port combos (main, SMS and control board), so
                // each can pick any port present when the form opened. With no ports the three
                // lists stay empty, which is why they get no default index below.
                for (int i = 0; i < ports.Length; i++)
                {
                    cmbport.Items.Add(ports[i]);
                    cmb_SMS_PORT.Items.Add(ports[i]);
                    cmb_Ctr_Port.Items.Add(ports[i]);
                }
                // Minute and second lists hold "0" to "59", hour holds "0" to "23" and day holds
                // "1" to "31", so for day index 0 is the text "1", not "0".
                for (int i = 0; i < 60; i++)
                {
                    cmb_Minute.Items.Add(i.ToString());
                    cmb_Second.Items.Add(i.ToString());
                }
                for (int i = 0; i < 24; i++)
                {
                    cmb_Hour.Items.Add(i.ToString());
                }
                for (int i = 1; i < 32; i++)
                {
                    cmb_Day.Items.Add(i.ToString());
                }

                //界面的初始
                P1.Top = 41;
                // All eleven panels share one position and overlap; treeView1_AfterSelect makes
                // only one of them visible at a time.
                P1.Left = 200;
                P2.Top = 41;
                P2.Left = 200;
                P3.Top = 41;
                P3.Left = 200;
                P4.Top = 41;
                P4.Left = 200;
                P5.Top = 41;
                P5.Left = 200;
                P6.Top = 41;
                P6.Left = 200;
                P7.Top = 41;
                P7.Left = 200;
                P8.Top = 41;
                P8.Left = 200;
                P9.Top = 41;
                P9.Left = 200;
                P10.Top = 41;
                P10.Left = 200;
                P11.Top = 41;
                P11.Left = 200;
                // Places groupBox5 two pixels below the bottom edge of tabControl1.
                groupBox5.Top = tabControl1.Top + tabControl1.Height + 2;
                //默认
                cmbdatabit.SelectedIndex = 0;
                // Each of these combos gets its first item before the stored values are applied
                // further down; the port combos are left out because they may have no items.
                cmbbaudrate.SelectedIndex = 0;
                cmbhand.SelectedIndex = 0;
                cmbparity.SelectedIndex = 0;
                cmbstopbit.SelectedIndex = 0;
                cmb_Logo_type.SelectedIndex = 0;
                cmb_SMS_DATABIT.SelectedIndex = 0;
                cmb_SMS_BAUD.SelectedIndex = 0;
                cmb_SMS_HAND.SelectedIndex = 0;
                cmb_SMS_PARITY.SelectedIndex = 0;
                cmb_SMS_STOPBIT.SelectedIndex = 0;

                cmb_Ctr_Baud.SelectedIndex = 0;
                cmb_Ctr_DataBit.SelectedIndex = 0;
                cmb_Ctr_Hank.SelectedIndex = 0;
                cmb_Ctr_Parity.SelectedIndex = 0;
                cmb_Ctr_Stop.SelectedIndex = 0;

                cmb_Day.SelectedIndex = 0;

                //设置TreeView
                treeView1.ExpandAll();
                //设置通信参数
                txt_Name.Text = Program.Param.PrjectName;
                num_AEH.Value = Program.Param.AlarmFinishHour;
                num_AEM.Value = Program.Param.AlarmFinishMinute;
                num_ASH.Value = Program.Param.AlarmFirstHour;
                num_ASM.Value = Program.Param.AlarmFirstMinute;
                // Out-of-range values are corrected in Program.Param itself, so the shared
                // settings change even if the dialog is later cancelled. A CollectFrequency of 0
                // or 4000 becomes 30; an AlarmFrequency outside 1 to 3600 becomes 2; a PageCount
                // of 10 becomes 50.
                if (Program.Param.CollectFrequency <= 0 || Program.Param.CollectFrequency > 3600) Program.Param.CollectFrequency = 30;
                if (Program.Param.AlarmFrequency <= 0 || Program.Param.AlarmFrequency > 3600) Program.Param.AlarmFrequency = 2;
                if (Program.Param.PageCount < 50) Program.Param.PageCount = 50;
                num_PageCount.Value = Program.Param.PageCount;
                num_Freq.Value = Program.Param.CollectFrequency;
                num_AlarmFeq.Value = Program.Param.AlarmFrequency;
                txt_Sound.Text = Program.Param.AlarmSound;
                pic_Map.Image = GetImageData(Program.Param.BackImage);
                num_CEH.Value = Program.Param.CollectFinishHour;
                num_CEM.Value = Program.Param.CollectFinishMinute;
                num_CSH.Value = Program.Param.CollectFirstHour;
                num_CSM.Value = Program.Param.CollectFirstMinute;
                //网络参数
                chk_EnableRemote.Checked = Program.Param.EnableRemote;
                num_RemotePort.Value = Program.Param.RemotePort;
                txt_RemoteIP.Text = Program.Param.RemoteIP;
                num_smtpaddress.Value = Program.Param.SmtpPort;
                num_NET_Port.Value = Program.Param.EthPort;
                //邮件参数
                chk_DefaultAccount.Checked = Program.Param.DefaultAccount;
                // With the default account selected the four mail fields are disabled and left
                // unfilled, so they show no stored user name, password, server or address.
                if (!Program.Param.DefaultAccount)
                {
                    txt_email.Text = Program.Param.EmailUserName;
                    txt_mailpassword.Text = Program.Param.EmailPassword;
                    txt_smtp.Text = Program.Param.Smtp;
                    txtmailaddress.Text = Program.Param.EmailAddress;
                }
                else
                {
                    txt_email.Enabled = false;
                    txt_mailpassword.Enabled = false;
                    txt_smtp.Enabled = false;
                    txtmailaddress.Enabled = false;
                }
                //小无线
                if (Program.Param.WirelessTmr <= 0) Program.Param.WirelessTmr = 1;
                num_WirelessTmr.Value = Program.Param.WirelessTmr;
                #region 短信参数
                // The three serial setups (SMS, main and control board) are each shown through the
                // text of their combos, using the string form of each stored value.
                cmb_SMS_BAUD.Text = Program.Param.SmsCommSetting.Baudrate.ToString();
                cmb_SMS_DATABIT.Text = Program.Param.SmsCommSetting.DataBit.ToString();
                cmb_SMS_HAND.Text = Program.Param.SmsCommSetting.Handshake.ToString();
                cmb_SMS_PARITY.Text = Program.Param.SmsCommSetting.Parity.ToString();
                cmb_SMS_PORT.Text = Program.Param.SmsCommSetting.PortName;
                cmb_SMS_STOPBIT.Text = Program.Param.SmsCommSetting.StopBit.ToString();
                #endregion
                #region 串口参数
                cmbbaudrate.Text = Program.Param.CommSetting.Baudrate.ToString();
                cmbdatabit.Text = Program.Param.CommSetting.DataBit.ToString();
                cmbhand.Text = Program.Param.CommSetting.Handshake.ToString();
                cmbparity.Text = Program.Param.CommSetting.Parity.ToString();
                cmbport.Text = Program.Param.CommSetting.PortName;
                cmbstopbit.Text = Program.Param.CommSetting.StopBit.ToString();
                #endregion
                #region 控制板子通信参数
                cmb_Ctr_Baud.Text = Program.Param.CtrlBoardComm.Baudrate.ToString();
                cmb_Ctr_DataBit.Text = Program.Param.CtrlBoardComm.DataBit.ToString();
                cmb_Ctr_Hank.Text = Program.Param.CtrlBoardComm.Handshake.ToString();
                cmb_Ctr_Parity.Text = Program.Param.CtrlBoardComm.Parity.ToString();
                cmb_Ctr_Port.Text = Program.Param.CtrlBoardComm.PortName;
                cmb_Ctr_Stop.Text = Program.Param.CtrlBoardComm.StopBit.ToString();
                #endregion
                num_ComTime.Value = Program.Param.CommSetting.ComTime;
                num_AckTime.Value = Program.Param.CommSetting.AckTime;
                chk_useDefaultDB.Checked = Program.Param.UseDefaultData;
                chk_SettingCheckout.Checked = Program.Param.SettingCheckout;
                chk_updatedevtodb.Checked = Program.Param.UpdateDevToDB;
                chk_EnEarlyWarning.Checked = Program.Param.EnableEarlyWarning;
                chk_OpenCheckout.Checked = Program.Param.OpenCheckout;
                txt_UserName.Text = Program.Param.DataUserName;
                txt_Password.Text = Program.Param.DataPassword;
                txt_SQL_Name.Text = Program.Param.DataObject;
                txt_Data_Name.Text = Program.Param.DataName;
                chk_AutoScan.Checked = Program.Param.AutoScan;
                chk_AutoRun.Checked = GetAutoRun();
                cmb_Language.SelectedIndex = Program.Param.Language;
                chk_EnableEth.Checked = Program.Param.EnableEth;
                chk_ScanETH.Checked = Program.Param.ScanETH;
                chk_Scan485.Checked = Program.Param.Scan485;
                chk_SendSmsEN.Checked = Program.Param.OutageSmSEN;
                chk_Relay1.Checked = Program.Param.MergeAlarm;
                chk_Relay2.Checked = Program.Param.RelayB;
                chk_Beep.Checked = Program.Param.BeepEN;
                // The two radio buttons mirror one flag: true selects monthly backup, false
                // selects weekly.
                rdo_Month.Checked = Program.Param.BackUpMode;
                rdo_Week.Checked = !Program.Param.BackUpMode;
                // Only the time of day of BackDataTime is shown; its date part has no control
                // here.
                cmb_Hour.Text = Program.Param.BackDataTime.Hour.ToString();
                cmb_Minute.Text = Program.Param.BackDataTime.Minute.ToString();
                cmb_Second.Text = Program.Param.BackDataTime.Second.ToString();
                chk_EnableBAK.Checked = Program.Param.AutoBackData;
                txt_Path.Text = Program.Param.DataBackUpPath;
                // Unpacks the stored weekday bit flag into the seven weekday checkboxes; see
                // SetBackUpWeek.
                SetBackUpWeek(Program.Param.BackupWeekFlag);
                cmb_Day.Text = Program.Param.BackupDay.ToString();
                //设置界面颜色
                lab_OffLine.BackColor = Program.Param.ListOffLineColor;
                lab_Normal.BackColor = Program.Param.ListNormalColor;
                lab_Alarm.BackColor = Program.Param.ListAlarmColor;
                lab_SenErrCol.BackColor = Program.Param.ListSensorErrorColor;
                txt_AccessPassword.Text = Program.Param.AccessPassword;
                chk_AutoDownload.Checked = Program.Param.AutoDownLoad;
                chk_UseControl.Checked = Program.Param.UseControlBoard;
                chk_ShowErrorDlg.Checked = Program.Param.ShowErrorDlg;
                chk_DevOffLineAlarm.Checked = Program.Param.DevOffLineAlarm;
                chk_SSL.Checked = Program.Param.EnableSsl;
                //数据库登录类型
                if (Program.Param.DataLoginType)
                {
                    cmb_Logo_type.SelectedIndex = 1;
                }
                else
                {
                    cmb_Logo_type.SelectedIndex = 0;
                }
                //数据库选择
                comboBox1.SelectedIndex = Program.Param.DataBaseType;
                // Both path boxes show the same DBPath; type 0 fills txt_DBPath, type 2 fills
                // txt_SSCEPath, and any other type leaves both as they are.
                if (Program.Param.DataBaseType == 0)
                {
                    txt_DBPath.Text = Program.Param.DBPath;
                }
                else if (Program.Param.DataBaseType == 2)
                {
                    txt_SSCEPath.Text = Program.Param.DBPath;
                }
                chk_EnableWeb.Checked = Program.Param.EnableWeb;
                chk_EnableRemote.Checked = Program.Param.EnableRemote;
                num_WebPort.Value = Program.Param.WebPort;
                num_RemotePort.Value = Program.Param.RemotePort;
                // An upload frequency below 5 is raised to 5 in Program.Param before it is shown,
                // so 2 becomes 5.
                if (Program.Param.UploadFrq < 5) Program.Param.UploadFrq = 5;
                txt_InterfaceAddress.Text = Program.Param.InterfaceAddress;
                txt_UploadCode.Text = Program.Param.UploadCode;
                txt_QYID.Text = Program.Param.QYID;
                num_UploadFrq.Value = Program.Param.UploadFrq;
                chk_EnableUplad.Checked = Program.Param.EnableUpload;
                chk_AlarmShow.Checked = Program.Param.AlarmActivation;
                //创建导航
                TreeNode node = new TreeNode(Lauguage.Lan.GetEn("工程属性")); node.Tag = 1;
                TreeNode pro = new TreeNode(Lauguage.Lan.GetEn("工程属性")); pro.Tag = 1;
                TreeNode commp = new TreeNode(Lauguage.Lan.GetEn("通信设置")); commp.Tag = 2;
                TreeNode data = new TreeNode(Lauguage.Lan.GetEn("数据库设置")); data.Tag = 3;
                TreeNode server = new TreeNode(Lauguage.Lan.GetEn("网络服务")); server.Tag = 4;
                TreeNode user = new TreeNode(Lauguage.Lan.GetEn("用户设置")); user.Tag = 5;
                TreeNode shown = new TreeNode(Lauguage.Lan.GetEn("列表显示项设置")); shown.Tag = 6;
                TreeNode power = new TreeNode(Lauguage.Lan.GetEn("断电报警设置")); power.Tag = 7;
                TreeNode datashare = new TreeNode(Lauguage.Lan.GetEn("数据共享选项")); datashare.Tag = 8;
                TreeNode devPostion = new TreeNode(Lauguage.Lan.GetEn("设备分布设置")); devPostion.Tag = 9;
                TreeNode backUp = new TreeNode(Lauguage.Lan.GetEn("数据库备份")); backUp.Tag = 10;
                TreeNode EarlyWarning = new TreeNode(Lauguage.Lan.GetEn("报警预设")); EarlyWarning.Tag = 11;
                node.Nodes.Add(pro);
                node.Nodes.Add(commp);
                node.Nodes.Add(data);
                node.Nodes.Add(server);
                // The user page node is added only for users with either master flag, and the
                // outage alarm page only with SmsSeting. Without the node there is no path in the
                // tree to that panel.
                if (Program.UserInfo.Master || Program.UserInfo.UserMaster)
                {
                    node.Nodes.Add(user);
                }
                node.Nodes.Add(shown);
                if (Program.UserInfo.SmsSeting)
                {
                    node.Nodes.Add(power);
                }
                node.Nodes.Add(datashare);
                node.Nodes.Add(devPostion);
                node.Nodes.Add(backUp);
                node.Nodes.Add(EarlyWarning);
                treeView1.Nodes.Add(node);

                treeView1.ExpandAll();
                // 默认显示工程属性页：Windows 的树控件获得焦点时选中首节点（AfterSelect 隐藏其他页），Mono 的不会
                treeView1.SelectedNode = node;
                // The database panel can be shown for any user but can be edited only when
                // DataInit is set.
                P3.Enabled = Program.UserInfo.DataInit;
                // A missing outage contact list is replaced by an empty one, so the loop below and
                // later uses of Program.Param.Outage find a list.
                if (Program.Param.Outage == null)
                {
                    Program.Param.Outage = new System.Collections.Generic.SortedList<string, Module.AddressBook>();
                }
                // Contacts come out of the SortedList in key order, so the list view shows them
                // sorted by key, not in the order they were added. The check box of each item
                // reflects the contact's Selected flag.
                for (int i = 0; i < Program.Param.Outage.Count; i++)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = Program.Param.Outage.Values[i].Number;
                    item.SubItems.Add(Program.Param.Outage.Values[i].Name);
                    item.SubItems.Add(Program.Param.Outage.Values[i].Memo);
                    item.ImageIndex = 2;
                    item.Checked = Program.Param.Outage.Values[i].Selected;
                    lstTel.Items.Add(item);
                }
                // The QR text is built from the text boxes, so it must come after txt_QYID and
                // txt_UploadCode are filled. For QYID "A1" and code "B2" the text is
                // "A1:B2:VELDETRO".
                ThoughtWorks.QRCode.Codec.QRCodeEncoder eccode = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
                eccode.QRCodeScale = 3;
                // The bitmap is built at scale 3 from the current text of the two boxes; it is not
                // rebuilt by this method if those boxes change later.
                Bitmap Temp = eccode.Encode(string.Format("{0}:{1}:{2}", txt_QYID.Text, txt_UploadCode.Text, "VELDETRO"));
                pictureBox1.Image = Temp;
                InitNodes();
                // An empty interface address falls back to the application's settings default.
                // Because this comes after the QR step, the fallback does not affect the QR image.
                if (txt_InterfaceAddress.Text.Length <= 0)
                {
                    txt_InterfaceAddress.Text = EasyMonitor.Properties.Settings.Default.EasyMonitor_RemoteDataExchange;
                }
            }
            catch (Exception ex)
            {
                // The error record carries the method name, the time, the exception message as the
                // point, and source, stack trace and full exception text as context, then goes to
                // the shared error dialog.
                Module.ErrorInfo error = new Module.ErrorInfo();
                error.SubName = "InitGUI";
                error.ErrDateTime = DateTime.Now;
                error.Point = ex.Message;
                error.Contex = ex.Source + "\n\r";
                error.Contex += ex.StackTrace;
                error.Contex += ex.ToString();
                Program.ErrorDlg.InsertErrorInfo(error);
            }
        }
        //获取备份周
        private byte GetBackUpWeek()
        {
            // Packs the seven weekday checkboxes into one byte, W1 as bit 0 up to W7 as bit 6.
            // With W1 and W3 checked the result is 1 + 4 = 5; with all seven checked it is 127.
            byte bak1 = Convert.ToByte(chk_W1.Checked);
            byte bak2 = Convert.ToByte(chk_W2.Checked);
            byte bak3 = Convert.ToByte(chk_W3.Checked);
            byte bak4 = Convert.ToByte(chk_W4.Checked);
            byte bak5 = Convert.ToByte(chk_W5.Checked);
            byte bak6 = Convert.ToByte(chk_W6.Checked);
            byte bak7 = Convert.ToByte(chk_W7.Checked);
            return (byte)(bak1 + bak2 * 2 + bak3 * 4 + bak4 * 8 + bak5 * 16 + bak6 * 32 + bak7 * 64);
        }
        //设置备份周
        private void SetBackUpWeek(byte flag)
        {
            // Reverses GetBackUpWeek: each bit tested nonzero checks its box, so flag 5 checks W1
            // and W3 and clears the rest. Bit 7 (value 128) has no checkbox and is ignored.
            chk_W1.Checked = Convert.ToBoolean(flag & 1);
            chk_W2.Checked = Convert.ToBoolean(flag & 2);
            chk_W3.Checked = Convert.ToBoolean(flag & 4);
            chk_W4.Checked = Convert.ToBoolean(flag & 8);
            chk_W5.Checked = Convert.ToBoolean(flag & 16);
            chk_W6.Checked = Convert.ToBoolean(flag & 32);
            chk_W7.Checked = Convert.ToBoolean(flag & 64);
        }

        /// <summary>
        /// 判断系统是否自动启动系统
        /// </summary>
        /// <returns>true 是， false 否</returns>
        private bool GetAutoRun()
        {
            try
            {
                // CreateSubKey opens the Run key under the local machine hive, creating it if it
                // is absent. Any value under this program's name counts as auto-start, whatever
                // path it holds.
                RegistryKey reg_Run = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                object data = reg_Run.GetValue("EasyMonitor", null);
                if (data != null)
                    return true;
                else return false;
            }

            catch (UnauthorizedAccessException)
            {
                // Without write access to the key, auto-start is reported as off rather than
                // failing the caller.
                return false;
            }
        }

        /// <summary>
        /// 设置系统开机是否启动系统
        /// </summary>
        /// <param name="flag">true 设置, false 取消</param>
        private void SetAutoRun(bool flag)
        {
            // Declared outside the try so the catch can close a key that was opened before the
            // failure.
            RegistryKey reg_Run = null;
            try
            {
                // True stores the current executable path under this program's name in the machine
                // Run key, so it starts for every user at login. False removes that value.
                if (flag)
                {
                    reg_Run = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                    reg_Run.SetValue("EasyMonitor", Application.ExecutablePath);
                    reg_Run.Close();
                }
                else
                {
                    reg_Run = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                    reg_Run.DeleteValue("EasyMonitor");
                    reg_Run.Close();
                }
            }
            catch
            {
                // Any failure, such as no write access or deleting a value that is not there,
                // unchecks the auto-run box so the form does not show a state that was not stored.
                chk_AutoRun.Checked = false;
                if (reg_Run != null) reg_Run.Close();
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, setting DialogResult closes it; nothing here
            // writes the control values back to Program.Param.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Hides all eleven panels first, then shows only the one whose number equals the node's
        /// tag and sets the page title in label1. A tag outside 1 to 11 leaves every panel hidden.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Node.Tag.ToString()))
            {
                P1.Visible = false;
                P2.Visible = false;
                P3.Visible = false;
                P4.Visible = false;
                P5.Visible = false;
                P6.Visible = false;
                P7.Visible = false;
                P8.Visible = false;
                P9.Visible = false;
                P10.Visible = false;
                P11.Visible = false;
                // Tags are stored as ints and compared here by their string form, so tag 10
                // matches "10".
                switch (e.Node.Tag.ToString())
                {
                    case "1":
                        {
                            P1.Visible = true;
                            label1.Text = Lauguage.Lan.GetEn("   工程属性");
                            break;
                        }
                    case "2":
                        {
                            P2.Visible = true;
                            label1.Text = Lauguage.Lan.GetEn("   通信设置");
                            break;
                        }
                    case "3":
                        {
                            P3.Visible = true;
                            label1.Text = Lauguage.Lan.GetEn("   数据库设置");
                            break;
                        }
                    case "4":
                        {
                            P4.Visible = true;
                            label1.Text = Lauguage.Lan.GetEn("   网络服务");
                            break;
                        }
                    case "5":
                        {
                            P5.Visible = true;
                            label1.Text = Lauguage.Lan.GetEn("   用户设置");
                            break;
                        }
                    case "6":
                        {
                            P6.Visible = true;
                            label1.Text = Lauguage.Lan.GetEn("   列表显示项设置");
                            break;
                        }
                    case "7":
                        {
                            P7.Visible = true;
                            label1.Text = Lauguage.Lan.GetEn("   断电报警设置");
                            break;
                        }
                    case "8":
                        {
                            P8.Visible = true;
                            label1.Text = Lauguage.Lan.GetEn("   数据共享选项");
                            break;
                        }
                    case "9":
                        {
                            P9.Visible = true;
                            label1.Text = Lauguage.Lan.GetEn("   设备分布设置");
                            break;
                        }
                    case "10":
                        {
                            P10.Visible = true;
                            label1.Text = Lauguage.Lan.GetEn("   数据库备份");
                            break;
                        }
                    case "11":
                        {
                            P11.Visible = true;
                            label1.Text = Lauguage.Lan.GetEn("   报警预设");
                            break;
                        }

                    default: break;
                }
            }
        }

        /// <summary>
        /// 修改系统登录密码
        /// </summary>
        /// <param name="sender">参数默认</param>
        /// <param name="e">参数默认</param>
        private void btn_ChanePass_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after it closes; its result is not acted on
            // here.
            using (FrmChangePassword d = new FrmChangePassword())
            {
                if (d.ShowDialog() == DialogResult.OK)
                {
                    //暂不需要做事件.
                }
            }
        }
    }
}
