/*
 * Holds one stored reading row: a long Item number, equipment ID and name, an availability byte,
 * the read time, eight float channels, a 16-bit status and the owning UserID. It declares no
 * constructor, so only the implicit parameterless one exists and every value arrives through a
 * property setter. Unlike RealTimeData, it carries no password.
 */
using System;

namespace Models
{
    [Serializable]
    public class HistoryData:MarshalByRefObject
    {
        /// <summary>
        /// Long row number; it reads 0 until assigned.
        /// </summary>
        private long m_item;
        private String m_equiptID;
        private String m_equiptName;
        private byte m_available;
        private System.DateTime m_readTime;
        /// <summary>
        /// Channels that are never assigned stay 0f, so an unset channel and a reading of 0 look
        /// the same.
        /// </summary>
        private float m_ch1;
        private float m_ch2;
        private float m_ch3;
        private float m_ch4;
        private float m_ch5;
        private float m_ch6;
        private float m_ch7;
        private float m_ch8;
        private Int16 m_status;
        /// <summary>
        /// A long, the same type as Client.UserID and Login.UserID. Nothing here checks that such a
        /// user exists.
        /// </summary>
        private long m_userID;

        public long Item
        {
            get { return m_item; }
            set { m_item = value; }
        }

        public String EquiptID
        {
            get { return m_equiptID; }
            set { m_equiptID = value; }
        }

        public String EquiptName
        {
            get { return m_equiptName; }
            set { m_equiptName = value; }
        }

        /// <summary>
        /// Backed by m_available; it holds any byte from 0 to 255.
        /// </summary>
        public byte Availale
        {
            get { return m_available; }
            set { m_available = value; }
        }

        public System.DateTime ReadTime
        {
            get { return m_readTime; }
            set { m_readTime = value; }
        }

        public float CH1
        {
            get { return m_ch1; }
            set { m_ch1 = value; }
        }

        public float CH2
        {
            get { return m_ch2; }
            set { m_ch2 = value; }
        }

        public float CH3
        {
            get { return m_ch3; }
            set { m_ch3 = value; }
        }

        public float CH4
        {
            get { return m_ch4; }
            set { m_ch4 = value; }
        }

        public float CH5
        {
            get { return m_ch5; }
            set { m_ch5 = value; }
        }

        public float CH6
        {
            get { return m_ch6; }
            set { m_ch6 = value; }
        }

        public float CH7
        {
            get { return m_ch7; }
            set { m_ch7 = value; }
        }

        public float CH8
        {
            get { return m_ch8; }
            set { m_ch8 = value; }
        }

        public Int16 Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        public long UserID
        {
            get { return m_userID; }
            set { m_userID = value; }
        }
    }
}
