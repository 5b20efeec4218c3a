/*
 * Turns sensor alarms, offline devices and power failures into queued text messages, and sends
 * them from one background worker over a GSM modem. The shared m_SmsQueue is filled by the Create*
 * methods and by ControlBoard, and drained by SendSms_Thread, with m_SendSms_Flag letting only one
 * sender run at a time. SysStaticThread loops about every three seconds over the device controls
 * on panel_Main. It totals online, alarm and device counts, averages and extremes, then drives
 * sound, the control board, window activation and power-failure records. DataBaseBackup copies the
 * database file when the clock matches the configured monthly or weekly backup second.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using EasyMonitor.Properties;
using DataCentre;
using Lauguage;
using Module;
using Tools;
using System.Management;
using System.Diagnostics;
using HttpUtils;

namespace EasyMonitor
{
    public partial class FrmMain : Form
    {
        #region Function.sms
        /// <summary>
        /// 建立一个短信报警信息
        /// </summary>
        /// <param name="Item">传感器模块</param>
        /// <param name="AlarmData">报警信息</param>
        /// <param name="TempValue">温度值</param>
        /// <param name="HumiValue">湿度值</param>
        private void CreateSmsAlarm(ModuleInfo Item, AlarmDataInfo AlarmData, float TempValue, float HumiValue)
        {
            // The message starts as the SmsAlarmContex template, and each known placeholder is
            // replaced in turn; placeholders that are absent are left untouched by Replace.
            string Contex = string.Empty;
            try
            {
                // With no template configured, the default is written back into Program.Param, so
                // later calls reuse it. With device "D1", alarm type "High" and value 35.5, the
                // default gives "D1 High 35.5 " followed by the current time.
                if (string.IsNullOrEmpty(Program.Param.SmsAlarmContex))
                {
                    Program.Param.SmsAlarmContex = "[DEVNAME] [ALARMTYPE] [ALARMVALUE] [SYSTIME]";
                }

                Contex = Program.Param.SmsAlarmContex;

                Contex = Contex.Replace("[DEVNAME]", Item.DevName);
                Contex = Contex.Replace("[DEVTYPE]", Item.TypeName);
                Contex = Contex.Replace("[DEVLOC]", Item.DevLocation);
                Contex = Contex.Replace("[ALARMTYPE]", AlarmData.AlarmType);
                Contex = Contex.Replace("[DEVTYPE]", Item.TypeName);
                // float.ToString uses the current culture and adds no rounding, so 25.3 becomes
                // "25.3℃" and humidity 60 becomes "60%rh".
                Contex = Contex.Replace("[TEMPVALUE]", TempValue.ToString() + "℃");
                Contex = Contex.Replace("[HUMIVALUE]", HumiValue.ToString() + "%rh");
                Contex = Contex.Replace("[ALARMVALUE]", AlarmData.DataValue.ToString());
                Contex = Contex.Replace("[SYSTIME]", System.DateTime.Now.ToString());
                Contex = Contex.Replace("[RANGE]", AlarmData.AlarmRange);

                //如果是模拟量传感器
                if ((Item.DevType == DeviceModel.DeviceType.Collect) || (Item.DevType == DeviceModel.DeviceType.MutiCollect) ||
                    (Item.DevType == DeviceModel.DeviceType.CollectDistance))
                {
                    // Collect, MutiCollect and CollectDistance devices are addressed by IP, so
                    // their [DEVADDRESS] is the IP string; every other type uses the numeric bus
                    // address.
                    Contex = Contex.Replace("[DEVADDRESS]", Item.IPAddress);
                }
                else //MODBUS类型
                {
                    Contex = Contex.Replace("[DEVADDRESS]", Item.Address.ToString());
                }

                // A number on the device's own alarm list is queued only if it is also a key in
                // the global Program.Param.AlarmTel list. Numbers removed from the global list
                // stop getting messages even while they stay on a device.
                for (int i = 0; i < Item.AlarmTel.Count; i++)
                {
                    if (Program.Param.AlarmTel.ContainsKey(Item.AlarmTel.Values[i].Number))
                    {
                        AddressBook Atel = new AddressBook();
                        Atel.Number = Item.AlarmTel.Values[i].Number;
                        Atel.Memo = Contex;
                        // Count is the retry counter read by SendSms_Thread; a new message starts
                        // at zero.
                        Atel.Count = 0;
                        m_SmsQueue.Enqueue(Atel);
                    }
                }

                // A sender is started only when none is running. If one is running, its while loop
                // picks up the new entries, or its finally block restarts it.
                if (!m_SendSms_Flag)
                {
                    ThreadPool.QueueUserWorkItem(SendSms_Thread);
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or queueing is recorded in Program.ErrorDlg with the
                // message, source and stack trace instead of being rethrown to the caller.
                ErrorInfo Err = new ErrorInfo();
                Err.SubName = "CreateSmsAlarm";
                Err.ErrDateTime = System.DateTime.Now;
                Err.Point = ex.Message;
                Err.Contex = ex.Source + "\n\r";
                Err.Contex += ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(Err);
            }
        }

        /// <summary>
        /// 建立一个短信报警信息
        /// </summary>
        /// <param name="Item">传感器模块</param>
        /// <param name="AlarmData">报警信息</param>
        /// <param name="TempValue">温度值</param>
        /// <param name="HumiValue">湿度值</param>
        /// <param name="tel">目标电话号码</param>
        private void CreateSmsAlarm(ModuleInfo Item, AlarmDataInfo AlarmData, float TempValue, float HumiValue,string tel)
        {
            // Same template filling as the overload above, but the message goes to the single
            // number given in tel. That number is not checked against Program.Param.AlarmTel.
            string Contex = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(Program.Param.SmsAlarmContex))
                {
                    Program.Param.SmsAlarmContex = "[DEVNAME] [ALARMTYPE] [ALARMVALUE] [SYSTIME]";
                }

                Contex = Program.Param.SmsAlarmContex;

                Contex = Contex.Replace("[DEVNAME]", Item.DevName);
                Contex = Contex.Replace("[DEVTYPE]", Item.TypeName);
                Contex = Contex.Replace("[DEVLOC]", Item.DevLocation);
                Contex = Contex.Replace("[ALARMTYPE]", AlarmData.AlarmType);
                Contex = Contex.Replace("[DEVTYPE]", Item.TypeName);
                Contex = Contex.Replace("[TEMPVALUE]", TempValue.ToString() + "℃");
                Contex = Contex.Replace("[HUMIVALUE]", HumiValue.ToString() + "%rh");
                Contex = Contex.Replace("[ALARMVALUE]", AlarmData.DataValue.ToString());
                Contex = Contex.Replace("[SYSTIME]", System.DateTime.Now.ToString());
                Contex = Contex.Replace("[RANGE]", AlarmData.AlarmRange);

                //如果是模拟量传感器
                if ((Item.DevType == DeviceModel.DeviceType.Collect) || (Item.DevType == DeviceModel.DeviceType.MutiCollect) ||
                    (Item.DevType == DeviceModel.DeviceType.CollectDistance))
                {
                    Contex = Contex.Replace("[DEVADDRESS]", Item.IPAddress);
                }
                else //MODBUS类型
                {
                    Contex = Contex.Replace("[DEVADDRESS]", Item.Address.ToString());
                }

                // Exactly one entry is queued, whatever tel holds.
                AddressBook Atel = new AddressBook();
                Atel.Number = tel;
                Atel.Memo = Contex;
                Atel.Count = 0;
                m_SmsQueue.Enqueue(Atel);

                // As in the other overload, a worker is started only when no sender is active.
                if (!m_SendSms_Flag)
                {
                    ThreadPool.QueueUserWorkItem(SendSms_Thread);
                }
            }
            catch (Exception ex)
            {
                ErrorInfo Err = new ErrorInfo();
                Err.SubName = "CreateSmsAlarm";
                Err.ErrDateTime = System.DateTime.Now;
                Err.Point = ex.Message;
                Err.Contex = ex.Source + "\n\r";
                Err.Contex += ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(Err);
            }
        }
        #endregion
    
        #region 发送短信
        /// <summary>
        /// 发送短信线程
        /// </summary>
        /// <param name="obj"></param>
        private void SendSms_Thread(object obj)
        {
            // Returns at once if another sender already owns the modem. The flag is then set
            // before the port is opened, so further Create* calls only enqueue.
            if (m_SendSms_Flag)    return;
            GSMMODEM.GsmModem            Gsm             = new GSMMODEM.GsmModem();
            bool                         Opened          = false;
            m_SendSms_Flag = true;
            try
            {
                try
                {
                    // The modem takes its port and baud rate from SmsCommSetting on every run, so
                    // changed settings apply to the next batch.
                    Gsm.BaudRate = Program.Param.SmsCommSetting.Baudrate;
                    Gsm.ComPort  = Program.Param.SmsCommSetting.PortName;
                    Gsm.Open();
                    Opened = true;
                    // Entries queued while this loop runs are sent in the same session. The loop
                    // ends only once the queue is seen empty.
                    while (m_SmsQueue.Count > 0)
                    {
                        // Atel is created before Dequeue so the catch block always has an object
                        // to inspect.
                        AddressBook Atel = new AddressBook();
                        try
                        {
                            Atel = m_SmsQueue.Dequeue();
                            Gsm.SendMsg(Atel.Number, Atel.Memo);
                            m_SendSmsCount++;
                            InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("短信发送成功,收接号码：") + Atel.Number);
                        }
                        catch
                        {
                            // A failed send is put back at the tail with Count raised by one. From
                            // Count 0 a message gets one first try and three retries: a failure at
                            // 0, 1 or 2 re-enqueues it, and a failure at 3 drops it.
                            if (Atel.Count < 3)
                            {
                                Atel.Count++;
                                m_SmsQueue.Enqueue(Atel);
                            }
                        }
                        // A 500 ms pause follows every attempt, whether it succeeded or failed.
                        System.Threading.Thread.Sleep(500);
                    }                  
                    if (Gsm.IsOpen)     Gsm.Close();
                }
                catch (Exception ex)
                {
                    // Failures in opening the port or in setting up the modem land here and are
                    // logged as a system event. Queued messages stay in m_SmsQueue.
                    InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("连接短信模块失败") + ex.Message);
                }
            }
            finally
            {
                // The flag is cleared on every exit path so later Create* calls can start a new
                // sender.
                m_SendSms_Flag = false;
                // Covers messages enqueued after the loop saw an empty queue but before the flag
                // was cleared. If the port never opened, no restart is made here, and the next
                // enqueue starts the next attempt.
                if (Opened && m_SmsQueue.Count > 0)
                {
                    ThreadPool.QueueUserWorkItem(SendSms_Thread);
                }
            }
        }
        #endregion

        #region Function.sms
        /// <summary>
        /// 扫描离线干燥区，并发送短信通知
        /// </summary>
        /// <param name="obj"></param>
        private void ScanOffLineDev(object obj)
        {
            // m_OffLineScan keeps a second scanner from running. The loop keeps going only while
            // the devices are running and offline alarms are enabled, and ends on its own when
            // either turns false.
            if (m_OffLineScan)  return;
            while (MyControl.RunStatus && Program.Param.DevOffLineAlarm)
            {
                try
                {
                    m_OffLineScan = true;
                    // Only controls whose exact runtime type is MyControl are checked; GetType
                    // equality also skips subclasses.
                    foreach (Control dev in panel_Main.Controls)
                    {
                        Type m = dev.GetType();
                        //模拟量
                        if (m == typeof(MyControl))
                        {
                            MyControl MyDev = (MyControl)dev;
                            // A device is reported once its DevOffLineSmsFlag is set and AlarmFrq
                            // minutes have passed since DevLastOffLineTime. With a last offline
                            // time of 10:00 and AlarmFrq 5, the message goes out on the first scan
                            // after 10:05.
                            if ((MyDev.ModuleInfo.DevOffLineSmsFlag) && (MyDev.ModuleInfo.DevLastOffLineTime.AddMinutes(MyDev.ModuleInfo.AlarmFrq) < DateTime.Now))
                            {
                                // The flag is cleared before queueing, so each offline event sends
                                // one message until the flag is set again elsewhere.
                                MyDev.ModuleInfo.DevOffLineSmsFlag = false;
                                CreateOffLineSmsAlarm(MyDev.ModuleInfo, MyDev.ModuleInfo.DevLastOffLineTime);
                            }
                        }
                    }
                    // The device list is scanned again after two seconds.
                    System.Threading.Thread.Sleep(2000);
                }
                catch
                {
                }
            }
            // Cleared only after the while loop ends, so a later ScanOffLineDev call can start
            // scanning again.
            m_OffLineScan = false;
        }

        /// <summary>
        /// 建立一个离线干燥区报警短信
        /// </summary>
        /// <param name="Item">干燥区</param>
        /// <param name="time">时间</param>
        private void CreateOffLineSmsAlarm(ModuleInfo Item, DateTime time)
        {
            // Unlike the sensor alarm, this message has a fixed layout of device name, offline
            // notice and last offline time, not the configurable template.
            string Contex = string.Empty;
            try
            {
                Contex += Lan.GetEn("设备名称："); 
                Contex += Item.DevName;
                Contex += Lan.GetEn("  离线报警  最后离线时间：") + time.ToString();
                
                // Recipients are filtered against the global Program.Param.AlarmTel list in the
                // same way as in CreateSmsAlarm.
                for (int i = 0; i < Item.AlarmTel.Count; i++)
                {
                    if (Program.Param.AlarmTel.ContainsKey(Item.AlarmTel.Values[i].Number))
                    {
                        AddressBook Atel = new AddressBook();
                        Atel.Number = Item.AlarmTel.Values[i].Number;
                        Atel.Memo = Contex;
                        Atel.Count = 0;
                        m_SmsQueue.Enqueue(Atel);
                        Console.WriteLine(Atel.Number);
                    }
                }

                // Starts a sender only if none is active, as the other enqueue paths do.
                if (!m_SendSms_Flag)
                {
                    ThreadPool.QueueUserWorkItem(SendSms_Thread);
                }
            }
            catch (Exception ex)
            {
                // Failures are recorded in Program.ErrorDlg with the exception details.
                ErrorInfo Err = new ErrorInfo();
                Err.SubName = "CreateSmsAlarm";
                Err.ErrDateTime = System.DateTime.Now;
                Err.Point = ex.Message;
                Err.Contex = ex.Source + "\n\r";
                Err.Contex += ex.StackTrace;
                Program.ErrorDlg.InsertErrorInfo(Err);
            }
        }
        #endregion

        #region Function.status
        /// <summary>
        /// 系统实时状态线程 
        /// </summary>
        /// <param name="obj"></param>
        private void SysStaticThread(object obj)
        {
            // These local sums are totals for one pass and are reset after each pass. The counts
            // and extremes live in form fields read by OnShowSysStatic.
            float TempValue    = 0.0f;
            float HumiValue    = 0.0f;
            bool  Init         = false;
            // Only one status loop may run; the five-second delay after taking the guard comes
            // before the first pass.
            if (m_Sys_Scan)            return;
            m_Sys_Scan = true;
            
            BLLSyslog bllSyslog = new BLLSyslog(Program.Param.DataBaseType, Program.Param.ConnectionString);
            Thread.Sleep(5000);

            try
            {
                // Device status rows are deleted once at start. With UpdateDevToDB on, each pass
                // then writes the current status of every device with SetDevStatus.
                bllSyslog.DeleteDevStatus();
                while (MyControl.RunStatus)
                {
                    try
                    {
                        // Init marks whether any online device has been seen this pass. The first
                        // one seeds all four extremes and their names.
                        Init = false;
                        foreach (Control dev in panel_Main.Controls)
                        {
                            Type m = dev.GetType();
                            if (m == typeof (MyControl))
                            {
                                MyControl MyDev = (MyControl)dev;
                                if (Program.Param.UpdateDevToDB)
                                {
                                    bllSyslog.SetDevStatus(MyDev.ModuleInfo);
                                }
                                //只刷新在线的干燥区
                                if (MyDev.IsOnline)
                                {
                                    // Offline devices are still counted in m_DrvCount but add
                                    // nothing to the sums, counts or extremes.
                                    HumiValue += MyDev.HumiValue;
                                    TempValue += MyDev.TempValue;
                                    m_OnlineCount++;
                                    if (MyDev.AlarmStatus)
                                    {
                                        m_AlarmCount++;
                                    }

                                    //计算最值
                                    if (!Init)
                                    {
                                        Init = true;
                                        m_MaxTemp = MyDev.TempValue;
                                        m_MinTemp = MyDev.TempValue;
                                        m_MaxHumi = MyDev.HumiValue;
                                        m_MinHumi = MyDev.HumiValue;
                                        m_MaxTempName = MyDev.GetInfo.Key;
                                        m_MinTempName = MyDev.GetInfo.Key;
                                        m_MaxHumiName = MyDev.GetInfo.Key;
                                        m_MinHumiName = MyDev.GetInfo.Key;              
                                    }
                                    else
                                    {
                                        // The comparisons are strict, so on a tie the device met
                                        // first in panel_Main.Controls keeps the extreme. When no
                                        // device is online, the extremes keep the values from the
                                        // last pass that had one.
                                        if (m_MaxTemp < MyDev.TempValue)
                                        {
                                            m_MaxTemp = MyDev.TempValue;
                                            m_MaxTempName = MyDev.GetInfo.Key;
                                        }
                                        if (m_MinTemp > MyDev.TempValue)
                                        {
                                            m_MinTemp = MyDev.TempValue;
                                            m_MinTempName = MyDev.GetInfo.Key;
                                        }
                                        if (m_MaxHumi < MyDev.HumiValue)
                                        {
                                            m_MaxHumi = MyDev.HumiValue;
                                            m_MaxHumiName = MyDev.GetInfo.Key;
                                        }
                                        if (m_MinHumi > MyDev.HumiValue)
                                        {
                                            m_MinHumi = MyDev.HumiValue;
                                            m_MinHumiName = MyDev.GetInfo.Key;
                                        }
                                    }
  
                                }
                                m_DrvCount++;
                            }
                        }

                        // Any device in alarm turns sound on and, with UseControlBoard, drives the
                        // board with k true. That call also refreshes m_PowerSupplyStatus.
                        if (m_AlarmCount > 0)
                        {
                            PlaySound(true);
                            if (Program.Param.UseControlBoard)
                            {
                                ControlBoard(true);
                            }
                        }
                        else
                        {
                            // With no device alarms, mActivationed is cleared so the next alarm
                            // can raise the window again. Sound stays on while
                            // m_PowerSupplyStatus, as set by the last ControlBoard call, reports a
                            // supply failure.
                            mActivationed = false;
                            if (m_PowerSupplyStatus)
                            {
                                PlaySound(true);
                            }
                            else
                            {
                                PlaySound(false);
                            }
                            if (Program.Param.UseControlBoard)
                            {
                                ControlBoard(false);
                            }

                            // m_PowerAlarmStatus latches after one stored record, so a power
                            // failure is saved once. ControlBoard clears the latch when the supply
                            // reads normal again.
                            if ((m_PowerSupplyStatus) && (!m_PowerAlarmStatus))
                            {
                                m_PowerAlarmStatus = true;
                                SavePowerAlarmData();
                            }
                        }    
                        // The window is activated once per alarm episode: mActivationed stays true
                        // until a pass with no device alarms clears it.
                        if (Program.Param.AlarmActivation)
                        {
                            if ((m_AlarmCount > 0 || m_PowerSupplyStatus) && !mActivationed)
                            {
                                mActivationed = true;
                                BeginInvoke(new showSysStatic(OnFormStatus));
                            }
                        }

                        // The averages divide by the online count, and fall back to 0 when nothing
                        // is online. Humidity 40, 50 and 60 on three online devices gives 150 / 3
                        // = 50.
                        m_AvgHumi = m_OnlineCount > 0 ? HumiValue / m_OnlineCount : 0f;
                        m_AvgTemp = m_OnlineCount > 0 ? TempValue / m_OnlineCount : 0f;

                        HumiValue = 0f;
                        TempValue = 0f;

                        // The display update is posted to the UI thread with BeginInvoke. After
                        // the three-second sleep the counters are zeroed for the next pass.
                        BeginInvoke(new showSysStatic(OnShowSysStatic));
                        
                        Thread.Sleep(3000);
                        m_AvgTemp = 0.0f;
                        m_AvgHumi = 0.0f;
                        m_AlarmCount = 0;
                        m_DrvCount = 0;
                        m_OnlineCount = 0;
                    }
                    catch (Exception ex)
                    {
                        // A failure in one pass is logged and the counters are reset, then the
                        // loop continues after three seconds, so one bad device control does not
                        // stop the thread.
                        InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("系统状态线程退出") + ex.Message);
                        HumiValue = 0f;
                        TempValue = 0f;
                        m_AlarmCount = 0;
                        m_DrvCount = 0;
                        m_OnlineCount = 0;
                        Thread.Sleep(3000);
                    }
                }
                // The guard is released when RunStatus turns false. The outer catch below also
                // releases it if setup, such as DeleteDevStatus, throws.
                m_Sys_Scan = false;
            }
            catch (Exception)
            {
                m_Sys_Scan = false;
            }
        }
        #endregion

        #region Function.power
        /// <summary>
        /// Writes one power-failure alarm record and a matching event, and optionally queues an
        /// upload, all stamped with one time.
        /// </summary>
        private void SavePowerAlarmData()
        {
            BLLAlarmData  AlarmDataBLL  = new BLLAlarmData(Program.Param.DataBaseType, Program.Param.ConnectionString);
            AlarmDataInfo Info          = new AlarmDataInfo();
            // The timestamp is cut to whole seconds, and the same value goes to the database
            // record, the event and the upload argument.
            DateTime      Time          = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute,System.DateTime.Now.Second);
            try
            {
                Info.AlarmType = Lan.GetEn("断电报警");
                Info.DateTime = Time;
                Info.DevLocation = Lan.GetEn("本地断电报警");
                Info.DevName = Lan.GetEn("供电异常");
                // A power failure belongs to no device, so the device fields are empty strings and
                // the numeric ones are zero.
                Info.DevKey = string.Empty;
                Info.DataValue = 0f;
                Info.AlarmRange = string.Empty;
                Info.DevType = string.Empty;
                Info.Channel = 0;
                Info.ParentID = string.Empty;
                Info.DevAddress = string.Empty;
                AlarmDataBLL.Add(Info);


                //保存到事件表
                InsertAlarmEvnets(Lan.GetEn("供电异常"), Lan.GetEn("断电报警"), 0.0f, Time);

                // The upload runs on a pool thread with the time passed as a string. Exceptions
                // from Add or InsertAlarmEvnets are swallowed, and then no upload is queued.
                if (Program.Param.EnableUpload)
                {
                    ThreadPool.QueueUserWorkItem(UploadPowerOffToService, Time.ToString());
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region function.other
        //设置窗体状态·
        private void OnFormStatus()
        {
            // Acts only when the form is hidden or minimized; a visible, normal window is left as
            // it is.
            if ((!Visible) || (WindowState == FormWindowState.Minimized))
            {
                // While an alarm suspension is active and its end time is still ahead, the window
                // is not raised. Once the time has passed, the suspension is cleared here.
                if (m_SuspendAlarm)
                {
                    if (DateTime.Now < m_m_SuspendAlarmTime)
                    {
                        return;
                    }
                    m_SuspendAlarm = false;
                }
                Visible = true;
                WindowState = FormWindowState.Maximized;
                Focus();
                Activate();
            }
        }
        
        /// <summary>
        /// 关闭控制板
        /// </summary>
        private void ControlBoardClose()
        {
            // A new ControlBroad is set up from CtrlBoardComm and both relays and the beeper are
            // switched off; this method has no exception handling of its own.
            ControlBroad MyCtrlBroad = new ControlBroad();
            MyCtrlBroad.PortName = Program.Param.CtrlBoardComm.PortName;
            MyCtrlBroad.Baudrate = Program.Param.CtrlBoardComm.Baudrate;
            MyCtrlBroad.Databit = Program.Param.CtrlBoardComm.DataBit;
            MyCtrlBroad.RelayCtrlA(false);
            MyCtrlBroad.RelayCtrlB(false);
            MyCtrlBroad.BeepCtrl(false);
        }
        
        /// <summary>
        /// 控制声光交换
        /// </summary>
        private void ControlBoard(bool k)
        {
            try
            {
                // A fresh ControlBroad is built on each call with the current port settings.
                ControlBroad MyCtrlBroad = new ControlBroad();
                MyCtrlBroad.PortName = Program.Param.CtrlBoardComm.PortName;
                MyCtrlBroad.Baudrate = Program.Param.CtrlBoardComm.Baudrate;
                MyCtrlBroad.Databit = Program.Param.CtrlBoardComm.DataBit;

                // GetSystemPower is true while the supply is normal (register 1); m_PowerSupplyStatus
                // is true on a supply failure. It logs the failure event, sends outage SMS and
                // drives relay B. SysStaticThread calls this only when UseControlBoard is on.
                m_PowerSupplyStatus = !MyCtrlBroad.GetSystemPower;
                if (m_PowerSupplyStatus)
                {
                    // m_NormalSupplyFailure and m_NormalPowerSupply act as a pair of edge latches,
                    // so "failure" and "restored" events are each logged once per change of state,
                    // not on every pass.
                    if (!m_NormalSupplyFailure)
                    {
                        m_NormalPowerSupply = false;
                        m_NormalSupplyFailure = true;
                        InsterSysEvents(Lan.GetEn("系统信息"), Lan.GetEn("供电出现异常"));
                    }
                }
                else
                {
                    m_PowerAlarmStatus = false;
                    if (!m_NormalPowerSupply)
                    {
                        m_NormalPowerSupply = true;
                        m_NormalSupplyFailure = false;
                        InsterSysEvents(Lan.GetEn("系统信息"), Lan.GetEn("供电恢复正常"));
                    }
                }

                if (m_PowerSupplyStatus)
                {
                    // m_SysPowerStatus latches after the outage messages are queued, so each
                    // outage sends them once. It is set only when OutageSmSEN is on, and cleared
                    // as soon as the supply reads normal.
                    if (!m_SysPowerStatus)
                    {
                        if (Program.Param.OutageSmSEN)
                        {
                            m_SysPowerStatus = true;
                            //发送停电短信
                            for (int i = 0; i < Program.Param.Outage.Count; i++)
                            {
                                AddressBook Atel = new AddressBook();
                                Atel.Number = Program.Param.Outage.Values[i].Number;
                                Atel.Memo = Lan.GetEn(OUTAGE_MESSAGE) + DateTime.Now.ToString();
                                m_SmsQueue.Enqueue(Atel);
                            }
                            if (!m_SendSms_Flag)
                            {
                                ThreadPool.QueueUserWorkItem(SendSms_Thread);
                            }
                        }
                    }
                }
                else
                {
                    m_SysPowerStatus = false;
                }

                // An active suspension switches every output off and returns. Power-state tracking
                // and outage messages above have already run, so they are not suspended.
                if (m_SuspendAlarm)
                {
                    if (DateTime.Now < m_m_SuspendAlarmTime)
                    {
                        MyCtrlBroad.RelayCtrlA(false);
                        MyCtrlBroad.RelayCtrlB(false);
                        MyCtrlBroad.BeepCtrl(false);
                        return;
                    }
                    m_SuspendAlarm = false;
                }

                // Outputs are driven when a device alarm (k) or a supply failure is present. With
                // MergeAlarm, relay A goes on for either cause; without it, relay A follows k
                // only.
                if (k || m_PowerSupplyStatus)
                {
                    if (Program.Param.MergeAlarm)
                    {
                        MyCtrlBroad.RelayCtrlA(true);
                        // Relay B goes on only when RelayB is enabled and the supply is failing.
                        // For k false, a failing supply and MergeAlarm off: relay A off, relay B
                        // equal to RelayB, beeper equal to BeepEN.
                        MyCtrlBroad.RelayCtrlB((Program.Param.RelayB) && m_PowerSupplyStatus);
                        MyCtrlBroad.BeepCtrl(Program.Param.BeepEN);
                    }
                    else
                    {
                        MyCtrlBroad.RelayCtrlA(k);
                        MyCtrlBroad.RelayCtrlB((Program.Param.RelayB) && m_PowerSupplyStatus);
                        MyCtrlBroad.BeepCtrl(Program.Param.BeepEN);
                    }
                }
                else
                {
                    // With no alarm and normal supply, relay A gets k, which is false here, and
                    // relay B and the beeper are switched off.
                    MyCtrlBroad.RelayCtrlA(k);
                    MyCtrlBroad.RelayCtrlB(false);
                    MyCtrlBroad.BeepCtrl(false);
                }
            }
            catch (Exception ex)
            {
                // Board communication errors are logged as system events and not rethrown, so the
                // status loop keeps running.
                InsterSysEvents(LAN_EV_SYSINFO, ex.Message);
            }
        }
        
        /// <summary>
        /// 数据库备份线程
        /// </summary>
        /// <param name="obj"></param>
        private void DataBaseBackup(object obj)
        {
            // m_BackupDataing is true for the whole call, including the one-second pause after a
            // backup attempt.
            m_BackupDataing = true;
            // With BackUpMode true the backup is monthly: the day of month must equal BackupDay.
            // Otherwise the weekday mask decides. Both modes also need hour, minute and second to
            // match BackDataTime exactly, so a call outside that second does nothing.
            if (Program.Param.BackUpMode)
            {
                if ((Program.Param.BackDataTime.Hour == DateTime.Now.Hour) &&
                    (Program.Param.BackDataTime.Minute == DateTime.Now.Minute) &&
                    (Program.Param.BackDataTime.Second == DateTime.Now.Second) &&
                    (Program.Param.BackupDay == DateTime.Now.Date.Day))
                {
                    if (Directory.Exists(Program.Param.DataBackUpPath))
                    {
                        try
                        {
                            // The file name joins year, month, day, hour, minute and second with
                            // no padding or separators; for example hour 9, minute 5 and second 7
                            // give "957" at the end. File.Copy does not overwrite, so an existing
                            // name raises an exception that is logged below.
                            string msg = string.Format("{0}\\{1}{2}{3}{4}{5}{6}.BAK", Program.Param.DataBackUpPath, DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                            File.Copy(Program.Param.DBPath, msg);
                            InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("数据库已备份"));
                        }
                        catch (Exception ex)
                        {
                            InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("数据库备份异常") + ex.Message);
                        }
                        // After a copy attempt the method stays busy for one more second, past the
                        // matching second.
                        Thread.Sleep(1000);
                    }
                    else
                    {
                        // A missing backup folder is logged, and no copy is tried.
                        InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("数据库备份异常,备份路径非法！"));
                    }
                }   
            }
            else
            {
                //判断星期
                if (GetWeekOfBackUp(Program.Param.BackupWeekFlag))
                {
                    // Weekly mode uses the same exact-second match as monthly mode, but checks no
                    // day of month.
                    if ((Program.Param.BackDataTime.Hour == DateTime.Now.Hour) &&
                       (Program.Param.BackDataTime.Minute == DateTime.Now.Minute) &&
                       (Program.Param.BackDataTime.Second == DateTime.Now.Second))
                    {
                        if (Directory.Exists(Program.Param.DataBackUpPath))
                        {
                            try
                            {
                                // The file name is built in the same unpadded way as in monthly
                                // mode.
                                string msg = string.Format("{0}\\{1}{2}{3}{4}{5}{6}.BAK", Program.Param.DataBackUpPath, DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                                File.Copy(Program.Param.DBPath, msg);
                                InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("数据库已备份"));
                            }
                            catch (Exception ex)
                            {
                                InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("数据库备份异常") + ex.Message);
                            }
                            Thread.Sleep(1000);
                        }
                        else
                        {
                            InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("数据库备份异常,备份路径非法！"));
                        }
                    } 
                }
            }
            m_BackupDataing = false;
        }

        /// <summary>
        /// 获取备份星期指定
        /// </summary>
        private bool GetWeekOfBackUp(byte flag)
        {
            // Each weekday maps to one bit of flag, from bit 0 for Monday to bit 6 for Sunday, and
            // bit 7 is never read. A flag of 0x15 (0x01 + 0x04 + 0x10) allows backups on Monday,
            // Wednesday and Friday.
            bool result = false;
            
            #region 计算星期
            // The local DateTime.Now weekday is used, the same clock that DataBaseBackup compares
            // against.
            DayOfWeek Week = DateTime.Now.DayOfWeek;
            switch (Week)
            {
                case DayOfWeek.Monday:
                    if ((flag & 0x01) == 0x01)  result = true;
                    break;
                case DayOfWeek.Tuesday:
                    if ((flag & 0x02) == 0x02)  result = true;
                    break;
                case DayOfWeek.Wednesday:
                    if ((flag & 0x04) == 0x04)  result = true;
                    break;
                case DayOfWeek.Thursday:
                    if ((flag & 0x08) == 0x08)  result = true;
                    break;
                case DayOfWeek.Friday:
                    if ((flag & 0x10) == 0x10)  result = true;
                    break;
                case DayOfWeek.Saturday:
                    if ((flag & 0x20) == 0x20)  result = true;
                    break;
                case DayOfWeek.Sunday:
                    if ((flag & 0x40) == 0x40)  result = true;
                    break;
            }
            #endregion
            // A day whose bit is clear returns false, so a flag of zero never allows a weekly
            // backup.
            return result;
        }
        #endregion

    }
}
