/*
 * Holds one user's name, password and eighteen permission flags, and packs those flags into an
 * eighteen-character string of 0s and 1s through the Authority property. Each flag has its own
 * property, so code can set flags one by one and then read Authority to get the packed form, or
 * assign Authority to set all flags at once. The packed order is fixed by position and differs
 * from the order the fields are declared in, so whatever stores the string and this parser must
 * agree on it. AuthorityString is a separate field that Authority never reads or writes.
 */
using System;
using System.Text;

namespace Module
{
    /// <summary>
    /// 系统用户
    /// </summary>
    public class UserInfo
    {
        #region 字段：系统权限
        //省级管理员
        private bool m_UserMaster = false;
        //系统管理员
        private bool m_Master = false;
        //系数调校
        private bool m_Adjust = false;
        //主机设置
        private bool m_MasterHostSet = false;
        //新建设备
        private bool m_NewDev = false;
        //修改设备
        private bool m_EditDev = false;
        //删除设备
        private bool m_DelDev = false;
        //查看报警信息
        private bool m_AlarmView = false;
        //打印报警信息
        private bool m_AlarmPrint = false;
        //导出报警信息
        private bool m_AlarmExport = false;
        //查看运输信息
        private bool m_DataView = false;
        //打印运输信息
        private bool m_DataPrint = false;
        //导出运输信息
        private bool m_DataExport = false;
        //设置系统参数
        private bool m_ConfigSys = false;
        //手动数据同步
        private bool m_DataSyn = false;
        //短信设置
        private bool m_SmsSeting = false;
        //数据初始化
        private bool m_DataInit = false;
        //退出系统
        private bool m_SoftExit = false;
        #endregion

        //用户名
        private string m_UserName=null;
        //用户密码
        private string m_Password=null;
        //用户权限字符串
        private string m_AuthorityString=null ;
        //权限序列
        private string m_Authority = null;
        #region 属性
        /// <summary>
        /// 省级管理员
        /// </summary>
        public bool UserMaster { get { return m_UserMaster; } set { m_UserMaster = value; } }
        /// <summary>
        /// 系统管理员
        /// </summary>
        public bool Master { get { return m_Master; } set { m_Master = value; } }
        /// <summary>
        /// 系数调校
        /// </summary>
        public bool Adjust { get { return m_Adjust; } set { m_Adjust = value; } }
        /// <summary>
        /// 主机设置
        /// </summary>
        public bool MasterHostSet { get { return m_MasterHostSet; } set { m_MasterHostSet = value; } }
        /// <summary>
        /// 新建设备
        /// </summary>
        public bool NewDev { get { return m_NewDev; } set { m_NewDev = value; } }
        /// <summary>
        /// 修改设备
        /// </summary>
        public bool EditDev { get { return m_EditDev; } set { m_EditDev = value; } }
        /// <summary>
        /// 删除设备
        /// </summary>
        public bool DelDev { get { return m_DelDev; } set { m_DelDev = value; } }
        /// <summary>
        /// 查看报警信息
        /// </summary>
        public bool AlarmView { get { return m_AlarmView; } set { m_AlarmView = value; } }
        /// <summary>
        /// 打印报警信息
        /// </summary>
        public bool AlarmPrint { get { return m_AlarmPrint; } set { m_AlarmPrint = value; } }
        /// <summary>
        /// 导出报警信息
        /// </summary>
        public bool AlarmExport { get { return m_AlarmExport; } set { m_AlarmExport = value; } }
        /// <summary>
        /// 查看运输信息
        /// </summary>
        public bool DataView { get { return m_DataView; } set { m_DataView = value; } }
        /// <summary>
        /// 打印运输信息
        /// </summary>
        public bool DataPrint { get { return m_DataPrint; } set { m_DataPrint = value; } }
        /// <summary>
        /// 导出运输信息
        /// </summary>
        public bool DataExport { get { return m_DataExport; } set { m_DataExport = value; } }
        /// <summary>
        /// 设置系统参数
        /// </summary>
        public bool ConfigSys { get { return m_ConfigSys; } set { m_ConfigSys = value; } }
        /// <summary>
        /// 手动数据同步
        /// </summary>
        public bool DataSyn { get { return m_DataSyn; } set { m_DataSyn = value; } }
        /// <summary>
        /// 短信设置
        /// </summary>
        public bool SmsSeting { get { return m_SmsSeting; } set { m_SmsSeting = value; } }
        /// <summary>
        /// 数据初始化
        /// </summary>
        public bool DataInit { get { return m_DataInit; } set { m_DataInit = value; } }
        /// <summary>
        /// 退出系统
        /// </summary>
        public bool SoftExit { get { return m_SoftExit; } set { m_SoftExit = value; } }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get { return m_UserName; } set { m_UserName = value; } }
        /// <summary>
        /// 用户密码
        /// </summary>
        public string Password { get { return m_Password; } set { m_Password = value; } }
        /// <summary>
        /// 用户权限字符串
        /// </summary>
        public string AuthorityString { get { return m_AuthorityString; } set { m_AuthorityString = value; } }
        /// <summary>
        /// //权限序列
        /// </summary>
        public string Authority
        {
            // Rebuilds the string from the current flags on every read, so it reflects the latest
            // property changes; whatever was assigned earlier through the setter is overwritten in
            // m_Authority.
            get
            {
                // Convert.ToInt16 turns true into 1 and false into 0, giving one digit per flag;
                // for example, with Master and MasterHostSet set and all others cleared, the
                // result is 100000000000000001.
                StringBuilder bas = new StringBuilder();
                bas.Append(Convert.ToInt16(m_Master).ToString());
                bas.Append(Convert.ToInt16(m_NewDev).ToString());
                bas.Append(Convert.ToInt16(m_EditDev).ToString());
                bas.Append(Convert.ToInt16(m_DelDev).ToString());
                bas.Append(Convert.ToInt16(m_AlarmView).ToString());
                bas.Append(Convert.ToInt16(m_AlarmPrint).ToString());
                bas.Append(Convert.ToInt16(m_AlarmExport).ToString());
                bas.Append(Convert.ToInt16(m_DataView).ToString());
                bas.Append(Convert.ToInt16(m_DataPrint).ToString());
                bas.Append(Convert.ToInt16(m_DataExport).ToString());
                bas.Append(Convert.ToInt16(m_ConfigSys).ToString());
                bas.Append(Convert.ToInt16(m_DataSyn).ToString());
                bas.Append(Convert.ToInt16(m_SmsSeting).ToString());
                bas.Append(Convert.ToInt16(m_DataInit).ToString());
                bas.Append(Convert.ToInt16(m_SoftExit).ToString());
                // Positions 15 to 17 hold UserMaster, Adjust and MasterHostSet, appended after the
                // other flags rather than in declaration order; inserting a flag earlier in this
                // sequence would shift every later position in strings already stored.
                bas.Append(Convert.ToInt16(m_UserMaster).ToString());
                bas.Append(Convert.ToInt16(m_Adjust).ToString());
                bas.Append(Convert.ToInt16(m_MasterHostSet).ToString());
                // The result is cached in m_Authority to keep that field in step with the flags,
                // but the getter never reads it back.
                m_Authority = bas.ToString();
                return m_Authority;
            }
            // Parses one character per position in the same order the getter writes them; the
            // value must have at least 18 characters, each a whole number, and any nonzero number
            // means true.
            set
            {
                // The raw value is stored before parsing. A null value therefore throws
                // NullReferenceException at the first Substring, a value shorter than 18
                // characters throws ArgumentOutOfRangeException, and a non-numeric character
                // throws FormatException. In each case the flags before the failing position are
                // already updated, leaving the object partly changed.
                m_Authority = value;
                // Example: "010000000000000000" clears Master and sets NewDev; characters beyond
                // index 17 are ignored here and are gone on the next read of Authority.
                m_Master = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(0, 1)));
                m_NewDev = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(1, 1)));
                m_EditDev = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(2, 1)));
                m_DelDev = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(3, 1)));
                m_AlarmView = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(4, 1)));
                m_AlarmPrint = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(5, 1)));
                m_AlarmExport = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(6, 1)));
                m_DataView = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(7, 1)));
                m_DataPrint = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(8, 1)));
                m_DataExport = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(9, 1)));
                m_ConfigSys = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(10, 1)));
                m_DataSyn = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(11, 1)));
                m_SmsSeting = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(12, 1)));
                m_DataInit = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(13, 1)));
                m_SoftExit = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(14, 1)));
                m_UserMaster = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(15, 1)));
                m_Adjust = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(16, 1)));
                // MasterHostSet comes from index 17, the last position, matching the final append
                // in the getter.
                m_MasterHostSet = Convert.ToBoolean(Convert.ToInt16(m_Authority.Substring(17, 1)));
            }
        }
        #endregion
    }
}
