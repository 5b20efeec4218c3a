/*
 * Holds one contact entry: a number, a name, a memo, a selection flag, a counter, and an alarm
 * level kept both as an AlarmLevel object and as a name string. The constructor installs a default
 * level with both values at 0 but leaves the string null. AlarmLevel therefore reads null until
 * one of the two setters runs.
 */
using System;

namespace Module
{
    [Serializable]
    public class AddressBook
    {
        private string m_Number      ;
        private string m_Name        ;
        private string m_Memo        ;

        private bool m_Selected  = false;
        private int  m_Count     = 0    ;

        private string m_AlarmLevel;
        private AlarmLevel m_alarmlevelinfo;

        public AddressBook()
        {
            m_alarmlevelinfo = new AlarmLevel("无", 0, 0);
        }

        public AlarmLevel AlarmLevelInfo
        {
            get { return m_alarmlevelinfo; }
            // Copies LevelName into m_AlarmLevel so the string follows the object; a null value
            // throws NullReferenceException here. Setting AlarmLevel directly does not touch
            // AlarmLevelInfo, so after that the two can disagree.
            set { m_alarmlevelinfo = value; m_AlarmLevel = m_alarmlevelinfo.LevelName; }
        }
        public string AlarmLevel
        {
            get { return m_AlarmLevel; }
            set { m_AlarmLevel = value; }
        }

        public Int32 Count
        {
            get { return m_Count; }
            set { m_Count = value; }
        }
        public bool Selected
        {
            get { return m_Selected; }
            set { m_Selected = value; }
        }

        public string Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public string Memo
        {
            get { return m_Memo; }
            set { m_Memo = value; }
        }
    }
}
