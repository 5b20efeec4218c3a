/*
 * Carries the data for Client's events: Message holds the disconnect text, and DateStart and
 * DateFinish hold the range from record and alarm commands. SQL is only stored and returned;
 * Client never sets it.
 */
using System;
using Module;

namespace Tools
{
    public class ClientEventArgs:EventArgs
    {
        private string m_Sql;
        private string m_ErrorMsg;
        /// <summary>
        /// Keeps DateTime.MinValue when a command does not fill it, as with GetDevList.
        /// </summary>
        private DateTime m_DateStart;
        private DateTime m_DateFinish;
        public string Message
        {
            get
            {
                return m_ErrorMsg;
            }
            set
            {
                m_ErrorMsg = value;
            }
        }
        public DateTime DateStart
        {
            get
            {
                return m_DateStart;
            }
            set
            {
                m_DateStart = value;
            }
        }
        public DateTime DateFinish
        {
            get
            {
                return m_DateFinish;
            }
            set
            {
                m_DateFinish = value;
            }
        }
        public string SQL
        {
            get
            {
                return m_Sql;
            }
            set
            {
                m_Sql = value;
            }
        }
    }
}
