/*
 * Runs the main window's background and start-up work: a worker loop that uploads device data at a
 * configured interval, handlers that copy remotely changed alarm settings onto the matching device
 * control, license loading, system initialisation and menu rights, and the periodic timer tick.
 * Device controls live in panel_Main.Controls and their settings in Program.Param.Controls. The
 * tree builder, loadequipment and EquipmentToMap all select devices by the same node IDs: "all",
 * "$0" for devices with a class, "$1" for devices without one, or a class ID matched exactly
 * against ModuleInfo.ClassName. loadequipment and EquipmentToMap share LastParentID to skip repeat
 * work for the same node. InitSystem must run first, because it creates Program.ErrorDlg, which
 * the other error handlers write to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Tools;
using Module;
using Lauguage;
using System.Security.Cryptography;
using System.Diagnostics;

using System.Management;

namespace EasyMonitor
{
    public partial class FrmMain : Form
    {

        #region//上传线程人口
        /// <summary>
        /// Uploads once at start, then polls once a second while MyControl.RunStatus is true. It
        /// calls UploadEquipment again whenever Program.Param.UploadFrq seconds have passed since
        /// the last upload started. A failure inside the loop is logged and followed by a 30 s
        /// pause, and the loop goes on. A failure in the first upload skips the loop altogether.
        /// Either way the exit event is logged at the end.
        /// </summary>
        private void RemoteUploadDataThread(object obj)
        {
            DateTime uploadtime;
            int cnt;
            string info = string.Empty;
            #region//上传线程初始化
            try
            {
                UploadEquipment();
                InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("上传服务启动成功"));
                // The interval is measured from here. For example, with UploadFrq = 60 and the
                // first upload done at 10:00:00, the next upload happens on the first one-second
                // poll at or after 10:01:00.
                uploadtime = DateTime.Now;
                while (MyControl.RunStatus)
                {
                    #region//数据处理
                    try
                    {
                        if (uploadtime.AddSeconds(Program.Param.UploadFrq) <= DateTime.Now)
                        {
                            // The timestamp is reset before the upload runs, so a throwing
                            // UploadEquipment still waits a full interval before it is retried, on
                            // top of the 30 s error pause.
                            uploadtime = DateTime.Now;
                            UploadEquipment();
                        }
                    }
                    catch (Exception ex)
                    {
                        InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("数据上传服务错误") + ex.Message);

                        // This blocks the upload thread, so RunStatus is not checked again for
                        // about 31 s after an error.
                        Thread.Sleep(30000);
                    }
                    #endregion
                    // This one-second poll sets how precise the timing is: an upload can start up
                    // to about a second after its due time, and the thread notices RunStatus going
                    // false only within that second.
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                // Reached only when the start-up upload or the first event log throws, because
                // errors inside the loop are caught by the inner handler.
                InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("数据上传服务错误") + ex.Message);
            }
            #endregion
            InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("上传服务已经退出"));
        }

        #endregion

        #region//远程修改报警信息
        #region//客户端修改成功
        /// <summary>
        /// Finds the first control on panel_Main whose ModuleInfo.Key equals the incoming key and
        /// copies the listed settings onto it. Fields not listed, such as AlarmEmail and AlarmTel,
        /// keep their values. If no key matches, nothing changes. Any exception is swallowed.
        /// </summary>
        void SynDev_SynDevUpdate(object sender, SynDevEventArgs e)
        {
            try
            {
                foreach (object obj in panel_Main.Controls)
                {
                    Type type = obj.GetType();
                    // The exact type comparison skips any control whose runtime type is a subclass
                    // of MyControl.
                    if (type == typeof(MyControl))
                    {
                        MyControl my = (MyControl)obj;
                        if (my.ModuleInfo.Key == e.ModuleInfo.Key)
                        {
                            my.ModuleInfo.TempUnit = e.ModuleInfo.TempUnit;
                            my.ModuleInfo.StartRegisterAddr = e.ModuleInfo.StartRegisterAddr;
                            my.ModuleInfo.ResetTime = e.ModuleInfo.ResetTime;
                            my.ModuleInfo.AlarmDelay = e.ModuleInfo.AlarmDelay;
                            my.ModuleInfo.SendAlarmCount = e.ModuleInfo.SendAlarmCount;
                            my.ModuleInfo.AlarmFrq = e.ModuleInfo.AlarmFrq;
                            my.ModuleInfo.Enable = e.ModuleInfo.Enable;
                            my.ModuleInfo.SaveAlarm = e.ModuleInfo.SaveAlarm;
                            my.ModuleInfo.SaveData = e.ModuleInfo.SaveData;
                            my.ModuleInfo.AlarmFlash = e.ModuleInfo.AlarmFlash;
                            my.ModuleInfo.SmsAlarm = e.ModuleInfo.SmsAlarm;
                            my.ModuleInfo.EmailAlarm = e.ModuleInfo.EmailAlarm;
                            my.ModuleInfo.AlarmMode = e.ModuleInfo.AlarmMode;
                            my.ModuleInfo.SoftAdjust = e.ModuleInfo.SoftAdjust;
                            my.ModuleInfo.MaxAlarmColor = e.ModuleInfo.MaxAlarmColor;
                            my.ModuleInfo.MinAlarmColor = e.ModuleInfo.MinAlarmColor;
                            // Stops at the first match, so if keys are duplicated only the first
                            // control in panel order is updated.
                            return;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Replaces the email recipient list on the matching control. A non-empty list switches
        /// EmailAlarm on, but an empty list leaves EmailAlarm as it was. If the incoming list is
        /// null, the assignment has already taken place when Count throws, and the empty catch
        /// hides the error.
        /// </summary>
        void SynAlarm_SynDevEmailUpdate(object sender, SynDevEventArgs e)
        {
            try
            {
                foreach (object obj in panel_Main.Controls)
                {
                    Type type = obj.GetType();
                    if (type == typeof(MyControl))
                    {
                        MyControl my = (MyControl)obj;
                        if (my.ModuleInfo.Key == e.ModuleInfo.Key)
                        {
                            my.ModuleInfo.AlarmEmail = e.ModuleInfo.AlarmEmail;
                            if (e.ModuleInfo.AlarmEmail.Count > 0)
                            {
                                my.ModuleInfo.EmailAlarm = true;
                            }
                            return;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Works like the email handler, but for the phone list and SmsAlarm. A non-empty AlarmTel
        /// turns SMS alarms on, and an empty one leaves SmsAlarm unchanged.
        /// </summary>
        void SynAlarm_SynTelUpdate(object sender, SynDevEventArgs e)
        {
            try
            {
                foreach (object obj in panel_Main.Controls)
                {
                    Type type = obj.GetType();
                    if (type == typeof(MyControl))
                    {
                        MyControl my = (MyControl)obj;
                        if (my.ModuleInfo.Key == e.ModuleInfo.Key)
                        {
                            my.ModuleInfo.AlarmTel = e.ModuleInfo.AlarmTel;
                            if (e.ModuleInfo.AlarmTel.Count > 0)
                            {
                                my.ModuleInfo.SmsAlarm = true;
                            }
                            return;
                        }
                    }
                }
            }
            catch { }
        }
        #endregion
        #endregion

        #region//检测授权
        /// <summary>
        /// Reads license.t from the application folder. On success it copies the license fields
        /// into Program's static fields and returns true. When the read fails, it returns false and
        /// leaves Program.Ver at its previous value.
        /// </summary>
        private bool CheckLicense()
        {
            License rs = new License();
            if (rs.ReadLicense(Application.StartupPath + "\\license.t"))
            {
                Program.UserName = rs.LicenseInfo.UserName;
                Program.Ver = rs.LicenseInfo.AuthorizedType;
                Program.ComputerID = rs.LicenseInfo.ComputerID;
                Program.Company = rs.LicenseInfo.Company;
                Program.SysID = rs.LicenseInfo.SysID;
                // This is an exact, case-sensitive comparison, so only that precise
                // authorised-type string triggers the trial handling.
                if (Program.Ver == "Trial Version")
                {
                    TrialVersion();
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region//下传数据处理事件
        /// <summary>
        /// The arguments are ignored. Each event that arrives while m_SaveDataStatus is false
        /// queues another SaveDownloadDataThread work item on the thread pool.
        /// </summary>
        void autoDownload_DownloadStatus(string obj, int count)
        {
            if (m_SaveDataStatus == false)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(SaveDownloadDataThread));
            }
        }

        #endregion

        #region//系统初始化
        /// <summary>
        /// Copies settings from Program.Param into the static fields of MyControl, then reads the
        /// configuration, builds the controls and the tree, opens communication and creates the two
        /// chart curves, in that order. An exception stops the remaining steps and is recorded in
        /// Program.ErrorDlg. That dialog is created first so the catch block can use it.
        /// </summary>
        private void InitSystem()
        {
            try
            {
                //1.解析图形配置文件
                Program.ErrorDlg = new FrmErrorLog();
                SysConfigStatic = true;

                MyControl.Password = Program.Param.Password;
                MyControl.Verification = Program.Param.SettingCheckout;
                lvwColumnSorter = new ListViewColumnSorter();
                MyControl.CommDelay = Program.Param.CommSetting.AckTime;
                MyControl.Host433 = Program.Param.GetHost433;
                // Puts a default Field in place so that code after this never sees a null
                // FieldSetting.
                if (Program.Param.FieldSetting == null)
                    Program.Param.FieldSetting=new Field();
               
                ReadConfig();
                //2.根据配置文件初始化组态界面
                InitControls();
                // Starts with the whole device set selected, which is the same ID the device
                // filters treat as "every device".
                ParentID = "all";
                InitTreeList();
                OpenComm();
                // Curve index 0 holds temperature and index 1 holds humidity. tmr_Time_Tick
                // depends on these indices when it calls AddValue.
                chart1.CreateCurve(0, Lan.GetEn("温度"), Color.Red);
                chart1.CreateCurve(1, Lan.GetEn("湿度"), Color.Blue);

            }
            catch (Exception ex)
            {
                ErrorInfo err = new ErrorInfo();
                err.SubName = "InitSystem";
                err.ErrDateTime = DateTime.Now;
                err.Point = ex.Message;
                err.Contex = ex.Source + "\n\r";
                err.Contex += ex.StackTrace;

                Program.ErrorDlg.InsertErrorInfo(err);
            }
        }
        /// <summary>
        /// Turns the licensed-only features on only when Program.Ver is exactly "Duly authorized".
        /// Every other value, including the trial default, turns them off. InitAuthority sets
        /// several of the same items from the user's rights, so whichever of the two methods runs
        /// last decides their state.
        /// </summary>
        private void InitVerAuthority()
        {
            if (Program.Ver == "Duly authorized")
            {
                menu_sub_SendAlarm.Enabled = true;
                toolStripSeparator18.Visible = true;
                menu_sub_DevSyn.Enabled = true;
                MyControl.Adjust = true;
                menu_DownLoad_rs232.Visible = true;
            }
            else
            {
                menu_sub_SendAlarm.Enabled = false;
                toolStripSeparator18.Visible = false;
                menu_sub_DevSyn.Enabled = false;
                MyControl.Adjust = false;
                menu_DownLoad_rs232.Visible = false;
            }
        }
        /// <summary>
        /// Applies the logged-in user's rights to menus and toolbar buttons. When monitoring is
        /// running, it then forces a fixed set of edit, delete and scan items off and the stop and
        /// alignment items on. Some items are assigned twice, for example menu_ImportDev and
        /// tool_Config, and the last assignment wins.
        /// </summary>
        private void InitAuthority()
        {
            try
            {
                //首先开放菜单栏，主要查询处隐藏的菜单
                menu_Main.Enabled = true;
                // The containers are enabled unconditionally, and the per-item assignments below
                // decide what this user can actually use.
                tool_Main.Enabled = true;
                toolStrip1.Enabled = true;
                menu_Panel.Enabled = true;
                menu_Tree.Enabled = true;
                panel1.Enabled = true;
                cm_AlarmHandle.Enabled = true;
                //产品文件编辑功能权限
                menu_New.Enabled = Program.UserInfo.EditDev; ;
                menu_Syslog.Enabled = Program.UserInfo.UserMaster; ;
                menu_ImportDev.Enabled = Program.UserInfo.EditDev; ;
                //设备配置添加权限
                tool_NewDev.Enabled = Program.UserInfo.NewDev;
                MyControl.LOCK = Program.UserInfo.EditDev;
                MyControl.Adjust = Program.UserInfo.Adjust;
                //图标属性编辑权限
                tool_Property.Enabled = Program.UserInfo.EditDev;
#region 设备删除
                //设备删除
                menu_Delete.Enabled = Program.UserInfo.DelDev;
                menu_DeleteAll.Enabled = Program.UserInfo.DelDev;
                tool_Delete.Enabled = Program.UserInfo.DelDev;
#endregion
                //设备搜索
                tool_Scan.Enabled = Program.UserInfo.EditDev;
                menu_Scandrv.Enabled = Program.UserInfo.EditDev;

                //数据查询
                menu_sub_Data.Enabled = Program.UserInfo.DataView;
                menu_Data.Enabled = Program.UserInfo.DataView;

                //历史数据导入
                menu_ImportDev.Enabled = Program.UserInfo.EditDev;
                //报警显示
                menu_Alarm.Enabled = Program.UserInfo.AlarmView;
                menu_sub_AlarmData.Enabled = Program.UserInfo.AlarmView;
                //设备锁定
                tool_lock.Enabled = Program.UserInfo.EditDev;
                menu_sub_DevSyn.Enabled = Program.UserInfo.DataSyn;
                //系统配置
                menu_ProInfo.Enabled = Program.UserInfo.ConfigSys;
                tool_Config.Enabled = Program.UserInfo.ConfigSys;
                menu_Config.Enabled = Program.UserInfo.ConfigSys;
                //处理
                menu_Property.Enabled = Program.UserInfo.EditDev;
                //短信
                menu_sub_SendAlarm.Enabled = Program.UserInfo.SmsSeting;
                menu_mh_setting.Enabled = Program.UserInfo.MasterHostSet;
                toolStripSeparator18.Visible = Program.UserInfo.MasterHostSet;
                menu_DownLoad_rs232.Enabled = Program.UserInfo.DataSyn;
                tools_ReSet.Visible = Program.UserInfo.Master;
                menu_Compare.Enabled = Program.UserInfo.DataView;
                tool_Config.Enabled = Program.UserInfo.ConfigSys;

                // These running-state overrides come after the rights, so they replace them. A
                // user with DelDev still cannot delete while monitoring runs.
                if (MyControl.RunStatus)
                {
                    tool_Start.Enabled = false;
                    tool_Stop.Enabled = true;
                    // While running, tool_Config is enabled even when the user lacks ConfigSys.
                    tool_Config.Enabled = true;
                    tool_Delete.Enabled = false;
                    menu_Delete.Enabled = false;
                    menu_DeleteAll.Enabled = false;
                    tool_Left.Enabled = true;
                    tool_Right.Enabled = true;
                    tool_Up.Enabled = true;
                    tool_Down.Enabled = true;
                    tool_HightSame.Enabled = true;
                    tool_WidthSame.Enabled = true;
                    tool_AllSame.Enabled = true;
                    tool_MoveLeft.Enabled = true;
                    tool_MoveRight.Enabled = true;
                    tool_MoveTop.Enabled = true;
                    tool_MoveDown.Enabled = true;
                    menu_Run.Enabled = false;
                    menu_Stop.Enabled = true;
                    menu_Move.Enabled = false;
                    menu_Align.Enabled = false;
                    menu_first.Enabled = false;
                    tool_NewDev.Enabled = false;
                    menu_sub_DevSyn.Enabled = false;
                    tool_Scan.Enabled = false;
                    menu_Scandrv.Enabled = false;
                    MyControl.RunStatus = true;
                    menu_DownLoad_rs232.Enabled = false;
                    menu_Compare.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ErrorInfo err = new ErrorInfo();
                err.SubName = "InitAuthority";
                err.ErrDateTime = DateTime.Now;
                err.Point = ex.Message;
                err.Contex = ex.Source + "\n\r";
                err.Contex += ex.StackTrace;

                Program.ErrorDlg.InsertErrorInfo(err);
            }
        }
        #endregion

#region//PC屏保
        /// <summary>
        ///  阻止当前系统进入待机休眠状态
        /// </summary>
        /// <param name="includeDisplay">是否保持显示器处于唤醒状态</param>
        public static void PreventSleep(bool includeDisplay)
        {
            // Uses the Win32 SetThreadExecutionState. Combined with the continuous flag, the
            // request to keep the system awake (and the display too, when includeDisplay is true)
            // stays in force until the next call.
            if (includeDisplay)
                SetThreadExecutionState(ExecutionFlag.System
                                            | ExecutionFlag.Display
                                            | ExecutionFlag.Continus);
            else
                SetThreadExecutionState(ExecutionFlag.System
                                                | ExecutionFlag.Continus);
        }

        /// <summary>
        /// 恢复系统进入待机休眠状态
        /// </summary>
        public static void ResotreSleep()
        {
            // Passing only the continuous flag clears the keep-awake requirements set by
            // PreventSleep.
            SetThreadExecutionState(ExecutionFlag.Continus);
        }
        #endregion

        #region//设备过滤（根据左边树状菜单过滤）
        /// <summary>
        /// Rebuilds m_DevList, the list the chart cycles through, from the controls already on
        /// panel_Main, using the node-ID filter. When update is false, a repeat call with the same
        /// ID returns early. When update is true, the list is always rebuilt. The list is cleared
        /// first, so a filter with no matches leaves it empty.
        /// </summary>
        private void loadequipment(string parentID, bool update)
        {
            if (!update)
            {
                // For example, clicking the same tree node twice makes the second call return
                // without rebuilding, unless the caller passes update = true.
                if (LastParentID == parentID)
                {
                    return;
                }
                else
                {
                    LastParentID = parentID;
                }
            }

            // The lock covers both the clear and the refill, so other code that locks m_DevList
            // never sees a half-built list.
            lock (m_DevList)
            {
                m_DevList.Clear();
                if (parentID == "all")
                {
                    foreach (object obj in panel_Main.Controls)
                    {
                        Type type = obj.GetType();
                        if (type == typeof(MyControl))
                        {
                            m_DevList.Add(((MyControl)obj));
                        }
                    }
                }


                else if (parentID == "$0")
                {
                    foreach (object obj in panel_Main.Controls)
                    {
                        Type type = obj.GetType();
                        if (type == typeof(MyControl))
                        {
                            // A null ClassName also differs from string.Empty, so such a device
                            // counts as assigned under "$0" and is left out of "$1".
                            if (((MyControl)obj).ModuleInfo.ClassName != string.Empty)
                            {
                                m_DevList.Add(((MyControl)obj));
                            }
                        }
                    }
                }

                else if (parentID == "$1")
                {
                    foreach (object obj in panel_Main.Controls)
                    {
                        Type type = obj.GetType();
                        if (type == typeof(MyControl))
                        {
                            if (((MyControl)obj).ModuleInfo.ClassName == string.Empty)
                            {
                                m_DevList.Add(((MyControl)obj));
                            }
                        }
                    }
                }
                else
                {
                    foreach (object obj in panel_Main.Controls)
                    {
                        Type type = obj.GetType();
                        if (type == typeof(MyControl))
                        {
                            // This is an exact match, so devices that belong to sub-classes of the
                            // selected class are not included.
                            if (((MyControl)obj).ModuleInfo.ClassName == parentID)
                            {
                                m_DevList.Add(((MyControl)obj));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Recreates every device control on panel_Main from Program.Param.Controls, setting each
        /// device to offline. Devices outside the selected node are added hidden rather than left
        /// out, so the panel always holds the full set. Errors are recorded in ErrorDlg under the
        /// name InitControls.
        /// </summary>
        private void EquipmentToMap(string parentID, Byte[] Img)
        {
            try
            {
                // Shares LastParentID with loadequipment, so a loadequipment call for the same ID
                // also makes this method return without redrawing.
                if (LastParentID == parentID)
                {
                    return;
                }
                else
                {
                    LastParentID = parentID;
                }
                //首先加载网格面板
                lock (panel_Main.Controls)
                {
                    panel_Main.Controls.Clear();
                    // An empty array only clears BackImage and keeps the current panel size. A
                    // null array throws here, and the catch below handles it.
                    if (Img.Length != 0)
                    {
                        this.BackImage = GetImageData(Img);

                        if (BackImage != null)
                        {
                            // Both dimensions are taken from the image when either one is larger.
                            // A map of 800x600 with a 1024x500 image becomes 1024x500, so the
                            // height shrinks.
                            if (Program.Param.MapHeight < BackImage.Height || Program.Param.MapWidth < BackImage.Width)
                            {
                                Program.Param.MapHeight = BackImage.Height;
                                Program.Param.MapWidth = BackImage.Width;
                            }
                            panel_Main.Width = Program.Param.MapWidth;
                            panel_Main.Height = Program.Param.MapHeight;
                        }
                        else
                        {
                            // The image could not be decoded, so the panel is sized to fill the
                            // left pane of the split container.
                            panel_Main.BackgroundImage = null;
                            panel_Main.Width = splitContainer1.Panel1.Width;
                            panel_Main.Height = splitContainer1.Panel1.Height;
                        }
                    }

                    else
                        BackImage = null;
                    if (parentID == "all")
                    {
                        for (int i = 0; i < Program.Param.Controls.Count; i++)
                        {

                            // Resets the shared configuration entry itself, not a copy, so each
                            // device starts offline and without a timeout after a reload.
                            Program.Param.Controls.Values[i].Language = Program.Param.Language;
                            Program.Param.Controls.Values[i].TimeOut = false;
                            Program.Param.Controls.Values[i].DevStatus = Lan.GetEn("离线");
                            Program.Param.Controls.Values[i].OnLine = false;

                            MyControl ctr = new MyControl(Program.Param.Controls.Values[i]);
                            // Every device name is appended to the static MyControl.Items on each
                            // rebuild.
                            MyControl.Items.Add(Program.Param.Controls.Values[i].DevName);
                            panel_Main.Controls.Add(ctr);

                        }
                    }
                    else if (parentID == "$0")
                    {
                        for (int i = 0; i < Program.Param.Controls.Count; i++)
                        {
                            if (Program.Param.Controls.Values[i].ClassName != string.Empty)
                            {
                                Program.Param.Controls.Values[i].Language = Program.Param.Language;
                                Program.Param.Controls.Values[i].TimeOut = false;
                                Program.Param.Controls.Values[i].DevStatus = Lan.GetEn("离线");
                                Program.Param.Controls.Values[i].OnLine = false;

                                MyControl ctr = new MyControl(Program.Param.Controls.Values[i]);
                                MyControl.Items.Add(Program.Param.Controls.Values[i].DevName);
                                panel_Main.Controls.Add(ctr);
                            }
                            else
                            {
                                Program.Param.Controls.Values[i].Language = Program.Param.Language;
                                Program.Param.Controls.Values[i].TimeOut = false;
                                Program.Param.Controls.Values[i].DevStatus = Lan.GetEn("离线");
                                Program.Param.Controls.Values[i].OnLine = false;

                                MyControl ctr = new MyControl(Program.Param.Controls.Values[i]);
                                MyControl.Items.Add(Program.Param.Controls.Values[i].DevName);
                                // The control is hidden instead of skipped, so it still exists on
                                // panel_Main. loadequipment with the same ID still leaves it out,
                                // because it filters by ClassName.
                                ctr.Visible = false;
                                panel_Main.Controls.Add(ctr);
                            }
                        }
                    }
                    else if (parentID == "$1")
                    {
                        for (int i = 0; i < Program.Param.Controls.Count; i++)
                        {
                            if (Program.Param.Controls.Values[i].ClassName == string.Empty)
                            {
                                Program.Param.Controls.Values[i].Language = Program.Param.Language;
                                Program.Param.Controls.Values[i].TimeOut = false;
                                Program.Param.Controls.Values[i].DevStatus = Lan.GetEn("离线");
                                Program.Param.Controls.Values[i].OnLine = false;

                                MyControl ctr = new MyControl(Program.Param.Controls.Values[i]);
                                MyControl.Items.Add(Program.Param.Controls.Values[i].DevName);
                                panel_Main.Controls.Add(ctr);
                            }
                            else
                            {
                                Program.Param.Controls.Values[i].Language = Program.Param.Language;
                                Program.Param.Controls.Values[i].TimeOut = false;
                                Program.Param.Controls.Values[i].DevStatus = Lan.GetEn("离线");
                                Program.Param.Controls.Values[i].OnLine = false;

                                MyControl ctr = new MyControl(Program.Param.Controls.Values[i]);
                                MyControl.Items.Add(Program.Param.Controls.Values[i].DevName);
                                ctr.Visible = false;
                                panel_Main.Controls.Add(ctr);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < Program.Param.Controls.Count; i++)
                        {
                            if (Program.Param.Controls.Values[i].ClassName == parentID)
                            {
                                Program.Param.Controls.Values[i].Language = Program.Param.Language;
                                Program.Param.Controls.Values[i].TimeOut = false;
                                Program.Param.Controls.Values[i].DevStatus = Lan.GetEn("离线");
                                Program.Param.Controls.Values[i].OnLine = false;

                                MyControl ctr = new MyControl(Program.Param.Controls.Values[i]);
                                MyControl.Items.Add(Program.Param.Controls.Values[i].DevName);
                                panel_Main.Controls.Add(ctr);
                            }
                            else
                            {
                                Program.Param.Controls.Values[i].Language = Program.Param.Language;
                                Program.Param.Controls.Values[i].TimeOut = false;
                                Program.Param.Controls.Values[i].DevStatus = Lan.GetEn("离线");
                                Program.Param.Controls.Values[i].OnLine = false;

                                MyControl ctr = new MyControl(Program.Param.Controls.Values[i]); MyControl.Items.Add(Program.Param.Controls.Values[i].DevName);
                                ctr.Visible = false;
                                panel_Main.Controls.Add(ctr);
                            }
                        }
                    }
                }
                // The refresh is called after the lock is released, so painting does not run while
                // Controls is locked.
                panel_Main.Refresh();
            }
            catch (Exception ex)
            {
                ErrorInfo err = new ErrorInfo();
                err.SubName = "InitControls";
                err.ErrDateTime = DateTime.Now;
                err.Point = ex.Message;
                err.Contex = ex.Source + "\n\r";
                err.Contex += ex.StackTrace;

                Program.ErrorDlg.InsertErrorInfo(err);
            }
        }
        #endregion

        #region//重载会话事件处理
        /// <summary>
        /// Rebuilds the device controls and then refreshes them when the session raises its update
        /// event.
        /// </summary>
        void Mh_UpdateDev(object sender, EventArgs e)
        {
            InitControls();
            RefreshControls();
        }

        #endregion

        #region//事件添加
        /// <summary>
        /// Translates the source and posts OnInsertSystemEvents to the UI thread through
        /// BeginInvoke, so worker threads such as the upload loop can call it. BeginInvoke throws
        /// InvalidOperationException when the window handle does not exist yet. In that case the
        /// handler runs directly on the calling thread with the already translated source. The
        /// contex text is not translated here, so callers pass text that is already translated.
        /// </summary>
        public void InsterSysEvents(string source, string contex)
        {
            try
            {
                source = Lan.GetEn(source);
                contex = contex;
                BeginInvoke(new degInsertSystemEvent(OnInsertSystemEvents), new object[] { source, contex });

            }
            catch (System.InvalidOperationException EX)
            {
                OnInsertSystemEvents(source, contex);

            }

        }
        private void tool_BackAlarmObject_Click(object sender, EventArgs e)
        {
            BackAlarm();
        }

        private void tool_NextAlarmObject_Click(object sender, EventArgs e)
        {
            NextAlarm();
        }
        #endregion

        #region//新建项目
        /// <summary>
        /// Refuses while monitoring runs, optionally asks for the settings password, and asks for
        /// confirmation. It then clears the panel and replaces Program.Param with a new
        /// configuration before FrmConfig opens. Because of that order, cancelling FrmConfig still
        /// leaves the panel empty and the new configuration in place.
        /// </summary>
        private void menu_New_Click(object sender, EventArgs e)
        {
            try
            {
                if (MyControl.RunStatus)
                {
                    MessageBox.Show(Lan.GetEn("系统正在运行不能新建配置文件，请先停止运行！"), Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (Program.Param.SettingCheckout)
                {
                    using (FrmCheckout check = new FrmCheckout())
                    {
                        if (check.ShowDialog() != DialogResult.OK)
                            return;
                    }
                }
                if (MessageBox.Show(Lan.GetEn("新建项文件配置将会清除当前的配置，继续吗？"), Lan.GetEn("警告"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    return;
                }
                panel_Main.Controls.Clear();
                panel_Main.BackgroundImage = null;
                Program.Param = NewConfig();

                using (FrmConfig form = new FrmConfig())
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // Only an accepted dialog marks the configuration as modified and reopens
                        // communication with the new settings.
                        MyControl.Modified = true;
                        OpenComm();
                        //首先加载背景图片
                        Image img = GetImageData(Program.Param.BackImage);
                        if (img != null)
                        {
                            panel_Main.BackgroundImage = img;
                            panel_Main.Width = img.Width;
                            panel_Main.Height = img.Height;


                            // Centres a smaller map inside the left pane. For example, pane width
                            // 1000 and image width 800 give Left = (1000 - 800) / 2 = 100. A map
                            // as wide as the pane or wider is placed at Left = 0 so it can scroll.
                            if (panel_Main.Width < splitContainer1.Panel1.Width)
                            {
                                panel_Main.Left = (splitContainer1.Panel1.Width - panel_Main.Width) / 2;
                            }
                            else
                            {
                                panel_Main.Left = 0;
                            }

                            if (panel_Main.Height < splitContainer1.Panel1.Height)
                            {
                                panel_Main.Top = (splitContainer1.Panel1.Height - panel_Main.Height) / 2;
                            }
                            else
                            {
                                panel_Main.Top = 0;
                            }


                        }
                        else
                        {
                            panel_Main.BackgroundImage = null;

                        }
                        ResetControlsPoint();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorInfo err = new ErrorInfo();
                err.SubName = "menu_New_Click";
                err.ErrDateTime = DateTime.Now;
                err.Point = ex.Message;
                err.Contex = ex.Source + "\n\r";
                err.Contex += ex.StackTrace;

                Program.ErrorDlg.InsertErrorInfo(err);
            }
        }
        #endregion

        #region//树状菜单初始化
        /// <summary>
        /// Builds two children under the given node. "$1" lists devices whose ClassName is empty.
        /// "$0" holds every class whose ParentID is "$0", each expanded recursively. A null
        /// NodeInfos is replaced with an empty list, and then only "$1" gets entries. Class IDs
        /// must not form a parent cycle, because the recursion follows ParentID with no visited
        /// check.
        /// </summary>
        private void InitNodeSub(TreeNode Node)
        {

            // The match is against string.Empty, so a device whose ClassName is null does not
            // appear under this node.
            TreeNode ND = new TreeNode(Lan.GetEn("未分配设备"));
            ND.Tag = new NodeTag("$1", TreeNodeType.EquipmentParent);
            InitEquipment(ND, string.Empty);
            Node.Nodes.Add(ND);

            TreeNode ND1 = new TreeNode(Lan.GetEn("设备分布"));
            ND1.Tag = new NodeTag("$0", TreeNodeType.EquipmentParent);
            Node.Nodes.Add(ND1);
            if (Program.Param.NodeInfos == null)
                Program.Param.NodeInfos = new SortedList<string, NodeInfo>();
            for (int i = 0; i < Program.Param.NodeInfos.Count; i++)
            {
                if (Program.Param.NodeInfos.Values[i].ParentID == "$0")
                {
                    TreeNode tn = new TreeNode();
                    NodeTag ni = new NodeTag(Program.Param.NodeInfos.Values[i].ID, TreeNodeType.EquipmentClass);
                    tn.Text = Program.Param.NodeInfos.Values[i].Name;
                    tn.ImageIndex = 14;
                    tn.SelectedImageIndex = 14;
                    tn.Tag = ni;
                    // For top-level classes, sub-classes are added before devices. RecursionNode
                    // does the reverse, so the order of children differs by depth.
                    RecursionNode(tn, Program.Param.NodeInfos.Values[i].ID);

                    InitEquipment(tn, Program.Param.NodeInfos.Values[i].ID);
                    ND1.Nodes.Add(tn);
                }
            }
        }
        /// <summary>
        /// Adds one leaf, with image 13, for each device whose ClassName equals parentID exactly.
        /// The tag holds the device Key, which is what lets a leaf be traced back to its
        /// configuration entry.
        /// </summary>
        private void InitEquipment(TreeNode Node, string parentID)
        {
            for (int k = 0; k < Program.Param.Controls.Count; k++)
            {
                if (Program.Param.Controls.Values[k].ClassName == parentID)
                {
                    NodeTag ni = new NodeTag(Program.Param.Controls.Values[k].Key, TreeNodeType.Equipment);
                    TreeNode tn2 = new TreeNode();
                    tn2.Text = Program.Param.Controls.Values[k].DevName;
                    tn2.Tag = ni;
                    tn2.ImageIndex = 13;
                    tn2.SelectedImageIndex = 13;
                    Node.Nodes.Add(tn2);
                }
            }
        }
        /// <summary>
        /// Walks all of NodeInfos once for each level and adds matching classes depth-first. Each
        /// class node gets its devices first and then its own sub-classes.
        /// </summary>
        private void RecursionNode(TreeNode node, string parentID)
        {
            for (int i = 0; i < Program.Param.NodeInfos.Count; i++)
            {
                if (Program.Param.NodeInfos.Values[i].ParentID == parentID)
                {
                    TreeNode tn = new TreeNode();
                    NodeTag ni = new NodeTag(Program.Param.NodeInfos.Values[i].ID, TreeNodeType.EquipmentClass);
                    tn.Text = Program.Param.NodeInfos.Values[i].Name;
                    tn.ImageIndex = 14;
                    tn.SelectedImageIndex = 14;
                    tn.Tag = ni;
                    InitEquipment(tn, Program.Param.NodeInfos.Values[i].ID);
                    node.Nodes.Add(tn);
                    RecursionNode(tn, Program.Param.NodeInfos.Values[i].ID);
                }
            }
        }
        #endregion

        #region//全屏显示
        /// <summary>
        /// Toggles between a borderless maximised window with the status bar, menu and toolbars
        /// hidden, and a normal sizable window with them shown. FullScreen records the current
        /// mode, and the menu caption switches between the matching labels.
        /// </summary>
        private void menu_FullScreen_Click(object sender, EventArgs e)
        {
            if (!FullScreen)
            {
                WindowState = System.Windows.Forms.FormWindowState.Maximized;
                status_Main.Visible = false;
                menu_Main.Visible = false;
                tool_Main.Visible = false;
                toolStrip1.Visible = false;
                FormBorderStyle = FormBorderStyle.None;

                menu_sub_fullscreen.Text = Lan.GetEn(LAN_EXITFULLSCREEN_BUT_TXT);
                FullScreen = true;
            }
            else
            {
                FormBorderStyle = FormBorderStyle.Sizable;
                status_Main.Visible = true;
                toolStrip1.Visible = true;
                tool_Main.Visible = true;
                menu_Main.Visible = true;
                menu_sub_fullscreen.Text = Lan.GetEn(LAN_FULLSCREEN_BUT_TXT);
                WindowState = System.Windows.Forms.FormWindowState.Normal;
                FullScreen = false;
            }
        }
        #endregion

        #region//10S定时
        /// <summary>
        /// Updates the clock, the buffer counts and the status bar, and starts background saves or
        /// backups when they are due. It blinks the alarm and event tab icons and adds a chart
        /// point on every third tick while running. Any exception ends the tick silently, so a
        /// failure in an early step skips all the later ones. For example, listView1 having fewer
        /// than 11 items does this.
        /// </summary>
        private void tmr_Time_Tick(object sender, EventArgs e)
        {
            try
            {
                lab_time.Text = Lan.GetEn("当前用户：") + Program.UserInfo.UserName + "     " + DateTime.Now.ToString();
                listView1.Items[10].SubItems[1].Text = string.Format(Lan.GetEn("历史记录：{0} 报警记录：{1}"), SaveDataBuff.Count, SaveAlarmBuff.Count);
                // A save thread is queued only while it is idle. When both buffers are empty and
                // no save is running, the progress bar is reset and hidden.
                if (SaveDataBuff.Count > 0 || SaveAlarmBuff.Count > 0)
                {
                    if (m_SaveDataStatus == false)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(SaveDownloadDataThread));
                    }

                }
                else
                {
                    if (pbar_SavePro.Visible && m_SaveDataStatus == false)
                    {
                        pbar_SavePro.Value = 0;
                        pbar_SavePro.Visible = false;
                        lab_SaveStatus.Visible = false;
                    }

                }

                //报警状态处理
                if (!string.IsNullOrEmpty(MyControl.FocusName))
                {
                    // FlashCNT counts down once per tick, and the focused device's highlight is
                    // cleared when it reaches zero.
                    FlashCNT--;
                    if (FlashCNT <= 0)
                    {
                        MyControl.FocusName = string.Empty;
                    }

                }
                if (listAlarm.Items.Count > 0)
                {
                    // The alarm tab icon alternates between images 2 and 3 while any alarm is
                    // listed, which makes it blink.
                    if (tabControl1.TabPages[1].ImageIndex == 2)
                    {
                        tabControl1.TabPages[1].ImageIndex = 3;
                    }
                    else
                    {
                        tabControl1.TabPages[1].ImageIndex = 2;
                    }
                }
                //事件图标闪烁
                if (m_Flash_Event)
                {
                    // The event tab icon alternates between images 1 and 3 while m_Flash_Event is
                    // set.
                    if (tabControl1.TabPages[2].ImageIndex == 1)
                    {
                        tabControl1.TabPages[2].ImageIndex = 3;
                    }
                    else
                    {
                        tabControl1.TabPages[2].ImageIndex = 1;
                    }
                }
                if (m_Web_Start)
                {
                    WebDataProcess();
                }
                //每一秒刷新一次界面,防止拖曳，改变树状菜单造成的界面刷新不了
                if (Program.Param.DisPlayMode)
                    Pic_Bitmap.Refresh();


                if (Program.Param.DisPlayMode == false)
                    lab_Status.Text = "Port：" + Communication.PortName + "   Baud rate ：" + Communication.Baud + "   DataBits：" + Communication.DataBits + "     Size：" + panel_Main.Width + " * " + panel_Main.Height + "    ";
                else
                    lab_Status.Text = "Port：" + Communication.PortName + "   Baud rate ：" + Communication.Baud + "   DataBits：" + Communication.DataBits + "     " + Lan.GetEn("设备数量：") + Program.Param.Controls.Count;


                //每3秒刷新一直线图


                if (MyControl.RunStatus)
                {
                    // The post-increment makes this true on every third tick. The counter reads 0,
                    // 1 and then 2, the third comparison passes, and the counter is reset to 0.
                    if (m_LineUpdate++ >= 2)
                    {
                        this.m_LineUpdate = 0;
                        if (m_DevList.Count > 0)
                        {
                            // Wraps back to the first device when the index has run past the end,
                            // for example after the filtered list shrinks.
                            if (this.m_LineIndex >= this.m_DevList.Count)
                                this.m_LineIndex = 0;
                            chart1.Title = Lan.GetEn("设备名称:") + this.m_DevList[this.m_LineIndex].ModuleInfo.DevName + Lan.GetEn("  设备位置:") + this.m_DevList[this.m_LineIndex].ModuleInfo.DevLocation;
                            chart1.AddValue(0, this.m_DevList[this.m_LineIndex].TempValue);
                            chart1.AddValue(1, this.m_DevList[this.m_LineIndex].HumiValue);
                            chart1.PushTime(DateTime.Now.ToShortTimeString());
                            chart1.UpdateBmp();
                        }
                    }
                    // A backup is queued on each tick while AutoBackData is on and no backup is in
                    // progress.
                    if (Program.Param.AutoBackData&&!m_BackupDataing)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(DataBaseBackup), null);

                    }
                }
            }
            catch (Exception e1)
            {
                return;
            }
        }
        #endregion
    }
}
