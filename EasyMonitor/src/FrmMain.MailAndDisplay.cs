/*
 * Backs up the configured database, builds alarm e-mails for a background sender, opens the SMS
 * serial port, decides which recipients get an alarm, checks time windows, and drives the alarm
 * cursor, device tree, statistics list and monitor-control layout on the main form. E-mail work is
 * split in two. Producers build a MailMessage and enqueue it under a lock on m_EmailQueue, and one
 * thread-pool worker drains that queue. m_SendEmail_Flag tells producers whether a worker is
 * already running. Settings come from Program.Param, and failures are swallowed, posted as system
 * events through InsterSysEvents, or stored as ErrorInfo records in Program.ErrorDlg.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Net.Mail;
using System.Diagnostics;

using Tools;
using Module;
using Lauguage;
using DataCentre;
using System.Reflection;

namespace EasyMonitor
{
    public partial class FrmMain : Form
    {
        #region 私有变量及方法
        /// <summary>
        /// 数据备份
        /// </summary>
        private void DataBackUp()
        {
            // Backs up the database into Program.Param.DataBackUpPath and reports the outcome as a
            // system event. An empty or nonexistent backup folder is reported as an invalid path
            // and nothing is written.
            try
            {
                string FileName = string.Empty;
                if (!string.IsNullOrEmpty(Program.Param.DataBackUpPath) && Directory.Exists(Program.Param.DataBackUpPath))
                {
                    // Type 0 is handled as a file database: its file at DBPath goes straight to
                    // BackUpData with an empty name, so the naming scheme below applies only to
                    // the other database types.
                    if (Program.Param.DataBaseType == 0)
                    {
                        //文件数据库，直接备份数据库文件
                        if(DataBaseMaster.BackUpData(Program.Param.DataBaseType, Program.Param.DBPath, Program.Param.DataBackUpPath, Program.Param.BackUpMode, string.Empty))
                        {
                            InsterSysEvents(LAN_EV_SYSINFO,Lan.GetEn("数据库已备份"));
                        }
                        else
                        {
                            InsterSysEvents(LAN_EV_SYSINFO,Lan.GetEn("数据库备份失败"));
                        }
                    }
                    else
                    {
                        //SQL数据库，新建备份文件
                        DataBaseMaster.InitDataBase(Program.Param.DataObject, "", Program.Param.DataUserName, Program.Param.DataPassword, Program.Param.DataLoginType);

                        #region 备份文件名处理

                        // With no stored base name, a new one is made from "EasyMonitor" and a
                        // stamp of year, month, day, hour, minute and second, joined with no
                        // separators or zero padding, so month 3 and day 7 each add one digit. The
                        // same stamp is stored in LastBackUpDateTime and also appended after an
                        // underscore, so the first file name is base_stamp, where the base already
                        // contains the stamp.
                        if (string.IsNullOrEmpty(Program.Param.BackUpDataName))
                        {
                            //文件名为空直接新建时间作为文件名
                            FileName = "EasyMonitor"+ System.DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Date.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
                            //设置备份时间
                            Program.Param.LastBackUpDateTime = DateTime.Now.Year.ToString() + 
                                                               DateTime.Now.Month.ToString() + 
                                                               DateTime.Now.Date.Day.ToString() + 
                                                               DateTime.Now.Hour.ToString() + 
                                                               DateTime.Now.Minute.ToString() + 
                                                               DateTime.Now.Second.ToString();

                            if (DataBaseMaster.BackUpData(Program.Param.DataBaseType, Program.Param.DataName, Program.Param.DataBackUpPath, Program.Param.BackUpMode, FileName + "_" + Program.Param.LastBackUpDateTime))
                            {
                                //更新配置文件
                                InsterSysEvents(LAN_EV_SYSINFO,Lan.GetEn("数据库已备份"));
                                // The base name is recorded only after a successful backup. A
                                // failed first attempt leaves BackUpDataName empty, so the next
                                // call builds a fresh name again.
                                Program.Param.BackUpDataName = FileName;
                            }
                            else
                            {
                                InsterSysEvents(LAN_EV_SYSINFO,Lan.GetEn("数据库备份失败"));
                            }
                        }
                        else
                        {
                            //读取备份路径下是否存在文件
                            if (!File.Exists(Program.Param.DataBackUpPath + "\\" + Program.Param.BackUpDataName + "_" + Program.Param.LastBackUpDateTime + ".BAK"))
                            {
                                //文件不存在直接新建时间作为文件名
                                FileName = "EasyMonitor"+ System.DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Date.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
                                //设置备份时间
                                Program.Param.LastBackUpDateTime = DateTime.Now.Year.ToString() + 
                                                                   DateTime.Now.Month.ToString() + 
                                                                   DateTime.Now.Date.Day.ToString() + 
                                                                   DateTime.Now.Hour.ToString() + 
                                                                   DateTime.Now.Minute.ToString() + 
                                                                   DateTime.Now.Second.ToString();

                                if (DataBaseMaster.BackUpData(Program.Param.DataBaseType, Program.Param.DataName, Program.Param.DataBackUpPath, Program.Param.BackUpMode, FileName + "_" + Program.Param.LastBackUpDateTime))
                                {
                                    //更新配置文件
                                    InsterSysEvents(LAN_EV_SYSINFO,Lan.GetEn("数据库已备份"));
                                    Program.Param.BackUpDataName = FileName;
                                }
                                else
                                {
                                    InsterSysEvents(LAN_EV_SYSINFO,Lan.GetEn("数据库备份失败"));
                                }
                            }
                            else
                            {
                                // When the previous file exists it is reused. The backup is
                                // written under its current name and then renamed to carry the new
                                // stamp, so one file per base name is kept and its suffix shows
                                // the latest backup time.
                                FileName = Program.Param.BackUpDataName + "_" + Program.Param.LastBackUpDateTime;
                                //更新备份时间
                                Program.Param.LastBackUpDateTime = DateTime.Now.Year.ToString() + 
                                                                   DateTime.Now.Month.ToString() + 
                                                                   DateTime.Now.Date.Day.ToString() + 
                                                                   DateTime.Now.Hour.ToString() + 
                                                                   DateTime.Now.Minute.ToString() + 
                                                                   DateTime.Now.Second.ToString();
                                // At this point FileName still holds the old stamp while
                                // LastBackUpDateTime already holds the new one; the File.Move
                                // below depends on both to rename old to new.
                                if (DataBaseMaster.BackUpData(Program.Param.DataBaseType, Program.Param.DataName, Program.Param.DataBackUpPath, Program.Param.BackUpMode, FileName))
                                {
                                    InsterSysEvents(LAN_EV_SYSINFO,Lan.GetEn("数据库已备份"));
                                    //文件存在，备份后重命名
                                    File.Move(Program.Param.DataBackUpPath + "\\" + FileName + ".BAK", Program.Param.DataBackUpPath + "\\" + Program.Param.BackUpDataName + "_" + Program.Param.LastBackUpDateTime + ".BAK");
                                }
                                else
                                {
                                    InsterSysEvents(LAN_EV_SYSINFO,Lan.GetEn("数据库备份失败"));
                                }
                            }
                        }
                        #endregion
                    }
                }
                else
                {
                    InsterSysEvents(LAN_EV_SYSINFO,Lan.GetEn("数据库备份失败，非法路径"));
                }
            }
            catch (System.Exception err)
            {
                // Exceptions from any step land here, including File.Move when the target name
                // already exists. The message is appended to the failure event, and the source and
                // stack trace go to the error dialog.
                InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("数据库备份失败") + err.Message);
                ErrorInfo Info = new ErrorInfo();
                Info.SubName = "DataBackUp";
                Info.ErrDateTime = DateTime.Now;
                Info.Point = err.Message;
                Info.Contex = err.Source + "\n\r";
                Info.Contex += err.StackTrace;

                Program.ErrorDlg.InsertErrorInfo(Info);
            }
        }

        /// <summary>
        /// 压缩数据库
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="mdwfilename"></param>
        private static void CompactAccessDB(string connectionString, string mdwfilename)
        {
            //创建com对象
            Object objJO = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));
            //创建压缩连接字符串
            Object[] param = new Object[] { connectionString, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\\temp.mdb;Jet OLEDB:Engine Type=5" };
            //压缩
            objJO.GetType().InvokeMember("CompactDatabase", System.Reflection.BindingFlags.InvokeMethod, null, objJO, param);
            //替换原文件并释放对象
            File.Delete(mdwfilename);
            // CompactDatabase has written the compacted copy to the temporary path in the
            // destination connection string. The original file is deleted first because File.Move
            // throws when the destination exists; the copy then takes the original's name.
            File.Move("C:\\temp.mdb", mdwfilename);
            // The late-bound COM object is released explicitly so its reference count drops now
            // rather than when the runtime wrapper is finalised.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(objJO);
            objJO = null;
        }

        #endregion

        #region 系统统计信息
        /// <summary>
        /// Writes runtime figures into the second column of the first ten rows of listView1, in
        /// this fixed order: alarms, online devices, drivers, start time, web state, web address,
        /// remote state, remote IP, queued SMS and sent SMS. The rows must already exist. Any
        /// exception, such as a missing row, is swallowed and leaves the later cells unchanged.
        /// </summary>
        private void OnShowSysStatic()
        {
            try
            {
                {
                    listView1.Items[0].SubItems[1].Text = m_AlarmCount.ToString();
                    listView1.Items[1].SubItems[1].Text = m_OnlineCount.ToString();
                    listView1.Items[2].SubItems[1].Text = m_DrvCount.ToString();
                    listView1.Items[3].SubItems[1].Text = m_SysStartTime.ToString();

                    if (Program.Param.EnableWeb)
                    {
                        listView1.Items[4].SubItems[1].Text = Lan.GetEn("开启");
                        listView1.Items[5].SubItems[1].Text = "http://" + GetLoadlhostIPAddress().ToString() + ":" + Program.Param.WebPort.ToString() + "/web/";
                    }
                    else
                    {
                        listView1.Items[4].SubItems[1].Text = Lan.GetEn("禁用");
                        listView1.Items[5].SubItems[1].Text = Lan.GetEn("不可用");
                    }

                    if (Program.Param.EnableRemote)
                    {
                        listView1.Items[6].SubItems[1].Text = Lan.GetEn("开启");
                    }
                    else
                    {
                        listView1.Items[6].SubItems[1].Text = Lan.GetEn("禁用");
                    }

                    listView1.Items[7].SubItems[1].Text = Program.Param.RemoteIP;
                    // Rows 8 and 9 show how many SMS messages are still waiting in m_SmsQueue and
                    // the running total already sent.
                    listView1.Items[8].SubItems[1].Text = m_SmsQueue.Count.ToString();
                    listView1.Items[9].SubItems[1].Text = m_SendSmsCount.ToString();
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 报警短信
        /// <summary>
        /// 打开短信通讯端口
        /// </summary>
        private Boolean OpenSmsPort()
        {

            // Applies SmsCommSetting to SmsPort and opens it, returning true on success. Any
            // exception, such as an unknown port name or a port held by another process, returns
            // false instead. One SerialPort instance is reused across calls.
            try
            {
                if (SmsPort == null) SmsPort = new SerialPort();
                // The port is closed first because SerialPort refuses a PortName change while
                // open, so reopening with new settings needs a closed port.
                if (SmsPort.IsOpen) SmsPort.Close();

                SmsPort.PortName = Program.Param.SmsCommSetting.PortName;
                SmsPort.BaudRate = Program.Param.SmsCommSetting.Baudrate;
                SmsPort.DataBits = Program.Param.SmsCommSetting.DataBit;
                SmsPort.StopBits = Program.Param.SmsCommSetting.StopBit;
                SmsPort.Parity = Program.Param.SmsCommSetting.Parity;
                SmsPort.Handshake = Program.Param.SmsCommSetting.Handshake;
                SmsPort.Open();
                return true;
            }
            catch 
            {
            	return false;
            }
        }
        #endregion

        #region 发送邮件
        /// <summary>
        /// 发送邮件处理
        /// </summary>
        private void CreateEmailAlarm(ModuleInfo Item, AlarmDataInfo AlarmData, float TempValue, float HumiValue, string emailAddress)
        {
            // Builds one alarm e-mail for the single address given and queues it. The overload
            // without an address sends one message to every AlarmEmail entry of the device. Any
            // exception, including an invalid sender or recipient, is swallowed and that alarm
            // mail is dropped.
            string Content = string.Empty;
            string Sender = string.Empty;//发件人
            try
            {
                // With DefaultAccount set, a built-in sender is used, matching the built-in SMTP
                // account chosen in SendEmail_Thread. Otherwise the configured EmailAddress must
                // be a valid address, or the MailAddress constructor throws.
                if (Program.Param.DefaultAccount)
                {
                    Sender = "webservice@mailer.example";
                }
                else
                {
                    Sender = Program.Param.EmailAddress;
                }
                MailMessage email = new MailMessage();
                MailAddress from = new MailAddress(Sender);

                if (string.IsNullOrEmpty(Program.Param.EmailAlarmContex))
                {
                    // An empty template is replaced by a default one and written back to
                    // Program.Param, so later alarms find it already set.
                    Program.Param.EmailAlarmContex = "[DEVNAME] [ALARMTYPE] [ALARMVALUE] [SYSTIME]";
                }

                Content = Program.Param.EmailAlarmContex;
                // Tokens are replaced by plain substitution one after another, and a token not in
                // the template is ignored. With the default template, device "Room1", type "Upper
                // temperature limit" and value 31.5, the body is "Room1 Upper temperature limit
                // 31.5" followed by the current time.
                Content = Content.Replace("[DEVNAME]", Item.DevName);
                Content = Content.Replace("[DEVTYPE]", Item.TypeName);
                Content = Content.Replace("[DEVLOC]", Item.DevLocation);
                Content = Content.Replace("[ALARMTYPE]", AlarmData.AlarmType);
                Content = Content.Replace("[DEVTYPE]", Item.TypeName);
                // TEMPVALUE and HUMIVALUE get unit suffixes appended, while ALARMVALUE is the bare
                // number.
                Content = Content.Replace("[TEMPVALUE]", TempValue.ToString() + "℃");
                Content = Content.Replace("[HUMIVALUE]", HumiValue.ToString() + "%rh");
                Content = Content.Replace("[ALARMVALUE]", AlarmData.DataValue.ToString());
                Content = Content.Replace("[SYSTIME]", System.DateTime.Now.ToString());
                Content = Content.Replace("[RANGE]", AlarmData.AlarmRange);

                // DIO and Modbus devices are identified by their numeric bus address; every other
                // type uses its IP address string.
                if (Item.DevType == Module.DeviceModel.DeviceType.DIO || Item.DevType == Module.DeviceModel.DeviceType.Modbus)
                {
                    Content = Content.Replace("[DEVADDRESS]", Item.Address.ToString());
                }
                else
                {
                    Content = Content.Replace("[DEVADDRESS]", Item.IPAddress);
                }

                //建立邮件
                email.To.Add(emailAddress);

                // To.Add either adds the address or throws into the catch, so this check matters
                // only if the string added no recipient.
                if (email.To.Count > 0)
                {
                    email.Subject = Lan.GetEn("温湿度报警");
                    email.From = from;
                    email.Body = Content;
                    // The subject is encoded with the system default encoding so the translated
                    // title survives the mail headers.
                    email.SubjectEncoding = Encoding.Default;
                    email.Priority = MailPriority.High;

                    //邮件加入队列
                    lock (m_EmailQueue)
                    {
                        // The enqueue and the flag check share the lock the worker holds when it
                        // finds the queue empty and clears the flag. A message added as the worker
                        // finishes is therefore either dequeued by that worker or sees the flag
                        // false and starts a new one.
                        m_EmailQueue.Enqueue(email);

                        if (m_SendEmail_Flag == false)
                        {
                            // The state array passed here is not read by SendEmail_Thread.
                            System.Threading.ThreadPool.QueueUserWorkItem(SendEmail_Thread, new Object[1]);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 发送向特定设备发送邮件
        /// </summary>
        /// <param name="Item"></param>
        /// <param name="AlarmData"></param>
        /// <param name="TempValue"></param>
        /// <param name="HumiValue"></param>
        private void CreateEmailAlarm(ModuleInfo Item, AlarmDataInfo AlarmData, float TempValue, float HumiValue)
        {
            // Same body building as the overload above, but the single message is addressed to all
            // entries in the device's AlarmEmail list. A device with no entries produces no mail.
            string Content = string.Empty;
            string Sender = string.Empty;//发件人
            try
            {
                if (Program.Param.DefaultAccount)
                {
                    Sender = "webservice@mailer.example";
                }
                else
                {
                    Sender = Program.Param.EmailAddress;
                }
                MailMessage email = new MailMessage();
                MailAddress from = new MailAddress(Sender);

                if (string.IsNullOrEmpty(Program.Param.EmailAlarmContex))
                {
                    Program.Param.EmailAlarmContex = "[DEVNAME] [ALARMTYPE] [ALARMVALUE] [SYSTIME]";
                }

                Content = Program.Param.EmailAlarmContex;
                Content = Content.Replace("[DEVNAME]", Item.DevName);
                Content = Content.Replace("[DEVTYPE]", Item.TypeName);
                Content = Content.Replace("[DEVLOC]", Item.DevLocation);
                Content = Content.Replace("[ALARMTYPE]", AlarmData.AlarmType);
                Content = Content.Replace("[DEVTYPE]", Item.TypeName);
                Content = Content.Replace("[TEMPVALUE]", TempValue.ToString() + "℃");
                Content = Content.Replace("[HUMIVALUE]", HumiValue.ToString() + "%rh");
                Content = Content.Replace("[ALARMVALUE]", AlarmData.DataValue.ToString());
                Content = Content.Replace("[SYSTIME]", System.DateTime.Now.ToString());
                Content = Content.Replace("[RANGE]", AlarmData.AlarmRange);

                if (Item.DevType == Module.DeviceModel.DeviceType.DIO || Item.DevType == Module.DeviceModel.DeviceType.Modbus)
                {
                    Content = Content.Replace("[DEVADDRESS]", Item.Address.ToString());
                }
                else
                {
                    Content = Content.Replace("[DEVADDRESS]", Item.IPAddress);
                }

                //建立邮件
                for (int i = 0; i < Item.AlarmEmail.Count; i++)
                {
                    // Each entry's Number holds an e-mail address. One invalid entry throws and
                    // discards the whole message for every recipient.
                    email.To.Add(Item.AlarmEmail.Values[i].Number);
                }

                if (email.To.Count > 0)
                {
                    email.Subject = Lan.GetEn("温湿度报警");
                    email.From = from;
                    email.Body = Content;
                    email.SubjectEncoding = Encoding.Default;
                    email.Priority = MailPriority.High;

                    //邮件加入队列
                    lock (m_EmailQueue)
                    {
                        m_EmailQueue.Enqueue(email);

                        if (m_SendEmail_Flag == false)
                        {
                            System.Threading.ThreadPool.QueueUserWorkItem(SendEmail_Thread, new Object[1]);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 判断所发邮件地址报警等级是否超过大于系统设置的报警等级
        /// </summary>
        /// <param name="Item"></param>
        /// <param name="AlarmData"></param>
        /// <param name="TempValue"></param>
        /// <param name="HumiValue"></param>
        /// <param name="Equip"></param>
        /// <returns></returns>
        private Boolean isSendEmail(AddressBook Item, AlarmDataInfo AlarmData, float TempValue, float HumiValue, ModuleInfo Equip)
        {
            // Decides whether address-book entry Item gets this alarm. It compares how far the
            // alarm value lies from the device's limit with the threshold of the alarm level whose
            // LevelName equals Item.Name. An entry whose name matches no level is always sent to.
            Boolean Ok = false;
            Boolean Flag = false;
            float ValueDefault = 0;
            float ValueLimit = 0;
            // These checks give only a provisional value: temperature alarms start at 0, humidity
            // alarms at the gap between the humidity reading and the alarm value. The switch below
            // replaces it for the four known limit types, in Chinese or English.
            if (AlarmData.AlarmType.Contains(Lan.GetEn("温度")))
            {
                ValueDefault = 0;
            }
            else if (AlarmData.AlarmType.Contains(Lan.GetEn("湿度")))
            {
                ValueDefault = System.Math.Abs(HumiValue - AlarmData.DataValue);
            }

            switch (AlarmData.AlarmType)
            {
                case "温度上限":
                case "Upper temperature limit":
                    {
                        // With an upper temperature limit of 30 and an alarm value of 33.5, the
                        // difference is 3.5. A level threshold of 2 sends the mail; a threshold of
                        // 4 does not.
                        ValueDefault = System.Math.Abs(Equip.TempTopAlarmValue - AlarmData.DataValue);
                        break;
                    }
                case "温度下限":
                case "Lower temperature limit":
                    {
                        ValueDefault = System.Math.Abs(Equip.TempButAlarmValue - AlarmData.DataValue);
                        break;
                    }
                case "湿度上限":
                case "Humidity upper limit":
                    {
                        ValueDefault = System.Math.Abs(Equip.HumiTopAlarmValue - AlarmData.DataValue);
                        break;
                    }
                case "湿度下限":
                case "Lower limit of humidity":
                    {
                        ValueDefault = System.Math.Abs(Equip.HumiButAlarmValue - AlarmData.DataValue);
                        break;
                    }
                default :
                    break;
            }

            // The first level with a matching name wins, and its LevelValueTemp is the only
            // threshold read, for humidity alarms as well.
            for (int i = 0; i < Program.Param.SysAlarmLevel.Count; i++)
            {
                if (Item.Name == Program.Param.SysAlarmLevel[i].LevelName)
                {
                    Flag = true;
                    ValueLimit = Program.Param.SysAlarmLevel[i].LevelValueTemp;
                    break;
                }
            }

            if (!Flag)
            {
                Ok = true;
            }
            else
            {
                // Equality counts as exceeding, so a difference exactly at the threshold still
                // sends.
                if (ValueDefault >= ValueLimit)
                    Ok = true;
            }
            // The decision is also written to the console with the address, threshold and
            // difference.
            System.Console.WriteLine(Lan.GetEn("报警地址{0}，报警等级值{1}，超出值{2}，是否发送{3}"),Item.Number,ValueLimit,ValueDefault,Ok);
            return Ok;
        }

        /// <summary>
        /// 发送邮件线程
        /// </summary>
        /// <param name="obj"></param>
        private void SendEmail_Thread(object obj)
        {
            // Runs on a thread-pool thread and sends queued messages one by one over a single
            // SmtpClient until the queue is empty. m_SendEmail_Flag is raised while it runs so
            // producers don't start another worker for each message.
            try
            {
                SmtpClient client = new SmtpClient();
                String Password = String.Empty;

                m_SendEmail_Flag = true;
                // A configured account uses its own host, port, SSL choice and credentials. The
                // default account uses a built-in host on port 25 with built-in credentials and
                // leaves EnableSsl unchanged.
                if (!Program.Param.DefaultAccount)
                {
                    client.EnableSsl = Program.Param.EnableSsl;
                    client.Host = Program.Param.Smtp;
                    client.Port = Program.Param.SmtpPort;
                    client.UseDefaultCredentials = false;

                    Password = Program.Param.EmailPassword;
                    client.Credentials = new NetworkCredential(Program.Param.EmailUserName, Password);
                }
                else
                {
                    client.Host = "smtp.mailer.example";
                    client.Port = 25;
                    client.UseDefaultCredentials = false;
                    
                    Password = "YOUR_SMTP_PASSWORD";
                    client.Credentials = new NetworkCredential("webservice@mailer.example", Password);
                }
                client.DeliveryMethod = SmtpDeliveryMethod.Network;

                InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("正在发送报警邮件"));
                // Each message is dequeued under the lock but sent outside it, so producers can
                // keep enqueueing during a slow SMTP exchange. The empty check and the clearing of
                // the flag happen in the same locked region.
                while (true)
                {
                    MailMessage msg;
                    lock (m_EmailQueue)
                    {
                        if (m_EmailQueue.Count == 0)
                        {
                            m_SendEmail_Flag = false;
                            break;
                        }
                        msg = m_EmailQueue.Dequeue();
                    }
                    // If Send throws, the loop ends in the catch. That message is not retried, and
                    // the rest stay queued until the next enqueue starts a new worker.
                    client.Send(msg);
                }
                m_SendEmail_Flag = false;
                InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("报警邮件发送完成"));
            }
            catch (System.Exception ex)
            {
                m_SendEmail_Flag = false;
                InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("报警邮件发送失败") + ex.Message);
            }
        }
        #endregion

        #region 时间判断
        /// <summary>
        /// Returns whether the current local time lies between shour:sminute and ehour:eminute,
        /// with both ends included to the minute. The start and end hours select one of three
        /// cases: a same-day window, a window inside one hour, or a window that wraps past
        /// midnight.
        /// </summary>
        bool CheckTime(int shour, int sminute, int ehour, int eminute)
        {
            if (shour < ehour)
            {
                // Same-day window, for example 8:30 to 17:15: 8:20 fails the start-minute check,
                // 12:00 passes, 17:15 passes and 17:16 fails the end-minute check.
                if (System.DateTime.Now.Hour >= shour && System.DateTime.Now.Hour <= ehour)
                {
                    if (System.DateTime.Now.Hour == shour)
                    {
                        if (System.DateTime.Now.Minute < sminute) return false;
                    }
                    if (System.DateTime.Now.Hour == ehour)
                    {
                        if (System.DateTime.Now.Minute > eminute) return false;
                    }
                    return true;
                }
            }
            else if (shour == ehour)
            {
                // With equal hours, only that hour qualifies and the minute must lie from sminute
                // to eminute. For 9:10 to 9:40, 9:25 passes and 10:05 fails; if sminute exceeds
                // eminute nothing matches.
                if (System.DateTime.Now.Hour == shour)
                {
                    if (System.DateTime.Now.Minute >= sminute && System.DateTime.Now.Minute <= eminute)
                    {
                        return true;
                    }
                    return false;
                }
            }
            else
            {
                // Overnight window, for example 22:00 to 6:00: the hour test accepts 22 to 23 and
                // 0 to 6, so 23:30 and 5:59 pass, 6:01 fails on the end minute and 7:00 fails
                // outright.
                if (System.DateTime.Now.Hour >= shour || System.DateTime.Now.Hour <= ehour)
                {
                    if (System.DateTime.Now.Hour == shour)
                    {
                        if (System.DateTime.Now.Minute < sminute) return false;
                    }
                    if (System.DateTime.Now.Hour == ehour)
                    {
                        if (System.DateTime.Now.Minute > eminute) return false;
                    }
                    return true;
                }
            }

            // Reached when the current hour falls outside the window in any of the three cases.
            return false;
        }
        #endregion

        #region 报警管理
        /// <summary>
        /// Moves the alarm cursor forward through AlarmSortedList and highlights that device with
        /// SetControlsPoint. An empty list does nothing. A single alarm is shown at position 0
        /// without touching AlarmIndex.
        /// </summary>
        private void NextAlarm()
        {
            try
            {
                if (AlarmSortedList.Count <= 0) return;
                if (AlarmSortedList.Count == 1)
                {
                    SetControlsPoint(AlarmSortedList.Values[0].DevKey);
                }
                else
                {
                    // Increment, then wrap: with 3 alarms and AlarmIndex 2, the index becomes 3,
                    // exceeds 2 and resets to 0. An index left too large after the list shrank is
                    // reset the same way.
                    if (++AlarmIndex > AlarmSortedList.Count - 1)
                    {
                        AlarmIndex = 0;
                    }
                    SetControlsPoint(AlarmSortedList.Values[AlarmIndex].DevKey);
                }
                // FlashCNT is reset to twice FlashTime each time the cursor moves, so FlashTime 5
                // gives 10.
                this.FlashCNT = this.FlashTime * 2;
            }
            catch (System.Exception err)
            {
                //错误记录
                ErrorInfo Info = new ErrorInfo();
                Info.SubName = "NextAlarm";
                Info.ErrDateTime = System.DateTime.Now;
                Info.Point = err.Message;
                Info.Contex = err.Source + "\n\r";
                Info.Contex += err.StackTrace;

                Program.ErrorDlg.InsertErrorInfo(Info);
            }
        }

        /// <summary>
        /// Steps the alarm cursor backwards, following the same empty-list and single-alarm rules
        /// as NextAlarm.
        /// </summary>
        private void BackAlarm()
        {
            try
            {
                if (AlarmSortedList.Count <= 0) return;
                if (AlarmSortedList.Count == 1)
                {
                    SetControlsPoint(AlarmSortedList.Values[0].DevKey);
                }
                else
                {
                    // Decrement, then wrap: from index 0 with 3 alarms, the index becomes -1 and
                    // wraps to 2.
                    if (--AlarmIndex < 0)
                    {
                        AlarmIndex = AlarmSortedList.Count - 1;
                    }
                    SetControlsPoint(AlarmSortedList.Values[AlarmIndex].DevKey);
                }
                this.FlashCNT = this.FlashTime * 2;
            }
            catch (System.Exception err)
            {
                //错误记录
                ErrorInfo Info = new ErrorInfo();
                Info.SubName = "BackAlarm";
                Info.ErrDateTime = System.DateTime.Now;
                Info.Point = err.Message;
                Info.Contex = err.Source + "\n\r";
                Info.Contex += err.StackTrace;

                Program.ErrorDlg.InsertErrorInfo(Info);
            }
        }
        #endregion

        #region TreeList
        /// <summary>
        /// Uses the whole text of Title.txt in the application folder as the window caption, line
        /// breaks included, read with the system default encoding. Returns false when the file is
        /// missing or empty, so the caller can fall back to its own caption.
        /// </summary>
        private bool SetTitle()
        {
            string Title;

            bool flag = false;

            //标题
            if (File.Exists(Application.StartupPath + "\\Title.txt"))
            {
                Title = File.ReadAllText(Application.StartupPath + "\\Title.txt", System.Text.Encoding.Default);
                if (Title.Length > 0)
                {
                    this.Text = Title;
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Rebuilds treeView1 around one root node tagged "root". InitNodeSub fills the root before
        /// it is added to the view, and the tree is fully expanded at the end.
        /// </summary>
        private void InitTreeList()
        {
            TreeNode RootNode = new TreeNode();
            //Root
            RootNode.Text = Program.Param.PrjectName;
            RootNode.Tag = "root";
            RootNode.ImageIndex = 5;
            RootNode.SelectedImageIndex = 5;

            if (!SetTitle())
            {
                this.Text = "EasyMonitor-" + Program.Param.PrjectName;
            }

            //初始化树
            treeView1.Nodes.Clear();
            InitNodeSub(RootNode);

            treeView1.Nodes.Add(RootNode);

            // The root is relabelled after being added, so the visible root text is the translated
            // device-information label rather than the project name set above.
            RootNode.Text = Lan.GetEn("设备信息");

            treeView1.ExpandAll();
        }
        /// <summary>
        /// Adds one child under root for each entry in Program.Param.Controls, in list order, with
        /// the device name as text and its Key as Tag. The ref parameter is never reassigned, so
        /// the caller's node is changed in place.
        /// </summary>
        private void InitSubTreeList(ref TreeNode root)
        {
            //init Object Tree
            for (int i = 0; i < Program.Param.Controls.Count; i++)
            {
                //child
                TreeNode nodeChild = new TreeNode();
                //主窗口
                nodeChild.Text = Program.Param.Controls.Values[i].DevName;
                nodeChild.Tag = Program.Param.Controls.Values[i].Key;
                nodeChild.ImageIndex = 4;
                root.Nodes.Add(nodeChild);
            }
        }

        /// <summary>
        /// Depth-first search that returns the first node whose Tag is a NodeTag with Module 2 and
        /// ID equal to tag, or null. A node with a null Tag ends the search of its whole subtree.
        /// Nodes with other tag types, such as the string "root", don't match, but their children
        /// are still searched.
        /// </summary>
        TreeNode FindTreeNode(string tag, TreeNode tnParent)
        {
            if (tnParent == null) return null;

            object TempTag;

            TempTag = tnParent.Tag;
            if (TempTag == null) return null;
            if (TempTag.GetType() == typeof(NodeTag))
            {
                if (((NodeTag)TempTag).Module == 2)
                {
                    if (((NodeTag)TempTag).ID == tag) return tnParent;
                }
            }

            TreeNode tnRet = null;
            foreach (TreeNode tn in tnParent.Nodes)
            {
                tnRet = FindTreeNode(tag, tn);
                if (tnRet != null)
                {
                    break;
                }
            }
            return tnRet;
        }

        /// <summary>
        /// Runs FindTreeNode over each top-level node in order and returns the first hit. Returns
        /// null when the view is empty or nothing matches.
        /// </summary>
        TreeNode CallFindNode(string tag, TreeView treeView)
        {
            TreeNodeCollection tnc = treeView.Nodes;
            foreach (TreeNode tn in tnc)
            {
                TreeNode httag = FindTreeNode(tag, tn);
                if (httag != null) return httag;
            }
            return null;
        }
        #endregion

        /// <summary>
        /// 试用版处理
        /// </summary>
        private void TrialVersion()
        {
            // In trial mode the send-alarm menu entry and menu_Separator2 are hidden.
            menu_sub_SendAlarm.Visible = false;
            menu_Separator2.Visible = false;
        }

        #region 写系统操作日志
        /// <summary>
        /// Writes one operation record holding the current time, the user and the translated text
        /// of opt. Users with the Master flag are never logged. An empty user name is recorded as
        /// the translated system-account label, and any database error is swallowed.
        /// </summary>
        public void InsertSysLog(string opt)
        {
            try
            {
                BLLSyslog blls = new BLLSyslog(Program.Param.DataBaseType, Program.Param.ConnectionString);
                SysLogInfo si = new SysLogInfo();

                string UserName = Program.UserInfo.UserName;

                if (string.IsNullOrEmpty(UserName))
                {
                    UserName = Lan.GetEn("系统账户");
                }

                if (!Program.UserInfo.Master)
                {
                    si.OperateDate = System.DateTime.Now;
                    si.UserName = UserName;
                    si.Operate = Lan.GetEn(opt);
                    blls.Add(si);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 显示控制
        /// <summary>
        /// Repaints each MyControl on panel_Main and ignores other controls. Because the type is
        /// compared exactly, subclasses of MyControl are skipped as well.
        /// </summary>
        private void RefreshControls()
        {
            foreach (Control c in panel_Main.Controls)
            {
                Type ctrlType = c.GetType();
                if (ctrlType == typeof(MyControl))
                {
                    ((MyControl)c).Refresh();
                }
            }
        }

        /// <summary>
        /// Wraps one ModuleInfo in a new MyControl and adds it to panel_Main. It does not check for
        /// an existing control with the same Key, so calling it twice adds two controls.
        /// </summary>
        private void CreateControl(ModuleInfo Info)
        {
            MyControl Item = new MyControl(Info);
            panel_Main.Controls.Add(Item);
        }

        /// <summary>
        /// Replaces the ModuleInfo on every MyControl whose key equals Info.Key. No match changes
        /// nothing, and exceptions are swallowed.
        /// </summary>
        private void UpdateModuleInfo(ModuleInfo Info)
        {
            try
            {
                foreach (Control c in panel_Main.Controls)
                {
                    Type ctrlType = c.GetType();
                    if (ctrlType == typeof(MyControl))
                    {
                        if (((MyControl)c).ModuleInfo.Key == Info.Key)
                        {
                            ((MyControl)c).ModuleInfo = Info;
                        }
                    }
                }
            }
            catch
            { 
            }
        }

        /// <summary>
        /// 获取设备属性
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        private ModuleInfo GetModuleInfo(String Key,Boolean Sel)
        {
            // Returns the ModuleInfo of the first MyControl with the given Key. With Sel true,
            // that control must also be selected. Returns null when nothing matches or when an
            // error is logged.
            try
            {
                if (Sel)
                {
                    //获取选中设备
                    foreach (Control c in panel_Main.Controls)
                    {
                        Type ctrlType = c.GetType();
                        if (ctrlType == typeof(MyControl))
                        {
                            MyControl Item = (MyControl)c;
                            if (Item.ModuleInfo.Key == Key && Item.Selected)
                            {
                                return Item.ModuleInfo;
                            }
                        }
                    }
                }
                else
                {
                    //获取所有设备
                    foreach (Control c in panel_Main.Controls)
                    {
                        Type ctrlType = c.GetType();
                        if (ctrlType == typeof(MyControl))
                        {
                            MyControl Item = (MyControl)c;
                            if (Item.ModuleInfo.Key == Key)
                            {
                                return Item.ModuleInfo;
                            }
                        }
                    }
                }

                return null;
            }
            catch (System.Exception err)
            {
                //错误记录
                ErrorInfo Info = new ErrorInfo();
                Info.SubName = "GetModuleInfo";
                Info.ErrDateTime = System.DateTime.Now;
                Info.Point = err.Message;
                Info.Contex = err.Source + "\n\r";
                Info.Contex += err.StackTrace;

                Program.ErrorDlg.InsertErrorInfo(Info);
                
                return null;
            }
        }

        /// <summary>
        /// 控件纵向排列,根据配置文件重新计算坐标
        /// </summary>
        private void VerticalArrangement()
        {
            // After the user confirms, assigns new Xpos and Ypos values to every entry of
            // Program.Param.Controls in column order, then calls InitControls to rebuild the
            // display from them. The positions are stored in the configuration entries, not on the
            // controls.
            try
            {
                int minx;
                int miny;
                int MaxW;
                int MaxH;

                MaxW = panel_Main.Width - 5;
                MaxH = panel_Main.Height - 5;

                minx = 5;
                miny = 5;

                int width = 0;

                if (MessageBox.Show(Lan.GetEn("确定要重新排列吗？"), Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    for (int i = 0; i < Program.Param.Controls.Count; i++)
                    {
                        // A control that would end below the panel height minus 5 starts a new
                        // column, 5 pixels right of the widest control seen so far; that width is
                        // not reset per column. With MaxH 300 and controls 100 high, Ypos runs 5,
                        // 110, 215, and the fourth, starting at 320 and ending at 420, moves to
                        // the next column at Ypos 5.
                        if (miny + Program.Param.Controls.Values[i].Height > MaxH)		//判断是否在同一列
                        {
                            minx = minx + width + 5;
                            miny = 5;
                        }
                        // The width is updated after the wrap check, so each column step uses only
                        // the widths of earlier controls.
                        if (Program.Param.Controls.Values[i].Width > width) width = Program.Param.Controls.Values[i].Width;
                        Program.Param.Controls.Values[i].Xpos = minx;
                        Program.Param.Controls.Values[i].Ypos = miny;

                        miny += Program.Param.Controls.Values[i].Height + 5;
                    }
                    InitControls();
                }
            }
            catch (System.Exception err)
            {
                //错误记录
                ErrorInfo Info = new ErrorInfo();
                Info.SubName = "VerticalArrangement";
                Info.ErrDateTime = System.DateTime.Now;
                Info.Point = err.Message;
                Info.Contex = err.Source + "\n\r";
                Info.Contex += err.StackTrace;

                Program.ErrorDlg.InsertErrorInfo(Info);
            }
        }

        /// <summary>
        /// 控件横向排列,根据配置文件重新计算坐标
        /// </summary>
        private void TileHorizontal()
        {
            // Row-wise counterpart of VerticalArrangement, with the same confirmation, 5 pixel
            // margins and InitControls rebuild. Controls fill each row left to right and wrap to a
            // new row when they would pass the panel width minus 5.
            try
            {
                int minx;
                int miny;
                int MaxW;
                int MaxH;

                MaxW = panel_Main.Width - 5;
                MaxH = panel_Main.Height - 5;

                minx = 5;
                miny = 5;

                int height = 0;

                if (MessageBox.Show(Lan.GetEn("确定要重新排列吗？"), Lan.GetEn("警告"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    for (int i = 0; i < Program.Param.Controls.Count; i++)
                    {
                        // With MaxW 500 and controls 150 wide, Xpos runs 5, 160, 315. The fourth
                        // would start at 470 and end at 620, so it wraps to x 5, one row lower by
                        // the tallest height seen so far plus 5.
                        if (minx + Program.Param.Controls.Values[i].Width > MaxW)		//判断是否在同一行
                        {
                            miny = miny + height + 5;
                            minx = 5;
                        }
                        if (Program.Param.Controls.Values[i].Height > height) height = Program.Param.Controls.Values[i].Height;
                        Program.Param.Controls.Values[i].Xpos = minx;
                        Program.Param.Controls.Values[i].Ypos = miny;

                        minx += Program.Param.Controls.Values[i].Width + 5;
                    }
                    InitControls();
                }
            }
            catch (System.Exception err)
            {
                //错误记录
                ErrorInfo Info = new ErrorInfo();
                Info.SubName = "TileHorizontal";
                Info.ErrDateTime = System.DateTime.Now;
                Info.Point = err.Message;
                Info.Contex = err.Source + "\n\r";
                Info.Contex += err.StackTrace;

                Program.ErrorDlg.InsertErrorInfo(Info);
            }
        }
        #endregion
    }
}
