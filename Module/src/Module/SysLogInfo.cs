/*
 * One log entry: who acted (UserName, stored in m_Name), the operation text and when it happened.
 * These are plain properties with no validation or defaults.
 */
using System;

namespace Module
{
    public class SysLogInfo
    {
        private string m_Name;
        public string UserName
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        private string m_Operate;
        public string Operate
        {
            get { return m_Operate; }
            set { m_Operate = value; }
        }
        private DateTime m_OperateDate;
        public DateTime OperateDate
        {
            get { return m_OperateDate; }
            set { m_OperateDate = value; }
        }
    }
}
