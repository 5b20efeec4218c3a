/*
 * Carries one reading from a piece of equipment: its ID, an availability byte, the read time, up
 * to eight float channel values, a 16-bit status and a password string. A caller either uses the
 * empty constructor and fills the properties one by one, or picks the constructor whose count of
 * float arguments matches its channels. Every filling constructor sets EquiptID, Available,
 * ReadTime, Status and Password, with Status and Password always after the channels. Channels that
 * a constructor does not take keep the float default of 0.
 */
using System;

namespace Models
{
    [Serializable]
    public class CollectedData:MarshalByRefObject
    {
        private String m_equiptID;
        /// <summary>
        /// Exposed through the Availale property; any byte value from 0 to 255 is kept as given.
        /// </summary>
        private byte m_available;
        private System.DateTime m_readTime;
        /// <summary>
        /// m_ch1 to m_ch8 default to 0f, so a channel that was never set reads the same as a
        /// channel that measured exactly 0.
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
        /// Signed 16-bit, range -32768 to 32767. A constant int in that range converts implicitly,
        /// but an int variable must be cast when passed to a constructor.
        /// </summary>
        private Int16 m_status;
        private String m_password;

        /// <summary>
        /// Leaves every field at its default: null strings, 0 for the numbers and channels, and
        /// DateTime.MinValue for the read time.
        /// </summary>
        public CollectedData()
        { }

        /// <summary>
        /// Single-channel form. The overloads differ only in how many floats sit between ReadTime
        /// and Status, so a call with 5 + n arguments binds to the n-channel form; 6 arguments set
        /// CH1 only.
        /// </summary>
        public CollectedData(String EquiptID, byte Available, System.DateTime ReadTime, float CH1, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
            m_available = Available;
            m_readTime = ReadTime;
            m_ch1 = CH1;
            m_status = Status;
            m_password = Password;
        }

        public CollectedData(String EquiptID, byte Available, System.DateTime ReadTime, float CH1, float CH2, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
            m_available = Available;
            m_readTime = ReadTime;
            m_ch1 = CH1;
            m_ch2 = CH2;
            m_status = Status;
            m_password = Password;
        }

        /// <summary>
        /// Three-channel form. For example, a call with 8 arguments lands here, filling CH1 to CH3
        /// while CH4 to CH8 stay 0.
        /// </summary>
        public CollectedData(String EquiptID, byte Available, System.DateTime ReadTime, float CH1, float CH2, float CH3, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
            m_available = Available;
            m_readTime = ReadTime;
            m_ch1 = CH1;
            m_ch2 = CH2;
            m_ch3 = CH3;
            m_status = Status;
            m_password = Password;
        }

        public CollectedData(String EquiptID, byte Available, System.DateTime ReadTime, float CH1, float CH2, float CH3, float CH4, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
            m_available = Available;
            m_readTime = ReadTime;
            m_ch1 = CH1;
            m_ch2 = CH2;
            m_ch3 = CH3;
            m_ch4 = CH4;
            m_status = Status;
            m_password = Password;
        }

        public CollectedData(String EquiptID, byte Available, System.DateTime ReadTime, float CH1, float CH2, float CH3, float CH4, float CH5, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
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

        public CollectedData(String EquiptID, byte Available, System.DateTime ReadTime, float CH1, float CH2, float CH3, float CH4, float CH5, float CH6, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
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

        public CollectedData(String EquiptID, byte Available, System.DateTime ReadTime, float CH1, float CH2, float CH3, float CH4, float CH5, float CH6, float CH7, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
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
        /// Eight-channel form with 13 parameters; it is the only constructor that writes m_ch8.
        /// </summary>
        public CollectedData(String EquiptID, byte Available, System.DateTime ReadTime, float CH1, float CH2, float CH3, float CH4, float CH5, float CH6, float CH7, float CH8, Int16 Status, String Password)
        {
            m_equiptID = EquiptID;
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

        public String Password
        {
            get { return m_password; }
            set { m_password = value; }
        }
    }
}
