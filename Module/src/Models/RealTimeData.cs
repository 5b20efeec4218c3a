/*
 * Carries the latest reading for one piece of equipment, like CollectedData but also with the
 * equipment name, an owning UserID and a password. Each filling constructor takes ID, name,
 * availability byte, read time, one to eight float channels, a 16-bit status and the password, in
 * that order. None of them sets UserID, which stays 0 until its property is assigned. The empty
 * constructor leaves everything at defaults, and channels a constructor does not take remain 0f.
 */
using System;

namespace Models
{
    [Serializable]
    public class RealTimeData:MarshalByRefObject
    {
        private String m_equiptID;
        private String m_equiptName;
        /// <summary>
        /// Exposed as Availale; it holds any byte from 0 to 255.
        /// </summary>
        private byte m_available;
        private System.DateTime m_readTime;
        /// <summary>
        /// Channel fields default to 0f, so to a reader an unset channel and a channel reading 0
        /// look the same.
        /// </summary>
        private float m_ch1;
        private float m_ch2;
        private float m_ch3;
        private float m_ch4;
        private float m_ch5;
        private float m_ch6;
        private float m_ch7;
        private float m_ch8;
        /// <summary>
        /// Int16: a constant int in range converts implicitly, but an int variable needs an
        /// explicit cast.
        /// </summary>
        private Int16 m_status;
        /// <summary>
        /// Filled only through the UserID setter; no constructor writes it.
        /// </summary>
        private long m_userID;
        private String m_password;

        /// <summary>
        /// Leaves everything at its default: null strings, 0 for the numbers, DateTime.MinValue for
        /// the read time and UserID 0.
        /// </summary>
        public RealTimeData()
        { }

        /// <summary>
        /// One-channel form with 7 parameters. Each further overload adds one float before Status,
        /// so 6 + n arguments select the n-channel form.
        /// </summary>
        public RealTimeData(String EquiptID, String EquiptName, byte Available, System.DateTime ReadTime, float CH1, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
            m_equiptName = EquiptName;
            m_available = Available;
            m_readTime = ReadTime;
            m_ch1 = CH1;
            m_status = Status;
            m_password = Password;
        }

        public RealTimeData(String EquiptID, String EquiptName, byte Available, System.DateTime ReadTime, float CH1, float CH2, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
            m_equiptName = EquiptName;
            m_available = Available;
            m_readTime = ReadTime;
            m_ch1 = CH1;
            m_ch2 = CH2;
            m_status = Status;
            m_password = Password;
        }

        public RealTimeData(String EquiptID, String EquiptName, byte Available, System.DateTime ReadTime, float CH1, float CH2, float CH3, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
            m_equiptName = EquiptName;
            m_available = Available;
            m_readTime = ReadTime;
            m_ch1 = CH1;
            m_ch2 = CH2;
            m_ch3 = CH3;
            m_status = Status;
            m_password = Password;
        }

        /// <summary>
        /// Four-channel form. A call with 10 arguments lands here, filling CH1 to CH4 and leaving
        /// CH5 to CH8 at 0.
        /// </summary>
        public RealTimeData(String EquiptID, String EquiptName, byte Available, System.DateTime ReadTime, float CH1, float CH2, float CH3, float CH4, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
            m_equiptName = EquiptName;
            m_available = Available;
            m_readTime = ReadTime;
            m_ch1 = CH1;
            m_ch2 = CH2;
            m_ch3 = CH3;
            m_ch4 = CH4;
            m_status = Status;
            m_password = Password;
        }

        public RealTimeData(String EquiptID, String EquiptName, byte Available, System.DateTime ReadTime, float CH1, float CH2, float CH3, float CH4, float CH5, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
            m_equiptName = EquiptName;
            m_available = Available;
            m_readTime = ReadTime;
            m_ch1 = CH1;
            m_ch2 = CH2;
            m_ch3 = CH3;
            m_ch4 = CH4;
            m_ch5 = CH5;
            m_status = Status;
            m_password = Password;
        }

        public RealTimeData(String EquiptID, String EquiptName, byte Available, System.DateTime ReadTime, float CH1, float CH2, float CH3, float CH4, float CH5, float CH6, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
            m_equiptName = EquiptName;
            m_available = Available;
            m_readTime = ReadTime;
            m_ch1 = CH1;
            m_ch2 = CH2;
            m_ch3 = CH3;
            m_ch4 = CH4;
            m_ch5 = CH5;
            m_ch6 = CH6;
            m_status = Status;
            m_password = Password;
        }

        public RealTimeData(String EquiptID, String EquiptName, byte Available, System.DateTime ReadTime, float CH1, float CH2, float CH3, float CH4, float CH5, float CH6, float CH7, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
            m_equiptName = EquiptName;
            m_available = Available;
            m_readTime = ReadTime;
            m_ch1 = CH1;
            m_ch2 = CH2;
            m_ch3 = CH3;
            m_ch4 = CH4;
            m_ch5 = CH5;
            m_ch6 = CH6;
            m_ch7 = CH7;
            m_status = Status;
            m_password = Password;
        }

        /// <summary>
        /// Eight-channel form with 14 parameters; it is the only constructor that writes m_ch8.
        /// </summary>
        public RealTimeData(String EquiptID, String EquiptName, byte Available, System.DateTime ReadTime, float CH1, float CH2, float CH3, float CH4, float CH5, float CH6, float CH7, float CH8, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
            m_equiptName = EquiptName;
            m_available = Available;
            m_readTime = ReadTime;
            m_ch1 = CH1;
            m_ch2 = CH2;
            m_ch3 = CH3;
            m_ch4 = CH4;
            m_ch5 = CH5;
            m_ch6 = CH6;
            m_ch7 = CH7;
            m_ch8 = CH8;
            m_status = Status;
            m_password = Password;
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
        /// Reads and writes m_available, the same field the constructor parameter Available fills.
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

        public String Password
        {
            get { return m_password; }
            set { m_password = value; }
        }
    }
}
