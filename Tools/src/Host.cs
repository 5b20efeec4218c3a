/*
 * Downloads a record file from a device over TCP into a memory stream and sends it delete and stop
 * commands. Start connects, reads the file size from an 11-byte reply, then requests the data and
 * reads it in a blocking loop until the expected length arrives or the peer stops sending. It
 * reports progress through DownloadProgress and the result through Complete. OnReceive is a
 * callback-driven receive path that adds to a state object's stream and refills CheckCnt on each
 * chunk. tmrCheckTimeOut_Tick counts CheckCnt down and judges the download once data stops
 * arriving. Shared state is client, mStream, FileSize, DownSize and CheckCnt.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Data;
using System.Drawing;
using System.Threading;

using System.Windows.Forms;

namespace Tools
{
    public class Host
    {
        /// <summary>
        /// The flag passed to Complete is 0 for success, 1 when the device reports a zero size, 2
        /// when Start hits an exception, and 3 when the received total falls short.
        /// </summary>
        public delegate void degComplete(int flag,string msg);
        public event degComplete Complete;

        /// <summary>
        /// Arguments are the bytes received so far and the expected total.
        /// </summary>
        public delegate void degDownloadProgress(uint val,uint total);
        public event degDownloadProgress DownloadProgress;

        private ManualResetEvent DownLoadDone = null;

        private TcpClient client;
        private System.Windows.Forms.Timer tmrCheckTimeOut;
        private MemoryStream mStream;
        private string hostIP;
        private int hostPort;
        /// <summary>
        /// FileSize is set by Start and DownSize by OnReceive; the timer tick compares the two.
        /// </summary>
        private uint FileSize;
        private uint DownSize;
        private string[] DataBuff = null;
        /// <summary>
        /// Countdown refilled to 5 by each chunk OnReceive gets; reaching zero triggers the timer's
        /// verdict.
        /// </summary>
        private int CheckCnt = 5;
        private byte[] GetRecordSizeCMD = { 0x55, 0x84, 0x00, 0x00, 0x00, 0x00, 0xfc, 0x00 };//获取记录文件大小
        private byte[] GetRecordDataCMD = { 0x55, 0x83, 0x00, 0x00, 0x00, 0x00, 0x49, 0xc0 };//下传记录命令
        /// <summary>
        /// Only stores the endpoint; no connection is made until Start, Delete or Stop runs.
        /// </summary>
        public Host(string ip, int port)
        {
            hostIP = ip;
            hostPort = port;
            mStream = new MemoryStream();        
        }
        /// <summary>
        /// Start replaces mStream when it begins a download, so a reference taken earlier points to
        /// the previous stream.
        /// </summary>
        public MemoryStream GetStream
        {
            get { return mStream; }
        }
        private void tmrCheckTimeOut_Tick(object sender, EventArgs e)
        {
            if (CheckCnt > 0)
            {
                // With CheckCnt at 5, the fifth tick without data brings it to 0 and runs the
                // check below; later ticks do nothing until OnReceive refills it.
                if (--CheckCnt > 0) { }
                else
                {
                    // A shortfall of up to 10 KB is accepted: for FileSize 50000, any DownSize
                    // from 39760 counts as success.
                    if (DownSize >= FileSize - 10 * 1024)
                    {
                        if (Complete != null) Complete(0, "下载成功");
                    }
                    else
                    {
                        if (Complete != null) Complete(3, "下载失败");
                    }
                }
                
            }

        }
        /// <summary>
        /// Returns true only when the device answers with exactly 8 bytes and byte 3 of the reply
        /// is 0x01; any exception gives false after writing its message to the console.
        /// </summary>
        public bool Delete()
        {
            bool bRE = false;
            try
            {
                uint Size = 0;
                byte[] buff = new byte[1000];
                byte[] DelCMD = { 0x55, 0x81, 0x00, 0x00, 0x00, 0x00, 0x30, 0x00 };
                char[] splits = new char[] { (char)':' };
                System.Threading.Thread.Sleep(1000);
                // Reuses the connection left by Start if it is still up; otherwise it opens a new
                // one.
                if (client == null || !client.Connected) client = new TcpClient();
                if (!client.Connected) client.Connect(hostIP, hostPort);
           
                // The command is sent four times, 50 ms apart, followed by a 500 ms wait before
                // the single reply is read.
                client.Client.Send(DelCMD);
                System.Threading.Thread.Sleep(50);
                client.Client.Send(DelCMD);
                System.Threading.Thread.Sleep(50);
                client.Client.Send(DelCMD);
                System.Threading.Thread.Sleep(50);
                client.Client.Send(DelCMD);
                System.Threading.Thread.Sleep(500);
                Size = (uint)client.Client.Receive( buff);
                if (Size == 8)
                {
                    if (buff[3] == 0x01) bRE = true;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                bRE = false;
            }
            return bRE;
        }
        /// <summary>
        /// Uses its own short-lived connection, separate from client, with a 1 s receive timeout;
        /// all exceptions are swallowed.
        /// </summary>
        public void Stop()
        {
            string[] STR = new string[3];
            byte[] RecBuffer = new byte[512];
            try
            {
                
                uint Size = 0;
                ulong Progress, TotalSize;
                byte[] buff = new byte[1000];
                byte[] StopMessage = { 0x55, 0x85, 0x00, 0x00, 0x00, 0x00, 0xc1, 0xc0 };//停录命令
                TcpClient hostClient = new TcpClient();
                hostClient.ReceiveTimeout = 1000;
                hostClient.Connect(hostIP, hostPort);
                if (hostClient.Connected)
                {
                    hostClient.Client.Send(StopMessage);
                    Size = (uint)hostClient.Client.Receive( buff);
                    if (Size == 8)
                    {
                    }
                }
            }
            catch
            {

            }
 
        }
        /// <summary>
        /// Blocks the caller for the whole transfer. Returns true when the stream reaches FileSize,
        /// or comes within 10 KB of it when the transfer ends early.
        /// </summary>
        public bool Start()
        {
            bool bRE = false;        
            bool bDownloading = false;
            byte[] buff = new byte[1024*10];

            try
            {
                
                client = new TcpClient();
                // A 1 s timeout makes Receive throw after one second of silence, which sends
                // control to the catch block.
                client.ReceiveTimeout = 1000;
                client.SendTimeout = 1000;
               
                client.Connect(hostIP, hostPort);
                if (client.Connected)
                {
                    client.Client.Send(GetRecordSizeCMD);
                    int Size = client.Client.Receive(buff);
                    // A reply of any other length leaves FileSize at its previous value.
                    if (Size == 11)
                    {
                        // Bytes 3 to 6 are read big-endian (00 01 00 00 gives 65536); bytes 7 to
                        // 10 are then OR-ed over the same bit positions.
                        FileSize = (uint)buff[3] << 24;
                        FileSize |= (uint)buff[4] << 16;
                        FileSize |= (uint)buff[5] << 8;
                        FileSize |= (uint)buff[6];

                        FileSize |= (uint)buff[7] << 24;
                        FileSize |= (uint)buff[8] << 16;
                        FileSize |= (uint)buff[9] << 8;
                        FileSize |= (uint)buff[10];

                    }
                    if (FileSize != 0)
                    {
                        mStream = new MemoryStream();
                        bDownloading = true;
                        client.Client.Send(GetRecordDataCMD);
                        client.ReceiveTimeout = 1000;

                        while (true)
                        {
                            // Reads up to 10 KB per call; a return of 0 means the device closed
                            // the connection.
                            Size = client.Client.Receive(buff);
                            if (Size > 0) mStream.Write(buff, 0, Size);
                            else
                            {
                                if (mStream.Length >= (FileSize - 1024 * 10))
                                {
                                    bRE = true;
                                }
                                break;
                            }
                            // Progress is reported only while the file is still incomplete, so the
                            // final chunk raises no progress event.
                            if (mStream.Length >= FileSize)
                            {
                                bRE = true;
                                break;

                            }
                            else
                            {
                                if (DownloadProgress != null) DownloadProgress((uint)mStream.Length, (uint)FileSize);
                            }
                        }
                    }
                    else
                    {
                        if (Complete != null) Complete(1, "未找到相应记录文件");
                    }
                }
            }
            catch
            {
                // A timeout near the end still counts as success for the return value, but
                // Complete is raised with flag 2 either way.
                if (bDownloading && mStream.Length >= (FileSize - 1024 * 10))
                {
                    bRE = true;
                }
                if (Complete != null) Complete(2, "连接主机失败");
            }
            
            return bRE;
        }

        /// <summary>
        /// Callback for an asynchronous receive. Each chunk is appended to the state object's
        /// stream and its running total, and the progress event is raised. The receive is then
        /// re-armed unless the transfer looks finished.
        /// </summary>
        private void OnReceive(IAsyncResult ar)
        {
            //从对象中取出信息    
            StateObject stateobject = (StateObject)ar.AsyncState;
            Socket socket = stateobject.workSocket;

            //判断socket当前是否可用（收到信息后再次检测当前socket对象是否可用）    

            if (socket.Connected)
            {
                try
                {
                    //捕捉异常    接收数据信息    
                    //将收到的数据进行保存
                    int recByteLength = socket.EndReceive(ar);
                    if (recByteLength > 0)
                    {
                        // Refills the countdown so the timer sees the download as still alive.
                        CheckCnt = 5;
                        stateobject.DownSize += (uint)recByteLength;
                        stateobject.objStreamWrite.Write(stateobject.buffer, 0, recByteLength);

                        DownSize = (uint)stateobject.DownSize;   //已经下传的数量 (收到的字节数)
                        //当前进度=接受到的字节数/文件总长度  显示下载进度

                        if (DownloadProgress != null) DownloadProgress(DownSize, (uint)stateobject.AllSize);

                        // A chunk shorter than 512 bytes is taken as the last one.
                        if (recByteLength < 512)
                        {
                            if (Complete != null)
                            {//全部数据下传完
                                //下传完成，工作线程结束 并写入文件
                                DownLoadDone.Reset();
                                Complete(0, "下载成功1");
                                // The accumulated bytes are decoded with the system default
                                // encoding and split into lines on CRLF, dropping empty lines;
                                // this happens only when Complete has a subscriber.
                                DataBuff = Encoding.Default.GetString(stateobject.objStreamWrite.GetBuffer()).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                tmrCheckTimeOut.Stop();
                            }
                        }
                        else if (stateobject.DownSize >= stateobject.AllSize)
                        {//全部数据下传完
                            if (Complete != null)
                            {
                                //下传完成，工作线程结束 并写入文件
                                DownLoadDone.Reset();
                                Complete(0, "下载成功2");
                                DataBuff = Encoding.Default.GetString(stateobject.objStreamWrite.GetBuffer()).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                tmrCheckTimeOut.Stop();
                            }

                        }
                        else
                        {//未下传完，继续接收
                            // Arms the next receive with this same method as the callback, so the
                            // chain continues until an end condition is met.
                            socket.BeginReceive(stateobject.buffer, 0, 1024 * 100, SocketFlags.None, new AsyncCallback(OnReceive), stateobject);

                        }
                    }
                    else
                    {
                        tmrCheckTimeOut.Stop();

                        // Once the peer closes, a shortfall of up to 1024 bytes still counts as
                        // success.
                        if (stateobject.DownSize >= (stateobject.AllSize - 1024))
                        {//全部数据下传完                        
                            //下传完成，工作线程结束 并写入文件
                            if (Complete != null)
                            {
                                DownLoadDone.Reset(); Complete(0, "下载成功3");
                            }                          
                        }
                        else
                        {
                            if (Complete != null)
                            {
                                DownLoadDone.Reset();
                                Complete(3, "下载失败4");
                            }                            
                        }
                    }
                     
                }
                catch
                {
                    // Any exception while receiving closes the connection held by the state
                    // object.
                    stateobject.tcpClient.Close();
                }
            }
            else
            {
               
            }
        }
        public void Abort()
        {

        }

    }

}
