/*
 * Holds the settings and state of one host reached at an IP address and port. It keeps the same
 * address, status, update time, HostModel and DriverInfo list as Host433Info, plus a one-byte
 * Vesion value. As a [Serializable] class, it needs DriverInfo and HostModel to be serializable
 * too.
 */
using System;
using System.Collections.Generic;
using static Module.DeviceModel;

namespace Module
{
    [Serializable]
    public class MasterHostInfo
    {
        private string m_MasterHostIP;
        public string MasterHostIP
        {
            get { return m_MasterHostIP; }
            set { m_MasterHostIP = value; }
        }
        private int m_Port;
        public int Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }
        private bool m_Status;
        public bool Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }
        private byte m_Address;

        public byte Address
        {
            get { return m_Address; }
            set { m_Address = value; }
        }
        public string UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }
        public IList<DriverInfo> Dev
        {
            get { return m_Dev; }
            set { m_Dev = value; }
        }
        /// <summary>
        /// The list is created for each instance, so Dev starts as an empty list rather than null.
        /// </summary>
        IList<DriverInfo> m_Dev = new List<DriverInfo>();
        private String m_UpdateTime;
        public HostModel HostModel
        {
            get { return m_HostModel; }
            set { m_HostModel = value; }
        }
        private HostModel m_HostModel;

        /// <summary>
        /// Being a byte, Vesion holds a value from 0 to 255 and is 0 until set.
        /// </summary>
        private byte m_Vesion;

        public byte Vesion
        {
            get { return m_Vesion; }
            set { m_Vesion = value; }
        }
    }
}
