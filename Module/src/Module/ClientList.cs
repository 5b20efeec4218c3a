/*
 * Bundles one connected Socket with its link time and a new, empty ClientInfo. Ready stays false
 * and UpdateTime stays DateTime.MinValue until a caller sets them.
 */
using System;
using System.Net.Sockets;

namespace Module
{
    public class ClientList
    {
        public ClientInfo Clients;
        public bool Ready;
        public DateTime UpdateTime;
        public Socket Sock;
        public DateTime LinkTime;

        public ClientList(Socket sock, DateTime time)
        {
            Sock = sock;
            LinkTime = time;
            Clients = new ClientInfo();
        }
    }
}
