/*
 * Keeps a TCP connection to a remote host, turns the 10-byte commands it receives into GetDevList,
 * GetDevData and GetDevAlarm events, and sends device data back as BinaryFormatter output.
 * Construct it with an address and port, then call Connect: it connects and starts the first
 * BeginReceive, and OnRecevie starts each further receive on the same StateObject buffer.
 * m_Pending carries bytes from one read to the next, so a command split over two reads is still
 * framed. A closed peer or a SocketException raises Message with a disconnect text and closes the
 * socket.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using Module;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Collections.Generic;


namespace Tools
{
    /// <summary>
    /// Events are raised on whatever thread runs the socket's receive callback, not on the thread
    /// that called Connect.
    /// </summary>
    public class Client
    {
        public delegate void SocketEventHandler(object sender, ClientEventArgs e);
        /// <summary>
        /// Message carries the disconnect text, GetDevList gets empty arguments, and GetDevData and
        /// GetDevAlarm carry DateStart and DateFinish parsed from the command.
        /// </summary>
        public event SocketEventHandler Message, GetDevList, GetDevData, GetDevAlarm; //事件
#region 变量
        private TcpClient m_Socket; //Socket套接字实例
        private IPAddress m_IP=null; //主机IP
        private int m_Port; //主机端口
        /// <summary>
        /// Grows with each read and shrinks by 10 bytes for each framed command; fewer than 10
        /// leftover bytes wait for the next read. Only OnRecevie touches it.
        /// </summary>
        private List<byte> m_Pending = new List<byte>(); //尚未处理的接收数据
        
#endregion
#region 构造函数
        /// <summary>
        /// Leaves m_Socket and the address unset; only the two-argument constructor creates the
        /// TcpClient that Connect and the Send methods use.
        /// </summary>
        public Client()
        {
            
        }

        /// <summary>
        /// Creates the TcpClient but does not connect; the address and port are stored for the
        /// parameterless Connect.
        /// </summary>
        public Client(IPAddress IP,int port)
        {
            m_Socket = new TcpClient();
            m_IP = IP;
            m_Port = port;
        }
#endregion

        #region 连接到主机
        public void Connect()
        {
            Connect(m_IP, m_Port);
        }
        /// <summary>
        /// Connects synchronously, then starts the first asynchronous receive into a new
        /// 102400-byte StateObject buffer; from then on OnRecevie keeps receiving.
        /// </summary>
        public void Connect(IPAddress IP, int port)
        {
            try
            {
                m_Socket.Connect(new IPEndPoint(IP, port));
                StateObject obj = new StateObject(m_Socket);
                m_Socket.Client.BeginReceive(obj.buffer, 0, StateObject.BufferSize, SocketFlags.None, OnRecevie, obj);
            }
            catch (SocketException e)
            {
                // Rethrown as a plain Exception that carries only the message, so callers cannot
                // catch SocketException here and the socket error code is lost.
                throw new Exception(e.Message);
            }
        }
#endregion

#region 异步接收数据
        /// <summary>
        /// Runs for each completed receive: appends the read bytes to m_Pending, takes 10 bytes at
        /// a time into the front of obj.buffer, dispatches on byte 1 when the markers match, then
        /// starts the next receive.
        /// </summary>
        private void OnRecevie(IAsyncResult  ar)
        {
            StateObject obj = (StateObject)ar.AsyncState;
            TcpClient tcpClient = obj.tcpClient;
            try
            {
                // When the client is no longer connected, EndReceive is not called and no new
                // receive is started, so the callback chain ends without an event.
                if (tcpClient.Connected)
                {
                    //结束当前接收操作
                    int nRead = tcpClient.Client.EndReceive(ar);
                    // A command is exactly 10 bytes: 0x55, the command, byte 2 (not read), start
                    // yy/mm/dd, finish yy/mm/dd, then 0xAA. Received bytes are collected and each
                    // complete 10-byte command is handled; a read of 0 when the peer closes is
                    // handled as a disconnect.
                    if (nRead > 0)
                    {
                        for (int n = 0; n < nRead; n++)
                        {
                            m_Pending.Add(obj.buffer[n]);
                        }
                        // Example: with 3 bytes pending and a 25-byte read, 28 bytes are held; two
                        // commands are handled and 8 bytes wait for the next read.
                        while (m_Pending.Count >= 10)
                        {
                        // The read bytes were already copied out to m_Pending, so overwriting the
                        // first 10 buffer bytes loses nothing before the next BeginReceive.
                        m_Pending.CopyTo(0, obj.buffer, 0, 10);
                        m_Pending.RemoveRange(0, 10);
                        // A block without both markers is dropped as a whole, and framing goes on
                        // with the next 10 bytes.
                        if (obj.buffer[0] == 0x55 && obj.buffer[9] == 0xAA)
                        {
                            switch (obj.buffer[1])
                            {
                                case 0x01://读取设备列表
                                    if (GetDevList != null)
                                    {
                                        GetDevList(this, new ClientEventArgs());
                                    }
                                    break;
                                case 0x02://读取记录
                                    if (GetDevData != null)
                                    {
                                        ClientEventArgs e3 = new ClientEventArgs();
                                        // Each byte is written in decimal without zero padding
                                        // after a literal "20"; a day byte of 32, for example,
                                        // makes Convert.ToDateTime throw, and the event is
                                        // skipped.
                                        string DateStart = System.String.Format("20{0}-{1}-{2}", obj.buffer[3], obj.buffer[4], obj.buffer[5]);
                                        string DateFinish = System.String.Format("20{0}-{1}-{2}", obj.buffer[6], obj.buffer[7], obj.buffer[8]);

                                        // The empty catch swallows both a date that does not parse
                                        // and any exception thrown by a GetDevData handler, so the
                                        // command is dropped without notice.
                                        try
                                        {
                                            e3.DateStart = Convert.ToDateTime(DateStart);
                                            e3.DateFinish = Convert.ToDateTime(DateFinish);
                                            GetDevData(this, e3);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    break;
                                // Parses the dates the same way as command 0x02 and differs only
                                // in the event it raises.
                                case 0x03://读取警报
                                    if (GetDevAlarm != null)
                                    {
                                        ClientEventArgs e4 = new ClientEventArgs();
                                        string DateStart = System.String.Format("20{0}-{1}-{2}", obj.buffer[3], obj.buffer[4], obj.buffer[5]);
                                        string DateFinish = System.String.Format("20{0}-{1}-{2}", obj.buffer[6], obj.buffer[7], obj.buffer[8]);

                                        try
                                        {
                                            e4.DateStart = Convert.ToDateTime(DateStart);
                                            e4.DateFinish = Convert.ToDateTime(DateFinish);
                                            GetDevAlarm(this, e4);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    break;
                            }
                        }
                        }
                        // Receiving is re-armed after every read that returned data. After a
                        // disconnect nothing listens any more.
                        tcpClient.Client.BeginReceive(obj.buffer, 0, StateObject.BufferSize, SocketFlags.None, OnRecevie, obj);
                    }
                    else
                    {
                        // The SocketException path below raises the same text and closes the same
                        // way, so a handler cannot tell a clean close from a socket error by the
                        // message.
                        ClientEventArgs e = new ClientEventArgs();
                        e.Message = "远程服务器已经断开";
                        if (Message != null)
                        {
                            Message(this, e);
                        }
                        m_Socket.Close();
                    }
                }

            }
            catch (SocketException)
            {
                // A SocketException from EndReceive or from starting the next receive is handled
                // like a clean close; any other exception, such as one from a GetDevList handler,
                // leaves the callback.
                ClientEventArgs args = new ClientEventArgs();
                args.Message = "远程服务器已经断开";
                if (Message != null)
                {
                    Message(this, args);
                }
                m_Socket.Close();
            }
        }
#endregion

#region 设备上下线信息的处理
        /// <summary>
        /// 读取设备数据结束标志
        /// </summary>
        public void SendOverData()
        {
            // Uses the same 0x55 and 0xAA framing as incoming commands, with command byte 0x01 and
            // 0xFF in bytes 2 to 8.
            byte[] sendArray=new byte[10]{0x55,0x01,0xff,0xff,0xff,0xff,0xff,0xff,0xff,0xaa};
            m_Socket.Client.Send(sendArray);
        }
#endregion
/// <summary>
/// 发送读取到的设备信息
/// </summary>
/// <param name="Data"></param>
        public void SendDeviceData(System.Collections.Generic.IList<string> Data)
        {
            // Sent as SendData sends a device: one BinaryFormatter object, no length prefix.
            MemoryStream objStream = new MemoryStream();
            // Exceptions from serializing or sending reach the caller, unlike SendDevice and
            // SendData, which turn them into false.
            new BinaryFormatter().Serialize(objStream, Data);
            m_Socket.Client.Send(objStream.ToArray());
        }
#region 上行发送
/// <summary>
/// 向远程服务器发送数据
/// </summary>
/// <param name="Dev"></param>
/// <returns></returns>
        public bool SendDevice(Module.ModuleInfo Dev)
        {
            // Serializes into memory, rewinds, copies the stream into an array of its exact length
            // and sends it in one call; returns true once Send returns and false on any exception.
            try
            {
                byte[] dataArray = new byte[0];
                BinaryFormatter binFormat = new BinaryFormatter();
                MemoryStream objStream = new MemoryStream();
                binFormat.Serialize(objStream, Dev);
                objStream.Seek(0, SeekOrigin.Begin);
                dataArray = new byte[objStream.Length];
                objStream.Read(dataArray, 0, (int)objStream.Length);
                m_Socket.Client.Send(dataArray);
                // The 100 ms pause follows every device, so SendDeviceList over 20 devices takes
                // at least 2 seconds.
                System.Threading.Thread.Sleep(100);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the values in the SortedList's key order. SendDevice already returns false instead
        /// of throwing and its result is ignored here, so a failed device is skipped and the rest
        /// are still sent.
        /// </summary>
        public void SendDeviceList(System.Collections.Generic.SortedList<string, Module.ModuleInfo> Items)
        {
            
            for(int i=0;i<Items.Count;i++)
            {
                try
                {
                    SendDevice(Items.Values[i]);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// 向远程服务器发送数据
        /// </summary>
        /// <param name="Dev"></param>
        /// <returns></returns>
        public bool SendData(Module.ModuleInfo Dev)
        {
            // Same steps as SendDevice without the 100 ms pause, so back-to-back calls put objects
            // on the stream with no gap.
            try
            {
                byte[] dataArray = new byte[0];
                BinaryFormatter binFormat = new BinaryFormatter();
                MemoryStream objStream = new MemoryStream();
                binFormat.Serialize(objStream, Dev);
                objStream.Seek(0, SeekOrigin.Begin);
                dataArray = new byte[objStream.Length];
                objStream.Read(dataArray, 0, (int)objStream.Length);
                m_Socket.Client.Send(dataArray);
                return true;
            }
            catch
            {
                return false;
            }
        }
#endregion
#region 其他
        /// <summary>
        /// Returns TcpClient.Connected, which reflects the last socket operation rather than a live
        /// check; returns false when the access throws, as with a null m_Socket.
        /// </summary>
        public bool Connected
        {
            get
            {
                try
                {
                    return m_Socket.Connected;
                }
                catch
                {
                    return false;
                }
            }
        }
        public void CloseClient()
        {
            try
            {
                if (m_Socket != null)
                {
                    // Disconnect(false) ends the connection without disposing the TcpClient; any
                    // error, such as one from a socket that never connected, is swallowed.
                    m_Socket.Client.Disconnect(false);
                }
            }
            catch
            {
            }
        }
#endregion
    }
}
