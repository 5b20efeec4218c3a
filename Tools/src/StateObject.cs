/*
 * Per-connection state handed to an asynchronous receive; Client uses only tcpClient and buffer,
 * and BufferSize also caps each BeginReceive.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.IO;

namespace Tools
{
    public class StateObject
    {
        public const int BufferSize = 102400;
        public Socket workSocket = null;
        public byte[] buffer = new byte[BufferSize];
        public StringBuilder sb = new StringBuilder();
        public TcpClient tcpClient = null;
        public DateTime ConnectTime;
        public ulong AllSize;
        public ulong DownSize;
        public string SelIndex;
        public string FileName;
        public FileStream FS = null;
        public MemoryStream objStreamWrite = null;
        
        /// <summary>
        /// Casts the argument to TcpClient; any other type throws InvalidCastException.
        /// </summary>
        public StateObject(Object obj)
        {
            tcpClient = (TcpClient)obj;
        }
    }
}
