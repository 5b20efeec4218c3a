/*
 * Runs the remote push client: a thread connects a Tools.Client to RemoteIP:RemotePort and
 * subscribes handlers that answer the server's requests for the device list, history records and
 * alarm records. Record handlers query the database for the requested date range, send each row as
 * a comma-joined line and end with SendOverData. The client is held in the shared tcpClient field,
 * which StopStatus closes and clears.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using DataCentre;
using Lauguage;
using Module;
using Tools;

namespace EasyMonitor
{
    public partial class FrmMain : Form
    {
        #region 远程推送服务
        /// <summary>
        /// 连接远程服务器（RemoteIP:RemotePort），应答其读取设备列表、记录和报警的命令
        /// </summary>
        private void RemoteClientThread(object obj)
        {
            try
            {
                // A malformed RemoteIP makes IPAddress.Parse throw, and that is logged like a
                // failed connect.
                tcpClient = new Tools.Client(IPAddress.Parse(Program.Param.RemoteIP), Program.Param.RemotePort);
                tcpClient.Message += new Tools.Client.SocketEventHandler(OnRemoteMessage);
                tcpClient.GetDevList += new Tools.Client.SocketEventHandler(OnRemoteGetDevList);
                tcpClient.GetDevData += new Tools.Client.SocketEventHandler(OnRemoteGetDevData);
                tcpClient.GetDevAlarm += new Tools.Client.SocketEventHandler(OnRemoteGetDevAlarm);
                // Handlers are attached before Connect, so they are in place once the connection
                // is up.
                tcpClient.Connect();
                InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("已连接远程服务器") + Program.Param.RemoteIP + ":" + Program.Param.RemotePort);
            }
            catch (Exception ex)
            {
                InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn("连接远程服务器失败") + ex.Message);
            }
        }

        private void OnRemoteMessage(object sender, ClientEventArgs e)
        {
            InsterSysEvents(LAN_EV_SYSINFO, Lan.GetEn(e.Message));
        }

        private void OnRemoteGetDevList(object sender, ClientEventArgs e)
        {
            Tools.Client client = (Tools.Client)sender;
            client.SendDeviceList(Program.Param.Controls);
            client.SendOverData();
        }

        private void OnRemoteGetDevData(object sender, ClientEventArgs e)
        {
            Tools.Client client = (Tools.Client)sender;
            IList<string> data = new List<string>();
            BLLHistoryData bll = new BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
            foreach (HistoryDataInfo h in bll.GetModelList(RemoteDateWhere(e)))
                data.Add(string.Join(",", h.DevKey, h.DevName, h.DateTime.ToString("yyyy-MM-dd HH:mm:ss"), h.TempValue.ToString(), h.HumiValue.ToString()));
            client.SendDeviceData(data);
            client.SendOverData();
        }

        private void OnRemoteGetDevAlarm(object sender, ClientEventArgs e)
        {
            Tools.Client client = (Tools.Client)sender;
            IList<string> data = new List<string>();
            BLLAlarmData bll = new BLLAlarmData(Program.Param.DataBaseType, Program.Param.ConnectionString);
            foreach (AlarmDataInfo a in bll.GetModelList(RemoteDateWhere(e)))
                data.Add(string.Join(",", a.DevKey, a.DevName, a.DateTime.ToString("yyyy-MM-dd HH:mm:ss"), a.AlarmType, a.DataValue.ToString()));
            client.SendDeviceData(data);
            client.SendOverData();
        }

        /// <summary>
        /// 命令中的起止日期（含结束当天）
        /// </summary>
        private static string RemoteDateWhere(ClientEventArgs e)
        {
            // DataBaseType 0 wraps date literals in #, other types in '. Both bounds drop the time
            // of day, and the upper bound is exclusive at midnight after the finish day.
            string d = Program.Param.DataBaseType == 0 ? "#" : "'";
            return "[DateTime] >= " + d + e.DateStart.ToString("yyyy-MM-dd 00:00:00") + d
                + " AND [DateTime] < " + d + e.DateFinish.AddDays(1).ToString("yyyy-MM-dd 00:00:00") + d;
        }
        #endregion
    }
}
