/*
 * Records one login session for a user: an Item number, the client IP as text, login and quit
 * times, an online flag and the UserID.
 */
using System;

namespace Models
{
    [Serializable]
    public class Login : MarshalByRefObject
    {
        private long m_item;
        /// <summary>
        /// Plain string with no format check, so any text is accepted.
        /// </summary>
        private String m_userIP;
        private System.DateTime m_loginTime;
        /// <summary>
        /// Reads DateTime.MinValue until assigned.
        /// </summary>
        private System.DateTime m_quitTime;
        /// <summary>
        /// Defaults to false. Nothing here keeps it consistent with QuitTime.
        /// </summary>
        private bool m_onlineStatus;
        private long m_userID;

        public long Item
        {
            get { return m_item; }
            set { m_item = value; }
        }

        public String UserIP
        {
            get { return m_userIP; }
            set { m_userIP = value; }
        }

        public DateTime LoginTime
        {
            get { return m_loginTime; }
            set { m_loginTime = value; }
        }

        public DateTime QuitTime
        {
            get { return m_quitTime; }
            set { m_quitTime = value; }
        }

        public bool OnlineStatus
        {
            get { return m_onlineStatus; }
            set { m_onlineStatus = value; }
        }
        public long UserID
        {
            get { return m_userID; }
            set { m_userID = value; }
        }
    }
}
