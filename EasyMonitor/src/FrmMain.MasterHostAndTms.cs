/*
 * Receives sensor data over three paths and forwards readings to an external upload interface.
 * Ethernet sensors push ASCII frames: OnRecevie completes each socket read on a background thread,
 * then uses BeginInvoke to hand the bytes to OnUpdateEthDevice on the UI thread, which updates the
 * matching MyControl in panel_Main. MH6401 base stations report through event objects created in
 * MH6401_Thread, or through the raw TcpClient polling loop in getMasterInfo, whose replies
 * OnDataDeal rebuilds into per-node byte frames for the controls. The TMS region uploads realtime,
 * history and alarm data over HTTP with retry counters; history items queue in QUpContex and one
 * worker drains them while bUploading is set. Shared state includes m_PowerAlarmStatus, QUpContex,
 * bUploading and the controls in panel_Main.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DataCentre;
using Lauguage;
using Module;
using Tools;
using System.IO.Ports;
using System.IO;
using Newtonsoft.Json;
using System.Web;
using HttpUtils;

namespace EasyMonitor
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Runs on the UI thread, because OnRecevie calls it through BeginInvoke. A len of 0 marks
        /// the device behind endpoint tag as offline. Otherwise it decodes the first len bytes as
        /// ASCII and splits them on '+'. Only a 12-field frame whose first field is "AOSONG"
        /// updates controls: field 1 is the address, fields 2 to 5 are readings scaled by ten, and
        /// fields 6 to 8 are position data, used only when field 9 is "1". For example,
        /// "AOSONG+3+235+..." updates address 3, and its field 2 becomes 23.5.
        /// </summary>
        private void OnUpdateEthDevice(byte[] Data,int len,string tag)
        {
            try
            {
                // OnRecevie signals a closed or failed connection by passing a one-byte dummy
                // array with len 0. No frame is available, so the match uses the remote endpoint
                // string that an earlier frame stored in RemoteEndPoint.
                if (len == 0)
                {
                    foreach (Control ctrl in panel_Main.Controls)
                    {
                        Type type = ctrl.GetType();
                        if (type == typeof(MyControl))
                        {
                            MyControl mc = (MyControl)ctrl;
                            // Only HTD controls in DevCommMode 0 are affected, so other device
                            // types that share an endpoint string keep their status.
                            if (mc.RemoteEndPoint == tag && (mc.ModuleInfo.DevType == DeviceModel.DeviceType.HTD && mc.ModuleInfo.DevCommMode == 0))
                            {
                                mc.ModuleInfo.DevStatus = Lan.GetEn("离线");
                                mc.IsOnline = false;
                            }
                        }
                    }
                    return;
                }

                // Decodes only len bytes, because OnRecevie reuses the same receive buffer and
                // bytes beyond len can be left over from a longer earlier read.
                string str = Encoding.ASCII.GetString(Data, 0, len);
                string[] buff = str.Split('+');
                if (buff.Length == 9)
                {
                }
                else if (buff.Length == 12 && buff[0] == "AOSONG")
                {
                    // Scans every control. StartRegisterAddr (0 or 1) decides which order the two
                    // reading pairs are passed in, so a control with one of those values matches
                    // at most one of the two blocks below.
                    foreach (Control ctrl in panel_Main.Controls)
                    {
                        Type type = ctrl.GetType();
                        if (type == typeof(MyControl))
                        {
                            MyControl mc = (MyControl)ctrl;
                            // Convert.ToInt16 throws on a non-numeric address field, and the outer
                            // catch then drops the whole frame silently. With StartRegisterAddr 0,
                            // fields 2 and 3 are passed first and fields 4 and 5 second, each
                            // divided by 10 (for example "235" becomes 23.5).
                            if (mc.ModuleInfo.Address == Convert.ToInt16(buff[1]) && mc.ModuleInfo.DevType == DeviceModel.DeviceType.HTD && mc.ModuleInfo.StartRegisterAddr == 0 && mc.ModuleInfo.DevCommMode == 0)
                            {
                                ((MyControl)ctrl).RemoteEndPoint = tag;
                                ((MyControl)ctrl).SetValues(Convert.ToSingle(buff[2]) / 10, Convert.ToSingle(buff[3]) / 10,
                                    Convert.ToSingle(buff[4]) / 10, Convert.ToSingle(buff[5]) / 10);
                                // Position fields update together with LastOrientationTime only
                                // when field 9 is "1". LastCommTime below is refreshed for every
                                // matched frame, whether or not it carries a position.
                                if (buff[9] == "1")
                                {
                                    ((MyControl)ctrl).ModuleInfo.LastOrientationTime = DateTime.Now;
                                    ((MyControl)ctrl).ModuleInfo.Latitude = buff[6];
                                    ((MyControl)ctrl).ModuleInfo.Longitude = buff[7];
                                    ((MyControl)ctrl).ModuleInfo.Speed = buff[8];
                                }
                                ((MyControl)ctrl).ModuleInfo.LastCommTime = DateTime.Now;
                            }
                            // StartRegisterAddr 1 swaps the pairs: fields 4 and 5 are passed first
                            // and fields 2 and 3 second. The other updates are the same as in the
                            // block above.
                            if (mc.ModuleInfo.Address == Convert.ToInt16(buff[1])
                                && mc.ModuleInfo.DevType == DeviceModel.DeviceType.HTD
                                && mc.ModuleInfo.StartRegisterAddr == 1
                                && mc.ModuleInfo.DevCommMode == 0)
                            {
                                ((MyControl)ctrl).RemoteEndPoint = tag;
                                ((MyControl)ctrl).SetValues(Convert.ToSingle(buff[4]) / 10, Convert.ToSingle(buff[5]) / 10,
                                    Convert.ToSingle(buff[2]) / 10, Convert.ToSingle(buff[3]) / 10);
                                if (buff[9] == "1")
                                {
                                    ((MyControl)ctrl).ModuleInfo.LastOrientationTime = DateTime.Now;
                                    ((MyControl)ctrl).ModuleInfo.Latitude = buff[6];
                                    ((MyControl)ctrl).ModuleInfo.Longitude = buff[7];
                                    ((MyControl)ctrl).ModuleInfo.Speed = buff[8];
                                }
                                ((MyControl)ctrl).ModuleInfo.LastCommTime = DateTime.Now;
                            }
                        }
                    }
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Invoked through BeginInvoke for buffers that start with "$GPRMC". It decodes the first
        /// len bytes and splits them on commas.
        /// </summary>
        private void OnUpdateGPSDevice(byte[] Data, int len, string tag)
        {
            string str = Encoding.ASCII.GetString(Data, 0, len);
            string[] arr = str.Split(',');
            try
            {
            }
            catch
            {
            }
        }
        /// <summary>
        /// 接收到设备数据
        /// </summary>
        /// <param name="ar"></param>
        private void OnRecevie(IAsyncResult ar)
        {
            // Completion callback for BeginReceive. The StateObject carries the socket and the
            // reusable buffer between calls, and the method posts the next BeginReceive itself, so
            // each socket has one read chain.
            StateObject State = (StateObject)ar.AsyncState;
            Socket ClientSocket = State.workSocket;
            if (ClientSocket.Connected)
            {
                try
                {
                    // EndReceive returns the number of bytes read; 0 means the peer closed the
                    // connection.
                    int len = ClientSocket.EndReceive(ar);

                    // The buffer goes to the Ethernet handler when exactly 61 bytes arrived or
                    // when it starts with "AOSONG". Substring(0, 6) assumes the buffer holds at
                    // least six bytes, which the 100 KB read size below implies.
                    if (len == 61 || Encoding.ASCII.GetString(State.buffer).Substring(0,6) == "AOSONG")
                    {
                        BeginInvoke(new UpdateEthDevice(OnUpdateEthDevice), new object[] { State.buffer, len, ClientSocket.RemoteEndPoint.ToString() });
                    }

                    // This check is independent of the one above, so a 61-byte buffer that starts
                    // with "$GPRMC" is sent to both handlers.
                    if (Encoding.ASCII.GetString(State.buffer).Substring(0, 6) == "$GPRMC")
                    {
                        BeginInvoke(new UpdateGPSDevice(OnUpdateGPSDevice), new object[] { State.buffer, len, ClientSocket.RemoteEndPoint.ToString() });
                    }

                    // On a zero-byte read, the UI is told to mark the endpoint offline and the
                    // socket stored under that endpoint in EthClientSocketList is closed. No new
                    // BeginReceive is posted, which ends this socket's read chain.
                    if (len == 0)
                    {
                         BeginInvoke(new UpdateEthDevice(OnUpdateEthDevice), new object[] { new byte[1], 0, ClientSocket.RemoteEndPoint.ToString() });
                        EthClientSocketList[ClientSocket.RemoteEndPoint.ToString()].Close();
                    }
                    else
                        ClientSocket.BeginReceive(State.buffer, 0, 1024 * 100, SocketFlags.None, new AsyncCallback(OnRecevie), State);
                }
                catch (SocketException SE)
                {
                    // A socket error is handled like a closed connection: the device goes offline
                    // and the socket is closed.
                    BeginInvoke(new UpdateEthDevice(OnUpdateEthDevice), new object[] { new byte[1], 0, ClientSocket.RemoteEndPoint.ToString() });
                    EthClientSocketList[ClientSocket.RemoteEndPoint.ToString()].Close();
                }
                catch (Exception Ex)
                {
                    // Any other exception marks the device offline. It does not close the socket
                    // or post another receive, so the read chain stops with the socket still in
                    // EthClientSocketList.
                    BeginInvoke(new UpdateEthDevice(OnUpdateEthDevice), new object[] { new byte[1], 0, ClientSocket.RemoteEndPoint.ToString() });
                }
            }
            // Holds the I/O callback thread for 200 ms after every completion, whether or not the
            // socket was connected.
            Thread.Sleep(200);
        }
        #region MH6401
        /// <summary>
        /// 接收基站数据服务线程
        /// </summary>
        /// <param name="obj"></param>
        private void MH6401_Thread(object obj)
        {
            // Creates one MH6401 object per configured master host. The handlers are attached
            // before Run so that no event is missed. A host whose construction or Run throws is
            // skipped and is not added to objMH6401_List, and the loop continues with the next
            // host.
            for (int i = 0; i < Program.Param.MasterHost.Count; i++)
            {
                try
                {
                    MH6401 mh6401 = new MH6401(Program.Param.MasterHost[i].MasterHostIP, Program.Param.MasterHost[i].Port,300);
                    mh6401.RecordDataAvailable += new MH6401.RecordData(obj6401_RecordDataAvailable);
                    mh6401.RealTimeAvailable += new MH6401.RealTimeData(obj6401_RealTimeAvailable);
                    mh6401.Master_OffLine += new MH6401.MessageSynchronization(obj6401_ErrorMessage);
                    mh6401.Run();
                    objMH6401_List.Add(mh6401);
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// MH6401基站掉线
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ip"></param>
        /// <param name="msg"></param>
        private void obj6401_ErrorMessage(byte id, string ip, string msg)
        {
            // Raised on the MH6401 object's thread. Only the IP is marshalled to OnDataError on
            // the UI thread; id and msg are not used here.
            BeginInvoke(new MH6401_DataError(OnDataError), new object[] { ip });
        }
        /// <summary>
        /// MH6401基站通讯实时数据放入主线程
        /// </summary>
        /// <param name="obj"></param>
        private void obj6401_RealTimeAvailable(MH6401_RealTime obj)
        {
            // Drops realtime data once MyControl.RunStatus is false; otherwise it marshals the
            // data to the UI thread.
            if (MyControl.RunStatus)
                BeginInvoke(new delRealTimeAvailable(OnRealTimeAvailable), new object[] { obj });

        }
        /// <summary>
        /// 处理基站实时数据
        /// </summary>
        /// <param name="obj"></param>
        private void OnRealTimeAvailable(object obj)
        {
            // Applies one realtime snapshot from a base station to the controls. The power flag is
            // edge-triggered through m_PowerAlarmStatus, so SavePowerAlarmData runs once per alarm
            // episode: for the flag sequence true, true, false, true it runs twice. When
            // UseControlBoard is true, a set flag neither saves nor changes the status.
            try
            {
                MH6401_RealTime obj6401 = (MH6401_RealTime)obj;
                //电源报警
                if (obj6401.PowerFlag)
                {
                    if (Program.Param.UseControlBoard == false)
                    {
                        if (m_PowerAlarmStatus == false)
                        {
                            m_PowerAlarmStatus = true;
                            SavePowerAlarmData();
                        }
                    }
                }
                else
                {
                    m_PowerAlarmStatus = false;
                }

                // For each node in the snapshot, every control is checked without breaking early,
                // so all WSJ or 无线节点 controls that share the station IP (ParentID) and node
                // address get the update.
                for (int i = 0; i < obj6401.ClistList.Count; i++)
                {
                    foreach (Control ctrl in panel_Main.Controls)
                    {
                        Type type = ctrl.GetType();

                        if (type == typeof(MyControl))
                        {
                            MyControl mc = (MyControl)ctrl;
                            //温湿度记录仪
                            if ((mc.ModuleInfo.DevType == DeviceModel.DeviceType.WSJ || mc.ModuleInfo.DevType == DeviceModel.DeviceType.无线节点) && (mc.ModuleInfo.ParentID == obj6401.IP && mc.ModuleInfo.Address == obj6401.ClistList[i].Address))
                            {
                                //是否掉线
                                if ((obj6401.ClistList[i].Flag & 0x80) == 0x80)
                                {
                                    //是否传感器错误
                                    if ((obj6401.ClistList[i].Flag & 1) == 1)
                                    {
                                        // Node flag bit 0x80 set means the node reported in; bit
                                        // 0x01 then marks a sensor error, which only changes the
                                        // status text.
                                        mc.ModuleInfo.DevStatus = Lan.GetEn("传感器错误");
                                    }
                                    else
                                    {
                                        // The whole flag byte is handed to the control. Readings
                                        // are applied only when humidity is strictly between 0 and
                                        // 100, so a value of exactly 0 or 100 leaves the previous
                                        // readings shown.
                                        mc.SetEquipmentFlag = obj6401.ClistList[i].Flag;
                                        if (obj6401.ClistList[i].HumiValue > 0 && obj6401.ClistList[i].HumiValue<100)
                                        {
                                            mc.SetValues(obj6401.ClistList[i].TempValue, obj6401.ClistList[i].HumiValue);
                                        }
                                    }
                                }
                                else
                                {
                                    // Bit 0x80 clear takes the node offline and resets the control
                                    // through Reset, unlike OnDataError, which only changes the
                                    // status.
                                    mc.ModuleInfo.DevStatus = Lan.GetEn("离线");
                                    mc.IsOnline = false;
                                    mc.Reset();
                                }
                            }
                        }

                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// MH6401基站通讯保存数据
        /// </summary>
        /// <param name="obj"></param>
        void obj6401_RecordDataAvailable(MH6401_Record obj,bool check)
        {
            // Runs on the MH6401 object's own thread rather than through BeginInvoke, and ignores
            // check.
            OnRecordDataAvailable(obj);
        }
        /// <summary>
        /// 处理基站通讯保存数据
        /// </summary>
        /// <param name="obj"></param>
        private void OnRecordDataAvailable(object obj)
        {
            // Converts each downloaded record into a history row or an alarm row. The device is
            // looked up in Program.Param.Controls by ParentID equal to the station IP, type WSJ
            // and the record address. If nothing matches, modeInfo stays a new ModuleInfo with
            // default fields, and the row is still queued. Rows go to SaveDataBuff or
            // SaveAlarmBuff, which SaveDownloadDataThread consumes.
            MH6401_Record obj6401 = (MH6401_Record)obj;

            ModuleInfo modeInfo = new ModuleInfo();
            BLLHistoryData bll = new global::DataCentre.BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
            BLLAlarmData dbll = new BLLAlarmData(Program.Param.DataBaseType, Program.Param.ConnectionString);

            for (int i = 0; i < obj6401.RecordList.Count; i++)
            {
                // Reset for every record so that a match found for an earlier record does not
                // carry over to an unmatched one.
                modeInfo = new ModuleInfo();
                for (int j = 0; j < Program.Param.Controls.Count; j++)
                {
                    if (Program.Param.Controls.Values[j].ParentID == obj6401.IP && Program.Param.Controls.Values[j].DevType == DeviceModel.DeviceType.WSJ && Program.Param.Controls.Values[j].Address == obj6401.RecordList[i].Address)
                    {
                        modeInfo = Program.Param.Controls.Values[j];
                        break;
                    }
                }
                try
                {
                    AlarmDataInfo sdi = new AlarmDataInfo();
                    HistoryDataInfo hdi = new HistoryDataInfo();
                    
                    // Flag bit 0x80 clear makes a history row, and bit 0x80 set makes an alarm
                    // row.
                    if ((obj6401.RecordList[i].Flag & 0x80) != 128)
                    {
                        // History records with humidity 0 are skipped entirely and never reach
                        // SaveDataBuff.
                        if (obj6401.RecordList[i].HumiValue == 0) continue;

                        hdi.DevName = modeInfo.DevName;
                        // Rebuilds the timestamp with seconds forced to zero: a record at 14:05:37
                        // is stored as 14:05:00, and Time is the zero-padded "14:05:00".
                        hdi.DateTime = Convert.ToDateTime(string.Format("{0}-{1}-{2} {3}:{4}:00", obj6401.RecordList[i].RecordDate.Year, obj6401.RecordList[i].RecordDate.Month, obj6401.RecordList[i].RecordDate.Day, obj6401.RecordList[i].RecordDate.Hour, obj6401.RecordList[i].RecordDate.Minute));
                        hdi.Time = string.Format("{0:d2}:{1:d2}:00", obj6401.RecordList[i].RecordDate.Hour, obj6401.RecordList[i].RecordDate.Minute);

                        hdi.DevKey = modeInfo.Key;
                        hdi.TempValue = obj6401.RecordList[i].TempValue;
                        hdi.HumiValue = obj6401.RecordList[i].HumiValue;
                        // DewValue holds the low four bits of the record flag (0 to 15), not a
                        // computed value; for example, Flag 0x0B gives 11.
                        hdi.DewValue = (float)(obj6401.RecordList[i].Flag & 0x0F);
                        hdi.DevLocation = modeInfo.DevLocation;
                        // Alarm ranges are stored as text in the form "lower ～ upper", built from
                        // the configured bottom and top limits.
                        hdi.TempAlarmRange = modeInfo.TempButAlarmValue.ToString() + " ～ " + modeInfo.TempTopAlarmValue.ToString();
                        hdi.HumiAlarmRange = modeInfo.HumiButAlarmValue.ToString() + " ～ " + modeInfo.HumiTopAlarmValue.ToString();
                        hdi.DevType = Module.DeviceModel.DeviceType.WSJ.ToString();
                        // Null or empty coordinates, or a null or empty speed, are replaced by "0"
                        // on modeInfo before the values are copied into the row.
                        if (modeInfo.Longitude == null || modeInfo.Latitude == null) { modeInfo.Longitude = "0"; modeInfo.Latitude = "0"; }
                        if (modeInfo.Longitude.Length <= 0 || modeInfo.Latitude.Length <= 0) { modeInfo.Longitude = "0"; modeInfo.Latitude = "0"; }

                        if (modeInfo.Speed == null) { modeInfo.Speed = "0"; }
                        if (modeInfo.Speed.Length <= 0) { modeInfo.Speed = "0"; }
                        hdi.Speed = modeInfo.Speed;
                        hdi.Longitude = modeInfo.Longitude;
                        hdi.Latitude = modeInfo.Latitude;
                        hdi.ParentID = modeInfo.ParentID;
                        hdi.Code = modeInfo.Code;
                        // TempUnit false stores ℃ and true stores ℉.
                        if (!modeInfo.TempUnit)
                            hdi.TempUnit = "℃";
                        else
                            hdi.TempUnit = "℉";

                        hdi.Address = modeInfo.Address.ToString();
                        SaveDataBuff.Enqueue(hdi);
                    }
                    else
                    {
                        // Only one alarm type is recorded per record, checked in the order 0x01,
                        // 0x02, 0x04, 0x08, and the first set bit wins. Flag 0x85 gives the upper
                        // temperature limit. If none of these bits is set, AlarmType stays empty
                        // and AlarmRange and DataValue keep their defaults.
                        sdi = new AlarmDataInfo();
                        sdi.DevName = modeInfo.DevName;
                        // Alarm rows keep the full RecordDate, seconds included, unlike history
                        // rows.
                        sdi.DateTime = obj6401.RecordList[i].RecordDate;
                        sdi.DevType = Module.DeviceModel.DeviceType.WSJ.ToString();
                        sdi.DevLocation = modeInfo.DevLocation;
                        sdi.DevKey = modeInfo.Key;
                        sdi.AlarmType = string.Empty;
                        if ((obj6401.RecordList[i].Flag & 0x01) == 0x01)
                        {
                            sdi.AlarmRange = modeInfo.TempButAlarmValue.ToString() + " ～ " + modeInfo.TempTopAlarmValue.ToString();
                            sdi.AlarmType = Lan.GetEn("温度上限");
                            sdi.DataValue = obj6401.RecordList[i].TempValue;
                        }
                        else if ((obj6401.RecordList[i].Flag & 0x02) == 0x02)
                        {
                            sdi.AlarmRange = modeInfo.TempButAlarmValue.ToString() + " ～ " + modeInfo.TempTopAlarmValue.ToString();
                            sdi.AlarmType = Lan.GetEn("温度下限");
                            sdi.DataValue = obj6401.RecordList[i].TempValue;
                        }
                        else if ((obj6401.RecordList[i].Flag & 0x04) == 0x04)
                        {
                            sdi.AlarmRange = modeInfo.HumiButAlarmValue.ToString() + " ～ " + modeInfo.HumiTopAlarmValue.ToString();
                            sdi.AlarmType = Lan.GetEn("湿度上限");
                            sdi.DataValue = obj6401.RecordList[i].HumiValue;
                        }
                        else if ((obj6401.RecordList[i].Flag & 0x08) == 0x08)
                        {
                            sdi.AlarmRange = modeInfo.HumiButAlarmValue.ToString() + " ～ " + modeInfo.HumiTopAlarmValue.ToString();
                            sdi.AlarmType = Lan.GetEn("湿度下限");
                            sdi.DataValue = obj6401.RecordList[i].HumiValue;
                        }

                        sdi.ParentID = modeInfo.ParentID;
                        sdi.DevAddress = modeInfo.Address.ToString();
                        SaveAlarmBuff.Enqueue(sdi);
                    }
                }
                catch (Exception ex)
                {

                }
            }
            // Queues SaveDownloadDataThread only when m_SaveDataStatus is false. Otherwise no new
            // worker is started here, and the rows just stay in the two buffers.
            if (m_SaveDataStatus == false)
                ThreadPool.QueueUserWorkItem(new WaitCallback(SaveDownloadDataThread));
        }
        #endregion

        #region TMS数据接口
        /// <summary>
        /// 实时数据接口
        /// </summary>
        /// <param name="obj"></param>
        private void ThirdParty_DataIntface_Realtime(object obj)
        {
            // Background loop that runs while MyControl.RunStatus is true. Every TMS_UploadTime
            // minutes it posts each eligible control's current readings. A failed post is retried
            // with a 500 ms pause as long as nCount2, before increment, is below 3. nCount2 and
            // nType reset only on success, so after one control exhausts its retries, later
            // failing controls get a single attempt each. nType counts failures across controls;
            // once it reaches TMS_ErrorOtMsg, the thread logs a system event and returns.
            string msg = string.Empty;
            int nCount2 = 0;
            int nType = 0;
            IDataPacking dp;

            // One packer, chosen by InterfaceType, is created once and reused for every upload in
            // this thread.
            dp = DPFactory.Create(Properties.Settings.Default.InterfaceType);
            dp.AppKey = Properties.Settings.Default.TMS_appkey;
            dp.AppSecret = Properties.Settings.Default.TMS_appsecret;

            // Starting from the current time delays the first round by one full interval.
            DateTime dtNow_Realtime = DateTime.Now;
            OutputFile(dp.Company, Lan.GetEn("启动"), string.Empty, string.Empty);
            dp.URL = Properties.Settings.Default.TMS_InterfaceURL + Properties.Settings.Default.TMS_RealTimeURL;
           
            while (MyControl.RunStatus == true)
            {
                try
                {
                    if (GetNetworkInterfaces() == true)
                    {
                        if (Properties.Settings.Default.TMS_Enable == true)
                        {
                            // A zero or negative interval is written back to the settings as 1
                            // minute.
                            if (Properties.Settings.Default.TMS_UploadTime <= 0) Properties.Settings.Default.TMS_UploadTime = 1;

                            // With an interval of 5, a round that started at 10:00 runs again at
                            // or after 10:05. The timestamp is reset before iterating, so every
                            // control in one round is sent the same time string.
                            if (dtNow_Realtime.AddMinutes(Properties.Settings.Default.TMS_UploadTime) <= DateTime.Now)
                            {
                                dtNow_Realtime = DateTime.Now;
                                foreach (Control ctrl in panel_Main.Controls)
                                {
                                    Type type = ctrl.GetType();
                                    if (type == typeof(MyControl))
                                    {
                                        MyControl mc = (MyControl)ctrl;
                                        
                                        // Only controls that are enabled, not timed out and pass
                                        // ProductValidation are uploaded.
                                        if (mc.Enable == true && mc.ModuleInfo.TimeOut == false && mc.ProductValidation == true)
                                        {
                                            
                                            if (dp.URL.Length > 0)
                                            {
                                                dp.URL = Properties.Settings.Default.TMS_InterfaceURL + Properties.Settings.Default.TMS_RealTimeURL;
                                                // Sends the control's current TempValue and
                                                // HumiValue, followed by the fixed values 0, 0 and
                                                // 100.
                                                string param = dp.UploadRealtime(mc.ModuleInfo.Code, mc.ModuleInfo.DevLocation, dtNow_Realtime.ToString("yyyy-MM-dd HH:mm:ss"), mc.TempValue, mc.HumiValue, 0.0f, 0.0f, 100.0f);

                                                // An empty packed parameter skips both the request
                                                // and the log line for that control.
                                                if (string.IsNullOrEmpty(param) == false)
                                                {
                                                    while (true)
                                                    {
                                                        HttpUtils.Result res = HttpHelper.RequestToObj(dp.URL, param);
                                                        if (res != null)
                                                        {
                                                            // A realtime post counts as successful only when the
                                                            // result code is 0; a null result counts as a
                                                            // failure.
                                                            if (res.code != 0)
                                                            {
                                                                nType++;
                                                                Thread.Sleep(500);
                                                                // Worked example with TMS_ErrorOtMsg 8: the first
                                                                // failing control makes four attempts, leaving nType
                                                                // 4 and nCount2 4. Each following failing control
                                                                // gives up after one attempt, adding 1 to nType, so
                                                                // the fourth such control brings nType to 8 and ends
                                                                // the thread.
                                                                if (nCount2++ < 3)
                                                                    continue;
                                                                else
                                                                {
                                                                    //连接服务器异常超过指定次数，向系统事件表插入异常信息，线程退出
                                                                    if (nType >= Properties.Settings.Default.TMS_ErrorOtMsg)
                                                                    {
                                                                        OnInsertSystemEvents(Lan.GetEn("上传接口"), Lan.GetEn("上传失败超过指定次数，请检测设备参数！"));
                                                                        // Returning here skips the exit log line at the end
                                                                        // of the method.
                                                                        return;
                                                                    }
                                                                    msg = res.message;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                nType = 0;
                                                                nCount2 = 0;
                                                                msg = "OK";
                                                            }
                                                        }
                                                        else
                                                        {
                                                            nType++;
                                                            Thread.Sleep(500);
                                                            if (nCount2++ < 3)
                                                                continue;
                                                            else
                                                            {
                                                                //连接服务器异常超过指定次数，向系统事件表插入异常信息，线程退出
                                                                if (nType >= Properties.Settings.Default.TMS_ErrorOtMsg)
                                                                {
                                                                    OnInsertSystemEvents(Lan.GetEn("上传接口"), Lan.GetEn("上传失败超过指定次数，请检测设备参数！"));
                                                                    return;
                                                                }
                                                                msg = "Fail";
                                                            }
                                                        }
                                                        break;
                                                    }
                                                    //日志输出
                                                    if (Properties.Settings.Default.TMS_OutputLog == true)
                                                    {
                                                        // Logs the outcome of the last attempt for this
                                                        // control: "OK", the server message, or "Fail".
                                                        OutputFile(mc.ModuleInfo.DevName, Lan.GetEn("实时"), param, msg);
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Polls every 500 ms, so the interval check above has that resolution.
                    Thread.Sleep(500);
                }
                catch (Exception ex)
                {

                }
            }

            // Reached only when RunStatus becomes false, not when the thread leaves after too many
            // upload failures.
            OutputFile(dp.Company, Lan.GetEn("退出"), string.Empty, string.Empty);
        }
        /// <summary>
        /// 上传接口上传历史数据线程
        /// </summary>
        /// <param name="obj"></param>
        private void DataIntfaceUploadThread(object obj)
        {
            // Drains QUpContex one item at a time. bUploading stays true for the whole run, so
            // ThirdParty_DataIntface_HistroyData does not queue a second worker. History posts
            // count as successful only with code 200. Each item is retried with a 500 ms pause as
            // long as nCount, before increment, is below 3. nCount and nCount2 reset only on
            // success. When nCount2 reaches TMS_ErrorOtMsg, the whole queue is cleared and the run
            // ends.
            int nCount = 0;
            int nCount2 = 0;
            string msg = string.Empty;
            bUploading = true;
            while (QUpContex.Count > 0)
            {
                PostContex pc = QUpContex.Dequeue();
                while (true)
                {
                    //通过HTTP发送请求
                    if (string.IsNullOrEmpty(pc.URL) == false)
                    {
                        // An item with an empty URL makes no request and is dropped by the final
                        // break.
                        HttpUtils.Result res = HttpHelper.RequestToObj(pc.URL, pc.Param);
                        if (res != null)
                        {
                            if (res.code != 200)
                            {
                                nCount2++;
                                Thread.Sleep(500);
                                if (nCount++ < 3)
                                    continue;
                                else
                                {
                                    // After its retries are exhausted, an item is logged with the
                                    // server's msg text and then abandoned; the loop moves on to
                                    // the next queued item.
                                    if (Properties.Settings.Default.TMS_OutputLog == true)
                                        OutputFile(string.Empty, Lan.GetEn("历史"), pc.Param, res.msg);
                                    //连接服务器异常超过指定次数，向系统事件表插入异常信息，线程退出
                                    if (nCount2 >= Properties.Settings.Default.TMS_ErrorOtMsg)
                                    {
                                        InsterSysEvents(Lan.GetEn("上传接口"), Lan.GetEn("上传失败超过指定次数，请检测设备参数！"));
                                        if (Properties.Settings.Default.TMS_OutputLog == true)
                                            OutputFile(string.Empty, Lan.GetEn("历史"), pc.Param, msg);
                                        // Clearing the queue discards every pending history item,
                                        // so the outer loop ends after this break.
                                        QUpContex.Clear();
                                        break;
                                    }
                                    msg = res.message;
                                }
                            }
                            else
                            {
                                nCount2 = 0;
                                nCount = 0;
                                msg = "OK";
                                if (Properties.Settings.Default.TMS_OutputLog == true)
                                    OutputFile(string.Empty, Lan.GetEn("历史"), pc.Param, msg);
                            }
                        }
                        else
                        {
                            nCount2++;
                            Thread.Sleep(500);
                            if (nCount++ < 3)
                                continue;
                            else
                            {
                                //连接服务器异常超过指定次数，向系统事件表插入异常信息，线程退出
                                if (nCount2 >= Properties.Settings.Default.TMS_ErrorOtMsg)
                                {
                                    InsterSysEvents(Lan.GetEn("上传接口"), Lan.GetEn("上传失败超过指定次数，请检测设备参数！"));
                                    QUpContex.Clear();
                                    break;
                                }
                                msg = "Fail";
                                if (Properties.Settings.Default.TMS_OutputLog == true)
                                    OutputFile(string.Empty, Lan.GetEn("历史"), pc.Param, msg);
                            }

                        }
                        // Leaves the retry loop after one outcome; a request is repeated only
                        // through the continue statements above.
                        break;
                    }
                    break;
                }
            }

            // Cleared so that the next call to ThirdParty_DataIntface_HistroyData starts a new
            // worker.
            bUploading = false;
        }
        /// <summary>
        /// 上传接口线程历史数据
        /// </summary>
        /// <param name="name">设备名称</param>
        /// <param name="loc">位置</param>
        /// <param name="date">日期</param>
        /// <param name="temp">温度</param>
        /// <param name="humi">湿度</param>
        private void ThirdParty_DataIntface_HistroyData(string name, string code, string loc, string date, float temp, float humi, int v1, int v2, int v3)
        {
            // Packs one history reading and queues it for DataIntfaceUploadThread. Readings are
            // formatted to one decimal, so 23.456 becomes "23.5". Nothing is queued when no
            // network is available, TMS is disabled or the URL is empty. The worker is still
            // started whenever bUploading is false, and exceptions are swallowed.
            string msg = string.Empty;
            int nCount = 0;
            int nCount2 = 0;
            try
            {
                DataPacking.AppKey = Properties.Settings.Default.TMS_appkey;
                DataPacking.AppSecret = Properties.Settings.Default.TMS_appsecret;

                DateTime dtNow_History = DateTime.Now;
                DataPacking.URL = Properties.Settings.Default.TMS_InterfaceURL + Properties.Settings.Default.TMS_HistoryURL;

                if (GetNetworkInterfaces() == true)
                {
                    if (Properties.Settings.Default.TMS_Enable == true)
                    {
                        if (DataPacking.URL.Length > 0)
                        {
                            DataPacking.URL = Properties.Settings.Default.TMS_InterfaceURL + Properties.Settings.Default.TMS_HistoryURL;
                            string param = DataPacking.UploadHistoryData(code, name, string.Empty, string.Empty, temp.ToString("f1"), humi.ToString("f1"), string.Empty, date);
                            // Each queued PostContex pairs the history URL with its packed
                            // parameters, so the worker needs no settings of its own.
                            QUpContex.Enqueue(new PostContex(DataPacking.URL, param));
                        }
                    }
                }

                if (bUploading == false)
                    ThreadPool.QueueUserWorkItem(new WaitCallback(DataIntfaceUploadThread), null);

            }
            catch { }
        }
        /// <summary>
        /// 上传接口线程报警数据输出
        /// </summary>
        /// <param name="obj"></param>
        private void ThirdParty_DataIntface_AlarmData(object obj)
        {

            try
            {
                // Uploads one alarm described by an UploadAlarmObject. AlarmMode, in Chinese or
                // English, maps to AlarmType 0 for temperature and 1 for humidity; any other mode
                // keeps 3. The HTTP retry rule matches the realtime upload, success meaning code
                // 0, but a final failure only sets msg and never stops anything.
                string URL = Properties.Settings.Default.TMS_InterfaceURL + Properties.Settings.Default.TMS_AlarmURL;
                string msg = string.Empty;
                int nTimes = 0;
                int nType = 0;
                IDataPacking dp;

                UploadAlarmObject ua = (UploadAlarmObject)obj;
                MyControl mc = ua.Equip;

                dp = DPFactory.Create(Properties.Settings.Default.InterfaceType);
                dp.AppKey = Properties.Settings.Default.TMS_appkey;
                dp.AppSecret = Properties.Settings.Default.TMS_appsecret;

                while (true)
                {
                    try
                    {
                        // 3 is the value used for any alarm mode not listed in the switch.
                        int AlarmType = 3;

                        //温度报警
                        switch (ua.AlarmMode)
                        {
                            case "温度上限":
                            case "Upper temperature limit":
                            case "温度下限":
                            case "Lower temperature limit":
                                AlarmType = 0;
                                break;
                            //湿度报警
                            case "湿度上限":
                            case "Humidity upper limit":
                            case "湿度下限":
                            case "Lower limit of humidity":
                                AlarmType = 1;
                                break;
                        }

                        // Sends the control's code and location with the mapped type, ua.AlarmTime
                        // and the mode text; the other arguments are fixed empty or zero values.
                        string param = dp.UploadAlarmData(mc.ModuleInfo.Code, mc.ModuleInfo.DevLocation, string.Empty, AlarmType, ua.AlarmTime, ua.AlarmMode, 0, string.Empty, string.Empty);
                        if (string.IsNullOrEmpty(param) == false)
                        {
                            while (true)
                            {
                                HttpUtils.Result res = HttpHelper.RequestToObj(URL, param);
                                if (res != null)
                                {
                                    if (res.code != 0)
                                    {
                                        nType++;
                                        Thread.Sleep(500);
                                        if (nTimes++ < 3)
                                            continue;
                                        else
                                        {
                                            msg = res.message;
                                        }
                                    }
                                    else
                                    {
                                        nType = 0;
                                        nTimes = 0;
                                        msg = "OK";
                                    }
                                }
                                else
                                {
                                    nType++;
                                    Thread.Sleep(500);
                                    if (nTimes++ < 3)
                                        continue;
                                    else
                                    {
                                        msg = "Fail";
                                    }
                                }
                                break;
                            }
                        }
                        //日志输出
                        if (Properties.Settings.Default.TMS_OutputLog == true)
                        {
                            OutputFile(mc.ModuleInfo.DevName, Lan.GetEn("报警"), param, msg);
                        }
                        // A pass that reaches here without an exception ends the method, whatever
                        // the HTTP outcome.
                        break;
                    }
                    catch
                    {
                        // An exception restarts the whole packing and posting pass after 200 ms,
                        // as long as ua.Retry before increment is below 30. The count lives on the
                        // UploadAlarmObject, so it keeps growing across these restarts.
                        if (ua.Retry++ < 30)
                        {
                            Thread.Sleep(200);
                            continue;
                        }
                        break;
                    }
                }
            }
            catch
            {
            }

        }

        

        #endregion

        /// <summary>
        /// 日志输出
        /// </summary>
        /// <param name="devName">名称</param>
        /// <param name="type">类型</param>
        /// <param name="param">参数</param>
        /// <param name="msg">返回</param>
        private void OutputFile(string devName, string type, string param, string msg)
        {
            // Appends one line to Log\<yyyyMMdd>.log under the application folder and creates the
            // folder on first use. The fields are time to the minute, type, device name, result
            // message and packed parameters, in that order, separated by spaces. Any file error is
            // swallowed.
            try
            {
                string szFileName = string.Empty;
                string szFilter = string.Empty;

                szFileName = DateTime.Now.ToString("yyyyMMdd") + ".log";

                szFilter = Application.StartupPath + "\\Log\\";

                if (Directory.Exists(szFilter) == false)
                {
                    Directory.CreateDirectory(szFilter);
                }

                File.AppendAllText(szFilter + szFileName, string.Format(
                    "{0} {1} {2} {3} {4}" + "\r\n",
                    new object[] { 
                                DateTime.Now.ToString("yyyy-MM-dd HH:mm"),
                                type,
                                devName,msg,param
                    }
                    ));
            }
            catch { }
        }

        #region 6401协议接收数据线程
        private void getMasterInfo(object obj)
        {
            // Polls one base station given as "host:port" while RunStatus is true. A connected
            // client sends RequeryData, waits up to 5 s and hands any reply to OnDataDeal on the
            // UI thread, with the host string as the ParentID key. Every fourth consecutive
            // failure calls OnDataError for that host. When the loop ends, RequeryDataA is sent
            // once, connecting first if needed.
            ushort nCount = 0;
            string[] str = new string[3];
            byte[] RequeryData = { 0x55, 0x57, 0x00, 0x00, 0x00, 0x00, 0x79, 0xD2 };
            byte[] RequeryDataA = { 0x55, 0x62, 0x00, 0x00, 0x00, 0x00, 0xF5, 0xD6 };

            TcpClient Client = new TcpClient();
            Client.ReceiveTimeout = 5000;
            Client.ReceiveBufferSize = 1024;
            Client.SendBufferSize = 1024;

            while (MyControl.RunStatus)
            {
                try
                {
                    uint len = 0;
                    // A new buffer on every pass means the array handed to OnDataDeal through
                    // BeginInvoke is not overwritten by the next receive.
                    byte[] buff = new byte[1000];
                    char[] c = { ':' };
                    // str[0] is the host and str[1] the port. The port is parsed with
                    // Convert.ToUInt16, so a missing or non-numeric port throws and is counted as
                    // a failure.
                    str = obj.ToString().Split(c);

                    if (Client.Connected == true)
                    {
                        Client.Client.Send(RequeryData);
                        Client.ReceiveTimeout = 5000;
                        Client.SendTimeout = 5000;
                        len = (uint)Client.Client.Receive(buff);

                        if (len != 0)
                        {
                            // A non-empty reply resets the failure counter, so OnDataError fires
                            // only after consecutive failures.
                            nCount = 0;
                            BeginInvoke(new MH6401_DataDeal(OnDataDeal), new object[] { buff, len, str[0] });
                        }
                        else
                        {
                            // After Close, the next pass fails on the closed client, and the catch
                            // block replaces it with a new TcpClient.
                            Client.Close();
                        }
                    }
                    else
                    {
                        Client.Connect(str[0], Convert.ToUInt16(str[1]));
                    }

                }
                catch
                {
                    try
                    {
                        Client = new TcpClient();
                        // nCount values 0, 1 and 2 only rebuild the client; at 3 it resets to 0
                        // and reports the host offline, once for every four failed passes.
                        if (nCount++ >= 3)
                        {
                            nCount = 0;
                            BeginInvoke(new MH6401_DataError(OnDataError), new object[] { str[0] });
                        }
                    }
                    catch
                    {

                    }
                }
                // Waits one second between polls and between reconnect attempts.
                Thread.Sleep(1000);
            }
            try
            {
                if (Client.Connected == true)
                {
                    Client.Client.Send(RequeryDataA);
                    Client.ReceiveTimeout = 5000;
                    Client.SendTimeout = 5000;
                    Thread.Sleep(50);
                }
                else
                {
                    Client.Connect(str[0], Convert.ToUInt16(str[1]));
                    Client.Client.Send(RequeryDataA);
                    Thread.Sleep(50);
                }
            }
            catch
            {
            }
        }
        private void OnDataDeal(byte[] Buff, UInt32 length, string p)
        {
            // Parses one base-station reply. Bytes 3 and 4 form a big-endian node count, and bit
            // 0x80 of byte 1 is the power alarm, handled with the same edge logic as
            // OnRealTimeAvailable. Node records are 7 bytes each, starting at offset 5. For
            // example, Buff[3] = 0x00 and Buff[4] = 0x05 give five records, and record 2 spans
            // offsets 19 to 25. A count above 64 ignores the node data in the packet.
            IList<DriverInfo> infoList = new List<DriverInfo>();
            ushort nTotal = 0;
            nTotal = (ushort)Buff[3];
            nTotal <<= 8;
            nTotal |= (ushort)Buff[4];

            if (Program.Param.UseControlBoard == false)
            {
                //电源报警
                if ((Buff[1] & 0x80) == 0x80)
                {
                    if (m_PowerAlarmStatus == false)
                    {
                        m_PowerAlarmStatus = true;
                        SavePowerAlarmData();
                    }
                }
                else
                {
                    m_PowerAlarmStatus = false;
                }
            }

            if (nTotal <= 64)
            {
                for (int i = 0; i < nTotal; i++)
                {
                    try
                    {
                        foreach (Control ctrl in panel_Main.Controls)
                        {
                            Type type = ctrl.GetType();

                            if (type == typeof(MyControl))
                            {
                                MyControl mc = (MyControl)ctrl;

                                // Within a record, offset 0 is the node address, offsets 2 to 5
                                // hold two byte pairs and offset 6 is the flag byte.
                                if (mc.ModuleInfo.DevType == DeviceModel.DeviceType.WSJ && (mc.ModuleInfo.ParentID == p && mc.ModuleInfo.Address == Buff[i * 7 + 5]))
                                {
                                    byte[] temp = new byte[21];
                                    byte[] CRCVlaue = new byte[2];
                                    // Flag bit 0x80 set means the node is present; clear takes the
                                    // control offline and resets it.
                                    if ((Buff[i * 7 + 11] & 0x80) == 0x80)
                                    {
                                        temp[0] = Buff[i * 7 + 5];
                                        temp[1] = 0x03;
                                        temp[2] = 0x10;
                                        // The pair at offsets 4 and 5 goes first, into temp[3..4],
                                        // and the pair at offsets 2 and 3 follows, into
                                        // temp[5..6].
                                        temp[3] = Buff[i * 7 + 9];
                                        temp[4] = Buff[i * 7 + 10];
                                        temp[5] = Buff[i * 7 + 7];
                                        temp[6] = Buff[i * 7 + 8];
                                        temp[7] = 0x00;
                                        // Each flag bit is copied masked, not shifted, so for
                                        // example bit 0x04 arrives as the value 4 in the low byte
                                        // of its pair.
                                        temp[8] = (byte)(Buff[i * 7 + 11] & 0x02);
                                        temp[9] = 0x00;
                                        temp[10] = (byte)(Buff[i * 7 + 11] & 0x04);
                                        temp[11] = 0x00;
                                        temp[12] = (byte)(Buff[i * 7 + 11] & 0x08);
                                        temp[13] = 0x00;
                                        temp[14] = (byte)(Buff[i * 7 + 11] & 0x10);
                                        temp[15] = 0x00;
                                        temp[16] = (byte)(Buff[i * 7 + 11] & 0x01);
                                        temp[17] = 0x00;
                                        temp[18] = 0x00;
                                        // Bytes 0 to 18 go through CRC.calculateCRC, and its two
                                        // result bytes are appended at positions 19 and 20 in the
                                        // order returned.
                                        CRCVlaue = CRC.calculateCRC(ref temp, 19);
                                        temp[19] = CRCVlaue[0];
                                        temp[20] = CRCVlaue[1];
                                        // Setting ReceiveBytes hands the rebuilt 21-byte frame to
                                        // the control.
                                        mc.ReceiveBytes = temp;
                                    }
                                    else
                                    {
                                        mc.ModuleInfo.DevStatus = Lan.GetEn("离线");
                                        mc.IsOnline = false;
                                        mc.Reset();
                                    }
                                    // Stops at the first matching control, so each record updates
                                    // at most one control.
                                    break;
                                }

                            }
                        }
                    }
                    catch { }
                }

            }
        }
        private void OnDataError(string p)
        {
            // Marks every WSJ or 无线节点 control whose ParentID equals p as offline. Unlike the
            // offline paths in OnRealTimeAvailable and OnDataDeal, it does not call Reset.
            foreach (Control ctrl in panel_Main.Controls)
            {
                Type type = ctrl.GetType();

                if (type == typeof(MyControl))
                {
                    MyControl mc = (MyControl)ctrl;
                    if ((mc.ModuleInfo.DevType == DeviceModel.DeviceType.WSJ || mc.ModuleInfo.DevType == DeviceModel.DeviceType.无线节点) && mc.ModuleInfo.ParentID == p)
                    {
                        mc.IsOnline = false;
                        mc.ModuleInfo.DevStatus = Lan.GetEn("离线");
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 网络是否连通
        /// </summary>
        /// <returns></returns>
        private bool GetNetworkInterfaces()
        {
            // NetworkInterface.GetIsNetworkAvailable reports whether any network interface is up.
            // It does not test whether the upload server can be reached.
            return NetworkInterface.GetIsNetworkAvailable();
        }



    }
}
