/*
 * Holds server settings kept between runs: listening port, collection rate, startup switches, IP
 * filtering, database connection fields, list row colours and a Field instance. All members are
 * plain properties. The constructor fills defaults, and being [Serializable], the private fields
 * make up the saved layout.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

namespace Module
{
   [Serializable]
   public class ServerConfig
    {
        /// <summary>
        /// The constructor sets this to 8384.
        /// </summary>
        private int m_Port;
        /// <summary>
        /// The constructor sets this to 2.
        /// </summary>
        private int m_Rate;
        private bool m_AutoStartServer;
        private bool m_AutoRun;
        /// <summary>
        /// Two separate switches, one turning filtering on and one choosing its mode. Both start
        /// false.
        /// </summary>
        private bool m_FilterAddress;
        private bool m_FilterMode;
        private bool m_CheckingMode;
        private string m_SQLSxempleName;
        private string m_DatabaseName;
        private string m_UserName;
        private string m_Password;
        private Field m_FieldSetting;
        /// <summary>
        /// String pairs kept sorted by key, where adding a key that already exists throws
        /// ArgumentException.
        /// </summary>
        private SortedList<string, string> m_FilterIPList;
        /// <summary>
        /// Not created by the constructor, so ClientName returns null on a new instance until a
        /// list is assigned.
        /// </summary>
        private SortedList<string, string> m_ClientName;
        
        /// <summary>
        /// 还原出厂设置参数
        /// </summary>
        private int m_Restore;
        /// <summary>
        /// 还原出厂设置参数
        /// </summary>
        public int Restore
        { get { return m_Restore;  }  set { m_Restore = value; } }


        /// <summary>
        /// 客户名称
        /// </summary>
        public SortedList<string,string> ClientName
        {
            get { return m_ClientName; }
            set { m_ClientName = value; }
        }
        


        /// <summary>
        /// 过滤ip列表
        /// </summary>
        public SortedList<string,string> FilterIPList
        { get{ return m_FilterIPList; }set{m_FilterIPList=value;} }
        /// <summary>
        /// 现场列表显示参数设置
        /// </summary>
        public Field FieldSetting
        { get{ return m_FieldSetting; }  set{ m_FieldSetting=value;} }
        /// <summary>
        /// 端口
        /// </summary>
        public int Port
        { get {  return m_Port; }set { m_Port = value; }}
        /// <summary>
        /// 采集频率
        /// </summary>
        public int Rate
        { get { return m_Rate; } set { m_Rate = value; } }
        /// <summary>
        /// 自动启动服务器
        /// </summary>
        public bool AutoStartServer
        {get { return m_AutoStartServer; } set { m_AutoStartServer = value; }}
        /// <summary>
        /// 自动运行
        /// </summary>
        public bool AutoRun
        {get {  return m_AutoRun; }set {  m_AutoRun = value; }}
        /// <summary>
        /// IP地址过滤
        /// </summary>
        public bool FilterAddress
        {get {  return m_FilterAddress; }set { m_FilterAddress = value; }}
        /// <summary>
        /// 地址过滤模式
        /// </summary>
        public bool FilterMode
        { get {  return m_FilterMode; }set {  m_FilterMode = value; }}
        /// <summary>
        /// 数据校核模式
        /// </summary>
        public bool CheckingMode
        { get {  return m_CheckingMode;}set { m_CheckingMode = value; }}
        /// <summary>
        /// SQL服务器名称
        /// </summary>
        public string SQLSxempleName
        {get { return m_SQLSxempleName;  }  set { m_SQLSxempleName = value; }}
        /// <summary>
        /// 数据库名称
        /// </summary>
        public string DatabaseName
        { get { return m_DatabaseName;  } set { m_DatabaseName = value; }}
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        { get {  return m_UserName;  } set {  m_UserName = value; }}
        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        { get {  return m_Password; } set {  m_Password = value; } }

        /// <summary>
        /// The constructor sets these three colours to LightGoldenrodYellow, Honeydew and
        /// Gainsboro.
        /// </summary>
        private Color m_ListAlarmColor;
        private Color m_ListNormalColor;
        private Color m_ListOffLineColor;

        public Color ListAlarmColor
        { get { return m_ListAlarmColor; } set { m_ListAlarmColor = value; } }
        public Color ListNormalColor
        { get { return m_ListNormalColor; } set { m_ListNormalColor = value; } }
        public Color ListOffLineColor
        { get { return m_ListOffLineColor; } set { m_ListOffLineColor = value; } }
        /// <summary>
        /// Assigns every field except m_ClientName and m_Restore, which keep null and 0. The
        /// connection strings start empty rather than null.
        /// </summary>
        public ServerConfig()
        {
            m_Port = 8384;
            m_Rate = 2;
            m_AutoRun = false;
            m_AutoStartServer = false;
            m_FilterAddress = false;
            m_FilterMode = false;
            m_CheckingMode = false;
            m_SQLSxempleName = string.Empty;
            m_DatabaseName = string.Empty;
            m_UserName = string.Empty;
            m_Password = string.Empty;
            // An empty list, so FilterIPList is non-null on a new instance unless set to null
            // later.
            m_FilterIPList = new SortedList<string, string>();
            m_ListAlarmColor = Color.LightGoldenrodYellow;
            m_ListNormalColor = Color.Honeydew;
            m_ListOffLineColor = Color.Gainsboro;
            // A fresh Field, so FieldSetting is non-null from the start.
            m_FieldSetting= new Field();
        }
    }
}
