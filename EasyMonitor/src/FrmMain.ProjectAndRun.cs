/*
 * Loads and saves the project configuration as a binary-serialized Config, remembers its path
 * under the current user's registry key, and applies it to the main form by sizing the map panel,
 * rebuilding device controls and opening the serial port. RunStatus and StopStatus flip the shared
 * MyControl.RunStatus flag, and the polling and alarm loops here run only while that flag is true.
 * The polling loops exchange frames with each enabled device over RS485, UDP or TCP and hand the
 * replies to its control. The alarm loop records limit breaches, throttled by AlarmFrequency.
 * Queued history and downloaded records are written to the database by guarded worker methods, and
 * device state and history are posted to the upload platform over HTTP.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using DataCentre;
using Lauguage;
using Microsoft.Win32;
using Module;
using Tools;

namespace EasyMonitor
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Per-user registry subkey whose DefaultPath value is read by OpenConfigFile and written
        /// by SaveRegistry.
        /// </summary>
        private const string REG_KEY = "Software\\EasyMonitor";
        /// <summary>
        /// Created on the first alarm play from Param.AlarmSound and reused after that; it stays
        /// null while that file is missing, and the system exclamation sound is played instead.
        /// </summary>
        private System.Media.SoundPlayer m_SoundPlayer;

        #region 工程文件
        /// <summary>
        /// 打开上次使用的工程文件（路径记在注册表中），没有则新建配置
        /// </summary>
        private void OpenConfigFile()
        {
            // Any registry failure is swallowed, so path stays null and the Default.cfg fallback
            // below applies.
            string path = null;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REG_KEY))
                {
                    if (key != null) path = key.GetValue("DefaultPath") as string;
                }
            }
            catch
            {
            }
            // A missing or stale remembered path falls back to Default.cfg in the program folder.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                path = Path.Combine(Application.StartupPath, "Default.cfg");
            Config config = null;
            // GetConfig returns null for an unreadable file or one holding another type; that case
            // and a missing file both lead to a fresh default below.
            if (File.Exists(path))
                config = GetConfig(path);
            if (config == null)
            {
                // Program.Param must be assigned before SaveFile, because SaveFile serializes
                // Program.Param, not a passed value. The default is always written to Default.cfg,
                // and SaveFile also stores that path in the registry.
                config = NewConfig();
                path = Path.Combine(Application.StartupPath, "Default.cfg");
                Program.Param = config;
                SaveFile(path);
            }
            Program.Param = config;
            Program.DefaultPath = path;
        }

        /// <summary>
        /// 新工程配置：使用程序目录下的 SQL CE 数据库（首次打开时按 Schema.sql 建表）
        /// </summary>
        private static Config NewConfig()
        {
            Config config = new Config();
            // RemoteDateWhere quotes dates with ' for every type other than 0, so this type gets
            // quoted string dates.
            config.DataBaseType = 2;
            config.DBPath = Path.Combine(Application.StartupPath, "Data.sdf");
            config.ConnectionString = "Data Source =" + config.DBPath;
            return config;
        }

        /// <summary>
        /// 读取工程文件，文件错误时返回 null
        /// </summary>
        private Config GetConfig(string file)
        {
            try
            {
                // FileShare.Read lets other readers keep the file open while it is read.
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // 'as' turns a stream holding another type into null, and the catch turns any
                    // exception (missing file, corrupt data) into null too, so callers need only a
                    // null check.
                    return new BinaryFormatter().Deserialize(fs) as Config;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 打开工程文件并按其配置重建界面
        /// </summary>
        private void OpenFile(string file)
        {
            Config config = GetConfig(file);
            if (config == null)
            {
                MessageBox.Show(Lan.GetEn("配置文件错误，无法打开：") + file, Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The config becomes current before the rebuild, because ReadConfig, InitControls and
            // OpenComm all read Program.Param.
            Program.Param = config;
            Program.DefaultPath = file;
            // These settings are static on MyControl, so they apply to every device control at
            // once.
            MyControl.Password = config.Password;
            MyControl.Verification = config.SettingCheckout;
            MyControl.CommDelay = config.CommSetting.AckTime;
            MyControl.Host433 = config.GetHost433;
            // A file saved without FieldSetting yields null here, so an empty Field takes its
            // place.
            if (config.FieldSetting == null)
                config.FieldSetting = new Field();
            // Order matters: the map size is set first, then controls are placed on it, then the
            // port is opened.
            ReadConfig();
            InitControls();
            OpenComm();
            MyControl.Modified = false;
            InsertSysLog(Lan.GetEn("打开配置文件") + file);
        }

        /// <summary>
        /// 保存工程文件
        /// </summary>
        private void SaveFile(string file)
        {
            // An empty or null name is ignored without a message.
            if (string.IsNullOrEmpty(file)) return;
            try
            {
                // Set before serializing, so the saved file records its own location.
                Program.Param.ConfigPath = file;
                // FileMode.Create truncates an existing file before writing.
                using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
                {
                    new BinaryFormatter().Serialize(fs, Program.Param);
                }
                // Reached only when serialization did not throw, so a failed save leaves
                // DefaultPath, the registry entry and the Modified flag as they were.
                Program.DefaultPath = file;
                SaveRegistry(file);
                MyControl.Modified = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Lan.GetEn("配置文件保存失败：") + ex.Message, Lan.GetEn("错误"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 记住当前工程文件，下次启动时打开
        /// </summary>
        private void SaveRegistry(string file)
        {
            try
            {
                // CreateSubKey opens or creates the key, and failures are swallowed, so
                // remembering the path is best effort.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(REG_KEY))
                {
                    key.SetValue("DefaultPath", file);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 把配置应用到主界面：平面图、广播地址
        /// </summary>
        private void ReadConfig()
        {
            // An empty address leaves Communication's current broadcast address unchanged.
            if (!string.IsNullOrEmpty(Program.Param.BroadcastAddress))
                Communication.BroadcastAddress = Program.Param.BroadcastAddress;
            BackImage = GetImageData(Program.Param.BackImage);
            // Size precedence is the image size, then MapWidth and MapHeight when both are
            // positive, then the visible pane. For example, with no image, MapWidth 800 and
            // MapHeight 0, the panel takes the pane's size.
            if (BackImage != null)
            {
                panel_Main.Width = BackImage.Width;
                panel_Main.Height = BackImage.Height;
            }
            else if (Program.Param.MapWidth > 0 && Program.Param.MapHeight > 0)
            {
                panel_Main.Width = Program.Param.MapWidth;
                panel_Main.Height = Program.Param.MapHeight;
            }
            else
            {
                panel_Main.Size = splitContainer1.Panel1.Size;
            }
            // Centring runs after sizing, since it compares the new panel size with the pane.
            InitUI();
        }
        #endregion

        #region 平面图与列表
        /// <summary>
        /// 按配置重建所有设备控件
        /// </summary>
        private void InitControls()
        {
            // An empty ParentID means the whole-site view, which uses the project background image
            // (an empty array if there is none) instead of a node image.
            string id = string.IsNullOrEmpty(ParentID) ? "all" : ParentID;
            LastParentID = string.Empty;
            // The static item list is emptied before EquipmentToMap fills the map again.
            MyControl.Items.Clear();
            EquipmentToMap(id, id == "all" ? (Program.Param.BackImage ?? new byte[0]) : getNodeImage(id));
            // The guide panel shows only when the project has no configured controls.
            p_Guide.Visible = Program.Param.Controls.Count == 0;
            Pic_Bitmap.Refresh();
        }

        /// <summary>
        /// Returns a new list on each call, holding only children whose exact type is MyControl;
        /// subclasses and other controls are skipped.
        /// </summary>
        private IList<MyControl> GetControls()
        {
            IList<MyControl> list = new List<MyControl>();
            foreach (Control c in panel_Main.Controls)
            {
                if (c.GetType() == typeof(MyControl))
                    list.Add((MyControl)c);
            }
            return list;
        }

        public Image GetImageData(byte[] bytes)
        {
            return FrmConfig.GetImageData(bytes);
        }

        /// <summary>
        /// 平面图小于显示区时居中
        /// </summary>
        private void InitUI()
        {
            Control pane = splitContainer1.Panel1;
            // Example: pane 1000 wide and panel 600 gives Left 200. A wider panel only loses a
            // positive Left left over from centring; a negative scroll offset is kept.
            if (panel_Main.Width < pane.Width)
                panel_Main.Left = (pane.Width - panel_Main.Width) / 2;
            else if (panel_Main.Left > 0)
                panel_Main.Left = 0;
            if (panel_Main.Height < pane.Height)
                panel_Main.Top = (pane.Height - panel_Main.Height) / 2;
            else if (panel_Main.Top > 0)
                panel_Main.Top = 0;
        }

        /// <summary>
        /// 把指定设备移到可见处：列表翻到它所在的页，平面图把它移到显示区中间
        /// </summary>
        private void SetControlsPoint(string key)
        {
            if (string.IsNullOrEmpty(key)) return;
            // In list mode, devices are drawn in pages of m_PageCount items starting at
            // m_StartPoint.
            if (Program.Param.DisPlayMode)
            {
                for (int i = 0; i < m_DevList.Count; i++)
                {
                    if (m_DevList[i].ModuleInfo.Key == key && m_PageCount > 0)
                    {
                        // Integer division rounds down to the page start, so i 23 with m_PageCount
                        // 10 gives m_StartPoint 20. The m_PageCount > 0 check keeps this from
                        // dividing by zero.
                        m_StartPoint = i / m_PageCount * m_PageCount;
                        Pic_Bitmap.Refresh();
                        return;
                    }
                }
                return;
            }
            foreach (MyControl mc in GetControls())
            {
                if (mc.ModuleInfo.Key != key) continue;
                Control pane = splitContainer1.Panel1;
                // Only an axis where the map is larger than the pane scrolls. Example: pane 800,
                // panel 2000, control Left 1500 and width 40 gives 400-1500-20 = -1120, which lies
                // within [-1200, 0], so Left becomes -1120. The clamp keeps the map from showing a
                // gap at either edge.
                if (panel_Main.Width > pane.Width)
                    panel_Main.Left = Math.Min(0, Math.Max(pane.Width - panel_Main.Width, pane.Width / 2 - mc.Left - mc.Width / 2));
                if (panel_Main.Height > pane.Height)
                    panel_Main.Top = Math.Min(0, Math.Max(pane.Height - panel_Main.Height, pane.Height / 2 - mc.Top - mc.Height / 2));
                return;
            }
        }

        /// <summary>
        /// 移动平面图：1 上，2 下，3 左，4 右
        /// </summary>
        private void MovePanel(int dir)
        {
            // Each call moves the map 20 pixels on one axis, and only when the map is larger than
            // the pane on that axis; other dir values do nothing.
            const int step = 20;
            Control pane = splitContainer1.Panel1;
            switch (dir)
            {
                case 1:
                    // Moving up raises Top toward 0, so content above comes into view, and Top
                    // never goes past 0.
                    if (panel_Main.Height > pane.Height) panel_Main.Top = Math.Min(0, panel_Main.Top + step);
                    break;
                case 2:
                    // Top never goes below pane height minus panel height, so the map's bottom
                    // edge stays at or below the pane's bottom.
                    if (panel_Main.Height > pane.Height) panel_Main.Top = Math.Max(pane.Height - panel_Main.Height, panel_Main.Top - step);
                    break;
                case 3:
                    if (panel_Main.Width > pane.Width) panel_Main.Left = Math.Min(0, panel_Main.Left + step);
                    break;
                case 4:
                    if (panel_Main.Width > pane.Width) panel_Main.Left = Math.Max(pane.Width - panel_Main.Width, panel_Main.Left - step);
                    break;
            }
        }
        #endregion

        #region 运行控制
        /// <summary>
        /// 按配置设置 RS485 串口，开启扫描时打开它
        /// </summary>
        private void OpenComm()
        {
            CommBase comm = Program.Param.CommSetting;
            // The status label is updated even when RS485 scanning is off.
            lab_COM_Static.Text = string.Format(Lan.GetEn("串口：{0} {1}"), comm.PortName, comm.Baudrate);
            if (!Program.Param.Scan485) return;
            try
            {
                // InitPort is also what CloseComm uses, so the port is reset before the new
                // settings are assigned and it is opened.
                Communication.InitPort();
                Communication.PortName = comm.PortName;
                Communication.Baud = comm.Baudrate;
                Communication.DataBits = comm.DataBit;
                Communication.StopBits = comm.StopBit;
                Communication.Parity = comm.Parity;
                Communication.Handshake = comm.Handshake;
                Communication.Open();
                InsterSysEvents(LAN_EV_COMM, Lan.GetEn("串口已打开") + comm.PortName);
            }
            catch (InvalidOperationException)
            {
                InsterSysEvents(LAN_EV_COMM, Lan.GetEn(LAN_MSG_COM_ERR2));
            }
            catch (ArgumentException)
            {
                InsterSysEvents(LAN_EV_COMM, Lan.GetEn(LAN_MSG_COM_ERR3));
            }
            catch (UnauthorizedAccessException)
            {
                InsterSysEvents(LAN_EV_COMM, Lan.GetEn(LAN_MSG_COM_ERR4));
            }
            catch (IOException)
            {
                InsterSysEvents(LAN_EV_COMM, Lan.GetEn(LAN_MSG_COM_ERR1) + comm.PortName);
            }
            catch (Exception)
            {
                InsterSysEvents(LAN_EV_COMM, Lan.GetEn(LAN_MSG_COM_ERR5) + comm.PortName);
            }
        }

        /// <summary>
        /// Closing is done through InitPort, the same reset OpenComm makes before reconfiguring.
        /// </summary>
        private void CloseComm()
        {
            Communication.InitPort();
        }

        /// <summary>
        /// Starts start on a background thread with a null argument, so it does not keep the
        /// process alive. A null error means a failure to start is not logged.
        /// </summary>
        private void StartThread(ParameterizedThreadStart start, string error)
        {
            try
            {
                Thread t = new Thread(start);
                t.IsBackground = true;
                t.Start();
            }
            catch (Exception)
            {
                if (error != null) InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn(error));
            }
        }

        /// <summary>
        /// 启动监控：设备轮询和配置中开启的各项服务
        /// </summary>
        private void RunStatus()
        {
            // A second call while running does nothing.
            if (MyControl.RunStatus) return;
            // The flag is set before any thread starts, because each loop exits at once while it
            // is false.
            MyControl.RunStatus = true;
            m_SysStartTime = DateTime.Now;
            SetRunUI(true);
            if (Program.Param.Scan485)
            {
                OpenComm();
                Read485_Thread = new Thread(new ParameterizedThreadStart(PollDevices));
                Read485_Thread.IsBackground = true;
                // The argument true makes PollDevices poll serial devices; the TCP thread below
                // passes false for network devices.
                Read485_Thread.Start(true);
            }
            if (Program.Param.ScanETH)
            {
                ReadTCP_Thread = new Thread(new ParameterizedThreadStart(PollDevices));
                ReadTCP_Thread.IsBackground = true;
                ReadTCP_Thread.Start(false);
            }
            if (Program.Param.EnableEth)
            {
                AcceptTcpClient_Thread = new Thread(new ThreadStart(StartListener));
                AcceptTcpClient_Thread.IsBackground = true;
                AcceptTcpClient_Thread.Start();
            }
            if (Program.Param.MasterHost.Count > 0) StartThread(MH6401_Thread, null);
            StartThread(SaveDataThread, LAN_MSG_DATA_THREAD_ERR);
            StartThread(AlarmThread, LAN_MSG_AL_THREAD_ERR);
            StartThread(SysStaticThread, LAN_MSG_SYS_THREAD_ERR);
            if (Program.Param.DevOffLineAlarm) StartThread(ScanOffLineDev, null);
            if (Program.Param.EnableWeb) StartThread(WebServerThread, null);
            if (Program.Param.EnableUpload) StartThread(RemoteUploadDataThread, null);
            if (Program.Param.EnableRemote) StartThread(RemoteClientThread, null);
            if (EasyMonitor.Properties.Settings.Default.TMS_Enable) StartThread(ThirdParty_DataIntface_Realtime, null);
            InsertSysLog(Lan.GetEn("启动监控"));
            // Controls are refreshed last so they show the running state.
            RefreshControls();
        }

        /// <summary>
        /// 停止监控，各服务线程随运行标志退出
        /// </summary>
        private void StopStatus()
        {
            if (!MyControl.RunStatus) return;
            // Clearing the flag is what ends the loops; threads are not joined, so a poll in
            // progress may finish its current exchange first.
            MyControl.RunStatus = false;
            StopWebProcess();
            CloseClient();
            if (tcpClient != null) tcpClient.CloseClient();
            // Cleared so the next RemoteClientThread run creates a new client.
            tcpClient = null;
            objMH6401_List.Clear();
            // false always yields play false in PlaySound, which stops any looping alarm sound.
            PlaySound(false);
            if (Program.Param.UseControlBoard)
            {
                // A control-board failure is logged and does not stop the UI from returning to the
                // stopped state.
                try
                {
                    ControlBoardClose();
                }
                catch (Exception ex)
                {
                    InsterSysEvents(LAN_EV_SYSINFO, ex.Message);
                }
            }
            SetRunUI(false);
            InsertSysLog(Lan.GetEn("停止监控"));
            RefreshControls();
        }

        private void SetRunUI(bool run)
        {
            // While running, editing actions are disabled whatever the rights; when stopped, each
            // is enabled only if the user's permission allows it.
            tool_Start.Enabled = !run;
            tool_Stop.Enabled = run;
            menu_Run.Enabled = !run;
            menu_Stop.Enabled = run;
            menu_Start.Text = run ? Lan.GetEn("停止") : Lan.GetEn("启动");
            tool_NewDev.Enabled = !run && Program.UserInfo.NewDev;
            tool_Scan.Enabled = !run && Program.UserInfo.EditDev;
            menu_Scandrv.Enabled = !run && Program.UserInfo.EditDev;
            tool_Delete.Enabled = !run && Program.UserInfo.DelDev;
            menu_Delete.Enabled = !run && Program.UserInfo.DelDev;
            menu_DeleteAll.Enabled = !run && Program.UserInfo.DelDev;
            menu_sub_DevSyn.Enabled = !run && Program.UserInfo.DataSyn;
            menu_DownLoad_rs232.Enabled = !run && Program.UserInfo.DataSyn;
            menu_Compare.Enabled = !run && Program.UserInfo.DataView;
        }

        /// <summary>
        /// 设备轮询线程：serial 为 true 时轮询串口设备，否则轮询网络设备
        /// </summary>
        private void PollDevices(object serial)
        {
            // The thread argument must be a boxed bool, or the unboxing throws.
            bool bySerial = (bool)serial;
            InsterSysEvents(LAN_EV_COMM, bySerial ? Lan.GetEn("串口通信已经启动") : Lan.GetEn("网络通信已经启动"));
            while (MyControl.RunStatus)
            {
                // Controls are re-read on each pass, so devices added between passes get polled.
                foreach (MyControl mc in GetControls())
                {
                    // Checking inside the loop lets a stop take effect between devices instead of
                    // after a full pass.
                    if (!MyControl.RunStatus) break;
                    // Skips disabled devices, devices on the other transport, and types MyControl
                    // cannot parse.
                    if (!mc.Enable || IsSerialDevice(mc.ModuleInfo) != bySerial || !IsPolledDevice(mc.ModuleInfo)) continue;
                    try
                    {
                        byte[] cmd = mc.GetCommandBytes;
                        byte[] reply = new byte[mc.ReceiveCount];
                        int n = ExchangeFrame(mc.ModuleInfo, cmd, mc.SendCount, ref reply, mc.ReceiveCount);
                        // A positive count goes to the control trimmed to its exact length; zero
                        // or less counts as a timeout for that device.
                        if (n > 0)
                        {
                            byte[] data = new byte[n];
                            Array.Copy(reply, data, n);
                            mc.ReceiveBytes = data;
                        }
                        else
                        {
                            mc.TimeOut();
                        }
                    }
                    catch (Exception ex)
                    {
                        InsterSysEvents(LAN_EV_COMM, mc.ModuleInfo.DevName + ":" + ex.Message);
                    }
                    // Gap between devices is at least 10 ms; for example, AckTime 0 gives 10 ms
                    // and AckTime 50 gives 50 ms.
                    Thread.Sleep(Math.Max(10, Program.Param.CommSetting.AckTime));
                }
                // Gap between full passes is at least 200 ms.
                Thread.Sleep(Math.Max(200, Program.Param.CommSetting.ComTime));
            }
            InsterSysEvents(LAN_EV_COMM, bySerial ? Lan.GetEn("串口通信已经退出") : Lan.GetEn("网络通信已经退出"));
        }

        /// <summary>
        /// MyControl 能解析其回复的设备类型
        /// </summary>
        private static bool IsPolledDevice(ModuleInfo info)
        {
            switch (info.DevType)
            {
                case DeviceModel.DeviceType.RS485:
                case DeviceModel.DeviceType.WS:
                case DeviceModel.DeviceType.WSD:
                case DeviceModel.DeviceType.ETH_TH:
                case DeviceModel.DeviceType.XTI_TH:
                case DeviceModel.DeviceType.ATC_TH_WIFI:
                    return true;
            }
            return false;
        }

        private static bool IsSerialDevice(ModuleInfo info)
        {
            // Serial means DevCommMode 0 and one of the three bus types; an RS485, WS or WSD
            // device with another mode is reached over the network.
            return info.DevCommMode == 0 && (info.DevType == DeviceModel.DeviceType.RS485 || info.DevType == DeviceModel.DeviceType.WS || info.DevType == DeviceModel.DeviceType.WSD);
        }

        /// <summary>
        /// 发送一帧并读取回复：串口设备走 RS485，XTI_TH/ATC_TH_WIFI 走 UDP，其余网络设备走 TCP
        /// </summary>
        private static int ExchangeFrame(ModuleInfo info, byte[] cmd, int sendCount, ref byte[] reply, int receiveCount)
        {
            // The serial path uses ComTime as its reply timeout.
            if (IsSerialDevice(info))
                return Communication.WritePort(cmd, ref reply, sendCount, receiveCount, Program.Param.CommSetting.ComTime);
            if (info.DevType == DeviceModel.DeviceType.XTI_TH || info.DevType == DeviceModel.DeviceType.ATC_TH_WIFI)
                return Communication.WriteUdp(info.IPAddress, info.Port, cmd, ref reply, sendCount, receiveCount, 1000);
            // The TCP path takes no send length, so the first sendCount bytes are copied out. A
            // cmd shorter than sendCount makes Array.Copy throw, and PollDevices logs that.
            byte[] frame = new byte[sendCount];
            Array.Copy(cmd, frame, sendCount);
            return Communication.WriteSocket(info.IPAddress, info.Port, frame, ref reply, receiveCount, 1000);
        }

        /// <summary>
        /// 报警服务线程：设备出现超限时记录报警，同一项报警按报警频率重复记录
        /// </summary>
        private void AlarmThread(object obj)
        {
            InsterSysEvents(LAN_EV_SYSINFO, LAN_MSG_AL_THREAD_OK);
            while (MyControl.RunStatus)
            {
                try
                {
                    // Outside the configured time window, no limits are checked, but the loop
                    // keeps running.
                    if (CheckTime(Program.Param.AlarmFirstHour, Program.Param.AlarmFirstMinute, Program.Param.AlarmFinishHour, Program.Param.AlarmFinishMinute))
                    {
                        foreach (MyControl mc in GetControls())
                        {
                            if (!mc.Enable || !mc.ModuleInfo.EnableAlarm || !mc.IsOnline) continue;
                            // Upper and lower limits of one quantity share one last-alarm time, so
                            // a device records at most one temperature alarm and one humidity
                            // alarm per AlarmFrequency period.
                            CheckAlarm(mc, mc.TempTopAlarm, "温度上限", mc.TempValue, true);
                            CheckAlarm(mc, mc.TempButAlarm, "温度下限", mc.TempValue, true);
                            CheckAlarm(mc, mc.HumiTopAlarm, "湿度上限", mc.HumiValue, false);
                            CheckAlarm(mc, mc.HumiButAlarm, "湿度下限", mc.HumiValue, false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    InsterSysEvents(LAN_EV_SYSINFO, ex.Message);
                }
                // Limits are checked once a second.
                Thread.Sleep(1000);
            }
            InsterSysEvents(LAN_EV_SYSINFO, LAN_MSG_AL_THREAD_EXIT);
        }

        private void CheckAlarm(MyControl mc, bool alarm, string type, float value, bool temp)
        {
            if (!alarm) return;
            DateTime last = temp ? mc.GetInfo.TempLastAlarmTime : mc.GetInfo.HumiLastAlarmTime;
            // Example: AlarmFrequency 5 and a last alarm at 10:00 mean the next record can come at
            // 10:05 or later; a frequency of 0 allows a record on every one-second pass.
            if (last.AddMinutes(Program.Param.AlarmFrequency) > DateTime.Now) return;
            // SaveAlarmData sets the last alarm time only after e-mail and SMS; set it first so
            // the next pass does not record the same alarm again.
            if (temp) mc.GetInfo.TempLastAlarmTime = DateTime.Now;
            else mc.GetInfo.HumiLastAlarmTime = DateTime.Now;
            SaveAlarmData(mc, Lan.GetEn(type), value, temp);
            // Posted to the UI thread, because this runs on the alarm thread.
            BeginInvoke(new delSetAlarmStatus(OnSetAlarmStatus), new object[] { mc.ModuleInfo.Key, true });
        }
        #endregion

        #region 声音与事件
        /// <summary>
        /// 有未确认的报警时播放报警声音，false 时停止
        /// </summary>
        private void PlaySound(bool flag)
        {
            // Plays only when requested, looping is enabled, and no suspension is active
            // (suspended and before the suspension end time).
            bool play = flag && m_PlayLoop && !(m_SuspendAlarm && DateTime.Now < m_m_SuspendAlarmTime);
            // When the state is unchanged nothing is posted, so repeated calls cost nothing.
            if (play == m_Play) return;
            try
            {
                // BeginInvoke throws InvalidOperationException when the form has no window handle;
                // the sound is then switched on the calling thread.
                BeginInvoke(new delPlaySound(OnPlaySound), new object[] { play });
            }
            catch (InvalidOperationException)
            {
                OnPlaySound(play);
            }
        }

        private void OnPlaySound(bool flag)
        {
            // The state is recorded before playing, so a playback failure is not retried on each
            // later call with the same value.
            m_Play = flag;
            try
            {
                if (flag)
                {
                    if (m_SoundPlayer == null && File.Exists(Program.Param.AlarmSound))
                        m_SoundPlayer = new System.Media.SoundPlayer(Program.Param.AlarmSound);
                    if (m_SoundPlayer != null) m_SoundPlayer.PlayLooping();
                    else System.Media.SystemSounds.Exclamation.Play();
                }
                else if (m_SoundPlayer != null)
                {
                    m_SoundPlayer.Stop();
                }
            }
            catch (Exception ex)
            {
                OnInsertSystemEvents(Lan.GetEn(LAN_EV_SYSINFO), ex.Message);
            }
        }

        private void OnInsertSystemEvents(string title, string contex)
        {
            // Works on listEvents directly, so callers must already be on the UI thread. The
            // newest event goes to the top, and the flash flag is set.
            ListViewItem item = new ListViewItem(DateTime.Now.ToString());
            item.SubItems.Add(title);
            item.SubItems.Add(Lan.GetEn(contex));
            listEvents.Items.Insert(0, item);
            m_Flash_Event = true;
        }

        private void InsertAlarmEvnets(string source, string type, float value, DateTime time)
        {
            // Called from worker threads, so it reposts itself onto the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new delInsertAlarmEvents(InsertAlarmEvnets), new object[] { source, type, value, time });
                return;
            }
            // The newest alarm goes to the top, with image index 2.
            ListViewItem item = new ListViewItem(source, 2);
            item.SubItems.Add(type);
            item.SubItems.Add(value.ToString());
            item.SubItems.Add(time.ToString());
            listAlarm.Items.Insert(0, item);
        }
        #endregion

        #region 数据保存
        /// <summary>
        /// 把采集队列中的历史数据写入数据库
        /// </summary>
        private void SaveDataDealThread(object obj)
        {
            // The flag keeps a second call from draining the queue while one run is active.
            if (SaveingFlag) return;
            SaveingFlag = true;
            try
            {
                BLLHistoryData bll = new BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                while (QHistoryList.Count > 0)
                {
                    // Blocks until mResetRecordSave is signalled, which lets saving be paused.
                    mResetRecordSave.WaitOne();
                    HistoryDataInfo item;
                    // The queue is locked only for the dequeue, not for the database write.
                    lock (QHistoryList) item = QHistoryList.Dequeue();
                    try
                    {
                        bll.Add(item);
                        SaveDataBaseErrorCNT = 0;
                    }
                    catch (Exception ex)
                    {
                        // Only the first of a run of consecutive failures is logged; for example,
                        // three failures then a success log one message. A failed item is not
                        // re-queued.
                        if (SaveDataBaseErrorCNT++ == 0)
                            InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("数据保存失败") + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("数据保存失败") + ex.Message);
            }
            finally
            {
                // The flag is cleared even after an exception, so later calls can run again.
                SaveingFlag = false;
            }
        }

        /// <summary>
        /// 保存下载得到的历史记录和报警记录（SaveDataBuff、SaveAlarmBuff）
        /// </summary>
        private void SaveDownloadDataThread(object obj)
        {
            if (m_SaveDataStatus) return;
            m_SaveDataStatus = true;
            int saved = 0, alarms = 0;
            try
            {
                BLLHistoryData history = new BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                BLLAlarmData alarm = new BLLAlarmData(Program.Param.DataBaseType, Program.Param.ConnectionString);
                // The total is taken once for the progress bar. History is saved before alarms,
                // and the count keeps rising across both: 3 history and 2 alarm records report 1
                // to 5 of 5.
                int total = SaveDataBuff.Count + SaveAlarmBuff.Count;
                while (SaveDataBuff.Count > 0)
                {
                    history.Add(SaveDataBuff.Dequeue());
                    ShowSaveStatus(total, ++saved, Lan.GetEn("正在保存历史记录"));
                }
                while (SaveAlarmBuff.Count > 0)
                {
                    alarm.Add(SaveAlarmBuff.Dequeue());
                    ShowSaveStatus(total, saved + ++alarms, Lan.GetEn("正在保存报警记录"));
                }
            }
            catch (Exception ex)
            {
                // An exception stops both loops, and the unsaved records stay in their buffers.
                InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("数据保存失败") + ex.Message);
            }
            finally
            {
                m_SaveDataStatus = false;
            }
            // The summary counts only records actually written.
            InsterSysEvents(LAN_EV_SYSINFO, string.Format(Lan.GetEn("下载数据已保存：历史记录{0} 报警记录{1}"), saved, alarms));
        }

        private void ShowSaveStatus(int total, int p, string msg)
        {
            try
            {
                // InvalidOperationException is swallowed when the form has no handle, so progress
                // is simply not shown.
                BeginInvoke(new delShowSaveStatus(OnShowSaveStatus), new object[] { total, p, msg });
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void OnShowSaveStatus(int total, int p, string msg)
        {
            pbar_SavePro.Visible = true;
            lab_SaveStatus.Visible = true;
            // A maximum of at least 1 avoids a zero-range bar, and Value is clamped so p can never
            // exceed it.
            pbar_SavePro.Maximum = Math.Max(total, 1);
            pbar_SavePro.Value = Math.Min(p, pbar_SavePro.Maximum);
            lab_SaveStatus.Text = msg;
        }
        #endregion

        #region 数据上传
        /// <summary>
        /// 上传所有设备的当前状态
        /// </summary>
        private void UploadEquipment()
        {
            IList<RealTimeJsonModule> list = new List<RealTimeJsonModule>();
            foreach (MyControl mc in GetControls())
            {
                ModuleInfo m = mc.ModuleInfo;
                // Disabled devices and Label items are not uploaded.
                if (!mc.Enable || m.DevType == DeviceModel.DeviceType.Label) continue;
                RealTimeJsonModule item = new RealTimeJsonModule();
                item.QYID = Program.Param.QYID;
                item.UploadPW = Program.Param.UploadCode;
                item.EquipID = m.Key;
                item.EquipAddress = m.Address.ToString();
                item.EquipType = m.TypeName;
                item.EquipName = m.DevName;
                item.EquipLocation = m.DevLocation;
                item.CycleTime = Program.Param.UploadFrq.ToString();
                item.TempUpper = m.TempTopAlarmValue.ToString();
                item.TempLower = m.TempButAlarmValue.ToString();
                item.HumiUpper = m.HumiTopAlarmValue.ToString();
                item.HumiLower = m.HumiButAlarmValue.ToString();
                item.Temp = mc.TempValue.ToString();
                item.Humi = mc.HumiValue.ToString();
                item.Longitude = m.Longitude;
                item.Latitude = m.Latitude;
                item.Channel = m.StartRegisterAddr.ToString();
                // EquipTime is the upload time, not the reading time.
                item.EquipTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                item.EquipStatus = m.DevStatus;
                list.Add(item);
            }
            // Nothing is sent when no device qualifies.
            if (list.Count == 0) return;
            // A result of zero or less counts as rejection and is thrown to the caller.
            if (HttpUtils.HttpHelper.Request(EasyMonitor.Properties.Settings.Default.JsonBaseURL + "UploadEquipment",
                "strJSONArray=" + HttpUtils.JsonHelper.ScriptSerializer<IList<RealTimeJsonModule>>(list)) <= 0)
            {
                throw new Exception(Lan.GetEn("平台未接受上传的设备数据"));
            }
        }

        /// <summary>
        /// 上传一条历史数据，失败时最多重试 30 次
        /// </summary>
        private void UplaodHistoryDataToServer(object obj)
        {
            UploadDataObject e = (UploadDataObject)obj;
            ModuleInfo m = e.Equip.ModuleInfo;
            DataItemJsonModule item = new DataItemJsonModule();
            item.StorehouseID = "0";
            item.UploadPW = Program.Param.UploadCode;
            item.QYID = Program.Param.QYID;
            item.EquipID = m.Key;
            item.EquipAddr = m.Address.ToString();
            item.DataType = "0";
            // The readings are the control's current values at upload time, while UpdateTime comes
            // from e.Time.
            item.Temp = e.Equip.TempValue.ToString();
            item.Humi = e.Equip.HumiValue.ToString();
            item.Longitude = m.Longitude;
            item.Latitude = m.Latitude;
            item.Channel = m.StartRegisterAddr.ToString();
            item.UpdateTime = e.Time.ToString("yyyy-MM-dd HH:mm:ss");
            IList<DataItemJsonModule> list = new List<DataItemJsonModule>();
            list.Add(item);
            string param = "strJSONArray=" + HttpUtils.JsonHelper.ScriptSerializer<IList<DataItemJsonModule>>(list);
            // Retry lives on the passed object, so retries add up across calls that share it. From
            // Retry 0, a failing upload makes 31 requests with 30 waits of 200 ms.
            while (HttpUtils.HttpHelper.Request(EasyMonitor.Properties.Settings.Default.JsonBaseURL + "UploadHistoryData", param) <= 0 && e.Retry++ < 30)
            {
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// 通知平台删除设备，参数为 strQYID/strEquipID/intChannel 表单
        /// </summary>
        private void DeleteRemoteEquipment(object obj)
        {
            if (!Program.Param.EnableUpload) return;
            // Up to 30 requests, 200 ms apart, with obj.ToString() as the form body; failure is
            // logged only after all of them.
            for (int i = 0; i < 30; i++)
            {
                if (HttpUtils.HttpHelper.Request(EasyMonitor.Properties.Settings.Default.JsonBaseURL + "DeleteEquipment", obj.ToString()) > 0)
                    return;
                Thread.Sleep(200);
            }
            InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("平台删除设备失败") + obj);
        }
        #endregion
    }
}
