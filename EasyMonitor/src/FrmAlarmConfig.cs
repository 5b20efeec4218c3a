/*
 * Lets the user manage the alarm email addresses, alarm phone numbers, message templates and alarm
 * levels kept in Program.Param. The constructor fills the device list, the two recipient lists,
 * the template boxes and the level list from Program.Param. Selecting a device checks the
 * recipients that device already holds. The save buttons then copy the checked recipients into
 * every checked device and raise SynDevEmailUpdate or SynDevTelUpdate once per device. Add and
 * delete handlers change the list view and Program.Param together, set MyControl.Modified and
 * write a system log entry through InsertSysLog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataCentre;
using Module;
using Tools;
using Lauguage;

namespace EasyMonitor
{
    public partial class FrmAlarmConfig : Form
    {
        private const int RS485 = 1;
        private const int ETH = 2;
        private const int ASx585Y = 3;
        private const int ASx485Y = 4;
        private const int TP400_TH = 5;
        private const int TP401_TH = 6;
        #region 创建窗口
        /// <summary>
        /// The constructor only fills the controls; nothing changes Program.Param here except
        /// replacing null collections with empty ones.
        /// </summary>
        public FrmAlarmConfig()
        {
            InitializeComponent();
            try
            {
                #region 报警邮件
                // Each row's Tag holds the ModuleInfo itself. The save handlers and
                // lstDev_SelectedIndexChanged later cast it back and use its Key to reach
                // Program.Param.Controls.
                for (int i = 0; i < Program.Param.Controls.Count; i++)
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = Program.Param.Controls.Values[i].DevName;
                    lvi.SubItems.Add(Program.Param.Controls.Values[i].TypeName);
                    lvi.Tag = Program.Param.Controls.Values[i];
                    // Devices whose DevType is RS485 or WiFi show IPAddress in the third column;
                    // every other type shows the numeric Address as text.
                    if (Program.Param.Controls.Values[i].DevType == DeviceModel.DeviceType.RS485 || Program.Param.Controls.Values[i].DevType == DeviceModel.DeviceType.WiFi)
                        lvi.SubItems.Add(Program.Param.Controls.Values[i].IPAddress);
                    else
                        lvi.SubItems.Add(Program.Param.Controls.Values[i].Address.ToString());
                    lvi.SubItems.Add(Program.Param.Controls.Values[i].DevLocation);
                    // Image index 0 is for devices, 1 for email rows and 2 for phone rows,
                    // matching the three images in imageList1.
                    lvi.ImageIndex = 0;
                    lstDev.Items.Add(lvi);
                }
                // A missing list becomes an empty SortedList, so the later ContainsKey and Add
                // calls in the add and delete handlers never see null.
                if (Program.Param.AlarmEmail == null)
                    Program.Param.AlarmEmail = new SortedList<string, AddressBook>();
                for (int i = 0; i < Program.Param.AlarmEmail.Count; i++)
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = Program.Param.AlarmEmail.Values[i].Number;
                    // Column order is Number, level, Name, Memo. The save handlers read
                    // SubItems[1], [2] and [3] by these positions, so the order must not change.
                    lvi.SubItems.Add(Program.Param.AlarmEmail.Values[i].AlarmLevel);
                    lvi.SubItems.Add(Program.Param.AlarmEmail.Values[i].Name);
                    lvi.SubItems.Add(Program.Param.AlarmEmail.Values[i].Memo);
                    lvi.ImageIndex = 1;
                    lstEmail.Items.Add(lvi);
                }
                #endregion
                #region 报警电话
                if (Program.Param.AlarmTel == null)
                    Program.Param.AlarmTel = new SortedList<string, AddressBook>();
                // Phone rows are built the same way as email rows, but use image index 2.
                for (int i = 0; i < Program.Param.AlarmTel.Count; i++)
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = Program.Param.AlarmTel.Values[i].Number;
                    lvi.SubItems.Add(Program.Param.AlarmTel.Values[i].AlarmLevel);
                    lvi.SubItems.Add(Program.Param.AlarmTel.Values[i].Name);
                    lvi.SubItems.Add(Program.Param.AlarmTel.Values[i].Memo);
                    lvi.ImageIndex = 2;
                    lstTel.Items.Add(lvi);
                }
                #endregion
                #region 预警报警
                txt_EmailContex.Text = Program.Param.EmailAlarmContex;
                txt_SmsContex.Text = Program.Param.SmsAlarmContex;
                // InitAlarmLevel also creates SysAlarmLevel when it is null, so
                // btn_DeleteLevel_Click can later call Clear on it.
                InitAlarmLevel();
                #endregion
            }
            catch (Exception ex)
            {
                // Any load failure is only reported through Program.ErrorDlg. The form still
                // opens, showing whatever rows were added before the exception.
                ErrorInfo err = new ErrorInfo();
                err.SubName = "DataBackUp";
                err.ErrDateTime = DateTime.Now;
                err.Point = ex.Message;
                err.Contex = ex.Source + "\n\r";
                err.Contex += ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(err);
            }
        }
        #endregion
        #region 设备列表事件
        /// <summary>
        /// The three device context-menu handlers check all rows, invert each row's check, or clear
        /// all checks. The checks decide which devices the save buttons update.
        /// </summary>
        private void menu_SelAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstDev.Items.Count; i++)
            {
                lstDev.Items[i].Checked = true;
            }
        }

        /// <summary>
        /// Inverting flips each row on its own. For example, rows checked as [on, off, off] become
        /// [off, on, on].
        /// </summary>
        private void menu_NorSel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstDev.Items.Count; i++)
            {
                lstDev.Items[i].Checked = !lstDev.Items[i].Checked;
            }
        }

        private void menu_NotSel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstDev.Items.Count; i++)
            {
                lstDev.Items[i].Checked = false;
            }
        }
        #endregion
        #region Email地址
        /// <summary>
        /// The email buttons mirror the device menu: check all, invert, clear. The checked email
        /// rows are what Btn_SaveEmail_Click and Btn_DelEmail_Click act on.
        /// </summary>
        private void Btn_SelAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstEmail.Items.Count; i++)
            {
                lstEmail.Items[i].Checked = true;
            }
        }

        private void Btn_NorSel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstEmail.Items.Count; i++)
            {
                lstEmail.Items[i].Checked = !lstEmail.Items[i].Checked;
            }
        }

        private void Btn_NotSel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstEmail.Items.Count; i++)
            {
                lstEmail.Items[i].Checked = false;
            }
        }
        #endregion
        #region sms电话
        /// <summary>
        /// The same three operations for the phone list, which feeds Btn_SaveTel_Click and
        /// Btn_DelTel_Click.
        /// </summary>
        private void Btn_SelAllTel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstTel.Items.Count; i++)
            {
                lstTel.Items[i].Checked = true;
            }
        }

        private void Btn_NorSelTel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstTel.Items.Count; i++)
            {
                lstTel.Items[i].Checked = !lstTel.Items[i].Checked;
            }
        }

        private void Btn_NotSelTel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lstTel.Items.Count; i++)
            {
                lstTel.Items[i].Checked = false;
            }
        }
        #endregion
        /// <summary>
        /// 记录系统日志
        /// </summary>
        /// <param name="opt"></param>
        private void InsertSysLog(string opt)
        {
            // Entries are written only for users whose Master flag is false. Any database
            // exception is swallowed, so a logging failure never interrupts the operation that
            // called it.
            try
            {
                BLLSyslog bll = new BLLSyslog(Program.Param.DataBaseType, Program.Param.ConnectionString);
                SysLogInfo sl = new SysLogInfo();
                if (!Program.UserInfo.Master)
                {
                    sl.OperateDate = DateTime.Now;
                    sl.UserName = Program.UserInfo.UserName;
                    sl.Operate = opt;
                    bll.Add(sl);
                }
            }
            catch { }
        }
        #region 添加删除
        private void Btn_AddEmail_Click(object sender, EventArgs e)
        {
            using (FrmAddressBooks f = new FrmAddressBooks())
            {
                // The entry is added only when the dialog returns OK and its Number is not already
                // a key. A duplicate address closes the dialog without any message or change.
                if (f.ShowDialog(Lan.GetEn("添加新的邮件地址"), @"Email：", @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*") == DialogResult.OK && !Program.Param.AlarmEmail.ContainsKey(f.AddressBook.Number))
                {
                    InsertSysLog(Lan.GetEn("添加报警邮件地址") + f.AddressBook.Number);
                    InsertItem(lstEmail, f.AddressBook, 1);
                    Program.Param.AlarmEmail.Add(f.AddressBook.Number, f.AddressBook);
                }
            }
        }

        /// <summary>
        /// Appends one recipient row in the column order the save handlers expect and marks the
        /// configuration modified. When AlarmLevelInfo is null, the level column shows a localized
        /// placeholder instead.
        /// </summary>
        private void InsertItem(ListView lst, AddressBook Item, int imgindx)
        {
            ListViewItem lvi = new ListViewItem();
            lvi.Text = Item.Number;
            if (Item.AlarmLevelInfo != null)
                lvi.SubItems.Add(Item.AlarmLevelInfo.LevelName);
            else
                lvi.SubItems.Add(Lan.GetEn("未设定"));
            lvi.SubItems.Add(Item.Name);
            lvi.SubItems.Add(Item.Memo);
            lvi.ImageIndex = imgindx;
            lst.Items.Add(lvi);
            MyControl.Modified = true;
        }

        /// <summary>
        /// flag 1 means email; any other value means phone. Each checked row's Text is removed from
        /// the global list and from every device's own list, so no device keeps a recipient that no
        /// longer exists globally.
        /// </summary>
        private void DeleteItem(ListView lst, int flag)
        {
            try
            {
                // The loop runs backwards so that removing a row does not shift rows not yet
                // visited. With rows 0 and 2 checked, row 2 is removed first, then row 1 is
                // skipped, then row 0 is removed.
                for (int i = lst.Items.Count - 1; i >= 0; i--)
                {
                    if (lst.Items[i].Checked)
                    {
                        if (flag == 1)
                        {
                            InsertSysLog(Lan.GetEn("删除报警邮件地址") + lst.Items[i].Text);
                            Program.Param.AlarmEmail.Remove(lst.Items[i].Text);
                            for (int k = 0; k < Program.Param.Controls.Count; k++)
                            {
                                // This needs every device's AlarmEmail to be non-null. If an
                                // exception occurs, rows already processed stay deleted and the
                                // rest are left as they are.
                                if (Program.Param.Controls.Values[k].AlarmEmail.ContainsKey(lst.Items[i].Text))
                                    Program.Param.Controls.Values[k].AlarmEmail.Remove(lst.Items[i].Text);
                            }
                        }
                        else
                        {
                            InsertSysLog(Lan.GetEn("删除报警电话号码") + lst.Items[i].Text);
                            Program.Param.AlarmTel.Remove(lst.Items[i].Text);
                            for (int k = 0; k < Program.Param.Controls.Count; k++)
                            {
                                if (Program.Param.Controls.Values[k].AlarmTel.ContainsKey(lst.Items[i].Text))
                                    Program.Param.Controls.Values[k].AlarmTel.Remove(lst.Items[i].Text);
                            }
                        }
                        // The row is removed last because its Text is the key used by every
                        // removal above.
                        lst.Items[i].Remove();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorInfo err = new ErrorInfo();
                err.SubName = "DeleteItem";
                err.ErrDateTime = DateTime.Now;
                err.Point = ex.Message;
                err.Contex = ex.Source + "\n\r";
                err.Contex += ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(err);
            }
        }
        private void Btn_AddTel_Click(object sender, EventArgs e)
        {
            try
            {
                using (FrmAddressBooks f = new FrmAddressBooks())
                {
                    // Works like the email case: OK plus a new Number adds the row, the log entry
                    // and the global entry. The pattern is passed to FrmAddressBooks for it to
                    // check against.
                    if (f.ShowDialog(Lan.GetEn("添加新的电话号码"), Lan.GetEn("号码："), @"^\d{11}|\d{13}") == DialogResult.OK && !Program.Param.AlarmTel.ContainsKey(f.AddressBook.Number))
                    {
                        InsertItem(lstTel, f.AddressBook, 2);
                        InsertSysLog(Lan.GetEn("添加新的电话号码") + f.AddressBook.Number);
                        Program.Param.AlarmTel.Add(f.AddressBook.Number, f.AddressBook);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorInfo err = new ErrorInfo();
                err.SubName = "Btn_AddTel_Click";
                err.ErrDateTime = DateTime.Now;
                err.Point = ex.Message;
                err.Contex = ex.Source + "\n\r";
                err.Contex += ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(err);
            }
        }

        private void Btn_DelEmail_Click(object sender, EventArgs e)
        {
            // Only an explicit No cancels. The deletion then applies to every checked email row,
            // not to the selected row.
            if (MessageBox.Show(Lan.GetEn("真的要删除选中的项目吗？"), Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return;
            DeleteItem(lstEmail, 1);
        }

        private void Btn_DelTel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Lan.GetEn("真的要删除选中的项目吗？"), Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                return;
            DeleteItem(lstTel, 2);
        }
        #endregion
        /// <summary>
        /// Looks up a level by name in SysAlarmLevel. It returns null when that list is missing.
        /// When no name matches, it returns a new level named with a localized "none" text and
        /// values 0 and 0, so an unknown level text such as the placeholder still produces a
        /// non-null level.
        /// </summary>
        private AlarmLevel GetAlarmLevel(string name)
        {
            if (Program.Param.SysAlarmLevel == null) return null;
            else
            {
                for (int i = 0; i < Program.Param.SysAlarmLevel.Count; i++)
                {
                    if (name == Program.Param.SysAlarmLevel[i].LevelName)
                        return Program.Param.SysAlarmLevel[i];
                }
                return new AlarmLevel(Lan.GetEn("无"), 0, 0);
            }
        }
        /// <summary>
        /// Builds one new SortedList from the checked email rows and assigns that same instance to
        /// every checked device. Unchecked devices keep their old lists. An empty check set gives
        /// the checked devices an empty list.
        /// </summary>
        private void Btn_SaveEmail_Click(object sender, EventArgs e)
        {
            try
            {
                SortedList<string, AddressBook> addr = new SortedList<string, AddressBook>();
                for (int i = 0; i < lstEmail.Items.Count; i++)
                {
                    if (lstEmail.Items[i].Checked)
                    {
                        AddressBook ab = new AddressBook();
                        ab.Number = lstEmail.Items[i].Text;
                        ab.Name = lstEmail.Items[i].SubItems[2].Text;
                        ab.Memo = lstEmail.Items[i].SubItems[3].Text;
                        // The level is rebuilt from the row's text through GetAlarmLevel, so only
                        // the level name shown in the list survives the save.
                        ab.AlarmLevelInfo = GetAlarmLevel(lstEmail.Items[i].SubItems[1].Text);
                        addr.Add(ab.Number, ab);
                    }
                }
                for (int i = 0; i < lstDev.Items.Count; i++)
                {
                    if (lstDev.Items[i].Checked)
                    {
                        ModuleInfo dis = (ModuleInfo)lstDev.Items[i].Tag;
                        Program.Param.Controls[dis.Key].AlarmEmail = addr;
                        SynDevEventArgs es = new SynDevEventArgs();
                        es.ModuleInfo = dis;
                        es.ModuleInfo.AlarmEmail = addr;
                        // The event is invoked without a null check, so a subscriber must be
                        // attached. Otherwise the catch below reports the error after the first
                        // device's list has already been replaced.
                        SynDevEmailUpdate(this, es);
                    }
                }
                InsertSysLog(Lan.GetEn("保存报警邮件选项"));
                MessageBox.Show(Lan.GetEn("报警设置成功!"), Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                MyControl.Modified = true;
            }
            catch (Exception ex)
            {
                ErrorInfo err = new ErrorInfo();
                err.SubName = "Btn_SaveEmail_Click";
                err.ErrDateTime = DateTime.Now;
                err.Point = ex.Message;
                err.Contex = ex.Source + "\n\r";
                err.Contex += ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(err);
            }
        }

        /// <summary>
        /// The phone counterpart of Btn_SaveEmail_Click. It shares one new list among all checked
        /// devices and raises SynDevTelUpdate for each of them.
        /// </summary>
        private void Btn_SaveTel_Click(object sender, EventArgs e)
        {
            try
            {
                SortedList<string, AddressBook> addr = new SortedList<string, AddressBook>();

                for (int i = 0; i < lstTel.Items.Count; i++)
                {
                    if (lstTel.Items[i].Checked)
                    {
                        AddressBook ab = new AddressBook();
                        ab.Number = lstTel.Items[i].Text;
                        ab.Name = lstTel.Items[i].SubItems[2].Text;
                        ab.Memo = lstTel.Items[i].SubItems[3].Text;
                        ab.AlarmLevelInfo = GetAlarmLevel(lstTel.Items[i].SubItems[1].Text);
                        addr.Add(ab.Number, ab);
                    }
                }
                for (int i = 0; i < lstDev.Items.Count; i++)
                {
                    if (lstDev.Items[i].Checked)
                    {
                        ModuleInfo dis = (ModuleInfo)lstDev.Items[i].Tag;
                        Program.Param.Controls[dis.Key].AlarmTel = addr;
                        SynDevEventArgs es = new SynDevEventArgs();
                        es.ModuleInfo = dis;
                        es.ModuleInfo.AlarmTel = addr;
                        SynDevTelUpdate(this, es);
                    }
                }
                MessageBox.Show(Lan.GetEn("报警设置成功!"), Lan.GetEn("提示"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                InsertSysLog(Lan.GetEn("保存报警电话选项"));
                MyControl.Modified = true;
            }
            catch (Exception ex)
            {
                ErrorInfo err = new ErrorInfo();
                err.SubName = "Btn_SaveTel_Click";
                err.ErrDateTime = DateTime.Now;
                err.Point = ex.Message;
                err.Contex = ex.Source + "\n\r";
                err.Contex += ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(err);
            }
        }
        /// <summary>
        /// Only the first selected device is used. Its current lists overwrite whatever checks the
        /// user had set in the email and phone lists, so a device should be selected before the
        /// recipient checks are adjusted.
        /// </summary>
        private void lstDev_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstDev.SelectedItems != null && lstDev.SelectedItems.Count > 0)
            {
                ModuleInfo dis = (ModuleInfo)lstDev.SelectedItems[0].Tag;
                SelectItem(Program.Param.Controls[dis.Key].AlarmTel, Program.Param.Controls[dis.Key].AlarmEmail);
            }
        }

        /// <summary>
        /// Checks each email and phone row whose Text is a key in the given device list and
        /// unchecks the rest. Both lists must be non-null, because ContainsKey is called on them
        /// directly.
        /// </summary>
        private void SelectItem(SortedList<string, AddressBook> tel, SortedList<string, AddressBook> email)
        {
            for (int i = 0; i < lstEmail.Items.Count; i++)
            {
                if (email.ContainsKey(lstEmail.Items[i].Text))
                {
                    lstEmail.Items[i].Checked = true;
                }
                else
                {
                    lstEmail.Items[i].Checked = false;
                }
            }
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

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally. Nothing is saved
            // here, since each tab saves through its own button.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// All ten items of menu_SMS share this handler. Each one inserts its Tag placeholder at
        /// the caret. For example, the text "Alarm " with the caret at 6 becomes "Alarm [DEVNAME]"
        /// after the device name item is clicked.
        /// </summary>
        private void menu_DevName_Click_1(object sender, EventArgs e)
        {
            ToolStripMenuItem t = (ToolStripMenuItem)sender;
            txt_SmsContex.Text = txt_SmsContex.Text.Insert(txt_SmsContex.SelectionStart, t.Tag.ToString());
        }

        /// <summary>
        /// The same insertion for the email template, shared by all ten items of menu_Email.
        /// </summary>
        private void menu_EmailDevName_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem t = (ToolStripMenuItem)sender;
            txt_EmailContex.Text = txt_EmailContex.Text.Insert(txt_EmailContex.SelectionStart, t.Tag.ToString());

        }

        /// <summary>
        /// Stores both templates unchanged, placeholders included, without checking them. It then
        /// logs the full text of both templates.
        /// </summary>
        private void But_Save_Click(object sender, EventArgs e)
        {
            Program.Param.SmsAlarmContex = txt_SmsContex.Text;
            Program.Param.EmailAlarmContex = txt_EmailContex.Text;
            InsertSysLog(Lan.GetEn("保存报警内容 邮件内容：") + txt_EmailContex.Text + Lan.GetEn("短信内容:") + txt_SmsContex.Text);
            MyControl.Modified = true;
        }

        /// <summary>
        /// Adds an alarm level to Program.Param.SysAlarmLevel and then rebuilds the list view from
        /// that list.
        /// </summary>
        private void btn_AddAlarmLevel_Click(object sender, EventArgs e)
        {
            if (Program.Param.SysAlarmLevel == null)
                Program.Param.SysAlarmLevel = new List<AlarmLevel>();
            if (txt_AlarmLevelName.Text.Length <= 0)
            {
                MessageBox.Show(Lan.GetEn("预警值名称已经不能为空,请输入!"), Lan.GetEn(Lan.GetEn("警告")), MessageBoxButtons.OK, MessageBoxIcon.Error);
                txt_AlarmLevelName.Focus();
                return;
            }
            else
            {
                for (int i = 0; i < Program.Param.SysAlarmLevel.Count; i++)
                {
                    // The && binds tighter than ||, so a level is rejected if its name exists or
                    // if both its temperature and humidity match one existing level. With "A" at
                    // 25.0/60.0 already present, "B" at 25.0/60.0 is rejected, while "B" at
                    // 25.0/61.0 is accepted.
                    if (Program.Param.SysAlarmLevel[i].LevelName == txt_AlarmLevelName.Text || Program.Param.SysAlarmLevel[i].LevelValueTemp == (float)num_TempLevelValue.Value && Program.Param.SysAlarmLevel[i].LevelValueHumi == (float)num_HumiLevelValue.Value)
                    {
                        MessageBox.Show(Lan.GetEn("设定的预警值名称已经存在,请重新输入!"), Lan.GetEn("警告"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txt_AlarmLevelName.Clear();
                        return;
                    }
                }
                AlarmLevel level = new AlarmLevel(txt_AlarmLevelName.Text, (float)num_TempLevelValue.Value, (float)num_HumiLevelValue.Value);
                Program.Param.SysAlarmLevel.Add(level);
                InitAlarmLevel();
            }
        }

        /// <summary>
        /// Rebuilds lsAlarmLevel from Program.Param in the column order name, temperature,
        /// humidity, which InitAlarmLevelConfig parses back by position.
        /// </summary>
        private void InitAlarmLevel()
        {
            lsAlarmLevel.Items.Clear();
            if (Program.Param.SysAlarmLevel == null)
            {
                Program.Param.SysAlarmLevel = new List<AlarmLevel>();
            }
            for (int i = 0; i < Program.Param.SysAlarmLevel.Count; i++)
            {
                ListViewItem lvi = new ListViewItem();
                lvi.Text = Program.Param.SysAlarmLevel[i].LevelName;
                lvi.SubItems.Add(Program.Param.SysAlarmLevel[i].LevelValueTemp.ToString());
                lvi.SubItems.Add(Program.Param.SysAlarmLevel[i].LevelValueHumi.ToString());
                lsAlarmLevel.Items.Add(lvi);
            }
        }
        /// <summary>
        /// The reverse of InitAlarmLevel. It empties the existing Program.Param list in place and
        /// refills it by parsing each row's text with Convert.ToSingle under the current culture. A
        /// row whose text does not parse throws here.
        /// </summary>
        private void InitAlarmLevelConfig()
        {
            Program.Param.SysAlarmLevel.Clear();
            for (int i = 0; i < lsAlarmLevel.Items.Count; i++)
            {
                Program.Param.SysAlarmLevel.Add(new AlarmLevel(lsAlarmLevel.Items[i].Text, Convert.ToSingle(lsAlarmLevel.Items[i].SubItems[1].Text), Convert.ToSingle(lsAlarmLevel.Items[i].SubItems[2].Text)));
            }
        }

        /// <summary>
        /// Removes checked rows from the end backwards so the indices stay valid. It then rewrites
        /// Program.Param from the rows that remain, so the list view and the stored levels match
        /// again.
        /// </summary>
        private void btn_DeleteLevel_Click(object sender, EventArgs e)
        {
            if (lsAlarmLevel.CheckedItems.Count > 0)
            {
                if (MessageBox.Show(Lan.GetEn("确定要删除选中的项吗?"), Lan.GetEn("删除"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    for (int i = lsAlarmLevel.Items.Count - 1; i >= 0; i--)
                    {
                        if (lsAlarmLevel.Items[i].Checked)
                        {
                            lsAlarmLevel.Items.RemoveAt(i);
                        }
                    }
                    InitAlarmLevelConfig();
                }
            }
        }

        /// <summary>
        /// Wired to lstEmail.ItemActivate; activating an email row does nothing.
        /// </summary>
        private void lstEmail_ItemActivate(object sender, EventArgs e)
        {

        }

        #region 事件
        /// <summary>
        /// Raised by the save handlers once per checked device. The ModuleInfo in the arguments
        /// carries the newly assigned AlarmTel or AlarmEmail list.
        /// </summary>
        public delegate void SynDevEventHandler(object sender, SynDevEventArgs e);
        public event SynDevEventHandler SynDevTelUpdate;
        public event SynDevEventHandler SynDevEmailUpdate;
        #endregion
    }
}
