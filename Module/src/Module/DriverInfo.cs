/*
 * Holds one device's state in a serializable record: a one-byte address, a selection flag, a
 * status string and the latest temperature and humidity values.
 */
using System;

namespace Module
{
    [Serializable]
    public class DriverInfo
    {
        private byte m_Addr;
        private bool m_Sel;
        private string m_Status;

        /// <summary>
        /// These are public fields rather than properties, and both start at 0.
        /// </summary>
        public float TempValue;
        public float HumiValue;
        
        /// <summary>
        /// Being a byte, the address is limited to 0–255.
        /// </summary>
        public byte  Address
        {
            get { return m_Addr; }
            set { m_Addr = value; }
        }
        public bool Selected
        {
            get { return m_Sel; }
            set { m_Sel = value; }
        }
        public string Status
        {
            set { m_Status = value; }
            get { return m_Status; }
        }
    }
}
