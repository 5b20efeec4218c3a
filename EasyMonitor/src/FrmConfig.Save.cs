/*
 * Validates the settings dialog and, when the checks pass, copies the controls' values into the
 * shared Program.Param object, then closes the dialog with DialogResult.OK. A failed check shows a
 * message, switches the visible panel (P1–P4 or P10) and the caption label1 to the page holding
 * the bad field, and returns without touching Param. GetConnectString reads DBPath, DataObject,
 * DataName and the login fields back out of Param, so it has to run after those are assigned. The
 * other handlers pick files and make a manual timestamped copy of the database file. They also
 * clear the chosen tables through DataCentre classes and test a SQL Server connection built from
 * the dialog's own fields.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Lauguage;
using Module;

namespace EasyMonitor
{
    public partial class FrmConfig : Form
    {
        /// <summary>
        /// Runs when OK is clicked. The checks go in this order: backup path, page count above 200,
        /// page count below 50, mail fields, then database fields. The first one that fails returns
        /// and the dialog stays open. An exception after the checks is logged through
        /// Program.ErrorDlg and leaves DialogResult unset. Examples are non-numeric combo text in
        /// Convert.ToInt32 or an unknown name in Enum.Parse. Param fields assigned before the throw
        /// keep their new values.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            try
            {
                if (chk_EnableBAK.Checked)
                {
                    // The path is checked only when auto backup is on. Directory.Exists is already
                    // false for an empty path, so IsNullOrEmpty only short-circuits that call.
                    if (string.IsNullOrEmpty(txt_Path.Text) || !Directory.Exists(txt_Path.Text))
                    {
                        MessageBox.Show(Lauguage.Lan.GetEn("非法的数据库备份路径，请重新设置！"),
                                        Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        P1.Visible = false;
                        P2.Visible = false;
                        // Switches to the backup page by showing P10. P3's visibility is left as
                        // it was.
                        P10.Visible = true; //历史备份
                        P4.Visible = false;
                        label1.Text = Lauguage.Lan.GetEn("   数据库备份");
                        txt_Path.Focus();
                        return;
                    }
                }
                // Counts from 50 through 200 pass silently. Outside that range the user can press
                // OK to keep the value: 300, for example, asks once and carries on. Cancel jumps
                // to the network service page and focuses the count box.
                if (num_PageCount.Value > 200)
                {
                    if (MessageBox.Show(Lauguage.Lan.GetEn("页面显示的数量设置过大会造成客户端访问过慢或卡死的，要继续吗？"), Lauguage.Lan.GetEn("警告"), MessageBoxButtons.OKCancel,
                                        MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        P1.Visible = false;
                        P2.Visible = false;
                        P3.Visible = false;
                        P4.Visible = true;
                        label1.Text = Lauguage.Lan.GetEn("   网络服务");
                        num_PageCount.Focus();
                        return;
                    }
                }
                // This and the check above can't both fire for one value, since the two ranges
                // don't overlap.
                if (num_PageCount.Value < 50)
                {
                    if (MessageBox.Show(Lauguage.Lan.GetEn("页面显示的数量太少了，要继续吗？"), Lauguage.Lan.GetEn("警告"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) ==
                        DialogResult.Cancel)
                    {
                        P1.Visible = false;
                        P2.Visible = false;
                        P3.Visible = false;
                        P4.Visible = true;
                        label1.Text = Lauguage.Lan.GetEn("   网络服务");
                        num_PageCount.Focus();
                        return;
                    }
                }
                // Sender and server fields are required only when the default account is not used.
                // All four must be non-empty, and whitespace counts as filled.
                if (!chk_DefaultAccount.Checked)
                {
                    if (string.IsNullOrEmpty(txt_email.Text) || string.IsNullOrEmpty(txt_smtp.Text) ||
                        string.IsNullOrEmpty(txtmailaddress.Text) || string.IsNullOrEmpty(txt_mailpassword.Text))
                    {
                        MessageBox.Show(Lauguage.Lan.GetEn("发件人信息或邮件服务器设置有错误！"), Lauguage.Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        P1.Visible = false;
                        P2.Visible = false;
                        P3.Visible = false;
                        P4.Visible = true;
                        label1.Text = Lauguage.Lan.GetEn("   网络服务");
                        return;
                    }
                }

                // The database fields are checked before any Param field changes. Returning here
                // does not set DialogResult, so the dialog stays open. Types 0 and 2 switch to the
                // database panel; type 1 only shows the message.
                switch (comboBox1.SelectedIndex)
                {
                    // The Access path is checked only for emptiness, not for whether the file
                    // exists.
                    case 0:
                        if (string.IsNullOrEmpty(txt_DBPath.Text))
                        {
                            MessageBox.Show(Lauguage.Lan.GetEn("请选择一个ACCESS数据库文件！"), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            P1.Visible = false;
                            P2.Visible = false;
                            P3.Visible = true;
                            P4.Visible = false;
                            label1.Text = Lauguage.Lan.GetEn("   数据库设置");
                            return;
                        } 
                        break;
                    // SQL Server needs both the instance and the database name. Unlike the other
                    // types, it stays on the current panel.
                    case 1:
                        if (string.IsNullOrEmpty(txt_Data_Name.Text) || string.IsNullOrEmpty(txt_SQL_Name.Text))
                        {
                            MessageBox.Show(Lauguage.Lan.GetEn("请输入数据库名称或实例名称！"), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        break;
                    // Type 2 validates txt_SSCEPath, the field that later becomes DBPath for every
                    // type other than 0. Any other index, including -1 with nothing selected,
                    // skips database validation.
                    case 2:
                        if (string.IsNullOrEmpty(txt_SSCEPath.Text))
                        {
                            MessageBox.Show(Lauguage.Lan.GetEn("请选择一个ACCESS数据库文件！"), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            P1.Visible = false;
                            P2.Visible = false;
                            P3.Visible = true;
                            P4.Visible = false;
                            label1.Text = Lauguage.Lan.GetEn("   数据库设置");
                            return;
                        }
                        break;
                }

                // The log entry is written before any value is stored, so it appears even if a
                // later conversion throws.
                InsertSysLog(Lan.GetEn("保存软件设置参数"));

                // If the separate Save button is still enabled, its click handler runs
                // synchronously before Param is updated here.
                if (btn_Save.Enabled) btn_Save.PerformClick();

                
                Program.Param.PrjectName    =   txt_Name.Text;
                Program.Param.PageCount     =   (int)num_PageCount.Value;
                
                Program.Param.AlarmFinishHour   =   (int)num_AEH.Value;
                Program.Param.AlarmFinishMinute =   (int)num_AEM.Value;

                Program.Param.AlarmFirstHour    =   (int)num_ASH.Value;
                Program.Param.AlarmFirstMinute  =   (int)num_ASM.Value;

                Program.Param.CollectFrequency  =   (int)num_Freq.Value;
                Program.Param.AlarmFrequency    =   (int)num_AlarmFeq.Value;

                Program.Param.EthPort           =   (int)num_NET_Port.Value;
                Program.Param.AlarmSound        =   txt_Sound.Text;

                // Tag holds the full path set by btn_SelectPic_Click. The file is read into
                // BackImage only if it still exists; otherwise the earlier BackImage is kept.
                if (pic_Map.Tag != null)
                {
                    if (File.Exists(pic_Map.Tag.ToString()))//完整路径
                    {
                        Program.Param.BackImage = GetPictureData(pic_Map.Tag.ToString());
                    }
                }

                Program.Param.CollectFinishHour     =   (int)num_CEH.Value;
                Program.Param.CollectFinishMinute   =   (int)num_CEM.Value;

                Program.Param.CollectFirstHour      =   (int)num_CSH.Value;
                Program.Param.CollectFirstMinute    =   (int)num_CSM.Value;

                #region 短信通讯

                // Each CommBase is created on the first save and updated in place afterwards, so
                // members not set here keep their earlier values.
                if (Program.Param.SmsCommSetting == null) Program.Param.SmsCommSetting = new CommBase();
                Program.Param.SmsCommSetting.Baudrate   =   Convert.ToInt32(cmb_SMS_BAUD.Text);
                Program.Param.SmsCommSetting.DataBit    =   Convert.ToInt32(cmb_SMS_DATABIT.Text);
                // Enum.Parse needs the combo text to be an exact, case-sensitive member name such
                // as None, Even or One, or a number. Any other text throws and ends the save in
                // the catch below.
                Program.Param.SmsCommSetting.Handshake  =   (System.IO.Ports.Handshake)System.Enum.Parse(typeof(System.IO.Ports.Handshake), cmb_SMS_HAND.Text);
                Program.Param.SmsCommSetting.Parity     =   (System.IO.Ports.Parity)System.Enum.Parse(typeof(System.IO.Ports.Parity), cmb_SMS_PARITY.Text);
                Program.Param.SmsCommSetting.PortName   =   cmb_SMS_PORT.Text;
                Program.Param.SmsCommSetting.StopBit    =   (System.IO.Ports.StopBits)System.Enum.Parse(typeof(System.IO.Ports.StopBits), cmb_SMS_STOPBIT.Text);

                #endregion

                #region 485接口
                // Besides the port fields set here, this object also gets AckTime and ComTime
                // further down.
                if (Program.Param.CommSetting == null) Program.Param.CommSetting = new CommBase();
                Program.Param.CommSetting.Baudrate  =   Convert.ToInt32(cmbbaudrate.Text);
                Program.Param.CommSetting.DataBit   =   Convert.ToInt32(cmbdatabit.Text);
                Program.Param.CommSetting.Handshake =   (System.IO.Ports.Handshake)System.Enum.Parse(typeof(System.IO.Ports.Handshake), cmbhand.Text);
                Program.Param.CommSetting.Parity    =   (System.IO.Ports.Parity)System.Enum.Parse(typeof(System.IO.Ports.Parity), cmbparity.Text);
                Program.Param.CommSetting.PortName  =   cmbport.Text;
                Program.Param.CommSetting.StopBit   =   (System.IO.Ports.StopBits)System.Enum.Parse(typeof(System.IO.Ports.StopBits), cmbstopbit.Text);
                #endregion

                #region 控制主板通讯

                if (Program.Param.CtrlBoardComm == null) Program.Param.CtrlBoardComm = new CommBase();
                Program.Param.CtrlBoardComm.Baudrate    =   Convert.ToInt32(cmb_Ctr_Baud.Text);
                Program.Param.CtrlBoardComm.DataBit     =   Convert.ToInt32(cmb_Ctr_DataBit.Text);
                Program.Param.CtrlBoardComm.Handshake   =   (System.IO.Ports.Handshake)System.Enum.Parse(typeof(System.IO.Ports.Handshake), cmb_Ctr_Hank.Text);
                Program.Param.CtrlBoardComm.Parity      =   (System.IO.Ports.Parity)System.Enum.Parse(typeof(System.IO.Ports.Parity), cmb_Ctr_Parity.Text);
                Program.Param.CtrlBoardComm.PortName    =   cmb_Ctr_Port.Text;
                Program.Param.CtrlBoardComm.StopBit     =   (System.IO.Ports.StopBits)System.Enum.Parse(typeof(System.IO.Ports.StopBits), cmb_Ctr_Stop.Text);
                #endregion

                // A zero or negative wireless timer is corrected to 1 on the control itself, so
                // the dialog shows the value that was saved.
                if (num_WirelessTmr.Value <= 0) num_WirelessTmr.Value = 1;

                Program.Param.WirelessTmr               =   (int)(num_WirelessTmr.Value);

                // CommSetting can't be null here because it was created above if missing.
                Program.Param.CommSetting.AckTime       =   (int)num_AckTime.Value;
                Program.Param.CommSetting.ComTime       =   (int)num_ComTime.Value;

                Program.Param.UpdateDevToDB             =   chk_updatedevtodb.Checked;
                Program.Param.UseDefaultData            =   chk_useDefaultDB.Checked;
                Program.Param.SettingCheckout           =   chk_SettingCheckout.Checked;
                Program.Param.OpenCheckout              =   chk_OpenCheckout.Checked;

                Program.Param.DataUserName              =   txt_UserName.Text;
                Program.Param.DataPassword              =   txt_Password.Text;
                Program.Param.DataObject                =   txt_SQL_Name.Text;
                Program.Param.DataName                  =   txt_Data_Name.Text;
                // Convert.ToBoolean maps index 0 to false and any other index, including -1, to
                // true. GetConnectString uses false for integrated security.
                Program.Param.DataLoginType             =   Convert.ToBoolean(cmb_Logo_type.SelectedIndex);

                Program.Param.DataBaseType              =   comboBox1.SelectedIndex;

                // Only type 0 takes the path from txt_DBPath. Types 1 and 2, and any other index,
                // take txt_SSCEPath, which the SQL Server connection string does not use.
                if (Program.Param.DataBaseType == 0)
                {
                    Program.Param.DBPath = txt_DBPath.Text;
                }
                else
                {
                    Program.Param.DBPath = txt_SSCEPath.Text;
                }

                // Must follow the assignments above, because GetConnectString reads DBPath,
                // DataObject, DataName, DataLoginType and the credentials from Param. The Access
                // password is the exception: it is read straight from the text box.
                Program.Param.ConnectionString          =   GetConnectString(); 
     

                Program.Param.Language                  =   cmb_Language.SelectedIndex;
                Program.Param.AutoScan                  =   chk_AutoScan.Checked;
                Program.Param.EnableEarlyWarning        =   chk_EnEarlyWarning.Checked;
                Program.Param.ListAlarmColor            =   lab_Alarm.BackColor;
                Program.Param.ListNormalColor           =   lab_Normal.BackColor;
                Program.Param.ListOffLineColor          =   lab_OffLine.BackColor;
                Program.Param.ListSensorErrorColor      =   lab_SenErrCol.BackColor;

                Program.Param.EnableWeb                 =   chk_EnableWeb.Checked;
                Program.Param.EnableRemote              =   chk_EnableRemote.Checked;
                Program.Param.WebPort                   =   (int)num_WebPort.Value;
                Program.Param.RemotePort                =   (int)num_RemotePort.Value;
                Program.Param.RemoteIP                  =   txt_RemoteIP.Text;
                Program.Param.Scan485                   =   chk_Scan485.Checked;
                Program.Param.ScanETH                   =   chk_ScanETH.Checked;
                Program.Param.EnableEth                 =   chk_EnableEth.Checked;

                Program.Param.EnableSsl                 =   chk_SSL.Checked;
				// The SMTP port comes from the numeric box num_smtpaddress.
				Program.Param.SmtpPort                  =   (int)num_smtpaddress.Value;
                Program.Param.EmailUserName             =    txt_email.Text;
                Program.Param.EmailPassword             =   txt_mailpassword.Text;
                Program.Param.Smtp                      =   txt_smtp.Text;
                Program.Param.EmailAddress              =   txtmailaddress.Text;

                Program.Param.DefaultAccount            =   chk_DefaultAccount.Checked;

                #region 设置显示属性
                // The display list must hold at least 16 rows in this fixed order: row 0 maps to
                // Name through row 15 to Status. Column 1 must parse as Int16, such as "120". An
                // empty or too-large width throws, and the save stops partway through this block.
                Program.Param.FieldSetting.Name.Name        =   lst_DisplayItem.Items[0].Text;
                Program.Param.FieldSetting.Name.Width       =   Convert.ToInt16(lst_DisplayItem.Items[0].SubItems[1].Text);
                Program.Param.FieldSetting.Name.Visible     =   lst_DisplayItem.Items[0].Checked;

                Program.Param.FieldSetting.Address.Name     =   lst_DisplayItem.Items[1].Text;
                Program.Param.FieldSetting.Address.Width    =   Convert.ToInt16(lst_DisplayItem.Items[1].SubItems[1].Text);
                Program.Param.FieldSetting.Address.Visible  =   lst_DisplayItem.Items[1].Checked;

                Program.Param.FieldSetting.Location.Name    =   lst_DisplayItem.Items[2].Text;
                Program.Param.FieldSetting.Location.Width   =   Convert.ToInt16(lst_DisplayItem.Items[2].SubItems[1].Text);
                Program.Param.FieldSetting.Location.Visible =   lst_DisplayItem.Items[2].Checked;

                Program.Param.FieldSetting.DevType.Name     =   lst_DisplayItem.Items[3].Text;
                Program.Param.FieldSetting.DevType.Width    =   Convert.ToInt16(lst_DisplayItem.Items[3].SubItems[1].Text);
                Program.Param.FieldSetting.DevType.Visible  =   lst_DisplayItem.Items[3].Checked;

                Program.Param.FieldSetting.TempValue.Name       =   lst_DisplayItem.Items[4].Text;
                Program.Param.FieldSetting.TempValue.Width      =   Convert.ToInt16(lst_DisplayItem.Items[4].SubItems[1].Text);
                Program.Param.FieldSetting.TempValue.Visible    =   lst_DisplayItem.Items[4].Checked;

                Program.Param.FieldSetting.HumiValue.Name       =   lst_DisplayItem.Items[5].Text;
                Program.Param.FieldSetting.HumiValue.Width      =   Convert.ToInt16(lst_DisplayItem.Items[5].SubItems[1].Text);
                Program.Param.FieldSetting.HumiValue.Visible    =   lst_DisplayItem.Items[5].Checked;

                Program.Param.FieldSetting.TempRange.Name       =   lst_DisplayItem.Items[6].Text;
                Program.Param.FieldSetting.TempRange.Width      =   Convert.ToInt16(lst_DisplayItem.Items[6].SubItems[1].Text);
                Program.Param.FieldSetting.TempRange.Visible    =   lst_DisplayItem.Items[6].Checked;

                Program.Param.FieldSetting.HumiRange.Name       =   lst_DisplayItem.Items[7].Text;
                Program.Param.FieldSetting.HumiRange.Width      =   Convert.ToInt16(lst_DisplayItem.Items[7].SubItems[1].Text);
                Program.Param.FieldSetting.HumiRange.Visible    =   lst_DisplayItem.Items[7].Checked;

                Program.Param.FieldSetting.TempMinValue.Name   =   lst_DisplayItem.Items[8].Text;
                Program.Param.FieldSetting.TempMinValue.Width  =   Convert.ToInt16(lst_DisplayItem.Items[8].SubItems[1].Text);
                Program.Param.FieldSetting.TempMinValue.Visible =   lst_DisplayItem.Items[8].Checked;

                Program.Param.FieldSetting.TempMaxValue.Name    =   lst_DisplayItem.Items[9].Text;
                Program.Param.FieldSetting.TempMaxValue.Width   =   Convert.ToInt16(lst_DisplayItem.Items[9].SubItems[1].Text);
                Program.Param.FieldSetting.TempMaxValue.Visible =   lst_DisplayItem.Items[9].Checked;

                Program.Param.FieldSetting.TempAvgValue.Name    =   lst_DisplayItem.Items[10].Text;
                Program.Param.FieldSetting.TempAvgValue.Width   =   Convert.ToInt16(lst_DisplayItem.Items[10].SubItems[1].Text);
                Program.Param.FieldSetting.TempAvgValue.Visible =   lst_DisplayItem.Items[10].Checked;

                Program.Param.FieldSetting.HumiMinValue.Name    =   lst_DisplayItem.Items[11].Text;
                Program.Param.FieldSetting.HumiMinValue.Width   =   Convert.ToInt16(lst_DisplayItem.Items[11].SubItems[1].Text);
                Program.Param.FieldSetting.HumiMinValue.Visible =   lst_DisplayItem.Items[11].Checked;

                Program.Param.FieldSetting.HumiMaxValue.Name    =   lst_DisplayItem.Items[12].Text;
                Program.Param.FieldSetting.HumiMaxValue.Width   =   Convert.ToInt16(lst_DisplayItem.Items[12].SubItems[1].Text);
                Program.Param.FieldSetting.HumiMaxValue.Visible =   lst_DisplayItem.Items[12].Checked;

                Program.Param.FieldSetting.HumiAvgValue.Name    =   lst_DisplayItem.Items[13].Text;
                Program.Param.FieldSetting.HumiAvgValue.Width   =   Convert.ToInt16(lst_DisplayItem.Items[13].SubItems[1].Text);
                Program.Param.FieldSetting.HumiAvgValue.Visible =   lst_DisplayItem.Items[13].Checked;

                Program.Param.FieldSetting.AlarmCount.Name      =   lst_DisplayItem.Items[14].Text;
                Program.Param.FieldSetting.AlarmCount.Width     =   Convert.ToInt16(lst_DisplayItem.Items[14].SubItems[1].Text);
                Program.Param.FieldSetting.AlarmCount.Visible   =   lst_DisplayItem.Items[14].Checked;

                Program.Param.FieldSetting.Status.Name          =   lst_DisplayItem.Items[15].Text;
                Program.Param.FieldSetting.Status.Width         =   Convert.ToInt16(lst_DisplayItem.Items[15].SubItems[1].Text);
                Program.Param.FieldSetting.Status.Visible       =   lst_DisplayItem.Items[15].Checked;
                #endregion

                Program.Param.OutageSmSEN                       =   chk_SendSmsEN.Checked;
                Program.Param.MergeAlarm                        =   chk_Relay1.Checked;
                Program.Param.RelayB                            =   chk_Relay2.Checked;
                Program.Param.BeepEN                            =   chk_Beep.Checked;
                Program.Param.DevOffLineAlarm                   =   chk_DevOffLineAlarm.Checked;

                // The day text must parse as a byte (0–255) or the save stops here.
                Program.Param.BackupDay                         =   Convert.ToByte(cmb_Day.Text);
                // True when the monthly radio button is checked, false otherwise.
                Program.Param.BackUpMode                        =   rdo_Month.Checked;
                // The parts are joined as "H:M:S", such as "2:30:0". Convert.ToDateTime turns a
                // time-only string into today's date at that time.
                Program.Param.BackDataTime                      =   Convert.ToDateTime(cmb_Hour.Text + ":" + cmb_Minute.Text + ":" + cmb_Second.Text);
                Program.Param.DataBackUpPath                    =   txt_Path.Text;
                Program.Param.AutoBackData                      =   chk_EnableBAK.Checked;    ;
                
                //备份周设置
                Program.Param.BackupWeekFlag                    =   GetBackUpWeek();

                Program.Param.AutoDownLoad                      =   chk_AutoDownload.Checked;
                Program.Param.AccessPassword                    =   txt_AccessPassword.Text;

                Program.Param.UseControlBoard                   =   chk_UseControl.Checked;
                Program.Param.ShowErrorDlg                      =   chk_ShowErrorDlg.Checked;

                Program.Param.AlarmActivation                   =   chk_AlarmShow.Checked;
                

                // The call list is rebuilt from scratch on each save, so rows removed from lstTel
                // disappear. Each entry is keyed by its number column, and Selected mirrors the
                // row's checkbox.
                Program.Param.Outage.Clear();
                for (int i = 0;i<lstTel.Items.Count;i++)
                {
                    AddressBook book=new AddressBook();
                    book.Number     =   lstTel.Items[i].Text;
                    book.Name       =   lstTel.Items[i].SubItems[1].Text;
                    book.Memo       =   lstTel.Items[i].SubItems[2].Text;
                    if (lstTel.Items[i].Checked)
                    {
                        book.Selected   =   true;
                    }
                    else
                        book.Selected   =   false;
                    Program.Param.Outage.Add(book.Number,book);
                }

                Program.Param.EnableUpload      =   chk_EnableUplad.Checked;
                Program.Param.UploadFrq         =   (int)num_UploadFrq.Value;
                Program.Param.UploadCode        =   txt_UploadCode.Text;
                Program.Param.InterfaceAddress  =   txt_InterfaceAddress.Text;
                Program.Param.QYID              =   txt_QYID.Text;

                // Setting DialogResult on a modal form closes it and returns OK to the caller.
                // This line is reached only when every step above succeeded.
                DialogResult    =   DialogResult.OK;
            }
            catch (Exception Eh)
            {
                // Records the handler name, time, message, source, stack trace and the full
                // exception text, then hands the record to the shared error dialog.
                ErrorInfo ErrLog    =   new ErrorInfo();
                ErrLog.SubName      =   "btn_OK_Click";
                ErrLog.ErrDateTime  =   DateTime.Now;
                ErrLog.Point        =   Eh.Message;
                ErrLog.Contex       =   Eh.Source + "\n\r";
                ErrLog.Contex       +=  Eh.StackTrace;
                ErrLog.Contex       +=  Eh.ToString();
                Program.ErrorDlg.InsertErrorInfo(ErrLog);
            }
        }

        /// <summary>
        /// Builds the connection string for the database type selected in comboBox1, using values
        /// already stored in Param. An unknown index returns an empty string.
        /// </summary>
        private string GetConnectString()
        {
            string cnstring = string.Empty;

            switch (comboBox1.SelectedIndex)
            {
                case 0:
                    // With no password the Jet string ends in Persist Security Info=False. With a
                    // password, that part is replaced by a Jet OLEDB:Database Password entry taken
                    // from txt_AccessPassword. For DBPath "D.mdb" and an empty password the result
                    // is "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=D.mdb;Persist Security
                    // Info=False".
                    if (string.IsNullOrEmpty(txt_AccessPassword.Text))
                    {
                        cnstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Program.Param.DBPath +
                                   ";Persist Security Info=False";
                    }
                    else
                    {
                        cnstring = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Program.Param.DBPath +
                                   ";Jet OLEDB:Database Password=" + txt_AccessPassword.Text;
                    }
                    break;
                case 1:
                    // DataLoginType false (login combo index 0) gives Windows integrated security.
                    // True gives a SQL login with the stored user name and password.
                    if (!Program.Param.DataLoginType)
                    {
                        cnstring = "Data Source=" + Program.Param.DataObject + ";Initial Catalog=" + Program.Param.DataName +
                               ";" + "Integrated Security=True";
                    }
                    else
                    {
                        cnstring = "Data Source=" + Program.Param.DataObject + ";Initial Catalog=" + Program.Param.DataName + ";User ID=" + Program.Param.DataUserName +
                               ";PassWord=" + Program.Param.DataPassword;
                    }
                    break;
                // Type 2 builds its string from DBPath, which for this type holds the txt_SSCEPath
                // value.
                case 2:
                    cnstring = "Data Source =" + Program.Param.DBPath + ";Password=YOUR_SSCE_PASSWORD";
                    break;
                default:
                    break;
            }

            return cnstring;
        }
            

        /// <summary>
        /// Opens the file and reads its whole length into a byte array of exactly that size in a
        /// single Read call. A missing file throws before the array is created.
        /// </summary>
        private byte[] GetPictureData(string path)
        {
            //根据图片文件的路径使用文件流打开，并保存为byte[]
            FileStream fs   =   new FileStream(path, FileMode.Open);
            byte[] byData   =   new byte[fs.Length];
            fs.Read(byData, 0, byData.Length);
            fs.Close();
            return byData;
        }

        /// <summary>
        /// Returns null for null input. Otherwise it wraps the bytes in a MemoryStream and leaves
        /// it open, since Image.FromStream needs its stream for the life of the image.
        /// </summary>
        public static System.Drawing.Image GetImageData(byte[] bytes)
        {
            if (bytes == null) return null;
            else
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes);
                System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
                return img;
            }
        }

        /// <summary>
        /// Picking a file only updates the preview through ImageLocation and stores the path in
        /// Tag. The bytes are loaded into Param when OK is clicked, and the log entry is written
        /// only when the user confirms a file.
        /// </summary>
        private void btn_SelectPic_Click(object sender, EventArgs e)
        {
            using(OpenFileDialog file = new OpenFileDialog())
            {
                file.Filter =   "JPG File|*.jpg|PNG File|*.png|Bmp File | *.bmp |Gif File | *.gif";
                if (file.ShowDialog() == DialogResult.OK)
                {
                    InsertSysLog(Lan.GetEn("修改平面图"));
                    pic_Map.ImageLocation   =   file.FileName;
                    pic_Map.Tag = file.FileName;
                }
            }
        }

        private void btn_SelectSound_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog file = new OpenFileDialog())
            {
                file.Filter =   "WAV File|*.wav|Mp3 File|*.mp3";
                // The dialog opens in the Sound folder under the application's startup directory.
                file.InitialDirectory   =   Application.StartupPath + "\\Sound\\";
                if (file.ShowDialog() == DialogResult.OK)
                {
                    txt_Sound.Text = file.FileName;
                }
            }
        }

        /// <summary>
        /// Checking the box fixes the path to Data.mdb in the startup folder and disables browsing.
        /// Unchecking re-enables browsing but leaves the path text as it was.
        /// </summary>
        private void chk_useDefaultDB_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_useDefaultDB.Checked)
            {
                btn_SelectDB.Enabled    =   false;
                txt_DBPath.Text         =   Application.StartupPath + "\\Data.mdb";
            }
            else
            {
                btn_SelectDB.Enabled    =   true;
            }
        }

        private void btn_SelectDB_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog file = new OpenFileDialog())
            {
                file.Filter =   "Access2000|*.mdb";
                if (file.ShowDialog() == DialogResult.OK)
                {
                    txt_DBPath.Text     =   file.FileName;
                }
            }
        }

        /// <summary>
        /// Copies the database file from the saved Param.DBPath, not from the text box, into
        /// DataBak under the startup folder. The folder is created first if it is missing.
        /// </summary>
        private void btnBak_Click(object sender, EventArgs e)
        {
            string strFilename  =   string.Empty;
            if (!Directory.Exists(Application.StartupPath + "\\DataBak")) Directory.CreateDirectory(Application.StartupPath + "\\DataBak");

            // The name joins year, month, day, hour, minute and second with underscores and no
            // zero padding, so minute 9 appears as "9", not "09".
            strFilename         =   DateTime.Now.Year.ToString()+"_"
                                    +DateTime.Now.Month.ToString()+"_"
                                    +DateTime.Now.Day.ToString()+"_"
                                    +DateTime.Now.Hour.ToString()+"_"
                                    +DateTime.Now.Minute.ToString()+"_"
                                    +DateTime.Now.Second.ToString();
            // File.Copy does not overwrite, so two backups within the same second collide. That
            // exception, like any other here, ends the handler with no message.
            try
            {
                File.Copy(Program.Param.DBPath,Application.StartupPath + "\\DataBak\\" + strFilename + ".bak");
                InsertSysLog(Lan.GetEn("手动备份ACCESS数据库  ")+Application.StartupPath + "\\DataBak\\" + strFilename + ".bak");
                MessageBox.Show(Lauguage.Lan.GetEn("数据库文件已经备份") + Application.StartupPath + "\\DataBak\\" + strFilename + ".bak",
                                "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch { }
        }

        /// <summary>
        /// Clears each table whose checkbox is ticked, after asking for confirmation. Answering No
        /// returns at once: later items and the final message are skipped, and tables already
        /// cleared stay cleared. The connection comes from the saved Param settings, not from the
        /// dialog's unsaved fields.
        /// </summary>
        private void btn_DBInit_Click(object sender, EventArgs e)
        {
            try
            {
                if (chk_Alarm.Checked)
                {
                    if (
                        MessageBox.Show(Lauguage.Lan.GetEn("真的要清空报警记录吗？"), "Warning", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning) == DialogResult.No) return;

                    DataCentre.BLLAlarmData alarm       =   new DataCentre.BLLAlarmData(Program.Param.DataBaseType,Program.Param.ConnectionString);
                    alarm.Delete();
                }
                if (chk_restore.Checked)
                {
                    if (
                        MessageBox.Show(Lauguage.Lan.GetEn("真的要清空历史记录吗？"), "Warning", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning) == DialogResult.No) return;

                    DataCentre.BLLHistoryData history = new DataCentre.BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                    history.Delete(string.Empty);
                }
                if (chk_logclear.Checked)
                {
                    if (MessageBox.Show(Lauguage.Lan.GetEn("确定清空日志数据吗？"), "Warning", MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.No) return;
                    DataCentre.BLLSyslog log            =   new DataCentre.BLLSyslog(Program.Param.DataBaseType, Program.Param.ConnectionString);
                    log.Delete(string.Empty);
                }
                // This message appears even if no checkbox was ticked.
                MessageBox.Show(Lan.GetEn("已经清空所选择的数据项！"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception Eh)
            {
                ErrorInfo ErrLog    =   new ErrorInfo();
                ErrLog.SubName      =   "btn_DBInit_Click";
                ErrLog.ErrDateTime  =   DateTime.Now;
                ErrLog.Point        =   Eh.Message;
                ErrLog.Contex       =   Eh.Source + "\n\r";
                ErrLog.Contex       +=  Eh.StackTrace;
                ErrLog.Contex       +=  Eh.ToString();
                Program.ErrorDlg.InsertErrorInfo(ErrLog);
            }
        }


        /// <summary>
        /// Works for whichever CheckBox raised the event, turning its text red when it is checked
        /// and black when it is not.
        /// </summary>
        private void chk_Alarm_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                ((CheckBox)sender).ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                ((CheckBox)sender).ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Tests SQL Server with the dialog's current fields rather than Param, falling back to the
        /// master database when no database name is given. Login index 0 uses integrated security,
        /// and any other index uses the typed user and password.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            string cnstring     =   string.Empty;
            string tt_Database  =   "master";

            if (string.IsNullOrEmpty(txt_SQL_Name.Text))
            {
                MessageBox.Show(Lauguage.Lan.GetEn("SQL实例名不能为空"), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!string.IsNullOrEmpty(txt_Data_Name.Text)) tt_Database = txt_Data_Name.Text;

            if (cmb_Logo_type.SelectedIndex == 0)
            {
                cnstring = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", txt_SQL_Name.Text, tt_Database);
            }
            else
            {
                cnstring = string.Format("Data Source={0};Initial Catalog={1};User ID={2};PassWord={3}", txt_SQL_Name.Text, tt_Database, txt_UserName.Text, txt_Password.Text);
            }

            using (System.Data.SqlClient.SqlConnection Connection = new System.Data.SqlClient.SqlConnection(cnstring))
            {
                // Only SqlException is caught here. A failed connection is logged through
                // Program.ErrorDlg and this handler shows no message box for it.
                try
                {

                    Connection.Open();
                    MessageBox.Show(Lauguage.Lan.GetEn("连接数据库成功！"), Lauguage.Lan.GetEn("测试成功"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
                catch (System.Data.SqlClient.SqlException Eh)
                {
                    ErrorInfo ErrLog    =   new ErrorInfo();
                    ErrLog.SubName      =   "btnTest_Click";
                    ErrLog.ErrDateTime  =   DateTime.Now;
                    ErrLog.Point        =   Eh.Message;
                    ErrLog.Contex       =   Eh.Source + "\n\r";
                    ErrLog.Contex       +=  Eh.StackTrace;
                    ErrLog.Contex       +=  Eh.ToString();
                    Program.ErrorDlg.InsertErrorInfo(ErrLog);
                }
            }
        }
    }
}
