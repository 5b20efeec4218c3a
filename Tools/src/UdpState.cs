/*
 * Carries the UdpClient and sender endpoint into Communication's broadcast receive callback; its
 * BufferSize also sizes WriteUdp's reply buffer.
 */
using System.Net.Sockets;
using System.Net;

namespace Tools
{
    public class UdpState
    {
        public UdpClient udpClient = null;
        public IPEndPoint ipEndPoint = null;
        public const int BufferSize = 1024;
        public byte[] buffer = new byte[BufferSize];
        public int counter = 0;
    }
}
