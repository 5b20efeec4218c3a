/*
 * Holds license data as plain stored values: system and computer identifiers, user and company
 * names, an authorization type and two dates. It is [Serializable] and does no checking, so any
 * consistency between these values rests on whoever fills them in.
 */
using System;

namespace Module
{
    [Serializable]
    public class LicenseInfo
    {
        public string SysID
        {
            get { return m_SysID; }
            set { m_SysID = value; }
        }

        public DateTime SysDate
        {
            get { return m_SysDate; }
            set { m_SysDate = value; }
        }

        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        public string Company
        {
            get { return m_Company; }
            set { m_Company = value; }
        }

        public string AuthorizedType
        {
            get { return m_AuthorizedType; }
            set { m_AuthorizedType = value; }
        }

        public DateTime Date
        {
            get { return m_Date; }
            set { m_Date = value; }
        }

        public string ComputerID
        {
            get { return m_ComputerID; }
            set { m_ComputerID = value; }
        }
        #region 字段声明
        string m_UserName;
        string m_Company;
        string m_AuthorizedType;
        /// <summary>
        /// Both dates stay at DateTime.MinValue until assigned, so an unset date reads as the
        /// earliest DateTime rather than as null.
        /// </summary>
        DateTime m_Date;
        DateTime m_SysDate;
        string m_ComputerID;
        string m_SysID;
        #endregion
    }
}
