/*
 * Talks to one base station over TCP with two independent background threads. Run loops while
 * MyControl.RunStatus is true: it sends RequeryData once a second, parses each reply in
 * GetRealTime, raises RealTimeAvailable, and raises Master_OffLine after repeated failures.
 * Download fetches the record file through Host, saves the bytes under Temp, parses them in
 * GetRecord, and raises RecordDataAvailable then Complete, or ErrorMessage on failure. m_Address
 * is shared: it is learned from the latest realtime reply and stamped on every event, so it stays
 * 0 until a reply arrives. All events fire on these worker threads.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Tools;
using Lauguage;

namespace EasyMonitor
{
    /// <summary>
    /// MH6401管理主机(基站)通讯类，TCP，8字节命令 55 cc 00 00 00 00 CRC
    /// Run：后台线程每秒查询实时数据(0x57)；Download：下载记录文件(0x84 大小, 0x83 数据)
    /// </summary>
    public class MH6401
    {
        public delegate void RecordData(MH6401_Record record, bool last);
        public delegate void RealTimeData(MH6401_RealTime data);
        public delegate void MessageSynchronization(byte id, string ip, string msg);
        public delegate void Progress(string ip, uint total, uint point);

        public event RecordData RecordDataAvailable;
        public event RealTimeData RealTimeAvailable;
        public event MessageSynchronization Master_OffLine;
        public event MessageSynchronization ErrorMessage;
        public event MessageSynchronization Complete;
        public event Progress DownloadProgress;

        private string m_IP;
        private int m_Port;
        /// <summary>
        /// 收发超时(ms)
        /// </summary>
        private int m_TimeOut;
        /// <summary>
        /// 主机地址（实时数据应答第2字节）
        /// </summary>
        private byte m_Address = 0;

        private byte[] RequeryData = { 0x55, 0x57, 0x00, 0x00, 0x00, 0x00, 0x79, 0xD2 };//查询实时数据
        private byte[] RequeryDataA = { 0x55, 0x62, 0x00, 0x00, 0x00, 0x00, 0xF5, 0xD6 };//停止

        public MH6401(string ip, int port, int timeout)
        {
            m_IP = ip;
            m_Port = port;
            m_TimeOut = timeout;
        }

        #region 实时数据
        /// <summary>
        /// 启动实时数据接收线程，运行状态(MyControl.RunStatus)结束时线程退出
        /// </summary>
        public void Run()
        {
            Thread th = new Thread(new ThreadStart(RealTime_Thread));
            th.IsBackground = true;
            th.Start();
        }

        private void RealTime_Thread()
        {
            int nCount = 0;
            byte[] buff = new byte[1000];
            TcpClient client = null;
            while (MyControl.RunStatus)
            {
                try
                {
                    // A new TcpClient is made whenever the last pass failed (client was nulled) or
                    // the link dropped, with both timeouts set before Connect.
                    if (client == null || !client.Connected)
                    {
                        client = new TcpClient();
                        client.ReceiveTimeout = m_TimeOut;
                        client.SendTimeout = m_TimeOut;
                        client.Connect(m_IP, m_Port);
                    }
                    client.Client.Send(RequeryData);
                    // 等待应答，超时按无应答处理
                    if (!client.Client.Poll(m_TimeOut * 1000, SelectMode.SelectRead))
                        throw new IOException(Lan.GetEn("主机连接失败"));
                    // Poll takes microseconds, so m_TimeOut*1000 waits m_TimeOut ms (3000 gives 3
                    // s). A reply shorter than the five header bytes GetRealTime reads also counts
                    // as a failure.
                    int len = client.Client.Receive(buff);
                    if (len < 5)
                        throw new IOException(Lan.GetEn("主机连接失败"));
                    // Any usable reply resets the run of consecutive failures.
                    nCount = 0;
                    MH6401_RealTime rt = GetRealTime(buff, len);
                    if (RealTimeAvailable != null) RealTimeAvailable(rt);
                }
                catch
                {
                    // Any exception drops the connection, including a failed connect or one thrown
                    // by a RealTimeAvailable handler. The post-increment test fires on the fourth
                    // failure in a row (nCount is 3 before the increment), then the count starts
                    // over.
                    if (client != null) client.Close();
                    client = null;
                    //连续多次无应答，基站掉线
                    if (nCount++ >= 3)
                    {
                        nCount = 0;
                        if (Master_OffLine != null) Master_OffLine(m_Address, m_IP, Lan.GetEn("主机连接失败"));
                    }
                }
                // The one-second pause follows successes and failures alike.
                Thread.Sleep(1000);
            }
            // Reached once RunStatus turns false. RequeryDataA goes out only if still connected;
            // the 50 ms pause lets it leave before Close, and errors are ignored.
            try
            {
                if (client != null && client.Connected)
                {
                    client.Client.Send(RequeryDataA);
                    Thread.Sleep(50);
                    client.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// 解析实时数据应答：[1]bit7 电源报警，[2] 主机地址，[3] 版本(0:V1 每项7字节 addr xx Th Tl Hh Hl flag，
        /// 1:V2 每项6字节 addr Th Tl Hh Hl flag)，[4] 数量，数据从[5]开始；温湿度为有符号数×10
        /// </summary>
        private MH6401_RealTime GetRealTime(byte[] buff, int len)
        {
            MH6401_RealTime rt = new MH6401_RealTime();
            rt.IP = m_IP;
            rt.PowerFlag = (buff[1] & 0x80) == 0x80;
            // Overwritten by every reply, so later events carry the most recent address.
            m_Address = buff[2];
            // Only version byte 0x01 selects 6-byte items; every other value is read as the 7-byte
            // layout.
            int size = buff[3] == 0x01 ? 6 : 7;
            // Stops at the count byte or at the first item that would run past len. For example, a
            // count of 10 with len 26 and 7-byte items yields 3 items (5 + 3*7 = 26).
            for (int i = 0; i < buff[4] && 5 + (i + 1) * size <= len; i++)
            {
                int n = 5 + i * size;
                MH6401_Item item = new MH6401_Item();
                item.Address = buff[n];
                // Offsets count back from the item's end so both layouts share this code: 7-byte
                // items read temperature at n+2,n+3, 6-byte items at n+1,n+2. The short cast keeps
                // the sign, so 0xFF 0x9C becomes -100, which gives -10.0.
                item.TempValue = (float)(short)((buff[n + size - 5] << 8) | buff[n + size - 4]) / 10;
                item.HumiValue = (float)(short)((buff[n + size - 3] << 8) | buff[n + size - 2]) / 10;
                item.Flag = buff[n + size - 1];
                rt.ClistList.Add(item);
            }
            return rt;
        }
        #endregion

        #region 记录下载
        /// <summary>
        /// 后台线程下载基站记录文件，保存到 Temp\&lt;ip&gt;&lt;时分秒&gt;.LG 并解析成记录
        /// </summary>
        public void Download()
        {
            Thread th = new Thread(new ThreadStart(Download_Thread));
            th.IsBackground = true;
            th.Start();
        }

        private void Download_Thread()
        {
            Host host = new Host(m_IP, m_Port);
            // Host reports (val, total); it is forwarded as (ip, total, point).
            host.DownloadProgress += delegate (uint val, uint total)
            {
                if (DownloadProgress != null) DownloadProgress(m_IP, total, val);
            };
            // Host's Complete messages are passed on through ErrorMessage, translated by
            // Lan.GetEn.
            host.Complete += delegate (int flag, string msg)
            {
                if (ErrorMessage != null) ErrorMessage(m_Address, m_IP, Lan.GetEn(msg));
            };
            // If Start fails the thread simply ends; nothing else is reported here.
            if (!host.Start()) return;
            try
            {
                byte[] data = host.GetStream.ToArray();
                string path = Path.Combine(Application.StartupPath, "Temp");
                Directory.CreateDirectory(path);
                // Parts are not zero-padded, so 9:05:07 gives "957".
                string text = DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
                File.WriteAllBytes(Path.Combine(path, m_IP + text + ".LG"), data);

                // The bytes are decoded with the system default encoding. The whole file goes out
                // in one RecordDataAvailable call with last set to true.
                MH6401_Record record = GetRecord(Encoding.Default.GetString(data));
                if (RecordDataAvailable != null) RecordDataAvailable(record, true);
                if (Complete != null) Complete(m_Address, m_IP, Lan.GetEn("下载完成"));
            }
            catch (Exception ex)
            {
                // Catches failures from writing the file, from parsing, and from the handlers
                // above.
                if (ErrorMessage != null) ErrorMessage(m_Address, m_IP, ex.Message);
            }
        }

        /// <summary>
        /// 记录文件：每行 "类型 日期 时间 温度 湿度 通道 地址"，类型0为历史数据，250为断电(不属于传感器，跳过)，
        /// 低4位为报警标志；报警行另加一条报警记录(Flag | 0x80)
        /// </summary>
        private MH6401_Record GetRecord(string content)
        {
            MH6401_Record record = new MH6401_Record();
            record.IP = m_IP;
            // Lines are split only on CRLF, and empty lines are dropped.
            string[] lines = content.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < lines.Length; i++)
            {
                string[] data = lines[i].Split(' ');
                try
                {
                    // Lines with fewer than seven space-separated fields are skipped; any
                    // conversion failure skips the line silently through the catch below.
                    if (data.Length < 7) continue;
                    byte type = Convert.ToByte(data[0]);
                    // Type 250 is dropped before any other field is converted.
                    if (type == 250) continue;
                    MH6401_Item item = new MH6401_Item();
                    item.RecordDate = Convert.ToDateTime(data[1] + " " + data[2]);
                    item.TempValue = Convert.ToSingle(data[3]);
                    item.HumiValue = Convert.ToSingle(data[4]);
                    item.Address = Convert.ToByte(data[6]);
                    // Type 3 gives Flag 3 plus an alarm copy with Flag 0x83; type 0 gives a single
                    // item with Flag 0.
                    item.Flag = (byte)(type & 0x0F);
                    record.RecordList.Add(item);
                    if (type != 0)
                    {
                        MH6401_Item alarm = new MH6401_Item();
                        alarm.Address = item.Address;
                        alarm.RecordDate = item.RecordDate;
                        alarm.TempValue = item.TempValue;
                        alarm.HumiValue = item.HumiValue;
                        alarm.Flag = (byte)(item.Flag | 0x80);
                        record.RecordList.Add(alarm);
                    }
                }
                catch { }
            }
            return record;
        }
        #endregion
    }
}
