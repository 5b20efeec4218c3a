/*
 * Static helpers for talking to devices over a shared serial port, raw TCP or UDP request and
 * reply, a UDP discovery broadcast, and two native USB libraries. The serial settings pass
 * straight through to one static SerialPort, which the second WritePort overload uses and flags
 * with Waiting while it runs. Udp_Broadcast opens a UDP socket on an ephemeral port when first
 * needed, sends "$identify" to BroadcastAddress on port 1025, and keeps a receive loop on that
 * socket that raises DevicesDetected for replies with more than two comma-separated fields.
 * WriteSocket and WriteUdp open a new connection per call and return the byte count read, or 0 on
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace Tools
{
    public static class Communication
    {
        public delegate void dge_DevicesDetected(Broadcast_info dev);   //接收设备广播发送的信息

        public static event dge_DevicesDetected DevicesDetected;//接收设备广播发送的信息

        /// <summary>
        /// Set while the shared-port WritePort overload runs and cleared on each of its exits; the
        /// SerialPort overload only clears it, and only after reading data. It is a plain static
        /// field with no locking.
        /// </summary>
        public static bool Waiting = false;

        /// <summary>
        /// Opens the shared port with the settings given through the properties, then sets
        /// RtsEnable; SerialPort.Open throws if the port is already open.
        /// </summary>
        public static void Open()
        {
            m_Port.Open();
            m_Port.RtsEnable = true;
        }

        /// <summary>
        /// Only closes the port and resets no settings. SerialPort does not allow PortName to
        /// change while open, so call this before assigning new settings that the next Open
        /// applies.
        /// </summary>
        public static void InitPort()
        {
            if (m_Port.IsOpen) m_Port.Close();
        }

        /// <summary>
        /// Created once when the type loads and shared by every caller; the property setters below
        /// write through to it.
        /// </summary>
        private static SerialPort m_Port = new SerialPort();

        public static int DataBits
        {
            get {return m_Port.DataBits ;}
            set
            {
                m_Port.DataBits = value;
            }
        }

        public static string PortName
        {
            get { return m_Port.PortName; }
            set
            {
                m_Port.PortName = value;
            }
        }

        public static int Baud
        {
            get { return m_Port.BaudRate; }
            set
            {
                m_Port.BaudRate = value;
            }
        }

        public static StopBits StopBits
        {
            get { return m_Port.StopBits; }
            set
            {
                m_Port.StopBits = value;
            }
        }

        public static Handshake Handshake
        {
            get { return m_Port.Handshake; }
            set
            {
                m_Port.Handshake = value;
            }
        }

        public static Parity Parity
        {
            get { return m_Port.Parity; }
            set
            {
                m_Port.Parity = value;
            }
        }

        #region USB手写

        /// <summary>
        /// Plain P/Invoke declarations for usb.dll. Nothing here bounds the buffers: with ref byte
        /// the native code receives a pointer to a single byte, so callers pass the first element
        /// of an array large enough for whatever the library writes.
        /// </summary>
        [DllImport("usb.dll",EntryPoint = "EnumDrivers")]
        public static extern int EnumDrivers (); 
        [DllImport("usb.dll",EntryPoint="GetValue")]  	//设备枚举
        public static extern int  GetValue(out int addr,out int humnid,out int temp);

        [DllImport("usb.dll",EntryPoint ="OpenDrivers" )]  //打开设备
        public static extern int OpenDrivers(int Indx);
        [DllImport("usb.dll",EntryPoint = "GetDataCount")]  //取得读卡记录数
        public static extern int GetDataCount(out int addr);
        [DllImport("usb.dll", EntryPoint = "GetData")]  //取得读卡记录
        public static extern int GetData(int p, ref byte Buff);
        [DllImport("usb.dll", EntryPoint = "GetDataAgain")]  //重新取得读卡记录
        public static extern int  GetDataAgain (int p,ref byte Buff);
      
        [DllImport("usb.dll", EntryPoint = "ClearData")]  //清除读卡记录
        public static extern int ClearData();
      
        [DllImport("usb.dll", EntryPoint = "SetConfigData")]
        public static extern int SetConfigData(ref byte Buff);

        [DllImport("usb.dll", EntryPoint = "GetConfigData")]
        public static extern int GetConfigData(ref byte Buff,ref byte  outBuff);

        #endregion

        #region USB技威

        /// <summary>
        /// Same pattern for gspInterface.dll; WriteToDevice and ReadFromDevice take their input as
        /// an IntPtr, so the caller allocates and frees that memory.
        /// </summary>
        [DllImport("gspInterface.dll" ,EntryPoint = "gspEnumDrivers")]		//设备IO总数
        public static extern int gspEnumDrivers();
        [DllImport("gspInterface.dll", EntryPoint = "gspOpenDrivers")]		//打开设备
        public static extern int gspOpenDrivers(int Indx);
        [DllImport("gspInterface.dll", EntryPoint = "WriteToDevice")]
        public static extern int WriteToDevice(IntPtr Data);
        [DllImport("gspInterface.dll", EntryPoint = "ReadFromDevice")]		//读取配置
        public static extern int ReadFromDevice(IntPtr Data,ref byte OutData);

        #endregion

        private const string BROADCAST_CMD = "$identify";       //广播命令
        private static UdpClient udp_Broadcast = null;          //广播连接器
        private static UdpClient udpBroadCastRecive = null;     //广播连接器
        private static UdpState udpBCState = null;
        /// <summary>
        /// Used only to build endpoints: the broadcast goes to this port, while the sending socket
        /// binds an ephemeral port of its own.
        /// </summary>
        private static int listenPort = 1025;                   //固定死监听端口
        /// <summary>
        /// Destination of the $identify broadcast. The program sets it from Config.BroadcastAddress,
        /// whose default is this same value.
        /// </summary>
        public static string BroadcastAddress = "255.255.255.255";   //广播地址
        /// <summary>
        /// Starting value of the endpoint passed by ref to EndReceive, which overwrites it with
        /// each reply's sender.
        /// </summary>
        private static IPEndPoint ipEndPoint = null;
        private static IPEndPoint  remoteEP = null;

        #region 广播查询设备
       
        /// <summary>
        /// Initializes the socket on first use, and again after StopBroadCast has set it to null.
        /// Each call sends one datagram; replies arrive later through DevicesDetected, not as a
        /// return value. IPAddress.Parse throws on a malformed BroadcastAddress.
        /// </summary>
        public static void Udp_Broadcast()
        {
            if (udp_Broadcast == null)
            {
                InitBroadCast();
            }
            IPEndPoint rpoint = new IPEndPoint(IPAddress.Parse(BroadcastAddress), listenPort);
            // Encoding.Default gives one byte per character for this ASCII command.
            byte[] VtBuf = Encoding.Default.GetBytes(BROADCAST_CMD);
            udp_Broadcast.Send(VtBuf, VtBuf.Length, rpoint);
        }

        /// <summary>
        /// 广播前初始化连接对象
        /// </summary>
        private static void InitBroadCast()
        {
            try
            {
                ipEndPoint = new IPEndPoint(IPAddress.Any, listenPort);
                // Bound to port 0 so the system picks a free port; receiving starts on this same
                // client right away, so only datagrams sent to that port are seen.
                udp_Broadcast = new UdpClient(new IPEndPoint(IPAddress.Any,0));
                udpBCState = new UdpState();
                udpBCState.udpClient = udp_Broadcast;
                udpBCState.ipEndPoint = ipEndPoint;
                udp_Broadcast.BeginReceive(new AsyncCallback(BroadCastReceiveCallback), udpBCState);
            }
            catch (Exception ee)
            {
                // Rethrown as a plain Exception that carries only the message.
                throw new Exception(ee.Message);
            }
        }


        /// <summary>
        /// 断开广播
        /// </summary>
        public static void StopBroadCast()
        {
            try
            {
                // Setting the field to null lets the next Udp_Broadcast build a new socket.
                // Closing ends the pending receive; its callback then throws in EndReceive, which
                // is caught, and the loop stops.
                if (udp_Broadcast != null)
                {
                    udp_Broadcast.Client.Shutdown(SocketShutdown.Both);
                    udp_Broadcast.Close();
                    udp_Broadcast = null;
                }
            }
            catch(Exception ee)
            {
               throw new Exception(ee.Message);
            }
        }


        /// <summary>
        /// Passes each received datagram to OnDevicesDetected and starts a new receive on
        /// udp_Broadcast. Any exception, from EndReceive, an event handler or a null udp_Broadcast,
        /// ends the loop without notice.
        /// </summary>
        private static void BroadCastReceiveCallback(IAsyncResult iar)
        {
            try
            {
                udpBCState = iar.AsyncState as UdpState;
                if (iar.IsCompleted)
                {
                    byte[] receiveBytes = udpBCState.udpClient.EndReceive(iar, ref udpBCState.ipEndPoint);
                    OnDevicesDetected(receiveBytes);
                }
                udp_Broadcast.BeginReceive(new AsyncCallback(BroadCastReceiveCallback), udpBCState);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 处理广播应答
        /// </summary>
        /// <param name="data"></param>
        private static void OnDevicesDetected(byte[] data)
        {
            if (DevicesDetected != null)
            {
                // Example: a reply "A,B,C" gives ip A and mac B. "A,B" is ignored because more
                // than two fields are required, and fields after the second are never read.
                string str = Encoding.ASCII.GetString(data);
                
                string[] ss = str.Split(',');
                if (ss.Length > 2)
                {
                    Broadcast_info bi = new Broadcast_info();
                    bi.ip = ss[0];
                    bi.mac = ss[1];
                    DevicesDetected(bi);
                }
            }
        }

        #endregion

       
        #region ****************写端口********************

        /// <summary>
        /// 写网口
        /// </summary>
        /// <param name="ip">ip地址</param>
        /// <param name="port">端口地址</param>
        /// <param name="WriteBuff">将写入的buff</param>
        /// <param name="ReadBuff">将读取的buff</param>
        /// <param name="Count">读取的字节数</param>
        /// <param name="OutTime">超时时间 毫秒</param>
        /// <returns></returns>
        public static int WriteSocket (string ip, int port, byte[]WriteBuff ,ref byte[] ReadBuff, int Count, int OutTime)
        {
            // Opens a new TCP connection per call, sends the whole buffer, then makes one Receive
            // of at most Count bytes, so a reply split across segments can come back short.
            // OutTime is in milliseconds for both send and receive. ReadBuff must already hold at
            // least Count bytes. Returns the byte count, or 0 on timeout or any exception.
            try
            {
                int readBytes;
                TcpClient tcpClient = new TcpClient();

                tcpClient.SendTimeout = OutTime;
                tcpClient.ReceiveTimeout = OutTime;
                tcpClient.Connect(ip,port);
                if (!tcpClient.Connected)
                {
                    return 0;
                }
                tcpClient.Client.Send(WriteBuff);

                readBytes = tcpClient.Client.Receive(ReadBuff, Count, SocketFlags.None);
                tcpClient.Close();
                tcpClient = null;
                return readBytes;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 写UDP端口
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="WriteBuff"></param>
        /// <param name="ReadBuff"></param>
        /// <param name="SendBytes">发送字节数</param>
        /// <param name="Count">接收字节数</param>
        /// <param name="OutTime"></param>
        /// <returns></returns>
        public static int WriteUdp(string ip, int port, byte[] WriteBuff, ref byte[] ReadBuff, int SendBytes,int Count, int OutTime)
        {
            // Sends SendBytes bytes, then polls every 100 ms until Count bytes have arrived or
            // OutTime milliseconds have passed, appending each datagram to a new 1024-byte
            // ReadBuff that replaces the caller's array. Example: OutTime 500 allows five polls;
            // with Count 20 and a single 12-byte reply, it returns 12. A reply that would run past
            // 1024 bytes throws, and the method returns 0.
            int readBytes = 0,TimeCount=0;
            byte[] VtData ;
          
            // Receive overwrites this with the sender. The socket is connected to ip:port, so it
            // accepts datagrams only from that peer.
            IPEndPoint RmPoint = new IPEndPoint(new IPAddress(0), port);
            UdpClient client = null;
            try
            {
                //初始化接收区

                ReadBuff = new byte[UdpState.BufferSize];
                
                client = new UdpClient();
                client.Client.ReceiveBufferSize = UdpState.BufferSize;
                client.Connect(ip, port);
                client.Send(WriteBuff, SendBytes);
              
                while (readBytes < Count && TimeCount < OutTime)
                {
                    Thread.Sleep(100);
                    if(client.Available >0) //有数据到达
                    {
                        VtData = client.Receive(ref RmPoint);
                        VtData.CopyTo(ReadBuff,readBytes);
                        readBytes += VtData.Length;
                    }
                    TimeCount += 100;
                }
                return readBytes;
            }
            catch
            {
                return 0;
            }
            finally
            {
                // Runs on every path, including both returns.
                if (client != null) client.Close();
            }
        }
        #endregion

        #region******************写串口 ******************
        /// <summary>
        /// 写串口
        /// </summary>
        /// <param name="m_sp">串口</param>
        /// <param name="WreteBuff">要写入的buff</param>
        /// <param name="OutTime">超时时间，五秒?</param>
        /// <returns>读取到的字节数</returns>
        public static int WritePort(SerialPort m_sp, byte[] WreteBuff, ref byte[] ReadBuff, int sendCount, int Count, int OutTime)
        {
            // Works on a caller's SerialPort, opening it if needed and leaving it open. Clears
            // both buffers, writes sendCount bytes, then polls BytesToRead every 2 ms until Count
            // bytes are waiting or the poll count passes OutTime. OutTime therefore counts polls,
            // not milliseconds: 500 means about 502 polls of at least 2 ms each.
            int readBytes = 0;
            int TimeCount = 0;


            try
            {
                if (!m_sp.IsOpen) m_sp.Open();

                // Locking on the port object keeps callers that share this SerialPort from mixing
                // their exchanges.
                lock (m_sp)
                {
                    m_sp.DiscardOutBuffer();
                    m_sp.DiscardInBuffer();
                    m_sp.WriteTimeout = 1000;
                    m_sp.ReadTimeout = 1000;
                    m_sp.Write(WreteBuff, 0, sendCount);
                    while (readBytes < Count)
                    {
                        Thread.Sleep(2);

                        readBytes = m_sp.BytesToRead; //已读取的字节数

                        if (TimeCount++ > OutTime || readBytes >= Count)
                        {
                            break;
                        }
                    }
                    //已经读到数据，开始读取数据
                    if (readBytes > 0)
                    {
                        // Everything waiting is read, which can be more than Count; ReadBuff is
                        // replaced with an array of exactly that length.
                        ReadBuff = new byte[readBytes];
                        m_sp.Read(ReadBuff, 0, readBytes);
                        Waiting = false;
                        return readBytes;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Same exchange on the shared static port; this overload sets Waiting first and clears it
        /// on every exit, including the catch.
        /// </summary>
        public static int WritePort(byte[] WreteBuff, ref byte[] ReadBuff, int sendCount, int Count, int OutTime)
        {
            int readBytes = 0;
            int TimeCount = 0;


            try
            {
                Waiting = true;
                if (!m_Port.IsOpen) m_Port.Open();

                lock (m_Port)
                {
                    m_Port.DiscardOutBuffer();
                    m_Port.DiscardInBuffer();
                    m_Port.WriteTimeout = 1000;
                    m_Port.ReadTimeout = 1000;
                    m_Port.Write(WreteBuff, 0, sendCount);
                    while(readBytes<Count)
                    {
                        Thread.Sleep(2);

                        readBytes = m_Port.BytesToRead; //已读取的字节数

                        if (TimeCount++ > OutTime || readBytes >= Count)
                        {
                            break;
                        }
                    }
                    //已经读到数据，开始读取数据
                    if (readBytes > 0)
                    {
                        ReadBuff = new byte[readBytes];
                        m_Port.Read(ReadBuff, 0, readBytes);
                        Waiting = false;
                        return readBytes;
                    }
                    else
                    {
                        Waiting = false;
                        
                        return 0;
                    }
                }
            }
            catch (Exception)
            {
                
                Waiting = false;
                return 0;
            }
        }

        #endregion
    }
}
