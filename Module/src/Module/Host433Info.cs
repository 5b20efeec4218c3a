/*
 * Holds the settings and state of one host reached through a named port at a baud rate. Alongside
 * those it keeps a one-byte address, a status flag, the last update time as text, its HostModel
 * and the list of DriverInfo objects attached to it. Because the class is [Serializable],
 * DriverInfo and HostModel must be serializable for an instance to be written.
 */
using System;
using System.Collections.Generic;
using static Module.DeviceModel;

namespace Module
{
    [Serializable]
    public class Host433Info
    {
        private string m_HostPort;
        public string HostPort
        {
            get { return m_HostPort; }
            set { m_HostPort = value; }
        }
        private int m_Baud;
        public int BaudRate
        {
            get { return m_Baud; }
            set { m_Baud = value; }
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
        /// The list is created for each instance, so Dev is empty rather than null until a setter
        /// replaces it.
        /// </summary>
        IList<DriverInfo> m_Dev = new List<DriverInfo>();
        private String m_UpdateTime;
        public HostModel HostModel
        {
            get { return m_HostModel; }
            set { m_HostModel = value; }
        }
        private HostModel m_HostModel;
    }
}
